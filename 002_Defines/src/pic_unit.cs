/*
 * UI components for a recruit screen. Base cells show a base image, name and level, and share
 * static selection state so only one cell is highlighted at a time. Icon rows and unit detail
 * panels turn unit ids into images, skill text and level-bounded stats through TeamDatabase,
 * SkillManager and TextManager. PickupCardRecruit supplies the rarity-to-frame mapping that the
 * detail panel reuses. NUIListViewRecruit drives a vertical wheel one cell at a time: ScrollRect
 * value changes and drag events set how many cells remain to turn, and Update advances the wheel
 * and recycles a fixed pool of shuttle views past the limit lines. PopupRecruitCaution fills and
 * sizes a scrolling text popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class CellUnitRecruitBase : MonoBehaviour {

	/// <summary>
	/// Static, so all base cells share it: it holds the one cell currently showing the hero marker,
	/// and RedrawSelected uses it to un-highlight that cell before highlighting another.
	/// </summary>
	public static CellUnitRecruitBase	_selected	= null;
	#region UIs  
	public Button		_btnCell;
	public Text			_textName;
	public Text			_textLevel;
	public Image		_imgBase;
	public RectTransform _rtHero;
	#endregion

	public Defines.STBaseGrowthData	_param;

	/// <summary>
	/// Static base id of the selected base, shared by every cell. Enter compares each cell's base
	/// id against it, so the highlight comes back when cells are refilled.
	/// </summary>
	static int _iSelectBase = 0;

	/// <summary>
	/// Writes the shared static, so calling it on any one cell sets the selection that all cells
	/// check in Enter.
	/// </summary>
	public void Init ( int iSelectBase )
	{
		_iSelectBase		= iSelectBase;
	}

	/// <summary>
	/// Fills the cell for one base and resets its highlight. The level comes from the entry in
	/// SharedData.stBaseList whose iBaseId matches the looked-up base, inserted into a format
	/// string from TextManager.
	/// </summary>
	public void Enter ( Defines.STBaseGrowthData param )
	{
		_param				= param;

		BaseByteData.Param 	stBase		= BasementManager.Get( param.iBaseId );

		AppUI.SetImageByLocal( _imgBase.gameObject, string.Format( "img/base{0}.png", stBase.iImgId ) );

		TextManager.Data		textBase		= TextManager.Get ( stBase.iId, TextManager.E_TYPE.BASEMENT );
		AppUI.SetText ( _textName,	textBase.strText );

		TextManager.Data 		textLevel		= TextManager.Get ( 13110, TextManager.E_TYPE.TEXT );
		Defines.STBaseGrowthData	stGrowth 	= SharedData.stBaseList.listBaseId.Find ( ( Defines.STBaseGrowthData stBaseGrowth ) => 
		                                                                                          { 
			return ( stBaseGrowth.iBaseId == stBase.iId );
		} );

		AppUI.SetText ( _textLevel,	string.Format ( textLevel.strText, stGrowth.iBaseLevel ) );

		// Every cell starts unhighlighted. If the static still points at this cell, it is cleared
		// so RedrawSelected does not treat a refilled cell as the previous selection.
		_rtHero.gameObject.SetActive ( false );
		_btnCell.interactable = true;
		if ( _selected == this )
			_selected = null;
		// Re-highlights the cell whose base id matches the remembered selection.
		if ( _iSelectBase == param.iBaseId )
			RedrawSelected ();
	}

	public void Out () 
	{
	}

	/// <summary>
	/// The handler gets this object's RectTransform on click, and its bool result is discarded. The
	/// Button looked up here is the one on this GameObject, which is not necessarily _btnCell.
	/// </summary>
	public void AddListener ( Func<RectTransform, bool> func )
	{
		GetComponent<Button>().onClick.AddListener (
			delegate {
				func ( GetComponent<RectTransform>() );
			}
		);
	}

	/// <summary>
	/// Hides the marker on the previous selection and re-enables its button. Then it shows this
	/// cell's marker and disables its button, so the selected cell cannot be clicked again. Returns
	/// the newly stored base id.
	/// </summary>
	public int RedrawSelected ()
	{

		if ( null != _selected )
		{
			_selected._rtHero.gameObject.SetActive ( false );
			_selected._btnCell.interactable = true;
		}

		_iSelectBase								= _param.iBaseId;
		this._rtHero.gameObject.SetActive ( true );
		this._btnCell.interactable					= false;
		CellUnitRecruitBase._selected				= this;

		return _iSelectBase;
	}
}


public class CellRecruitUnitOnlyIcon : MonoBehaviour
{
	public Image	_imgBG;
	public Image[]	_aimgIcon;


	/// <summary>
	/// Shows one row of unit icons. Slot i displays list entry iCurLine * NUM_ICON + i, so row 2
	/// with NUM_ICON 6 shows entries 12 to 17. Slots past the end of the list are hidden. The loop
	/// always visits 6 slots, so _aimgIcon needs at least 6 images.
	/// </summary>
	public void Set ( int iCurLine, List<GatyaUnitByteData.Datas> listOnlyIcon, int NUM_ICON, Sprite sprBG )
	{
		// background
		AppUI.SetImage( _imgBG, sprBG );

		// character
		for ( int i = 0; i < 6; ++i )
		{
			int			index		= iCurLine * NUM_ICON + i;

			if ( index >= listOnlyIcon.Count )
			{
				_aimgIcon[i].gameObject.SetActive ( false );
				continue;
			}
			_aimgIcon[i].gameObject.SetActive ( true );

			GatyaUnitByteData.Datas  stGatyaUnitData	= listOnlyIcon[index];
			UnitByteData.Param		stUnitData		= TeamDatabase.GetUnit ( stGatyaUnitData.iUnitId);
			AppUI.SetImageByLocal( _aimgIcon[i].gameObject, string.Format ( "img/u{0}i.jpg", stUnitData.iImgId ) );
		}
	}

}

public class CellRecruitUnitDetail : MonoBehaviour
{
	#region UIs
	public Image	_imgBG;
	public Text		_txtName;
	public Image	_imgFrame;
	public Image	_imgCard;
	public Image	_imgRarity;

	public Text		_txt11;
	public Text		_txt12;
	public Text		_txt21;
	public Text		_txt22;

	public Text		_txt31;
	public Text		_txt32;
	public Text		_txt33;
	public Text		_txt41;
	public Text		_txt42;
	public Text		_txt43;
	public Text		_txt51;
	public Text		_txt52;
	public Text		_txt53;

	public Text		_txt61;
	public Text		_txt62;
	#endregion

	/// <summary>
	/// Fills the detail panel for one unit. Element 4 of _asprDefault is used as the background.
	/// The name, frame, card art and rarity icon are set only when ExtractionByRarity gives a frame
	/// name for the unit's rarity.
	/// </summary>
	public void Set ( GatyaUnitByteData.Datas param, ref Sprite[] _asprDefault )
	{
		UnitByteData.Param		stUnitData		= TeamDatabase.GetUnit ( param.iUnitId );
		AppUI.SetImage( _imgBG, _asprDefault[4] );



		if ( null != PickupCardRecruit.ExtractionByRarity ( stUnitData.eRarity ) )
		{
			string frame	= PickupCardRecruit.ExtractionByRarity ( stUnitData.eRarity );

			AppUI.SetText( _txtName, stUnitData.GetName() );
			AppUI.SetImageByAB( _imgFrame, SharedData.wwwCardFrame, frame );
			AppUI.SetImageByLocal( _imgCard.gameObject, string.Format ( "img/u{0}c.jpg", stUnitData.iImgId ), false );

			// Same rarity index as in ExtractionByRarity. For a rarity value of 15: 15 - 6 * 1 - 4
			// = 5.
			int	iIdx			= (int)stUnitData.eRarity - 6 * ((int)stUnitData.eRarity / 10) - 4;
			AppUI.SetImage( _imgRarity, Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY ( iIdx ) );
		}

		// get max level's skill cost(bigger than 1, but not display)
		int	iSkillId	= stUnitData.aiSkillID [2];
		// Skill name, cost and description are written only when a skill group exists for the
		// third skill id. If none exists, those three texts keep whatever they showed before.
		SkillGroupData.Param stParam = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(iSkillId );
		
		if ( null != stParam )
		{
			AppUI.SetText( _txt11,  TextManager.Get ( 13217, TextManager.E_TYPE.TEXT ).strText + TextManager.GetUnitSkillText( iSkillId ).strFullName );
			AppUI.SetText( _txt12,  TextManager.Get ( 13218, TextManager.E_TYPE.TEXT ).strText + stParam.iCost );
			
			TextManager.UnitSkillTextData textDesc = TextManager.GetUnitSkillText ( iSkillId );
			AppUI.SetText ( _txt21, 					textDesc.strDesc );
		}
	




		AppUI.SetText( _txt22,  TextManager.Get ( 13219, TextManager.E_TYPE.TEXT ).strText );

		AppUI.SetText( _txt31,  TextManager.Get ( (int)Constant_DB.TEXT.PARTY_COMMANDER_COMMANDER_TEXT, TextManager.E_TYPE.TEXT ).strText + " :" );

		AppUI.SetText( _txt41,  TextManager.Get ( (int)Constant_DB.TEXT.PARTY_COMMANDER_ATTACKER_TEXT, TextManager.E_TYPE.TEXT ).strText + " :" );
		AppUI.SetText( _txt51,  TextManager.Get ( (int)Constant_DB.TEXT.PARTY_COMMANDER_DRIVER_TEXT, TextManager.E_TYPE.TEXT ).strText + " :" );

		// The minimum stats come from a copy of this unit's data with iLevel forced to 1.
		Defines.STUnitData stMinUnitData = new Defines.STUnitData( stUnitData );
		stMinUnitData.iLevel		= 1;

		float fCommand				= StatsValues.GetCommand( stMinUnitData );
		float fAttacker				= StatsValues.GetAttacker( stMinUnitData );
		float fDriver				= StatsValues.GetDriver( stMinUnitData );

		string	szStatus			= TextManager.Get ( 13220, TextManager.E_TYPE.TEXT ).strText;
		// The "n0" format rounds to a whole number and adds group separators, for example 12345.6
		// becomes "12,346" in an English culture.
		AppUI.SetText( _txt32,  fCommand.ToString( "n0" ) + szStatus );
		AppUI.SetText( _txt42,  fAttacker.ToString( "n0" )+ szStatus );
		AppUI.SetText( _txt52,  fDriver.ToString( "n0" )+ szStatus );




		// The maximum stats come from the unit whose id is 3 higher. Its level is iLevelRaise *
		// 100 + 100, so an iLevelRaise of 2 gives level 300.
		UnitByteData.Param		stUnitMaxData	= TeamDatabase.GetUnit ( param.iUnitId + 3);

		Defines.STUnitData stMaxUnitData = new Defines.STUnitData( stUnitMaxData );
		stMaxUnitData.iLevel		= stUnitData.iLevelRaise * 100 + 100;

		float fCommandMax				= StatsValues.GetCommand( stMaxUnitData );
		float fAttackerMax				= StatsValues.GetAttacker( stMaxUnitData );
		float fDriverMax				= StatsValues.GetDriver( stMaxUnitData );

		szStatus			= TextManager.Get ( 13221, TextManager.E_TYPE.TEXT ).strText;
		AppUI.SetText( _txt33,  fCommandMax.ToString( "n0" ) + szStatus );
		AppUI.SetText( _txt43,  fAttackerMax.ToString( "n0" )+ szStatus );
		AppUI.SetText( _txt53,  fDriverMax.ToString( "n0" )+ szStatus );

		// The artist and voice-actor names are looked up by id in the ARTIST_ACTOR_NAME text
		// table, each after a label and " : ".
		AppUI.SetText( _txt61, TextManager.Get(25004, TextManager.E_TYPE.TEXT).strText + " : " + TextManager.Get( stUnitData.iArtistId, TextManager.E_TYPE.ARTIST_ACTOR_NAME ).strText );
		AppUI.SetText( _txt62, TextManager.Get(25005, TextManager.E_TYPE.TEXT).strText + " : " + TextManager.Get( stUnitData.iVoiceActorId, TextManager.E_TYPE.ARTIST_ACTOR_NAME ).strText );

	}
}

public class PickupCardRecruit : MonoBehaviour
{
	public Image	_imgCard;
	public Image	_imgRarity;
	public Text		_txtName;
	public Image	_imgFrame;
	public Text		_txtBlack1;
	public Text		_txtBlack2;
	public Text		_txtBlack3;

	public Text		_txtRed;

	/// <summary>
	/// Shows the pickup unit at position iCardPos of the setting's pickup list, then the same skill
	/// lines as the detail panel. The skill texts are only written when SkillManager finds a group
	/// for the third skill id.
	/// </summary>
	public void Set ( GatyaSettingByteData.Param stGatya, int iCardPos )
	{
		int iTemp		= stGatya.GetPickupList ().listPickup[iCardPos].iUnitId;

		UnitByteData.Param		stCardParam		= TeamDatabase.GetUnit(iTemp);
		SetCard( stCardParam );

		// get max level's skill cost(bigger than 1, but not display)
		int	iSkillId	= stCardParam.aiSkillID [2];
		SkillGroupData.Param stParam = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData (iSkillId);

		if ( null != stParam )
		{
			AppUI.SetText( _txtBlack1,  TextManager.Get ( 13217, TextManager.E_TYPE.TEXT ).strText + TextManager.GetUnitSkillText( iSkillId ).strFullName );
			AppUI.SetText( _txtBlack2,  TextManager.Get ( 13218, TextManager.E_TYPE.TEXT ).strText + stParam.iCost );
			
			TextManager.UnitSkillTextData textDesc = TextManager.GetUnitSkillText ( iSkillId );
			AppUI.SetText ( _txtBlack3,					textDesc.strDesc );
		}

		AppUI.SetText( _txtRed,  TextManager.Get ( 13219, TextManager.E_TYPE.TEXT ).strText );
	}

	/// <summary>
	/// Card art, name, frame and rarity icon are all skipped when the rarity has no frame name.
	/// </summary>
	public void SetCard ( UnitByteData.Param stUnit )
	{
		if ( null != ExtractionByRarity ( stUnit.eRarity ) )
		{
			string frame	= ExtractionByRarity(  stUnit.eRarity );

			AppUI.SetText( _txtName, stUnit.GetName() );
			AppUI.SetImageByAB( _imgFrame, SharedData.wwwCardFrame, frame );
			AppUI.SetImageByLocal( _imgCard.gameObject, string.Format ( "img/u{0}c.jpg", stUnit.iImgId ) );

			int	iIdx			= (int)stUnit.eRarity - 6 * ((int)stUnit.eRarity / 10) - 4;
			AppUI.SetImage( _imgRarity, Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY ( iIdx ) );
		}
	}

	/// <summary>
	/// Turns a rarity into a card-frame asset name, or null when nothing matches. It first computes
	/// idx = rarity - 6 * (rarity / 10) - 4. Then, for each i below the rarity array count, it
	/// checks idx == 3 + 4i (giving "cf" + (2i + 2)) before checking idx == i (giving "cf" + (2 *
	/// (i / 4) + 1) with integer division). For example, idx 3 matches at i = 0 and gives "cf2".
	/// idx 1 matches idx == i at i = 1 and gives "cf1", as long as the count is above 1.
	/// </summary>
	public static string ExtractionByRarity ( Defines.E_RARITY_CARD eRarity )
	{
		int	iIdx		= (int)eRarity - 6 * ((int)eRarity / 10) - 4;

		for(int i = 0; i < Defines.Define.UNIT_RARITY_ARRAY_Count(); i++ )
		{
			int iBaseIdx = 3 + 4 * i;

			//매칭되는 카드가 있을경우.(cf(2 * ( 1 * i )) +2)
			//반환값 조정
			if( iIdx == iBaseIdx )
				return string.Format( "cf{0}", 2 * ( 1 * i ) +2);
			if( iIdx == i)
				return string.Format( "cf{0}", i / 4 + (i / 4 + 1) );
		}

		//비어있을 경우 null 반환
		return null;
	}
}

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(Image))]
public class NUIListViewRecruit : NUIBaseListView
{

	/// <summary>
	/// MOVING means Update steps the wheel. STOP means no movement is pending, and OnWheeling
	/// switches the state back to MOVING.
	/// </summary>
	private enum E_MOVE_STATE
	{
		STOP,
		MOVING,
		MOVING_DELAY
	}

	/// <summary>
	/// Drag phase, set by the EventTrigger callbacks and read by OnWheeling to decide how many
	/// cells to turn.
	/// </summary>
	private enum E_TOUCH
	{
		NONE,
		DOWN,		// DRAG BEGIN
		UP,			// DRAG END
		MOVING
	}

	private E_TOUCH			_eTouchDrag					= E_TOUCH.NONE;


	/// <summary>
	/// The RectTransform that actually moves. The shuttle views are parented to it, and its
	/// anchored y equals the current cell index times the shuttle width when at rest.
	/// </summary>
	public RectTransform	_rtWheel					= null;
	/// <summary>
	/// Cells still to turn. It also scales the speed: each frame moves shuttleWidth * remaining *
	/// deltaTime, so the wheel slows as it nears the last cell.
	/// </summary>
	private int				_iRemainRotate				= 0;
	private E_MOVE_STATE	_eMoveState					= E_MOVE_STATE.STOP;
	private E_MOVE			_eSide						= E_MOVE.NONE;
	/// <summary>
	/// Distance travelled since the last cell boundary. OnWheeling negates it when the direction
	/// changes.
	/// </summary>
	private float			_fMovingPos					= 0;
	/// <summary>
	/// Real-time pause after each cell boundary, which gives a ticking, slot-like stop.
	/// </summary>
	private float SLOT_TICK_DELAY = 0.05f;
	private float			_fTemporaryBreak			= 0;

	public void OnDestroy()
	{
		if ( null != _scrollRect )
		{
			_scrollRect.onValueChanged.RemoveAllListeners();
		}
		base.Destroy();
	}
	/// <summary>
	/// Hooks OnWheeling to every ScrollRect value change and registers begin-drag, drag and
	/// end-drag handlers. The GameObject needs an EventTrigger component: the RequireComponent
	/// attributes do not add one, and the triggers are added to that existing component.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		_scrollRect					= GetComponent<ScrollRect>();
		if ( null != this._scrollRect )
		{
			this._scrollRect.onValueChanged.AddListener( delegate ( Vector2 Vector2 )
			                                            {
				OnWheeling();
			} );
		}
		_eTouchDrag					= E_TOUCH.NONE;
		_fMovingPos					= 0;
		EventTrigger trigger 		= gameObject.GetComponent <EventTrigger> ();

		EventTrigger.Entry entry 	= new EventTrigger.Entry ();
		entry.eventID				= EventTriggerType.BeginDrag;
		entry.callback.AddListener 	( ( BaseEventData eventData ) => { OnBeginDrag( eventData ); } );
		trigger.triggers.Add (entry);

		entry 						= new EventTrigger.Entry ();
		entry.eventID				= EventTriggerType.Drag;
		entry.callback.AddListener 	( ( BaseEventData eventData ) => { OnDrag( eventData ); } );
		trigger.triggers.Add (entry);

		entry 						= new EventTrigger.Entry ();
		entry.eventID				= EventTriggerType.EndDrag;
		entry.callback.AddListener 	( ( BaseEventData eventData ) => { OnEngDrag( eventData ); } );
		trigger.triggers.Add (entry);
	}

	/// <summary>
	/// Advances the wheel while MOVING, then checks each shuttle against the limit lines.
	/// </summary>
	public override void Update()
	{
		switch ( _eMoveState )
		{
		case E_MOVE_STATE.MOVING:
		{
			// Waits out the pause after a cell boundary. Returning here also skips the shuttle
			// recycling for that frame.
			if ( Time.realtimeSinceStartup < _fTemporaryBreak )
				return;
			if ( 0 < _iRemainRotate )
			{
				// With width 100, 3 cells remaining and a 0.02 s frame, the wheel moves 6 units
				// this frame.
				float fMoved			= _Adapter.getShuttleWidth() * _iRemainRotate * Time.deltaTime;
	
				_fMovingPos += fMoved;
				// Crossing a full cell counts one cell off, starts the tick pause and carries the
				// excess into the next cell. On the last cell the excess is taken off this frame's
				// move, so the wheel stops on the boundary. For example, with width 100 and a
				// moved total of 104, the leftover 4 is subtracted.
				if ( Mathf.Abs ( _fMovingPos ) >= _Adapter.getShuttleWidth() )
				{
					--_iRemainRotate;
					_fTemporaryBreak			= Time.realtimeSinceStartup + SLOT_TICK_DELAY;
					if ( _fMovingPos != 0 )
					{
						_fMovingPos			-= _Adapter.getShuttleWidth();
	
						if ( 0 == _iRemainRotate )
						{
							fMoved				-= _fMovingPos;
						}
	
						// The current index wraps at both ends: UP goes from count - 1 to 0, and
						// DOWN goes from 0 to count - 1. The adapter is told the new index.
						switch ( _eSide )
						{
						case E_MOVE.UP:
							++_iNumber;
							if ( _Adapter.getCount() == _iNumber )
								_iNumber		= 0;
							break;
	
						case E_MOVE.DOWN:
							--_iNumber;
							if ( _iNumber == -1 )
								_iNumber		= _Adapter.getCount() - 1;
							break;
						}
	
						_Adapter.OnGetNumber ( _iNumber );
					}
				}
	
				int iEofCell					= _Adapter.getCount() - 1;
				Vector3 v3					= _rtWheel.anchoredPosition;
				switch ( _eSide )
				{
				case E_MOVE.UP:
					v3.y					+= fMoved;
					_rtWheel.anchoredPosition	= v3;
	
					// Going past the last cell (count - 1 times the width) or below 0 cancels the
					// remaining turns, stops the wheel and snaps it to that end.
					if ( ( iEofCell * _Adapter.getShuttleWidth() ) < _rtWheel.anchoredPosition.y )
					{
						_iRemainRotate			= 0;
						_eSide					= E_MOVE.NONE;
						_fMovingPos				= 0;
	
						_eMoveState				= E_MOVE_STATE.STOP;
	
						_eTouchDrag				= E_TOUCH.NONE;
	
						v3.y					= iEofCell * _Adapter.getShuttleWidth();
						_rtWheel.anchoredPosition	= v3;
					}
					break;
	
				case E_MOVE.DOWN:
					v3.y					-= fMoved;
					_rtWheel.anchoredPosition	= v3;
	
					if ( 0 > _rtWheel.anchoredPosition.y )
					{
						_iRemainRotate			= 0;
						_eSide					= E_MOVE.NONE;
						_fMovingPos				= 0;
	
						_eMoveState				= E_MOVE_STATE.STOP;
	
						_eTouchDrag				= E_TOUCH.NONE;
	
						v3.y					= 0;
						_rtWheel.anchoredPosition	= v3;
					}
					break;
				}
			}
			else
			{
				_eSide							= E_MOVE.NONE;
				_fMovingPos						= 0;
				
				_eMoveState						= E_MOVE_STATE.STOP;
			}
		}
			break;
		}

		int iLengthShuttle = _listShuttle.Count;
		for ( int i = 0; i < iLengthShuttle; ++i )
		{
			Shuttle stShuttle			= _listShuttle[i];
			
			// A shuttle's position on screen is the wheel's y plus its own local y. Crossing
			// _fLimitTop moves it down by shuttleCount cells (and its item position forward by
			// shuttleCount). Crossing _fLimitBottom moves it the other way. This is how a fixed
			// pool of views covers the whole list.
			float fTopPos 				= _rtWheel.localPosition.y + stShuttle.rtShuttle.localPosition.y;
			bool bTOP					= fTopPos >= _fLimitTop ? true : false;
			bool bBOTTOM				= fTopPos <= _fLimitBottom ? true : false;
			if ( bTOP || bBOTTOM )
			{
				if ( bTOP )
				{
					// OutShuttle runs only on the first crossing. eSide stays set until the
					// shuttle is back inside the limits with a valid item position, and only then
					// does EnterShuttle refill it.
					if ( stShuttle.eSide == E_MOVE.NONE )
					{
						stShuttle.eSide		= E_MOVE.DOWN;
						StartCoroutine ( _Adapter.OutShuttle ( stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition ) );
					}

					stShuttle.iPosition		+= _Adapter.getShuttleCount();
					float fOutOffsetY		= -_Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
					stShuttle.rtShuttle.Translate ( 0,  fOutOffsetY, 0 );
				}
				else if ( bBOTTOM )
				{
					if ( stShuttle.eSide == E_MOVE.NONE )
					{
						stShuttle.eSide		= E_MOVE.UP;
						StartCoroutine ( _Adapter.OutShuttle ( stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition ) );
					}

					stShuttle.iPosition		-= _Adapter.getShuttleCount();
					float fOutOffsetY		= _Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
					stShuttle.rtShuttle.Translate ( 0, fOutOffsetY, 0 );
				}
			}
			else
			{
				if ( stShuttle.eSide != E_MOVE.NONE )
				{
					// A shuttle whose item position falls outside 0 to count - 1 keeps its eSide
					// and is not refilled.
					if ( 0 <= stShuttle.iPosition && stShuttle.iPosition < _Adapter.getCount() )
					{
						stShuttle.eSide			= E_MOVE.NONE;
						
						StartCoroutine ( _Adapter.EnterShuttle ( stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition ) );
					}
				}
			}
		}
	}

	protected override void Clear()
	{
		int count = _listShuttle.Count;
		for ( int i=0; i<count; ++i )
		{
			Shuttle shuttle = _listShuttle[i];
			DestroyImmediate( shuttle.rtShuttle.gameObject );
		}
		_listShuttle.Clear();
	}
	
	/// <summary>
	/// Rebuilds the shuttle pool. Shuttle count is the smaller of the adapter's pool size and
	/// ceil(count / seekJump). For example, 10 items with a seekJump of 1 and a pool of 6 gives 6
	/// shuttles, placed at y = 0, -h, -2h and so on, where h is the prefab's scaled height.
	/// </summary>
	public override void NotifyDataSetChanged ( bool bUpdatePos = true )
	{
		Clear();

		// The wheel position is captured before the layout is reset below, so that bUpdatePos ==
		// false can put it back.
		Vector3 v3					= _rtWheel.anchoredPosition;

		RectTransform rtParent		= null;
		RectTransform rtContent		= _Adapter.getPrefab ( ref rtParent );


		float fPrefabWidth				= rtContent.rect.height * rtContent.localScale.y;
		int	iShuttleCount				= _Adapter.getShuttleCount();
		int iShuttleNumber				= ( int ) Mathf.Ceil ( ( float ) _Adapter.getCount() / _Adapter.getShuttleSeekJump() );
		int iCreatedShuttleNumber		= Mathf.Min ( iShuttleCount, iShuttleNumber );

		float fWheelWidth			= fPrefabWidth * iShuttleNumber;

		// default position
		_rtContent.sizeDelta  = new Vector2 ( _rtContent.sizeDelta.x, -fWheelWidth );
		_rtContent.anchorMin  = new Vector2 ( 0, 1 );
		_rtContent.anchorMax  = new Vector2 ( 1, 1 );
		_rtContent.pivot	  = new Vector2 ( 0.5f, 0);
		_rtContent.anchoredPosition		= new Vector3 ( _rtContent.anchoredPosition.x, 0 );

		// customize
		_rtWheel.sizeDelta				= _rtContent.sizeDelta;
		_rtWheel.anchorMin				= _rtContent.anchorMin;
		_rtWheel.anchorMax				= _rtContent.anchorMax;
		_rtWheel.pivot					= _rtContent.pivot;
		_rtWheel.anchoredPosition		= _rtContent.anchoredPosition;

		bool bScrollable				= true;
		RectTransform rtBase			= GetComponent<RectTransform>();
		// Scrolling is turned off when there are fewer shuttles than are needed to fill the view.
		// For example, a 500-high view with 100-high prefabs needs 5.
		if ( iCreatedShuttleNumber < Mathf.Ceil ( rtBase.rect.height / fPrefabWidth ) )
		{
			bScrollable					= false;
		}
		ScrollRect scrollRect			= GetComponent<ScrollRect>();
		scrollRect.enabled				= bScrollable;
		scrollRect.StopMovement();

		Vector2 vPivot					= new Vector2 ( 0.5f, 1f );
		for ( int i=0; i<iCreatedShuttleNumber; ++i )
		{
			rtContent					= _Adapter.getShuttleView ( ref rtParent, i );
			rtContent.pivot				= vPivot;

			rtContent.SetParent		( ( Transform ) _rtWheel );
			Vector3 v3Pos				= rtContent.localPosition;
			v3Pos.x						= 0;
			v3Pos.y						= - ( fPrefabWidth * i ) 	;
			rtContent.localPosition		= v3Pos;
			
			Shuttle st					= new Shuttle();
			st.rtShuttle				= rtContent;
			st.iIdx						= i;
			st.iPosition				= st.iIdx * _Adapter.getShuttleSeekJump();
			
			_listShuttle.Add( st );
			if ( bUpdatePos == true )
			{
				StartCoroutine ( _Adapter.EnterShuttle ( rtContent, st.iIdx, st.iIdx * _Adapter.getShuttleSeekJump() ) );
			}
			else
			{
				StartCoroutine ( _Adapter.EnterShuttle ( rtContent, st.iIdx, st.iIdx * _Adapter.getShuttleSeekJump() ) );
			}
		}

		InitLimitLine();

		// already get, not need new position
		if ( bUpdatePos == false )
		{
			// The restored y is capped at -wheelHeight - viewHeight, and only when the wheel is
			// taller than the view.
			if ( Mathf.Abs ( _rtWheel.sizeDelta.y ) > Mathf.Abs ( rtBase.sizeDelta.y ) )
			{
				float fEnd				= -_rtWheel.sizeDelta.y - rtBase.sizeDelta.y;
				if ( fEnd < v3.y )
				{
					v3.y				= fEnd;
				}
			}

			_rtWheel.anchoredPosition	= v3;
		}
		else
		{
			// A fresh layout starts on index 0 and tells the adapter.
			_iNumber					= 0;
			_Adapter.OnGetNumber ( _iNumber );
		}
		_Adapter.OnCompleteDataSetChanged();
	}
	
	/// <summary>
	/// Jumps the wheel straight to a cell and cancels any pending turns. The adapter's OnGetNumber
	/// is not called here.
	/// </summary>
	public override void MoveToVertical ( int iCell )
	{
		_iNumber						= iCell;
		
		float fPosY					= _Adapter.getShuttleWidth() * iCell;
		Vector3 v3Pos					= _rtWheel.anchoredPosition;
		v3Pos.y							= fPosY;
		_rtWheel.anchoredPosition		= v3Pos;
		
		_iRemainRotate					= 0;
	}

	/// <summary>
	/// Runs on every scroll value change. The sign of the vertical velocity sets the direction:
	/// positive means UP, which has a cell left to turn only below the last index, and negative
	/// means DOWN, which has one left only above 0.
	/// </summary>
	private void OnWheeling()
	{
		bool bRemainCell				= false;
		float fScrollValue				= 0;
		E_MOVE eSide					= E_MOVE.NONE;
		int iEofCell					= _Adapter.getCount() - 1;
		if ( fScrollValue < _scrollRect.velocity.y )
		{
			eSide						= E_MOVE.UP;
			if ( _iNumber < iEofCell )
			{
				bRemainCell				= true;
			}
		}
		else if ( fScrollValue > _scrollRect.velocity.y )
		{
			eSide						= E_MOVE.DOWN;
			if ( 0 < _iNumber )
			{
				bRemainCell				= true;
			}
		}

		if ( eSide != _eSide )
		{
			// On a direction change, the partial distance is negated so it counts against the new
			// direction.
			_fMovingPos					= - _fMovingPos;
		}
		_eSide							= eSide;

		float fShuttleWidth				= _Adapter.getShuttleWidth();

		switch ( _eTouchDrag )
		{
		// After the finger lifts, the fling speed becomes the number of cells to turn, clamped to
		// 1–6. For example, a velocity of 450 with width 100 gives 4. The touch state then goes to
		// NONE, so later inertia changes do not recount.
		case E_TOUCH.UP:
		{
			if ( bRemainCell == true )
			{
				_iRemainRotate			= Mathf.Abs ( ( int ) ( _scrollRect.velocity.y / fShuttleWidth ) );
				_iRemainRotate			= Mathf.Clamp ( _iRemainRotate, 1, 6 );

				_eTouchDrag				= E_TOUCH.NONE;
			}
		}
			break;
			
		case E_TOUCH.MOVING:
			// While dragging, each value change asks for one cell.
			_iRemainRotate				= 1;
			break;
		}

		switch ( _eMoveState )
		{
		case E_MOVE_STATE.STOP:
			_eMoveState					= E_MOVE_STATE.MOVING;
			break;
		}
	}
	
	public void OnBeginDrag ( BaseEventData eventData )
	{
		_eTouchDrag						= E_TOUCH.DOWN;

		// A new touch cuts a running spin down to finishing only the current cell.
		if ( 1 < _iRemainRotate )
		{
			_iRemainRotate				= 1;
		}
	}
	
	public void OnEngDrag( BaseEventData eventData )
	{
		_eTouchDrag						= E_TOUCH.UP;
	}
	
	public void OnDrag( BaseEventData eventData )
	{
		_eTouchDrag						= E_TOUCH.MOVING;
	}
}

#region popup recruit caution
public class PopupRecruitCaution : NUIPopupScene
{
	public Text			_textTitle;
	public Text			_textContent;
	public ScrollRect	_scrollRect;
	
	/*******************************************/
	//     public function : [Only] scene manager
	/*******************************************/
	public override void PreStart ( object[] aoParam )
	{
		base.PreStart ( aoParam );

		// The body text is raw text entry 1. SetContents must run after it is set, because its
		// sizing reads the text's preferredHeight.
		AppUI.SetText ( _textTitle,  TextManager.Get ( 13105, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText ( _textContent,  TextManager.Get ( 1, TextManager.E_TYPE.RAW_TEXT ) );

		SetContents ();
	}
	
	/*******************************************/
	//     public function : intenral
	/*******************************************/
	void SetContents ()
	{
		RectTransform 	rtScrollRect			= _scrollRect.GetComponent<RectTransform>();
		float fBeginAnchor						= rtScrollRect.sizeDelta.y * 0.5f;
		
		Vector2 vAnchored						= _scrollRect.content.anchoredPosition;
		vAnchored.y								= fBeginAnchor;
		_scrollRect.content.anchoredPosition	= vAnchored;
		
		Vector2 sizeDelta						= _scrollRect.content.sizeDelta;
		sizeDelta.y								= _textContent.preferredHeight;
		_scrollRect.content.sizeDelta			= sizeDelta;
		
		RectTransform rtText					= _textContent.GetComponent<RectTransform>(); 
		sizeDelta								= rtText.sizeDelta;
		sizeDelta.y								= _textContent.preferredHeight;
		rtText.sizeDelta						= sizeDelta;
	}

	/// <summary>
	/// Goes back to the previous scene, whether or not the hardware back button was used.
	/// </summary>
	public override void OnClickBack ( bool bHardwareBackButton = false )
	{
		App.sceneManager.BackScene ();
	}
}
#endregion
