/*
 * Provides a base component for tank parts and a weapon component that plays a weapon's effects
 * and sounds from table rows. AddComponentEx adds the component and stores its start arguments.
 * When _Start runs, PreStart unpacks them into the parent tank, the part row and the sound-effect
 * row, and finds the node that effects and sounds play on. Manager slot ids are kept in fields
 * that hold -1 when idle. _Update retunes a playing reload sound each frame.
 */
using System;
using UnityEngine;
using ga.util;

public class TankSub : BaseMonoBehaviour {
	public Tank _tankParent;

	#region PreStart
	protected object[] _aoParam;

	/// <summary>
	/// PreStart gets whatever SetPreStartParams stored beforehand, or null if nothing was stored,
	/// so the arguments must be set before _Start runs.
	/// </summary>
	protected override void _Start() {
		base._Start();
		this.PreStart (_aoParam);
	}

	public virtual void SetPreStartParams(params object[] aParam) {
		_aoParam = aParam;
	}

	public virtual void PreStart(System.Object[] aoParam) {}
	#endregion

	public virtual void CallCameraTarget() {
	}
	
	public virtual void CallNotCameraTarget() {
	}
	
	public virtual void CallPlaySoundAlarm() {
	}
}


public class TankSubWeapon : TankSub {
	private SoundEffectSetData.Param _data;
	private TankWeaponData.Param _stTankParts;

	#region WeaponEffe
	protected GameObject _goNodeEffe;
	/// <summary>
	/// A value of -1 means no tracked effect. PlayEffect keeps an id only for looping effects, so
	/// StopEffect can end only those.
	/// </summary>
	protected int _iEffectID = -1;

	public GameObject GetWeaponEffe() { return _goNodeEffe; }

	public void StopEffect() {
		if (_iEffectID >= 0) { 
			SingletonMono<EffectManager>.instance.StopEffect(_iEffectID, true);
			_iEffectID = -1; 
		}
	}

	public void PlayEffect(int iIndex, bool bForceLooping, bool bIsForcePlay, float fScale) {
		fScale = 1.0f;

		StopEffect ();

		string strEffect = string.Empty;
		switch (iIndex) {
		case 1:	strEffect = _data.strEffect1; break;
		case 2:	strEffect = _data.strEffect2; break;
		case 3:	strEffect = _data.strEffect3; break;
		case 4:	strEffect = _data.strEffect4; break;
		case 5:	strEffect = _data.strEffect5; break;
		case 6:	strEffect = _data.strEffect6; break;
		}

		// Nothing plays for an index outside 1 to 6, for an empty name, or without an effect node,
		// but the previously tracked effect is still stopped first.
		if(strEffect.Length > 0 && _goNodeEffe != null) { 			
			_iEffectID = SingletonMono<EffectManager>.instance.PlayEffect(strEffect, bForceLooping, _goNodeEffe, fScale);
			if (!bForceLooping) _iEffectID = -1;
		}
	}
	#endregion

	#region Sound
	protected int _iSounndID = -1;
	protected int _iReloadSounndID = -1;

	public void StopSound() {
		if (_iSounndID >= 0) { 
			SingletonMono<SoundManager>.instance.Stop(_iSounndID);
			_iSounndID = -1; 
		}
	}

	public bool PlaySound(int iIndex, bool bIsStop_PrePlay = true) {
		if (_goNodeEffe == null) return false;

		if (bIsStop_PrePlay) StopSound ();

		// An index outside 1 to 5 leaves clip index 0, which is still passed to the sound manager.
		int iClipIndex = 0;
		switch (iIndex) {
		case 1:	iClipIndex = _data.iSound1; break;
		case 2: iClipIndex = _data.iSound2; break;
		case 3: iClipIndex = _data.iSound3; break;
		case 4: iClipIndex = _data.iSound4; break;
		case 5:	iClipIndex = _data.iSound5; break;
		}
		_iSounndID = SingletonMono<SoundManager>.instance.Play(iClipIndex, _goNodeEffe);

		return true;
	}
	#endregion //Sound

	#region Sound_Reload
	public bool IsPlayReloadSound() { return ((_iReloadSounndID > 0)? true : false); } 
		
	public void StopSound_Reload() {
		if(_iReloadSounndID < 0) return;
		SingletonMono<SoundManager>.instance.Stop(_iReloadSounndID);
		_iReloadSounndID = -1;
	} // StopSound_Reload()
	
	/// <summary>
	/// Plays only for the player's tank, and only when the row has a reload clip in iSound6.
	/// OnReloadSound_Release clears the slot id when the manager reports the clip released, which
	/// ends the pitch updates in _Update.
	/// </summary>
	public bool PlaySound_Reload(float fStartTime) {
		if (_goNodeEffe == null) return false;
		if (_tankParent.IsPlayerTank() == false) return false;
		if (_data == null || _data.iSound6 <= 0) return false;
		
		_iReloadSounndID = SingletonMono<SoundManager>.instance.Play(_data.iSound6, _goNodeEffe, false, -1, false, false, 0, fStartTime, OnReloadSound_Release);		
		return true;
	} // PlaySound_Reload()
	
	public void OnReloadSound_Release() {
		_iReloadSounndID = -1;
	} // OnReloadSound_Release()
	#endregion //Sound_Reload

	public static void AddComponentEx (Tank tank, GameObject go, PauseManager.E_PAUSE PauseFlag , Defines.TankParts stTankParts) {
		TankSubWeapon tankSubWeapon = go.AddComponent<TankSubWeapon>();
		tankSubWeapon.SetPreStartParams (PauseFlag, tank, stTankParts);
	}

	/// <summary>
	/// The argument order matches AddComponentEx: pause flag, owning tank, part row. Without a
	/// child named effe, the node stays null and both PlaySound methods return false.
	/// </summary>
	public override void PreStart(System.Object[] aoParam) {
		PauseFlag = (PauseManager.E_PAUSE)aoParam[0];
		_tankParent = (Tank)aoParam[1];
		_stTankParts = (TankWeaponData.Param)aoParam[2];

		// Get Data
		_data = SoundEffectSetDataMgr.Get(_stTankParts.iSndEffWpnIndex);

		// Child
		Transform tfTemp;
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effe");
		if(null != tfTemp) {
			_goNodeEffe = tfTemp.gameObject;			
		}
		else {			 
		}
	}

	/// <summary>
	/// Lets a weapon play from a node on the leg instead; a missing node leaves the current one in
	/// place.
	/// </summary>
	public void SetWeaponEffe_From_Leg(GameObject goLeg, bool bIsRight) {		
		if (goLeg == null) return;

		if (bIsRight == false) {
			Transform tfTemp = AppUtil.FindChildRecursive (goLeg.transform, "effe");
			if (null != tfTemp) {
				_goNodeEffe = tfTemp.gameObject;
			}
		} else {
			Transform tfTemp = AppUtil.FindChildRecursive (goLeg.transform, "effer");
			if (null != tfTemp) {
				_goNodeEffe = tfTemp.gameObject;
			}
		}
	} // SetWeaponEffe_From_Leg()

	protected override void _Update () {
		if (_iReloadSounndID >= 0) {		
			AudioSource audio = SingletonMono<SoundManager>.instance.GetAudioBySlotId (_iReloadSounndID);
			if (audio != null) {
				// Raises the pitch from 1.0 to 2.0 while the battle runs faster than 1x or the
				// parent's reload time is shortened, and writes it only when it changes.
				float fPitch = ((SBattle._iBattleSpeed > 1) || _tankParent._reload.IsShorterReloadTime()) ? 2.0f : 1.0f;
				if (audio.pitch != fPitch)
					audio.pitch = fPitch;
			}
		}
	} // _Update()
}
