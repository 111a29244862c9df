/*
 * Shows an in-battle stamp button that opens a scrollable grid of stamp icons, and only in
 * EMERGENCY missions. Init merges the stamp list requested with id -1 and the one for the current
 * episode's event, sorts them and builds the icons in a coroutine. Click handlers only record a
 * pending toggle, a cooldown choice and a sound id. Update applies them on the next frame. Opening
 * pauses 3D objects and effects and shows the grid. Closing resumes them, and after an icon pick
 * it locks the button for a 60 second cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using ga.util;

public class RaidStamp : MonoBehaviour
{
	public Image _imgRaidStampBG;


	//레이드  몽땅 추가================================
	public Image _imgRaidStampBtn;
	public Button _btnRaidStampBtn;
	public GameObject _goRaidStampIconGroup;
	public RectTransform _rtRaidStampIconScrollRect;
	public RectTransform _rtRaidStampIconContents;
	/// <summary>
	/// Loaded from Resources on first use and then reused.
	/// </summary>
	protected Sprite _sprRaidStampBtnNormal;
	protected Sprite _sprRaidStampBtnOn;
	/// <summary>
	/// True while the icon grid is meant to be open. Flipped on each accepted click.
	/// </summary>
	protected bool _bIsRaidStampBtnOn;
	protected List<EventStampDataMgr.StampData> _stampDataList = new List<EventStampDataMgr.StampData>();
	protected GameObject _goStampIconPrefab;
	/// <summary>
	/// Remaining cooldown in seconds. 0 means the button is usable.
	/// </summary>
	protected float _fButtonActiveTime;
	/// <summary>
	/// Set by click handlers and consumed, then cleared, by the next Update.
	/// </summary>
	protected bool _bOnClickRaidStampBtn;
	protected bool _bApplyButtonActiveTime;
	/// <summary>
	/// Sound to play when Update applies a click. Reset to 0 after playing.
	/// </summary>
	protected int _iPlaySoundID;
	//===============================================


	public bool IsOpenRaidStampIconGroup()
	{
		// True only when both this object and the icon grid are active.
		return (gameObject.activeSelf == true && _goRaidStampIconGroup.activeSelf == true) ? true : false;
	}


	/// <summary>
	/// Outside EMERGENCY missions this call does nothing, so the object stays hidden as Init left
	/// it.
	/// </summary>
	public void SetActive( bool bActive )
	{
		//몽땅볼의 경우 초보 전투에서는 아예 나오지 않도록
		if( SMission._eMission != Defines.E_MISSION.EMERGENCY )
			return;
		
		gameObject.SetActive( bActive );
	}


	public void Init()
	{
		//==================================================================================레이드 몽땅 추가.
		if( SMission._eMission != Defines.E_MISSION.EMERGENCY )
		{
			gameObject.SetActive( false );
			return;
		}
		gameObject.SetActive( true );

		// The grid always starts closed.
		_goRaidStampIconGroup.SetActive( false );
		EpisodeData.Param curEpisodeParam = Singleton<EpisodeManager>.instance.GetEpisodeData( SharedData.iEpisodeId );
		List<EventStampDataMgr.StampData> publicInGameStampDataList = Singleton<EventStampDataMgr>.instance.GetStampDataList(-1);
		List<EventStampDataMgr.StampData> episodeInGameStampDataList = Singleton<EventStampDataMgr>.instance.GetStampDataList(curEpisodeParam.iEventID);
		// With no list at all, the button shows its "on" sprite but stays disabled, so it cannot
		// open. Empty but non-null lists take the other branch and simply produce no icons.
		if( publicInGameStampDataList == null && episodeInGameStampDataList == null )
		{
			_imgRaidStampBG.gameObject.SetActive( false );
			_btnRaidStampBtn.gameObject.SetActive( true );
			ChangeStampButtonImage( true );
			_btnRaidStampBtn.enabled = false;
		}
		else
		{

			// The background object is active, but its Image is enabled only while the grid is
			// open.
			_imgRaidStampBG.gameObject.SetActive( true );
			_imgRaidStampBG.enabled = false;
			_btnRaidStampBtn.gameObject.SetActive( true );
			ChangeStampButtonImage( false );
			_btnRaidStampBtn.enabled = true;

			// Cleared first so a repeated Init does not duplicate stamps.
			_stampDataList.Clear();
			if( publicInGameStampDataList != null )
			{
				for( int i = 0; i < publicInGameStampDataList.Count; ++i )
				{
					_stampDataList.Add( publicInGameStampDataList[ i ] );
				}
			}
			if( episodeInGameStampDataList != null )
			{
				for( int i = 0; i < episodeInGameStampDataList.Count; ++i )
				{
					_stampDataList.Add( episodeInGameStampDataList[ i ] );
				}
			}
			// Sorts in ascending _iSortID. List.Sort is not stable, so stamps with equal ids may
			// swap order.
			_stampDataList.Sort( (EventStampDataMgr.StampData a, EventStampDataMgr.StampData b)=>{ return a._iSortID.CompareTo(b._iSortID); } );

			StartCoroutine( coCreateIcon() );
		}
		//================================================================================================
	}



	/// <summary>
	/// true selects btn_stamp_b and false selects btn_stamp_a. The true look also marks the
	/// disabled and cooldown states.
	/// </summary>
	public void ChangeStampButtonImage( bool bIsOn )
	{
		if( bIsOn == true )
		{
			if( _sprRaidStampBtnOn == null )
			{
				_sprRaidStampBtnOn = (Sprite)Resources.Load("img/battle/btn_stamp_b", typeof(Sprite));
			}
			_imgRaidStampBtn.sprite = _sprRaidStampBtnOn;
		}
		else
		{
			if( _sprRaidStampBtnNormal == null )
			{
				_sprRaidStampBtnNormal = (Sprite)Resources.Load("img/battle/btn_stamp_a", typeof(Sprite));
			}
			_imgRaidStampBtn.sprite = _sprRaidStampBtnNormal;
		}
	}



	private IEnumerator coCreateIcon()
	{
		_goStampIconPrefab = (GameObject)Resources.Load( "Prefab/Scene/SBattle/RaidStampIcon", typeof(GameObject) );
		// If the prefab is missing, no icons are made and no sizes change.
		if( _goStampIconPrefab == null )
		{
			yield break;
		}

		int iRow = 0;
		int iCol = 0;
		float fIconSize = 144f;

		for( int i = 0; i < _stampDataList.Count; ++i )
		{
			GameObject goIcon = (GameObject)Instantiate( _goStampIconPrefab );
			goIcon.transform.SetParent( _rtRaidStampIconContents, true );
			Transform trIcon = goIcon.GetComponent<Transform>();
			RaidStampIcon curIcon = goIcon.GetComponent<RaidStampIcon>();
			curIcon.name = string.Format( "RaidStampIcon_{0}", i );

			// Japanese uses the name as stored. Other languages strip ".png" and append the
			// language suffix, so "stamp.png" becomes "stamp_xx.png", where xx is GetLowerText.
			if( App.language.Get() == Language.E_LANGUAGE.JPN )
			{
				curIcon._strImgName = _stampDataList[ i ]._strImgName;
			}
			else
			{
				string strTempCheckName = _stampDataList[ i ]._strImgName.Replace( ".png", string.Empty );
				curIcon._strImgName = string.Format( "{0}_{1}.png", strTempCheckName, App.language.GetLowerText() );
			}
			curIcon._raidStamp = this;

			// Three icons per row, 144 units apart. Icon i = 4 lands at row 1, column 1, which is
			// position (144, -144).
			iRow = (int)( i / 3 );
			iCol = (int)( i % 3 );
			Vector3 vPos = trIcon.localPosition;
			vPos.x = iCol * fIconSize;
			vPos.y = iRow * ( -fIconSize );
			trIcon.localPosition = vPos;

			AppUI.SetImageByLocal( goIcon, string.Format( "img/{0}", curIcon._strImgName ) );
		}

		Vector2 vContentsSize = _rtRaidStampIconContents.sizeDelta;
		// The height covers every row. For example, 7 icons end on row 2, giving 432. With no
		// icons iRow stays 0, so the height is 144.
		vContentsSize.y = ( iRow + 1 ) * fIconSize;
		_rtRaidStampIconContents.sizeDelta = vContentsSize;

		// The visible scroll area is capped at 489 so that taller content scrolls: 4 rows (576)
		// show as 489. The grid panel adds 68 on top of that.
		vContentsSize.y = Mathf.Min( vContentsSize.y, 489f );
		_rtRaidStampIconScrollRect.sizeDelta = vContentsSize;

		RectTransform rtRaidStampIconGroup = _goRaidStampIconGroup.GetComponent<RectTransform>();
		Vector2 vRaidStampIconGroupSize = rtRaidStampIconGroup.sizeDelta;
		vRaidStampIconGroupSize.y = vContentsSize.y + 68;
		rtRaidStampIconGroup.sizeDelta = vRaidStampIconGroupSize;

		yield return null;
	}



	private void Update()
	{
		// The cooldown runs only while the grid is closed, and it freezes while 3D objects are
		// paused.
		if( _fButtonActiveTime > 0f && _bIsRaidStampBtnOn == false )
		{
			if( Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause() == true )
				return;

			_fButtonActiveTime -= Time.deltaTime;
			if( _fButtonActiveTime <= 0f )
			{
				_fButtonActiveTime = 0f;
				ChangeStampButtonImage( false );
				_btnRaidStampBtn.enabled = true;
			}
		}

		// Applies a click recorded since the last frame. Closing resumes 3D objects and effects;
		// opening pauses them.
		if( _bOnClickRaidStampBtn == true )
		{
			if( _bIsRaidStampBtnOn == false )
			{
				_imgRaidStampBG.enabled = false;
				Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
				Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
				_goRaidStampIconGroup.SetActive( false );
				// An icon pick passes true, which starts a 60 s lock using the "on" sprite. A
				// close from the button or background restores the normal sprite at once.
				if( _bApplyButtonActiveTime == true )
				{
					ChangeStampButtonImage( true );
					_fButtonActiveTime = 60f;
					_btnRaidStampBtn.enabled = false;
				}
				else
				{
					ChangeStampButtonImage( false );
					_imgRaidStampBG.enabled = false;
				}
			}
			else
			{
				ChangeStampButtonImage( true );
				_imgRaidStampBG.enabled = true;
				Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
				Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);
				_goRaidStampIconGroup.SetActive( true );
			}

			// Plays whichever id the last handler stored, then clears the pending click.
			SingletonMono<SoundManager>.instance.Play(_iPlaySoundID);
			_bOnClickRaidStampBtn = false;
			_iPlaySoundID = 0;
		}
	}



	public void OnClickRaidStampBtn(bool bApplyButtonActiveTime)
	{
		// 파티컬 선택을 할 수 있는 상황부터 열도록하자
		if( ( int )SBattle._this._eBattleState <= ( int )SBattle.E_BATTLE_STATE.BATTLE_READY )
			return;

		// Opening is refused while 3D objects are already paused. Closing is always allowed.
		if( _bIsRaidStampBtnOn == false )
		{
			if( Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause() == true )
				return;
		}

		_bIsRaidStampBtnOn = !_bIsRaidStampBtnOn;
		_bOnClickRaidStampBtn = true;
		_bApplyButtonActiveTime = bApplyButtonActiveTime;
		_iPlaySoundID = 2189;
	}



	public void OnClickRaidStampBG()
	{
		// The shared handler stores its own sound id first, so this overwrite must come after it.
		// If that call was refused, no click is pending and the id is replaced by the next click.
		OnClickRaidStampBtn(false);
		_iPlaySoundID = 2190;
	}



	/// <summary>
	/// Closes and resumes directly, with no cooldown, no sound and no change to the toggle flag.
	/// </summary>
	public void CloseRaidStampIconGroup()
	{
		_goRaidStampIconGroup.SetActive( false );
		_imgRaidStampBG.enabled = false;
		Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
		Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
	}
}
