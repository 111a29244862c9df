/*
 * Drives a tank leg's movement sounds and effects from its animation state, and plays hit and miss
 * feedback. PreStart resets the slot arrays to -1, finds the named child nodes and loads the
 * sound-effect and animation-timing rows. _Update then picks the caterpillar path or the footstep
 * path by leg genre and ages the timed hit and miss entries. Slot arrays indexed by eLegSoundID
 * and eLegEffectID hold manager ids, with -1 meaning free. The non-forced PlaySound and PlayEffect
 * start something only in a free slot, so calling them every frame starts a sound or loop once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public class TankSubLeg : TankSub {
	private SoundEffectSetData.Param _data;
	private TankLegData.Param _stTankParts;
	private TankLegAniTypeData.Param _stTankLegAniTypeData;

	private GameObject _goNodeCaterpillar;

	private GameObject _goNodeEffmiss;
	private GameObject _goNodeSound;

	/// <summary>
	/// Index into the timing row's iFrame and iEffectNodeID arrays of the next expected footstep.
	/// It is reset to 0 whenever the legs stop or the tank is destroyed.
	/// </summary>
	private int _iCurFootStep;

	/// <summary>
	/// Slot ids and nodes are both indexed by eLegEffectID, so the enum order must match the child
	/// lookups in PreStart.
	/// </summary>
	protected int[] _iLegEffectID;
	protected GameObject[] _goLegNode;
	public enum eLegEffectID {
		EffL = 0,
		EffR,
		EffLb,
		EffRb,
		EffLc,
		EffRc,
		Count
	}
	private GameObject _goEffs;
	private GameObject _goEffd;
	private GameObject _goAniJump;

	protected int[] _iLegSounndID;
	public enum eLegSoundID {
		Idle = 0,
		MoveStart,
		Move,
		MoveEnd,
		Count
	}

	/// <summary>
	/// Timed hit feedback that _Update stops when its time runs out or its attacker dies.
	/// </summary>
	private List<HitData> _hitDataList = new List<HitData>();

	/// <summary>
	/// Repeating miss feedback that _Update replays at fixed intervals until its time runs out or
	/// its attacker dies.
	/// </summary>
	private List<MissEffectData> _missEffectDataList = new List<MissEffectData> ();

	public UnityEngine.GameObject NodeShotMiss {
		get { return _goNodeEffmiss; }
	}

	public GameObject GetLegEffs() { 
		return _goEffs; 
	}

	public GameObject GetLegEffd() { 
		return _goEffd; 
	}

	public GameObject GetLegAniJump() { 
		return _goAniJump; 
	}

	public void PlayDestroyEffectSound(float fEffectScale) {
		if (_data == null) return;
		SingletonMono<EffectManager>.instance.PlayEffect(_data.strEffect7, false, _goAniJump, fEffectScale);
		SingletonMono<SoundManager>.instance.Play(_data.iSound7, _goNodeSound);
	}

	/// <summary>
	/// Move-animation frame seen at the previous footstep check. It is used to detect cut frames
	/// crossed since then, including across a loop wrap.
	/// </summary>
	private int _iPreAniFrame = -1;

	protected void __playMissEffectSound(string strEffectName ,int iSoundClipIndex, Tank attacker) {

		// This is a flat unit vector toward the attacker, and the miss point lands within 90
		// degrees of it on either side. For example, with the attacker due north, rotateY 90 and
		// range 10, the point is 10 units east of this leg.
		Vector3 toAttack = attacker.transform.position - _tankParent.transform.position;
		toAttack.y = 0.0f;
		toAttack = toAttack.normalized;

		float rotateY = UnityEngine.Random.Range (-90.0f, 90.0f);
		float range = UnityEngine.Random.Range (5.0f, 20.0f);

		Vector3 missTargetDirection = UnityEngine.Quaternion.Euler (0.0f, rotateY, 0.0f) * toAttack;
		missTargetDirection = missTargetDirection.normalized;
		missTargetDirection = transform.position + missTargetDirection * range;
		Vector3 targetPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		bool isFindPosition = false;
		// Projects the point onto background-layer ground. When no ground is found, the
		// unprojected point at the leg's height is used.
		isFindPosition = AppUtil.GetGroundPosition(missTargetDirection, out targetPosition, 1 << Defines.Define.LAYER_BG);

		if (!isFindPosition) {
			targetPosition = missTargetDirection;
		}
		// The effect is played at the ground position found above, and
		// it is scaled by the attacker's weapon size. The clip index is not used here.
		SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, false, targetPosition, attacker._stWeaponData.fSize);
	}

	public void PlayMissEffectSound(int iRounds, float fPlayTime, string strEffectName,int iSoundClipIndex, Tank attacker) {
		// A positive play time makes the sound loop and registers an entry whose interval splits
		// the time into iRounds shots. For example, 2.0 seconds over 4 rounds replays the effect
		// every 0.5 seconds after the first. A zero iRounds gives an infinite interval, so only
		// the first effect plays.
		bool bIsLooping = (fPlayTime <= 0.0f)? false: true;
		__playMissEffectSound (strEffectName, iSoundClipIndex,attacker);
		int iRet = SingletonMono<SoundManager>.instance.Play (iSoundClipIndex, _goNodeSound, false, -1, bIsLooping, !bIsLooping, 0, 0f, null, false);

		if (fPlayTime > 0.0f) {
			MissEffectData data = new MissEffectData ();
			data.attacker = attacker;
			data.iSoundSlot = iRet;
			data.strEffectName = strEffectName;
			data.fCurPlayTime = fPlayTime;
			data.fInterval = fPlayTime / iRounds;
			data.attacker = attacker;
			data.fCurInterval = data.fInterval;
			_missEffectDataList.Add (data);
		}
	}

	public void PlayHitEffectSound(string strEffectName,int iSoundClipIndex,float fPlayTime,bool bIsDamageArea,float fEffectScale,bool bIsFront, Tank tankAttacker) {
		int iEffectSlot = -1;
		int iSoundSlot = -1;
		bool bIsLooping = (fPlayTime <= 0.0f)? false: true;

		// Area damage plays at the ani_jump node's current world position, detached from the tank
		// and at full scale. Other hits are capped at scale 1.25, so 2.0 becomes 1.25, and attach
		// to effd when bIsFront, otherwise to effs.
		if (bIsDamageArea) {
			iEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bIsLooping, _goAniJump.transform.position, fEffectScale);
			iSoundSlot = SingletonMono<SoundManager>.instance.Play(iSoundClipIndex, _goNodeSound);
		} else {
			fEffectScale = Mathf.Min(1.25f, fEffectScale);
			if (bIsFront) {
				iEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bIsLooping, _goEffd, fEffectScale);
			} else {
				iEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bIsLooping, _goEffs, fEffectScale);
			}

			iSoundSlot = SingletonMono<SoundManager>.instance.Play(iSoundClipIndex, _goNodeSound);
		}

		// Only hits with a positive play time are tracked; their effect loops until _Update stops
		// it.
		if (fPlayTime > 0.0f) {
			HitData data = new HitData();
			data.tankAttacker = tankAttacker;
			data.iEffectSlot = iEffectSlot;
			data.iSoundSlot = iSoundSlot;
			data.fPlayTime = fPlayTime;
			_hitDataList.Add(data);
		}
	}

	public void PlayCriticalHitSound(float fPlayTime, Tank tankAttacker) {
		// A positive play time plays a tracked clip that _Update stops later. Otherwise a
		// different clip plays untracked.
		if (fPlayTime > 0.0f) {
			int iSoundSlot = SingletonMono<SoundManager>.instance.Play(76127, _goNodeSound);
			HitData data = new HitData();
			data.tankAttacker = tankAttacker;
			data.iEffectSlot = -1;
			data.iSoundSlot = iSoundSlot;
			data.fPlayTime = fPlayTime;
			_hitDataList.Add(data);
		} else {
			SingletonMono<SoundManager>.instance.Play(76126, _goNodeSound);
		}
	}

	/// <summary>
	/// Per-hit record; a slot of -1 means there is nothing to stop.
	/// </summary>
	public class HitData {
		public Tank tankAttacker;
		public float fPlayTime;
		public int iEffectSlot = -1;
		public int iSoundSlot = -1;
	}

	/// <summary>
	/// fCurPlayTime counts down the remaining time, and fCurInterval counts down the time to the
	/// next replay.
	/// </summary>
	public class MissEffectData {
		public Tank tankAttacker;
		public string strEffectName;
		public float fCurPlayTime;
		public float fInterval;
		public Tank attacker;
		public float fCurInterval;
		public int iSoundSlot = -1;
	}

	public GameObject GetLegEffL() { return _goLegNode[0]; } 
	public GameObject GetLegEffR() { return _goLegNode[1]; } 

	/// <summary>
	/// True for EffL, EffLb and EffLc; the footstep path uses it to pick the left-side clip.
	/// </summary>
	protected bool __IsLeftLegNode(eLegEffectID typeID) {
		if (typeID == eLegEffectID.EffL ||
			typeID == eLegEffectID.EffLb ||
			typeID == eLegEffectID.EffLc
			) return true; return false;
	} // __IsLeftLegNode)_

	public void StopEffect(eLegEffectID id) {
		if (_iLegEffectID[(int)id] >= 0) {
			SingletonMono<EffectManager>.instance.StopEffectLoop(_iLegEffectID[(int)id]);
			_iLegEffectID[(int)id] = -1;
		}
	} // StopEffect()

	/// <summary>
	/// Without bIsForcePlay, nothing starts while the slot holds an id. Forced plays replace the
	/// stored id, as the footstep path does on each step.
	/// </summary>
	public void PlayEffect(eLegEffectID id, string strName, bool bForceLooping, bool bIsForcePlay = false) {
		if (bIsForcePlay) {
			_iLegEffectID[(int)id] = SingletonMono<EffectManager>.instance.PlayEffect(strName, bForceLooping, _goLegNode[(int)id]);
		} else if (_iLegEffectID[(int)id] < 0 && !bIsForcePlay) {
			_iLegEffectID[(int)id] = SingletonMono<EffectManager>.instance.PlayEffect(strName, bForceLooping, _goLegNode[(int)id]);
		}
	}

	public void StopSound(eLegSoundID id) {
		// Returns early while the slot array is still null, as it is before PreStart has run.
		if (_iLegSounndID == null) return;
		if (_iLegSounndID[(int)id] >= 0) {
			SingletonMono<SoundManager>.instance.Stop(_iLegSounndID[(int)id]);
			_iLegSounndID[(int)id] = -1;
		}
	} // StopSound()

	public void StopSoundAll() {
		for (int i = 0; i < (int)eLegSoundID.Count; i++) {
			StopSound((eLegSoundID)i);
		}
	} // StopSoundAll()

	// 중복 재생 불허
	public void PlaySound(eLegSoundID id, int iClipIndex, bool bIsForcePlay = false) {
		if (bIsForcePlay) {
			_iLegSounndID[(int)id] = SingletonMono<SoundManager>.instance.Play(iClipIndex, _goNodeSound);
		} else if (_iLegSounndID[(int)id] < 0 && !bIsForcePlay) {
			_iLegSounndID[(int)id] = SingletonMono<SoundManager>.instance.Play(iClipIndex, _goNodeSound);
		}
	}
	  
	#region PreStart
	public static void AddComponentEx(Tank tank, GameObject goLeg, PauseManager.E_PAUSE PauseFlag , Defines.TankParts stTankParts) {
		TankSubLeg tankSubBody = goLeg.AddComponent<TankSubLeg>();
		tankSubBody.SetPreStartParams (PauseFlag, tank, stTankParts);
	}

	public override void PreStart(System.Object[] aoParam) {
		// Slots start at -1 because the non-forced play methods treat only negative ids as free; a
		// 0 would read as a live slot.
		_iLegSounndID = new int[(int)eLegSoundID.Count];
		for (int i = 0; i < (int)eLegSoundID.Count; i++) {
			_iLegSounndID[i] = -1;
		}

		_iLegEffectID = new int[(int)eLegEffectID.Count];
		for (int i = 0; i < (int)eLegEffectID.Count; i++) {
			_iLegEffectID[i] = -1;
		}

		// Nodes are stored in eLegEffectID order, and a missing child leaves its entry null.
		_goLegNode = new GameObject[(int)eLegEffectID.Count];

		Transform tfTemp;
		tfTemp = AppUtil.FindChildRecursive(this.transform, "uv_scrl");
		if(null != tfTemp) {
			_goNodeCaterpillar = tfTemp.gameObject;
		}

		tfTemp = AppUtil.FindChildRecursive(this.transform, "ani_jump");
		if(null != tfTemp) {
			_goAniJump = tfTemp.gameObject;
		}
			
		// VFX_UP
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effL");
		if(null != tfTemp) {
			_goLegNode[ 0] = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effR");
		if(null != tfTemp) {
			_goLegNode[ 1] = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effLb");
		if(null != tfTemp) {
			_goLegNode[ 2] = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effRb");
		if(null != tfTemp) {
			_goLegNode[ 3] = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effLc");
		if(null != tfTemp) {
			_goLegNode[ 4] = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effRc");
		if(null != tfTemp) {
			_goLegNode[ 5] = tfTemp.gameObject;
		}

			
		// VFX_DOWN
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effs");
		if(null != tfTemp) {
			_goEffs = tfTemp.gameObject;
		}
		tfTemp = AppUtil.FindChildRecursive(this.transform, "effd");
		if(null != tfTemp) {
			_goEffd = tfTemp.gameObject;
		}			
			
		// 맞은 부분 이펙트
		_goNodeEffmiss = new GameObject("effmiss");		
		_goNodeEffmiss.transform.SetParent(this.transform);
		_goNodeEffmiss.transform.localPosition = Vector3.zero;
		_goNodeEffmiss.transform.localRotation = Quaternion.identity;

		_goNodeSound = this.gameObject;
			
		// Member
		PauseFlag = (PauseManager.E_PAUSE)aoParam[0];
		_tankParent = (Tank)aoParam[1];
		_stTankParts = (TankLegData.Param)aoParam[2];
		_data = SoundEffectSetDataMgr.Get(_stTankParts.iSndEffWpnIndex);
		_stTankLegAniTypeData = TeamDatabase.GetTankLegAniTypeData(_stTankParts.iAniType);
	}
	#endregion

	protected override void _OnDestroy() {
		// Skips stopping when the sound manager no longer exists, since StopSound calls into it.
		if (SingletonMono<SoundManager>.instance) StopSoundAll();
	}

	#region CallVirtual
	public override void CallCameraTarget() {
	}
	
	public override void CallNotCameraTarget() {
	}
	
	public override void CallPlaySoundAlarm() {
	}
	#endregion

	protected override void _Update () {
		// Nothing updates for a preview tank or while the leg has no parent, because every update
		// path reads the parent's layer.
		if (_tankParent == null) {
			return;
		}
		if (_tankParent._eTankSide == Defines.E_TANK_SIDE.PREVIEW) {
			return;
		}
		if (this.transform.parent == null) {
			return;
		}

		// CATERPILLER and HOVER legs share the looping-sound and scrolling-track path, while the
		// walking genres use the footstep path. Any other genre only ages the hit and miss
		// entries.
		switch ((Defines.E_LEG_GENRE)_stTankParts.iGenre) {
		case Defines.E_LEG_GENRE.CATERPILLER:
		case Defines.E_LEG_GENRE.HOVER:
			UpdateSoundCaterpiller ();
			UpdateEffectCaterpiller ();
			break;
		case Defines.E_LEG_GENRE.LEG4:
		case Defines.E_LEG_GENRE.LEG2:
		case Defines.E_LEG_GENRE.INVERSE:
			UpdateSoundEffectLeg ();
			break;
		}
			
		for(int i = 0; i < _hitDataList.Count; i++) {
			_hitDataList[i].fPlayTime -= Time.deltaTime;
			// The condition reads as "time expired, or attacker present and dead". The i-- after
			// RemoveAt keeps the next entry from being skipped.
			if(_hitDataList[i].fPlayTime <= 0.0f || _hitDataList[i].tankAttacker != null && _hitDataList[i].tankAttacker.IsDead) {
				if (_hitDataList[i].iEffectSlot >= 0) {
					SingletonMono<EffectManager>.instance.StopEffectLoop(_hitDataList[i].iEffectSlot);
				}
				if (_hitDataList[i].iSoundSlot >= 0) {
					SingletonMono<SoundManager>.instance.Stop(_hitDataList[i].iSoundSlot);
				}
				_hitDataList.RemoveAt(i);
				i--;
			}
		}

		MissEffectData data;
		for (int i = 0; i < _missEffectDataList.Count; i++) {
			data = _missEffectDataList [i];
			data.fCurPlayTime -= Time.deltaTime;
			// Only the sound is stopped here, since replayed miss effects play without looping.
			// The interval adds its period with +=, so a late frame does not shift later shots.
			if (data.fCurPlayTime <= 0 || data.attacker.IsDead) {
				SingletonMono<SoundManager>.instance.Stop (data.iSoundSlot);
				_missEffectDataList.RemoveAt (i);
				i--;
				continue;
			}
			data.fCurInterval -= Time.deltaTime;
			if (data.fCurInterval <= 0.0f) {
				__playMissEffectSound(data.strEffectName , -1, data.attacker);
				data.fCurInterval += data.fInterval;
			}
		}
	}


	#region UpdateField_SoundCaterpiller
	protected void UpdateSoundCaterpiller () {
		if (null == GetComponent<Animation>()) { 
			return;
		}
		
		// On the no-render layer or once the tank is destroyed, all leg sounds stop and no new one
		// starts.
		if(transform.parent.gameObject.layer == Defines.Define.LAYER_NO_RENDER || _tankParent.IsDestroyedTank()) {
			StopSoundAll ();
			return;
		}
		
		// Idle goes through the non-forced slot check, so it starts once and keeps its slot while
		// the moving sounds switch around it.
		if (_data != null) {
			// (F) -> Idle
			PlaySound(eLegSoundID.Idle, _data.iSound1);
		}
		
		if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_START])) {		
			// (F) -> Start
			if (_data != null) {
				StopSound(eLegSoundID.Move);
				StopSound(eLegSoundID.MoveEnd);
				PlaySound(eLegSoundID.MoveStart, _data.iSound2);			
			}
		}
		else if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE])) {
			// (F) -> 0-F
			if (_data != null) PlaySound(eLegSoundID.Move, _data.iSound3);
		}
		else if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_STOP])) {			
			// (F) -> Stop
			if (_data != null) {
				StopSound(eLegSoundID.MoveStart);
				StopSound(eLegSoundID.Move);			
				PlaySound(eLegSoundID.MoveEnd, _data.iSound4);
			}
		}
		else {
			// Stops the moving loop, then forgets the MoveEnd slot without stopping it, so the
			// next MOVE_STOP can start its sound again.
			StopSound(eLegSoundID.Move);
			_iLegSounndID[(int)eLegSoundID.Move] = -1;
			_iLegSounndID[(int)eLegSoundID.MoveEnd] = -1;
		}
	} // UpdateSoundCaterpiller()
	#endregion
	
	#region UpdateField_EffectCaterpiller
	protected void UpdateEffectCaterpiller () {
		if (null == GetComponent<Animation>()) { 
			return;
		}
		
		if(transform.parent.gameObject.layer == Defines.Define.LAYER_NO_RENDER || _tankParent.IsDestroyedTank()) {
			StopEffect(eLegEffectID.EffL);
			StopEffect(eLegEffectID.EffR);
		}
		else if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_START])
			|| GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE]) 
		    || GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_STOP]) 
		) {
			// Scroll speed follows the MOVE clip's playback speed; the other move clips scroll at
			// 1. The offset is time-based, so at Time.time 10 and speed 1 it is -5, and it is not
			// updated during MOVE_STOP.
			float fAttackSpeed = 1.0f;
			if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE])) {
				fAttackSpeed = GetComponent<Animation>()[Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE]].speed;
			}
			
			if (null != _goNodeCaterpillar) {
				if(!GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_STOP])) {
					_goNodeCaterpillar.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time*-0.5f*fAttackSpeed,0.0f);
				}				
			}
			
			// The same effect loops on the left and right nodes, and the non-forced play starts
			// each only once.
			if (_data != null) {
				PlayEffect(eLegEffectID.EffL, _data.strEffect5, true);
				PlayEffect(eLegEffectID.EffR, _data.strEffect5, true);
			}
		}
		else {
			StopEffect(eLegEffectID.EffL);
			StopEffect(eLegEffectID.EffR);
		}
	} // UpdateEffectCaterpiller()
	#endregion
			
	#region UpdateField_SoundEffectLeg
	protected void UpdateSoundEffectLeg () {
		// Sound
		if(null == GetComponent<Animation>()) {
			return;
		}
		
		if(transform.parent.gameObject.layer == Defines.Define.LAYER_NO_RENDER || _tankParent.IsDestroyedTank()) {
			StopSoundAll ();
			
			_iCurFootStep = 0;
			return;
		}
		
		if (_data != null) {
			// (F) -> Idle
			PlaySound(eLegSoundID.Idle, _data.iSound1);
		}
		
		if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_START])) {
			// (F) -> Start
			if (_data != null) {
				StopSound(eLegSoundID.Move);
				StopSound(eLegSoundID.MoveEnd);
				PlaySound(eLegSoundID.MoveStart, _data.iSound2);
			}
		}
		else if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE])) {
			// (F) -> 0-F
			if (_data != null && _stTankLegAniTypeData != null) {
				// _stTankLegAniTypeData->(Possible Null)
				AnimationState eState = GetComponent<Animation>()[Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE]];
				
				// Frames are counted at 30 per second. A 1-second clip gives maxFrame 30, and time
				// 1.5 wraps to frame 15.
				float maxFrame = eState.length * 30.0f;
				int iFrame = (int)((eState.time % eState.length)*30.0f);
				
				// Turns off looping in the sound manager's shared clip entries for both footstep
				// clips before any step is played.
				if (_data.iSound5 > 0 && SingletonMono<SoundManager>.instance._dicAudioClipData.ContainsKey(_data.iSound5))
					SingletonMono<SoundManager>.instance._dicAudioClipData[_data.iSound5].param.bLoop = false;
				if (_data.iSound6 > 0 && SingletonMono<SoundManager>.instance._dicAudioClipData.ContainsKey(_data.iSound6))
					SingletonMono<SoundManager>.instance._dicAudioClipData[_data.iSound6].param.bLoop = false;
				
				int iNext = 0;
				int iCutframe = 0;

				bool bSoundPlayed = false;

				// Walks up to iUsedCount steps from the current one and stops at the first cut
				// frame not yet reached. Several steps crossed in one frame all fire their
				// effects, but the sound plays only once.
				for(int i = 0; i < _stTankLegAniTypeData.iUsedCount; i++) {
					iNext = _iCurFootStep+1;
					if(iNext >= _stTankLegAniTypeData.iUsedCount) {
						iNext = 0;
					}

					iCutframe = _stTankLegAniTypeData.iFrame[_iCurFootStep];
					
					// Fires when the cut frame lies between the previous and current frames. After
					// a loop wrap, it also fires when the cut frame lies past the previous frame
					// or at or before the current one. With maxFrame 30, previous 28 and current
					// 3, cut frames 29 and 2 fire, but 10 does not.
					if((_iPreAniFrame < iCutframe && iCutframe <= iFrame)
						|| (_iPreAniFrame > iFrame && _iPreAniFrame < iCutframe && iCutframe <= maxFrame)
						|| (_iPreAniFrame > iFrame && 0 <= iCutframe && iCutframe <= iFrame)
					) {
						PlayEffect((eLegEffectID)_stTankLegAniTypeData.iEffectNodeID[_iCurFootStep], _data.strEffect5, false, true);

						if (bSoundPlayed == false) {
							// Left-side nodes use iSound6 when the row sets one; otherwise each
							// step uses iSound5, force-played over the Move slot.
							int iSound = _data.iSound5;
							if (_data.iSound6 > 0 && __IsLeftLegNode((eLegEffectID)_stTankLegAniTypeData.iEffectNodeID[_iCurFootStep]))
								iSound = _data.iSound6;
						
							PlaySound(eLegSoundID.Move, iSound, true);
							bSoundPlayed = true;
						}

						_iCurFootStep++;
						
						if(_iCurFootStep >= _stTankLegAniTypeData.iUsedCount) {
							_iCurFootStep = 0;
						}
					}
					else break;
				}
				_iPreAniFrame = iFrame;
			}
		}
		else if(GetComponent<Animation>().IsPlaying(Tank.ANIME_NAME[(int)Tank.E_ANIME_ID.MOVE_STOP])) {			
			// (F) -> Stop 
			if (_data != null) {
				StopSound(eLegSoundID.MoveStart);
				StopSound(eLegSoundID.Move);
				
				PlaySound(eLegSoundID.MoveEnd, _data.iSound4);
			}
		}
		else {
			// Back at rest, the footstep sequence restarts from its first step on the next move,
			// and the Move and MoveEnd slots are cleared as in the caterpillar path.
			_iCurFootStep = 0;

			StopSound(eLegSoundID.Move);
			_iLegSounndID[(int)eLegSoundID.Move] = -1;
			_iLegSounndID[(int)eLegSoundID.MoveEnd] = -1;
		}
	} // UpdateSoundEffectLeg()
	#endregion
}
