/*
 * Runs the parts-selection scene for one team's tank inside the organize screen. It works directly
 * on SOrganize._this and its Tank. PreStart reads the parts type and team, records parts already
 * equipped on teams in _dicUsingParts, and draws the icons and the weight text. OnToggleBottom
 * rebuilds _listData for a category, and RedrawList filters and sorts it through GetSortList
 * before handing it to EfficientAdapter. OnClickCell swaps parts on the tank and keeps
 * _iTotalWeight and the current serials in step with SOrganize's replace function. OnClickConfirm
 * validates and calls ReqGetParts; ResUpdateTeamList then refreshes and leaves through
 * OnClickBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Defines;

public class SOrganizeParts : NUIGameScene
{
	/// <summary>
	/// Static handle to the live scene, assigned in Awake. EfficientAdapter uses it to attach cell
	/// callbacks and to run TweenIn when a data set has finished loading.
	/// </summary>
	public static SOrganizeParts _this { get; protected set; }
	
	
	public NUIListViewOrganize		_listView;
	/// <summary>
	/// Bound to _listView in Awake; RedrawList gives it a new filtered, sorted list on each redraw.
	/// </summary>
	private EfficientAdapter		_adapter;
	/// <summary>
	/// Category currently shown. It comes from the PreStart parameters and is replaced by
	/// OnToggleBottom. RedrawList uses it to pick the sort settings and ResUpdateTeamList uses it
	/// to pick the toggle.
	/// </summary>
	public Defines.E_PARTS_TYPE		_eParts;
	/// <summary>
	/// Used as an index into the party's alTeamSn and aiTeamStats arrays.
	/// </summary>
	public Defines.E_TEAMS_TYPE		_eTeam;

	public GameObject _goRight;
	public GameObject _goLeft;
	public GameObject _goSlot;
	public GameObject _goDisplay;
	public GameObject _goNotice;
	public GameObject _goWeightNotice;
	public Button _btnConfirm;

	public Text _text1;
	public Text _text2;
	public Text _text3;
	public Text _text4;

	public SortBar	_sortBar;

	/// <summary>
	/// Serials for weapon, top and leg, at indexes 0, 1 and 2. IsLastDataWasSetHagane copies them
	/// back into the current serials when a single part replaces a set.
	/// </summary>
	public long[] _lPartsSaveForSet;
	/// <summary>
	/// Serial of the part chosen in each slot, where 0 means nothing chosen. _lPartsCurSet is
	/// non-zero only while a set is the selection.
	/// </summary>
	public long _lPartsCurWeapon;
	public long _lPartsCurTop;
	public long _lPartsCurLeg;
	public long _lPartsCurSet;
	/// <summary>
	/// Part ids at indexes 0 (weapon), 1 (top) and 2 (leg), saved before a set or a genre 4 or 5
	/// top replaces them, with texture numbers in the array below, so the parts can be put back.
	/// </summary>
	[HideInInspector]
	public int[] _aiSaveCurParts;
	public int[] _aiSaveCurPartsTexture;

	private Toggle _toggle1;
	private Toggle _toggle2;
	private Toggle _toggle3;
	public Image _imgIcon1;
	public Image _imgIcon2;
	public Image _imgIcon3;
    public Text _txtPartsCount;
	
	private Text _txtWeight;
	
	/// <summary>
	/// Unfiltered cells for the current category plus every owned set. OnToggleBottom rebuilds it
	/// and AdjustPartsCount shows its count.
	/// </summary>
	private List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// Cell selected most recently. OnClickCell uses it to undo the previous pick's weight, and
	/// while it is null confirmation is refused.
	/// </summary>
	[HideInInspector]
    public EfficientAdapter.STData _stLastCellData;
	/// <summary>
	/// Non-null only right after a set was picked. The next single-part pick goes through
	/// IsLastDataWasSetHagane to rebuild the tank from the saved parts.
	/// </summary>
	private EfficientAdapter.STData _stLastCellDataForSetCheck;

	/// <summary>
	/// Maps a part serial to its owned record for parts equipped on teams. Cells found here are
	/// flagged bUseToOtherTeam and can be selected only when they are also bEquiped.
	/// </summary>
	public Dictionary<long, STPartsData> _dicUsingParts;
	
	public OrganizePartsTopBar	_topBar;
	private int _iPartyIdx;
	/// <summary>
	/// Holds weapon weight plus top weight only. Legs add nothing, because the leg's
	/// iWeightCapacity is the limit this total is compared against.
	/// </summary>
	private int _iTotalWeight;
	
	private enum E_TANK_VALUE
	{
		ATTACKMAX,
		RELOADMAX,
		ACCURACY,
		DAMAGEAREA,
		SEARCH,
		SPEEDMAX,
		ACCEL,
		DURABILITY
	}

	/// <summary>
	/// _this is published before base.Awake runs. The three-slot save arrays are allocated here,
	/// and ListSkill is closed at once if it is open.
	/// </summary>
	protected override void	Awake ()
	{
		_this = this;
		
		base.Awake();

		_dicUsingParts = new Dictionary<long, STPartsData>();
		_listData = new List<EfficientAdapter.STData>();
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);

		_aiSaveCurParts = new int[3];
		_aiSaveCurPartsTexture = new int[3];
		_lPartsSaveForSet = new long[3];

		if (null != ListSkill._this)
		{
			ListSkill._this.BackImmediately();
		}
	}

	/// <summary>
	/// Set by the click handlers and cleared 0.5 s later by Invoke("PreventSameTime"), so a second
	/// tap inside that window is ignored.
	/// </summary>
	private bool _bPreventSameTime = false;
	/// <summary>
	/// Weapon serial kept while a genre 4 or 5 top has removed the weapon, so that picking a normal
	/// top can restore it.
	/// </summary>
	private long _lWeaponSnSave = 0;
	/// <summary>
	/// Last category from OnToggleBottom (1 weapon, 2 top, 3 leg). It is used to switch back to the
	/// previous toggle and in OnClickCell's weight-reset rule.
	/// </summary>
	[HideInInspector]
	public int _iCategory = 0; // value save for quck organized
	/// <summary>
	/// Starts the exit tween and returns false. The object is removed later by OnTweenOutComplete
	/// when the slide ends.
	/// </summary>
	public override bool OnPreDestroy()
	{
		TweenOut();

		return false;
	}
	
	/// <summary>
	/// Receives the name of the sub-scene or popup that just closed. Coming back from SPartsDetail
	/// restores SOrganize's stats display and original crew. From PopupSortParts the list is
	/// redrawn, and a yes from PopupMetal leaves through coBack. Every path then rebuilds capacity
	/// and slides the panels back in.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene) {
		case "SPartsDetail":
			SOrganize._this._iParameterButtonClickCount = 0;
			SOrganize._this._IsStatsFrameOn = false;
			SOrganize._this.OnClickDisplay ();

			// The crew serials stored on SOrganize are reapplied with false as the second
			// argument, as Change_OrginUnitsOnTank also does.
			long originCommanderSn = SOrganize._this._lOriginCommanderSn;
			long originAttackerSn = SOrganize._this._lOriginAttackerSn;
			long originDriverSn = SOrganize._this._lOriginDriverSn;
			SOrganize._this._bIsNotOrganizeScene = false;
			SOrganize._this._tank.ChangeUnitCommander( originCommanderSn, false );
			SOrganize._this._tank.ChangeUnitAttacker( originAttackerSn, false );
			SOrganize._this._tank.ChangeUnitDriver( originDriverSn, false );

			if( SOrganize._this._IsRadarChartOn )
			{
				SOrganize._this._goChart.SetActive(true);
			}
			else if( SOrganize._this._IsStatsFrameOn )
			{
				SOrganize._this._goFrame.SetActive(true);
			}
			break;

		case "PopupSortParts":
			RedrawList ( _eParts );
			break;

		case "PopupMetal":
			// The spinner is shown for both answers. On yes coBack leaves; on no, TweenIn below
			// ends in OnTweenInComplete, which hides it.
			Loading.ShowSpin();
			
			// aParam[0] is unboxed to bool; a missing or differently typed value throws here.
			bool bYesNo = (bool)aParam[0];
			if( true == bYesNo )
			{
				StartCoroutine( coBack() );
			}
			break;

		case "PopupMinParts":
			break;
		}

		SOrganize._this._tank.ReBuildCapa(true);

		// Moves SOrganize's left panel to x -1, back from the -217 that coDetailOfParts moved it
		// to.
		iTween.MoveTo ( SOrganize._this._goLeft, iTween.Hash(
			"x", -1,
			"time", TWEEN_TIME
			));
		
		TweenIn ();
	}
	
	/// <summary>
	/// aoParam[0] is the parts type and aoParam[1] the team. An optional aoParam[2] set to true
	/// skips recomputing the original stats near the end.
	/// </summary>
	public override void PreStart( object[] aoParam )
	{
		base.PreStart( aoParam );

		SOrganize._this.TweenInAutoIcon(false);

		_eParts	= (Defines.E_PARTS_TYPE)aoParam[ 0 ];
		_eTeam	= (Defines.E_TEAMS_TYPE)aoParam[ 1 ];
		bool IsChangeButtonToUnit = false;

		if( aoParam.Length > 2 )
		{
			IsChangeButtonToUnit = (bool)aoParam[ 2 ];
			Debug.LogMagenta("IsChangeButtonToUnit : " + IsChangeButtonToUnit );
		}
		
		// Borrows SOrganize's weight label, so AdjustWeight writes into the parent scene's text.
		_txtWeight = SOrganize._this._txtWeight;

		// Both notices start at alpha 0 and inactive, so the fade-ins in the notice coroutines
		// begin from fully transparent.
		AppUI.SetColorA( _goNotice.GetComponent<Image>(), 0.0f );
		AppUI.SetColorA( _goWeightNotice.GetComponent<Image>(), 0.0f );
		_goNotice.SetActive( false );
		_goWeightNotice.SetActive( false );

		_topBar.Init();
		_sortBar.Init( gameObject, _eParts );
		
		_iPartyIdx	= SOrganize._this._iPartyIdx;
		Tank tank	= SOrganize._this._tank;

		_topBar.Set(
			(Defines.E_PARTS_TYPE)(SOrganize._this._iPartyIdx),
			tank._stWeaponData.iId, tank._stTopData.iId, tank._stLegData.iId
		);

		STPartyData stParty = SharedData.listMyParty[_iPartyIdx];

		// 상단 바 탱크 파츠 이미지 구성 및 기타 파츠에 장착중인 부품들을 dic에 추가
		for( int i = 0; i < SharedData.listMyParty.Count; i++ )
		{
			// Every party is scanned, including the current one. Parties with serial 0 and teams
			// whose status is not 0 are skipped. Parts on the team being edited are recorded too;
			// OnToggleBottom marks those cells bEquiped, which OnClickCell lets through.
			STPartyData stParty2 = SharedData.listMyParty[i];

			if( stParty2.lPartySn == 0 )
			{
				continue;
			}

			for( int j = 0; j < stParty2.alTeamSn.Length; j++ )
			{
				if( stParty2.aiTeamStats[j] != 0 )
				{
					continue;
				}

				STTeamData stTeam = SharedData.FindTeam( stParty2.alTeamSn[j] );

				if( null != stTeam )
				{
					long lWeaponSn	= 0;
					long lTopSn		= 0;
					long lLegSn		= 0;

					// With a set, all three serials are the set's own serial, so the ContainsKey
					// checks below keep it as a single entry.
					if( stTeam.lPartsSetSn > 0 )
					{
						STPartsData stTemp = SharedData.tableMyParts.Find( stTeam.lPartsSetSn );
						lWeaponSn		= stTemp.lPartsSn;
						lTopSn			= stTemp.lPartsSn;
						lLegSn			= stTemp.lPartsSn;
					}
					else
					{
						lWeaponSn		= stTeam.lPartsWeaponSn;
						lTopSn			= stTeam.lPartsTopSn;
						lLegSn			= stTeam.lPartsLegSn;
					}
					
					STPartsData stWeapon	= SharedData.tableMyParts.Find( lWeaponSn );
					STPartsData stTop		= SharedData.tableMyParts.Find( lTopSn );
					STPartsData stLeg		= SharedData.tableMyParts.Find( lLegSn );
					
					// The ContainsKey checks matter because Add throws on a key that is already
					// present, and the same part can come from several lookups.
					if( null != stWeapon )
					{
						if( false == _dicUsingParts.ContainsKey( stWeapon.lPartsSn ) )
						{
							_dicUsingParts.Add( stWeapon.lPartsSn, stWeapon );
						}
					}
					
					if( null != stTop )
					{
						if( false == _dicUsingParts.ContainsKey( stTop.lPartsSn ) )
						{
							_dicUsingParts.Add( stTop.lPartsSn, stTop );
						}
					}
					
					if( null != stLeg )
					{
						if( false == _dicUsingParts.ContainsKey( stLeg.lPartsSn ) )
						{
							_dicUsingParts.Add( stLeg.lPartsSn, stLeg );
						}
					}
				}
			}
		}

		// organize 진입 시 아이콘 업데이트
		if( stParty.aiTeamStats[(int)_eTeam] > -1 )
		{
			// Reached only when the team's status is above -1. For a set the icons use the tank's
			// texture numbers. Otherwise the texture comes from the owned part record, and the
			// weapon icon is cleared when the top is genre 4 or 5.
			if( tank._stTeamData.lPartsSetSn > 0 )
			{
				AppUI.SetImageByLocal( _imgIcon1.gameObject, string.Format("img/{0}_{1}.png",
				                                                   tank._stWeaponData.strIconId, tank._stWeaponData.iTextureNum ), true ); 
				
				AppUI.SetImageByLocal( _imgIcon2.gameObject, string.Format("img/{0}_{1}.png",
				                                                    tank._stTopData.strIconId, tank._stTopData.iTextureNum ), true );
				
				AppUI.SetImageByLocal( _imgIcon3.gameObject, string.Format("img/{0}_{1}.png",
				                                                    tank._stLegData.strIconId, tank._stLegData.iTextureNum ), true );
			}
			else
			{
				STPartsData stWeapon	= SharedData.tableMyParts.Find( tank._stTeamData.lPartsWeaponSn );
				STPartsData stTop		= SharedData.tableMyParts.Find( tank._stTeamData.lPartsTopSn );
				STPartsData stLeg		= SharedData.tableMyParts.Find( tank._stTeamData.lPartsLegSn );

				if( SOrganize._this._tank._stTopData.iGenre != 4 &&
				    SOrganize._this._tank._stTopData.iGenre != 5)
				{
					if( null != stWeapon )
					{
						AppUI.SetImageByLocal( _imgIcon1.gameObject, string.Format("img/{0}_{1}.png",
						                                                           tank._stWeaponData.strIconId, stWeapon.iTextureId ), true ); 
					}
				}
				else
				{
					AppUI.SetTransparence( _imgIcon1 );
				}
				
				AppUI.SetImageByLocal( _imgIcon2.gameObject, string.Format("img/{0}_{1}.png",
				                                                           tank._stTopData.strIconId, stTop.iTextureId ), true );
				
				AppUI.SetImageByLocal( _imgIcon3.gameObject, string.Format("img/{0}_{1}.png",
				                                                           tank._stLegData.strIconId, stLeg.iTextureId ), true );
			}
		}
		else
		{
			// Team status -1 or lower leaves all three icons transparent.
			AppUI.SetTransparence( _imgIcon1 );
			AppUI.SetTransparence( _imgIcon2 );
			AppUI.SetTransparence( _imgIcon3 );
		}

		// Places the panels at the off-screen spots TweenOut also uses (y -650 and x -156), so
		// TweenIn can slide them to 0.
		AppUI.SetLocalPosition( _goRight.transform, float.NaN, -650, float.NaN );
		AppUI.SetLocalPosition( _goLeft.transform, -156, float.NaN, float.NaN );

		AppUI.SetText( _text1, TextManager.Get( 3017, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text2, TextManager.Get( 2018, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text3, TextManager.Get( 2016, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text4, TextManager.Get( 2017, TextManager.E_TYPE.TEXT ) );

		Transform trParent = _this.transform.Find( "Right/ToggleGroup" );

		// The first three children of Right/ToggleGroup stand for weapon, top and leg in that
		// order; the switch turns on the one matching _eParts.
		_toggle1 = trParent.GetChild(0).GetComponent<Toggle>();
		_toggle2 = trParent.GetChild(1).GetComponent<Toggle>();
		_toggle3 = trParent.GetChild(2).GetComponent<Toggle>();

		switch( _eParts )
		{
		case Defines.E_PARTS_TYPE.WEAPON:
			_toggle1.isOn = true;
			break;
		
		case Defines.E_PARTS_TYPE.TOP:
			_toggle2.isOn = true;
			break;
		
		case Defines.E_PARTS_TYPE.LEG:
			_toggle3.isOn = true;
			break;
		}

		// On a fresh scene _iTotalWeight is still 0. With a leg capacity of 500 the text reads 0,
		// /500 and (… 500) in a fixed colour, unlike AdjustWeight's red/blue choice.
		int iCurrWeght		= _iTotalWeight;
		int iWeightCapacity	= SOrganize._this._tank._stLegData.iWeightCapacity;

		string strRemainWeightText = TextManager.Get(2105, TextManager.E_TYPE.TEXT).strText;
		int iRemainWeight	= iWeightCapacity - iCurrWeght;

		AppUI.SetText( _txtWeight,
		               string.Format(
					   "<size=23>{0}</size>\n/{1}\n<color=\"#79c8ff\">({2} {3})</color>",
		               iCurrWeght,
		               iWeightCapacity,
					   strRemainWeightText, iRemainWeight
		               ));
		

		// Looks up the Text component by path under the left panel.
		Text txtSlotCount = _goLeft.transform.FindChild("NumFrame/Text").GetComponent<Text>();
		AppUI.SetText( txtSlotCount, TextManager.Get ( 2008, TextManager.E_TYPE.TEXT ) );

		// Unless aoParam[2] was true, the current tank stats are computed and stored as the
		// originals that later changes are shown against.
		if( false == IsChangeButtonToUnit )
		{
			StatsValuesMgr.Cal_CurrentTankStats( tank, E_CHOICE_GRAPH_CHART.NONE_VIEW );
			StatsValuesMgr.Set_OriginalStats( SOrganize._this._tank );
			StatsValuesMgr.Set_OriginalStatsForSimple( SOrganize._this._tank, false );
			
			SOrganize._this._iParameterButtonClickCount = 0;
			SOrganize._this._IsStatsFrameOn = false;
			SOrganize._this.OnClickDisplay ();
		}

		// The back frame is found by object name in the scene; its back action is routed to
		// OnClickBack(false).
		BackFrameEx Sse = GameObject.Find ( "BackFrameEx" ).GetComponent<BackFrameEx>();
		Sse.SetBackAddListener(() => {
			OnClickBack(false);
		});
	}

	/// <summary>
	/// Filters and sorts _listData with the static sort settings for the given type and updates the
	/// sort-bar title. A type other than weapon, top or leg gives an empty list. The adapter's
	/// OnCompleteDataSetChanged then calls TweenIn.
	/// </summary>
	public void RedrawList( E_PARTS_TYPE eParts )
	{
		List<EfficientAdapter.STData> listParts = new List<EfficientAdapter.STData>();

		int iBasicSortType = 0;
        switch (eParts)
        {
            case Defines.E_PARTS_TYPE.WEAPON:
                GetSortList(ref listParts, SortBar._stSortWeapon);
            	iBasicSortType = SortBar._stSortWeapon.iBasic;
				_sortBar.DrawTitle( iBasicSortType, eParts );
                break;
            case Defines.E_PARTS_TYPE.TOP:
                GetSortList(ref listParts, SortBar._stSortTop);
            	iBasicSortType = SortBar._stSortTop.iBasic;
				_sortBar.DrawTitle( iBasicSortType, eParts );
                break;
            case Defines.E_PARTS_TYPE.LEG:
                GetSortList(ref listParts, SortBar._stSortLeg);
            	iBasicSortType = SortBar._stSortLeg.iBasic;
				_sortBar.DrawTitle( iBasicSortType, eParts );
                break;
        }

        _adapter.SetData(listParts);
        _adapter.notifyDataSetChanged(true);
	}
	
	/// <summary>
	/// Moves SOrganize's 3D camera to a fixed spot over 0.4 s. After TWEEN_DELAY the right panel
	/// slides to y 0 and the left to x 0. The left slide's completion hides the loading spinner.
	/// </summary>
	public void TweenIn(params object[] param)
	{
		iTween.MoveTo ( SOrganize._this._goCamera3D, iTween.Hash(
			"x", 14.0f,
			"y", -40.0f,
			"z", 10.4f,
			"time", 0.4f
			));
		
		iTween.MoveTo ( _goRight, iTween.Hash(
			"y", 0,
			"easeType", iTween.EaseType.easeInQuart,
			"time", TWEEN_TIME,
			"delay", TWEEN_DELAY
			));

		iTween.MoveTo ( _goLeft, iTween.Hash(
			"x", 0,
			"easeType", iTween.EaseType.easeInQuart,
			"time", TWEEN_TIME,
			"delay", TWEEN_DELAY,
			"oncompletetarget", gameObject,
			"oncomplete", "OnTweenInComplete"
			));

		BackFrameEx backFx = SOrganize._this._goBackFrameEx.GetComponent<BackFrameEx>();
		backFx.TweenIn();

		_topBar.TweenIn();
	}

	void OnTweenInComplete()
	{
		Loading.HideSpin();
	}

	/// <summary>
	/// Both slides name OnTweenOutComplete, so the first one to finish destroys the scene object.
	/// The alpha fades last 1 s, independent of TWEEN_TIME.
	/// </summary>
	public void TweenOut(params object[] param)
	{
		iTween.MoveTo ( _goRight, iTween.Hash(
			"y", -650,
			"easeType", iTween.EaseType.easeOutQuart,
			"time", TWEEN_TIME,
			"delay", TWEEN_DELAY,
			"oncompletetarget", gameObject,
			"oncomplete", "OnTweenOutComplete"
			));
		
		iTween.MoveTo ( _goLeft, iTween.Hash(
			"x", -156,
			"easeType", iTween.EaseType.easeOutQuart,
			"time", TWEEN_TIME,
			"delay", TWEEN_DELAY,
			"oncompletetarget", gameObject,
			"oncomplete", "OnTweenOutComplete"
			));

		iTween.ColorTo ( _goRight, iTween.Hash(
			"alpha", 0,
			"time", 1
			));
		
		iTween.ColorTo ( _goLeft, iTween.Hash(
			"alpha", 0,
			"time", 1
			));
		
		_topBar.TweenOut();
	}
	
	private void OnTweenOutComplete()
	{
		GameObject.DestroyImmediate( gameObject );
	}
	
	private void		OnClickYes()
	{
	}
	
	private void		OnClickNo()
	{
	}
	
	/// <summary>
	/// If the chosen serials differ from the team's saved ones and SOrganize has no change flag
	/// set, a yes/no PopupMetal asks first, and ReturnStart acts on the answer. Otherwise the scene
	/// leaves at once through coBack.
	/// </summary>
	public override void OnClickBack( bool bHardwareBackButton = false )
	{
		if( true == _bPreventSameTime )
		{
			return;
		}
		
		_bPreventSameTime = true;
		Invoke( "PreventSameTime", 0.5f );

		STTeamData stTeam = SOrganize._this._tank._stTeamData;
		if (_lPartsCurWeapon != stTeam.lPartsWeaponSn ||
			_lPartsCurTop != stTeam.lPartsTopSn ||
			_lPartsCurLeg != stTeam.lPartsLegSn)
		{
			if( !SOrganize._this._bIsChangeData )
			{
				PopupMetal.InstantiatePopup( gameObject, TextManager.Get( 2003, TextManager.E_TYPE.TEXT ).strText, null, true, Defines.E_POPUP.YES_NO );
				// Being the last sibling makes this object draw after its siblings in the UI.
				transform.SetAsLastSibling();
				
				return;
			}
		}
		
		Loading.ShowSpin();
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);

		StartCoroutine( coBack() );
	}

	/// <summary>
	/// Waits TWEEN_TIME for the slide-out before asking the scene manager to go back a scene.
	/// </summary>
	public IEnumerator coBack()
	{
		TweenOut();
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);
		
		yield return new WaitForSeconds ( TWEEN_TIME );

		App.sceneManager.BackScene();

		yield return null;
	}
	
	/// <summary>
	/// Weight is checked first against tank._weight.GetCapacity() and then by IsValidateToConfirm.
	/// ReqGetParts is sent only when a cell has been selected; stTeam is the team in the _eTeam
	/// slot of the current party.
	/// </summary>
	public void		OnClickConfirm()
	{
		if( true == _bPreventSameTime )
		{
			return;
		}

		_bPreventSameTime = true;
		Invoke( "PreventSameTime", 0.5f );

		if( null != SOrganize._this )
		{
			if( _iTotalWeight > SOrganize._this._tank._weight.GetCapacity() )
			{
				AppUI.Toast(TextManager.Get(3501, TextManager.E_TYPE.TEXT).strText, 3.0f, E_TOAST_TYPE.DEFAULT, true );
			}
			else
			{
				if ( IsValidateToConfirm() )
				{
					STPartyData stParty = SharedData.listMyParty[this._iPartyIdx];
					STTeamData stTeam	= SharedData.FindTeam(stParty.alTeamSn[(int)_eTeam]);

					if (null != _stLastCellData)
					{
                        ReqGetParts(stTeam);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Requests the opposite of the owned record's current lock state. ResPartsLock applies the
	/// reply and hides the spinner. This method always returns true.
	/// </summary>
	public bool OnClickLock( EfficientAdapter.STData stData )
	{
		Loading.ShowSpin();
		
		STPartsData stPartsData	= SharedData.tableMyParts.Find( stData.lPartsSn );
		ProtoHandler._this.ReqPartsLock( stData.lPartsSn, !stPartsData.bLock );

		return true;
	}
	
	/// <summary>
	/// Returns false when the latch is set, so the cell can tell the tap was dropped; otherwise
	/// opens the detail view.
	/// </summary>
	public bool OnClickDetailOfParts(Defines.TankParts stParts, Defines.E_PARTS_TYPE type, long lPartsSn)
	{
		if( true == _bPreventSameTime )
		{
			return false;
		}
		
		_bPreventSameTime = true;
		Invoke( "PreventSameTime", 0.5f );

		Loading.ShowSpin();

		StartCoroutine( coDetailOfParts(stParts, type, stParts.iTextureNum, lPartsSn) );

		return true;
	}

	void PreventSameTime()
	{
		_bPreventSameTime = false;
	}

	/// <summary>
	/// Slides both panels aside and hides the radar chart or stats frame if shown. It then opens
	/// SPartsDetail as a sub-scene with the part, type, texture and serial;
	/// ReturnStart("SPartsDetail") undoes this layout.
	/// </summary>
	IEnumerator coDetailOfParts(Defines.TankParts stParts, Defines.E_PARTS_TYPE eType, int iTextureNumber, long lPartsSn)
	{
		iTween.MoveTo ( SOrganize._this._goLeft, iTween.Hash(
			"x", -217,
			"time", TWEEN_TIME
			));

		iTween.MoveTo ( _goLeft, iTween.Hash(
			"x", -154,
			"time", TWEEN_TIME
			));
		
		iTween.MoveTo ( _goRight, iTween.Hash(
			"y", -650,
			"time", TWEEN_TIME
			));

		BackFrameEx backFx = SOrganize._this._goBackFrameEx.GetComponent<BackFrameEx>();
		backFx.TweenOut();

		if( SOrganize._this._IsRadarChartOn )
		{
			SOrganize._this._goChart.SetActive(false);
		}

		if( SOrganize._this._IsStatsFrameOn )
		{
			SOrganize._this._goFrame.SetActive(false);
		}

		App.sceneManager.AddSubScene( gameObject, "SPartsDetail/SPartsDetail", true, false,
		                              stParts, eType, iTextureNumber, lPartsSn );
		yield return null;
	}

	/// <summary>
	/// Chooses which text coShowNotice shows.
	/// </summary>
	private enum E_NOTICE_TYPE
	{
		SELECT_SEARCHTOP,
		SELECT_WEAPON,
		SELECT_SUPPROT,
	}

	/// <summary>
	/// Undoes the previous pick's weight and redraws its cell. If the tapped part is free or
	/// already equipped, it swaps that slot on the tank. A weapon or top adds its own weight, a leg
	/// adds none, and a set resets the weight to the set's weapon plus top. It then refreshes
	/// stats, the top bar, _stLastCellData and the four serials in SOrganize's replace function.
	/// Always returns true.
	/// </summary>
	public bool OnClickCell( RectTransform rt )
	{
		if( SOrganize._this._IsStatsFrameOn )
		{
			StatsValuesMgr.Set_ActiveArrow( true );
		}

		Tank tank = SOrganize._this._tank;

		if( null != _stLastCellData )
		{
			_stLastCellData.bNowClick = false;

			// With a genre 4 or 5 or dummy top, the weight resets to 0, except for a dummy top
			// while category 2 is open. Otherwise, with a real weapon, the last part's weight is
			// subtracted. Example: weapon 120 plus top 80 gives 200; replacing the weapon
			// subtracts 120 to leave 80, then the new weapon's weight is added.
			if( Defines.E_PARTS_TYPE.LEG != _eParts )
			{
				if( tank._stTopData.iGenre == 4 ||
				    tank._stTopData.iGenre == 5 ||
				    tank._stTopData.iId == Define.TOP_DUMMY_ID )
				{
					if( tank._stTopData.iId != Define.TOP_DUMMY_ID || _iCategory != 2 )
					{
						_iTotalWeight = 0;
					}
				}
				else if( Define.WEAPON_DUMMY_ID != tank._stWeaponData.iId )
				{
					_iTotalWeight -= _stLastCellData.stParts.iWeight;
				}
			}
		}

		Transform trContent = _listView._rtContent.transform;
		// Only cells currently instantiated under the content are checked; the one showing the
		// previous pick gets its image redrawn.
		for( int i = trContent.childCount, j = 0; j < i; j++ )
		{
			CellOrganizeParts cellChild = trContent.GetChild(j).GetComponent<CellOrganizeParts>();

			if( null != _stLastCellData && cellChild._stData.lPartsSn == _stLastCellData.lPartsSn )
			{
				cellChild.SetCellImage( cellChild._stData );
			}
		}

		CellOrganizeParts cell = rt.GetComponent<CellOrganizeParts>();

		// A part in use elsewhere can still be picked when it is the one equipped on this team.
		if( false == cell._stData.bUseToOtherTeam || true == cell._stData.bEquiped )
		{
			// Tapping the selected cell again flips bNowClick back off.
			cell._stData.bNowClick = !cell._stData.bNowClick;
			cell.SetCellImage( cell._stData );

			switch( cell._stData.stParts.ePartsType )
			{
			case Defines.E_PARTS_TYPE.WEAPON:
				_lPartsCurWeapon		= cell._stData.lPartsSn;
				_lPartsSaveForSet[0]	= _lPartsCurWeapon;
				// Picking a single part ends any set selection, so both set serials go back to 0.
				SOrganize._this._lOriginSetSn = 0;
				_lPartsCurSet			= 0;

				// When the previous pick was a set, IsLastDataWasSetHagane has already rebuilt the
				// tank with this weapon, so ChangeWeapon runs only otherwise.
				if( false == IsLastDataWasSetHagane( cell._stData ) )
				{
					tank.ChangeWeapon( cell._stData.stParts.iId, cell._stData.stParts.iTextureNum );
					Debug.LogYellow( "genre : " + cell._stData.stParts.iGenre );
				}

				// A weapon cannot stay with a genre 4 or 5 top. The top becomes the dummy, its
				// weight is removed while the total is positive, and a notice is shown.
				if( tank._stTopData.iGenre == 4 || tank._stTopData.iGenre == 5 )
				{
					if( _iTotalWeight > 0 )
					{
						_iTotalWeight -= tank._stTopData.iWeight;
					}

					_lPartsCurTop			= 0;
					_lPartsSaveForSet[1]	= _lPartsCurTop;
					tank.ChangeTop( Define.TOP_DUMMY_ID, 0 );
					StartCoroutine( coShowNotice( E_NOTICE_TYPE.SELECT_WEAPON ) );
				}

				// The crew is reapplied after every part swap, before capacity is rebuilt.
				Change_OrginUnitsOnTank();
				tank.ReBuildCapa( true );
				_iTotalWeight += cell._stData.stParts.iWeight;
				_stLastCellDataForSetCheck = null;
				AdjustWeight();
				break;

			case Defines.E_PARTS_TYPE.TOP:
				_lPartsCurTop			= cell._stData.lPartsSn;
				_lPartsSaveForSet[1]	= _lPartsCurTop;
				SOrganize._this._lOriginSetSn = 0;
				_lPartsCurSet			= 0;

				// A genre 4 or 5 top removes the weapon. The current weapon's id, texture and
				// serial are saved only when the previous pick was not already such a top, so the
				// dummy never overwrites the saved weapon.
				if( cell._stData.stParts.iGenre == 4 || cell._stData.stParts.iGenre == 5 )
				{
					if( null == _stLastCellData ||
					    ( _stLastCellData.stParts.iGenre != 4 && _stLastCellData.stParts.iGenre != 5 ) )
					{
						_aiSaveCurParts[0]			= tank._stWeaponData.iId;
						_aiSaveCurPartsTexture[0]	= tank._stWeaponData.iTextureNum;
						_lWeaponSnSave				= _lPartsCurWeapon;
					}

					// Weapon weight is subtracted only when the tank still has a normal top; with
					// a genre 4 or 5 top it was already taken out.
					if( tank._stWeaponData.iId != Define.WEAPON_DUMMY_ID || tank._stTopData.iId != Define.TOP_DUMMY_ID )
					{
						if( tank._stTopData.iGenre != 4 && tank._stTopData.iGenre != 5 )
						{
							_iTotalWeight -= tank._stWeaponData.iWeight;
						}
					}

					_lPartsCurWeapon		= 0;
					_lPartsSaveForSet[0]	= _lPartsCurWeapon;
					tank.ChangeWeapon( Define.WEAPON_DUMMY_ID, 0 );

					// The search notice is the default; the SUPPORT genre selects the support
					// notice instead.
					E_NOTICE_TYPE eNotice = E_NOTICE_TYPE.SELECT_SEARCHTOP;
					switch( (E_TOP_GENRE)cell._stData.stParts.iGenre )
					{
					case E_TOP_GENRE.SEARCH:
						eNotice = E_NOTICE_TYPE.SELECT_SEARCHTOP;
						break;
					case E_TOP_GENRE.SUPPORT:
						eNotice = E_NOTICE_TYPE.SELECT_SUPPROT;
						break;
					}

					StartCoroutine( coShowNotice( eNotice ) );
				}
				else if( null != _stLastCellData )
				{
					// Moving from a genre 4 or 5 top to a normal one restores the saved weapon
					// when an id was saved, then adds the tank weapon's weight.
					if( _stLastCellData.stParts.iGenre == 4 || _stLastCellData.stParts.iGenre == 5 )
					{
						if( tank._stWeaponData.iId == Define.WEAPON_DUMMY_ID )
						{
							if( 0 != _aiSaveCurParts[0] )
							{
								_lPartsCurWeapon		= _lWeaponSnSave;
								_lPartsSaveForSet[0]	= _lWeaponSnSave;
								tank.ChangeWeapon( _aiSaveCurParts[0], _aiSaveCurPartsTexture[0] );
							}

							_iTotalWeight += tank._stWeaponData.iWeight;
						}
					}
				}

				if( false == IsLastDataWasSetHagane( cell._stData ) )
				{
					tank.ChangeTop( cell._stData.stParts.iId, cell._stData.stParts.iTextureNum );
				}

				Change_OrginUnitsOnTank();
				tank.ReBuildCapa( true );
				_iTotalWeight += cell._stData.stParts.iWeight;
				_stLastCellDataForSetCheck = null;
				AdjustWeight();
				break;

			case Defines.E_PARTS_TYPE.LEG:
				_lPartsCurLeg			= cell._stData.lPartsSn;
				_lPartsSaveForSet[2]	= _lPartsCurLeg;
				SOrganize._this._lOriginSetSn = 0;
				_lPartsCurSet			= 0;

				if( false == IsLastDataWasSetHagane( cell._stData ) )
				{
					tank.ChangeLeg( cell._stData.stParts.iId, cell._stData.stParts.iTextureNum );
				}

				Change_OrginUnitsOnTank();
				tank.ReBuildCapa( true );
				_stLastCellDataForSetCheck = null;
				AdjustWeight();
				break;

			case Defines.E_PARTS_TYPE.SET:
				// Current ids are saved only on the first of consecutive set picks, so after
				// several sets the parts from before them can still be restored.
				if( null == _stLastCellDataForSetCheck )
				{
					_aiSaveCurParts[0] = tank._stWeaponData.iId;
					_aiSaveCurParts[1] = tank._stTopData.iId;
					_aiSaveCurParts[2] = tank._stLegData.iId;
				}

				// All four serials become the set's serial. The three part ids are expanded from
				// the set, and textures come from the part tables rather than from the owned
				// record.
				_lPartsCurWeapon	= cell._stData.lPartsSn;
				_lPartsCurTop		= cell._stData.lPartsSn;
				_lPartsCurLeg		= cell._stData.lPartsSn;
				_lPartsCurSet		= cell._stData.lPartsSn;

				int iWeaponId	= 0;
				int iTopId		= 0;
				int iLegId		= 0;
				TeamDatabase.GetTankPartsID_From_Set( ref iWeaponId, ref iTopId, ref iLegId, cell._stData.stParts.iId );

				TankWeaponData.Param stWeaponParam	= TeamDatabase.GetTankWeaponData( iWeaponId );
				TankTopData.Param stTopParam		= TeamDatabase.GetTankTopData( iTopId );
				TankLegData.Param stLegParam		= TeamDatabase.GetTankLegData( iLegId );

				SOrganize._this._lOriginSetSn = cell._stData.lPartsSn;
				tank.ChangeAll( iWeaponId, iTopId, iLegId, stWeaponParam.iTextureNum, stTopParam.iTextureNum, stLegParam.iTextureNum );

				Change_OrginUnitsOnTank();
				tank.ReBuildCapa( true );
				_stLastCellDataForSetCheck = cell._stData;
				// Set weight is the set's weapon plus top, for example 150 + 90 = 240, replacing
				// whatever total was there.
				_iTotalWeight = tank._stWeaponData.iWeight + tank._stTopData.iWeight;
				AdjustWeight();
				break;
			}

			// Refreshes whichever stats view SOrganize has open.
			if( SOrganize._this._IsRadarChartOn )
			{
				SOrganize._this._RadarChart.InitRadar( E_RADAR_CATEGORY.ORGANIZE_BASE, SOrganize._this._tank, null );
			}
			else if( SOrganize._this._IsStatsFrameOn )
			{
				StatsValuesMgr.ReInput_LimitValues( tank, 0 );
				StatsValuesMgr.Cal_CurrentTankStats( tank, E_CHOICE_GRAPH_CHART.NONE_VIEW );
				StatsValuesMgr.Cal_PartsStatsInTotal( tank, cell._stData.stParts.ePartsType );
			}

			_topBar.Set( _eParts, tank._stWeaponData.iId, tank._stTopData.iId, tank._stLegData.iId );

			// Recorded after the slot handling, so the next tap can undo this pick's weight.
			_stLastCellData = cell._stData;

			// The replace function holds the serials that ReqGetParts and OnToggleBottom read
			// back.
			SOrganize._this._ReplaceFunction.SetCurrentSn_Parts( Defines.eAccessories_Tank_parts.eWeapon, _lPartsCurWeapon );
			SOrganize._this._ReplaceFunction.SetCurrentSn_Parts( Defines.eAccessories_Tank_parts.eTop, _lPartsCurTop );
			SOrganize._this._ReplaceFunction.SetCurrentSn_Parts( Defines.eAccessories_Tank_parts.eLeg, _lPartsCurLeg );
			SOrganize._this._ReplaceFunction.SetCurrentSn_Parts( Defines.eAccessories_Tank_parts.eSet, _lPartsCurSet );
		}
		else
		{
			// Shown when the part is used by another team and is not equipped here.
			AppUI.Toast( TextManager.Get( 2004, TextManager.E_TYPE.TEXT ).strText, 2.0f, E_TOAST_TYPE.DEFAULT, true );
		}

		return true;
	}

	/// <summary>
	/// Reapplies each seated crew member by their own serial and skips empty seats.
	/// </summary>
	private void Change_OrginUnitsOnTank()
	{
		Tank tank = SOrganize._this._tank;

		if( null != tank._stCommander )
		{
			tank.ChangeUnitCommander( tank._stCommander.lUnitSn, false );
		}

		if( null != tank._stAttacker )
		{
			tank.ChangeUnitAttacker( tank._stAttacker.lUnitSn, false );
		}

		if( null != tank._stDriver )
		{
			tank.ChangeUnitDriver( tank._stDriver.lUnitSn, false );
		}
	}

	/// <summary>
	/// When the last pick was a set, rebuilds the tank from the pre-set parts with the new part in
	/// its slot. It resets _iTotalWeight to the saved weights of the other slots and restores the
	/// single-part serials, returning true. Otherwise it changes nothing and returns false.
	/// Example: saved top 60 and a new weapon make 60 here; OnClickCell then adds the weapon's own
	/// weight.
	/// </summary>
	private bool IsLastDataWasSetHagane( EfficientAdapter.STData stCurrentData )
	{
		if( null != _stLastCellDataForSetCheck &&
		    Defines.E_PARTS_TYPE.SET == _stLastCellDataForSetCheck.stParts.ePartsType )
		{
			_iTotalWeight = 0;

			Tank tank = SOrganize._this._tank;
			TankWeaponData.Param stWeaponParam	= null;
			TankTopData.Param stTopParam		= null;
			TankLegData.Param stLegParam		= null;
			int iWeaponWeight	= 0;
			int iTopWeight		= 0;

			if( Defines.E_PARTS_TYPE.TOP == stCurrentData.stParts.ePartsType )
			{
				// Picking a genre 4 or 5 top means no weapon, so the saved weapon becomes the
				// dummy with no weight.
				if( stCurrentData.stParts.iGenre == 4 || stCurrentData.stParts.iGenre == 5 )
				{
					_aiSaveCurParts[0] = Define.WEAPON_DUMMY_ID;
				}
			}

			// An id of 0 means nothing was saved for that slot; the dummy is used and contributes
			// no weight.
			if( 0 == _aiSaveCurParts[0] )
			{
				_aiSaveCurParts[0] = Define.WEAPON_DUMMY_ID;
			}
			else
			{
				stWeaponParam = TeamDatabase.GetTankWeaponData( _aiSaveCurParts[0] );
				iWeaponWeight = stWeaponParam.iWeight;
			}

			if( 0 == _aiSaveCurParts[1] )
			{
				_aiSaveCurParts[1] = Define.TOP_DUMMY_ID;
			}
			else
			{
				stTopParam = TeamDatabase.GetTankTopData( _aiSaveCurParts[1] );
				iTopWeight = stTopParam.iWeight;
			}

			if( 0 == _aiSaveCurParts[2] )
			{
				_aiSaveCurParts[2] = Define.LEG_DUMMY_ID;
			}
			else
			{
				stLegParam = TeamDatabase.GetTankLegData( _aiSaveCurParts[2] );
			}

			switch( stCurrentData.stParts.ePartsType )
			{
			case Defines.E_PARTS_TYPE.WEAPON:
				tank.ChangeAll( stCurrentData.stParts.iId, _aiSaveCurParts[1], _aiSaveCurParts[2],
				                stCurrentData.stParts.iTextureNum, _aiSaveCurPartsTexture[1], _aiSaveCurPartsTexture[2] );
				_iTotalWeight += iTopWeight;
				break;

			case Defines.E_PARTS_TYPE.TOP:
				tank.ChangeAll( _aiSaveCurParts[0], stCurrentData.stParts.iId, _aiSaveCurParts[2],
				                _aiSaveCurPartsTexture[0], stCurrentData.stParts.iTextureNum, _aiSaveCurPartsTexture[2] );
				_iTotalWeight += iWeaponWeight;
				break;

			case Defines.E_PARTS_TYPE.LEG:
				tank.ChangeAll( _aiSaveCurParts[0], _aiSaveCurParts[1], stCurrentData.stParts.iId,
				                _aiSaveCurPartsTexture[0], _aiSaveCurPartsTexture[1], stCurrentData.stParts.iTextureNum );
				// A leg adds nothing itself, so saved top plus weapon is the whole total, for
				// example 60 + 100 = 160.
				_iTotalWeight += iTopWeight + iWeaponWeight;
				break;
			}

			// Single-part serials come back from _lPartsSaveForSet, which OnClickCell and
			// OnToggleBottom keep current.
			_lPartsCurWeapon	= _lPartsSaveForSet[0];
			_lPartsCurTop		= _lPartsSaveForSet[1];
			_lPartsCurLeg		= _lPartsSaveForSet[2];

			return true;
		}

		return false;
	}

	void TrickEnd()
	{
		Loading.HideSpin();
	}

	/// <summary>
	/// With no selection, it shows the spinner for TWEEN_TIME and fails without a message. If all
	/// three serials are 0 and the pick is not a set, it toasts. Otherwise it needs every part and
	/// all three crew, with no dummy pieces, before checking weight. The weapon is exempt when the
	/// top is genre 4 or 5. Any other state toasts and fails.
	/// </summary>
	private bool IsValidateToConfirm()
	{
		if( null == _stLastCellData )
		{
			// TrickEnd hides this spinner after TWEEN_TIME.
			Loading.ShowSpin();
			Invoke( "TrickEnd", TWEEN_TIME );
			return false;
		}

		if( 0 == _lPartsCurWeapon &&
		    0 == _lPartsCurTop &&
		    0 == _lPartsCurLeg &&
		    Defines.E_PARTS_TYPE.SET != _stLastCellData.stParts.ePartsType )
		{
			Loading.ShowSpin();
			AppUI.Toast( TextManager.Get( 2531, TextManager.E_TYPE.TEXT ).strText, 3.0f, E_TOAST_TYPE.DEFAULT, true );
			Invoke( "TrickEnd", TWEEN_TIME );
			return false;
		}

		Tank tank = SOrganize._this._tank;

		if( tank._stTopData.iGenre != 4 && tank._stTopData.iGenre != 5 )
		{
			if( null != tank._stWeaponData && null != tank._stTopData && null != tank._stLegData &&
			    null != tank._stCommander && null != tank._stAttacker && null != tank._stDriver )
			{
				if( Define.WEAPON_DUMMY_ID != tank._stWeaponData.iId &&
				    Define.TOP_DUMMY_ID != tank._stTopData.iId &&
				    Define.LEG_DUMMY_ID != tank._stLegData.iId )
				{
					return IsCommonCal_Validate( tank );
				}
			}
		}
		else
		{
			if( null != tank._stTopData && null != tank._stLegData &&
			    null != tank._stCommander && null != tank._stAttacker && null != tank._stDriver )
			{
				if( Define.TOP_DUMMY_ID != tank._stTopData.iId &&
				    Define.LEG_DUMMY_ID != tank._stLegData.iId )
				{
					return IsCommonCal_Validate( tank );
				}
			}
		}

		AppUI.Toast( TextManager.Get( 2531, TextManager.E_TYPE.TEXT ).strText, 3.0f, E_TOAST_TYPE.DEFAULT, true );
		return false;
	}

	/// <summary>
	/// Compares against the leg's iWeightCapacity, after OnClickConfirm has already compared
	/// against tank._weight.GetCapacity().
	/// </summary>
	private bool IsCommonCal_Validate( Tank tank )
	{
		int iWeightCapacity = tank._stLegData.iWeightCapacity;

		if( _iTotalWeight > iWeightCapacity )
		{
			StartCoroutine( coShowNoticeWeight() );
			return false;
		}

		return true;
	}

	/// <summary>
	/// Sits at y 168 when the part notice is visible and at 83 otherwise, so the two stack. It
	/// fades in over TWEEN_TIME, holds 2 s, fades out and deactivates.
	/// </summary>
	IEnumerator coShowNoticeWeight()
	{
		_goWeightNotice.SetActive( true );

		if( _goNotice.activeInHierarchy )
		{
			AppUI.SetAnchoredPos( _goWeightNotice.GetComponent<RectTransform>(), float.NaN, 168 );
		}
		else
		{
			AppUI.SetAnchoredPos( _goWeightNotice.GetComponent<RectTransform>(), float.NaN, 83 );
		}

		Text txtNoticeWeight = _goWeightNotice.transform.FindChild("Text").GetComponent<Text>();
		string strWeightNotice = TextManager.Get(3501, TextManager.E_TYPE.TEXT).strText;

		AppUI.SetText( txtNoticeWeight, strWeightNotice );

		iTween.ColorTo ( _goWeightNotice, iTween.Hash(
			"alpha", 1.0f,
			"time", TWEEN_TIME
			));

		yield return new WaitForSeconds ( 2.0f );

		iTween.ColorTo ( _goWeightNotice, iTween.Hash(
			"alpha", 0.0f,
			"time", TWEEN_TIME
			));

		yield return new WaitForSeconds ( TWEEN_TIME );

		_goWeightNotice.SetActive( false );

		yield return null;
	}
	
	/// <summary>
	/// Same fade, hold and hide cycle as the weight notice, with the text picked by eNotice.
	/// </summary>
	IEnumerator coShowNotice( E_NOTICE_TYPE eNotice )
	{
		_goNotice.SetActive( true );

		string strNotice = string.Empty;
		Text txtNotice = _goNotice.transform.FindChild("Text").GetComponent<Text>();

		switch( eNotice )
		{
		case E_NOTICE_TYPE.SELECT_SEARCHTOP:
			strNotice = TextManager.Get(3506, TextManager.E_TYPE.TEXT).strText;
			break;
		case E_NOTICE_TYPE.SELECT_WEAPON:
			strNotice = TextManager.Get(3505, TextManager.E_TYPE.TEXT).strText;
			break;
		case E_NOTICE_TYPE.SELECT_SUPPROT:
			strNotice =	TextManager.Get(3517, TextManager.E_TYPE.TEXT).strText;
			break;
		}
		
		AppUI.SetText( txtNotice, strNotice);

		iTween.ColorTo ( _goNotice, iTween.Hash(
			"alpha", 1.0f,
			"time", TWEEN_TIME
			));
		
		yield return new WaitForSeconds ( 2.0f );
		
		iTween.ColorTo ( _goNotice, iTween.Hash(
			"alpha", 0,
			"time", TWEEN_TIME
			));
		
		yield return new WaitForSeconds ( TWEEN_TIME );
		
		_goNotice.SetActive( false );

		yield return null;
	}

    /// <summary>
    /// Shows _listData's count, covering the current category plus sets, over the player's
    /// iPartsSlot.
    /// </summary>
    void AdjustPartsCount()
    {
        int iCount = _listData.Count;
        int iMaxCount = SharedData.stPlayer.iPartsSlot;

        AppUI.SetText(_txtPartsCount, iCount + " / " + iMaxCount);
    }

	/// <summary>
	/// Remaining weight is capacity minus _iTotalWeight, shown blue when positive and red at zero
	/// or below. Example: capacity 500 and weight 520 give -20 in red, and only a negative
	/// remainder triggers the tutorial bit check.
	/// </summary>
	void AdjustWeight()
	{
		int iCurrWeght		= _iTotalWeight;
		int iWeightCapacity	= SOrganize._this._tank._stLegData.iWeightCapacity;

		string strRemainWeightText = TextManager.Get(2105, TextManager.E_TYPE.TEXT).strText;
		int iRemainWeight	= iWeightCapacity - iCurrWeght;

		string strRemainWeightColor = string.Empty;
		if( 0 < iRemainWeight )
		{
			strRemainWeightColor = "79c8ff";
		}
		else
		{
			strRemainWeightColor = "ff0000";
		}

		AppUI.SetText( _txtWeight,
		              string.Format(
					  "<size=23>{0}</size>\n/{1}\n<color=\"#{2}\">({3} {4})</color>",
			          iCurrWeght,
			          iWeightCapacity,
			          strRemainWeightColor,
					  strRemainWeightText, iRemainWeight
		              ));

		if( 0 > iRemainWeight )
		{
			TutorialManager.ReqTutorialBitCheck(31);
		}
	}

	// 우측 하단 카테고리 버튼 클릭시
	public void OnToggleBottom(RectTransform rt)
	{
		// Acts only for the toggle being switched on.
		Toggle toggle = rt.GetComponent<Toggle>();

		if( true == toggle.isOn )
		{
			Loading.ShowSpin();

			// 후에 무조건 장착 상태를 반영해 주기 위해 현재 상태 저장
			_lPartsCurWeapon	= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eWeapon);
			_lPartsCurTop		= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eTop);
			_lPartsCurLeg		= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eLeg);
			_lPartsCurSet		= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eSet);

			int iCategory = System.Int32.Parse( toggle.name.Substring( toggle.name.Length-1 ) );

            // 선택한 카테고리 소유 갯수 계산
            int iHave = 0;
            // Counts owned parts whose id divided by CIPHER_OF_PARTSID (integer division) equals
            // the category; type 4 parts count for every category. Fewer than 2 reverts to the
            // previous toggle and opens PopupMinParts, which ReturnStart ignores.
            List<STPartsData> aParts = SharedData.tableMyParts.GetList();
            for (int i = aParts.Count, j = 0; j < i; j++)
            {
                STPartsData stPartsData = aParts[j];
                int iType = stPartsData.iPartsId / Define.CIPHER_OF_PARTSID;
                if (iCategory == iType)
                    iHave++;

                if (iType == 4)
                    iHave++;
            }
            if (2 > iHave)
            {
                Loading.HideSpin();

                // 토글 상태 원복
                Toggle toggleOrigin = this._goRight.transform.FindChild("ToggleGroup/Toggle" + this._iCategory).GetComponent<Toggle>();
                toggleOrigin.isOn = true;

                PopupMetal.InstantiatePopup(gameObject, TextManager.Get(42100, TextManager.E_TYPE.TEXT).strText, "PopupMinParts", false, E_POPUP.YES);
                return;
            }

            // 능력치 계산 탱크가 Wepon or Top에 아무것도 없으면 능력치 계산 더미가 아닌, 원래 파츠로 보여줘라.
            Tank _tank = SOrganize._this._tank;
            // Empty slots are refilled from the team's saved serials, except the weapon when the
            // top is genre 4 or 5, where no weapon is expected.
            if (this._lPartsCurWeapon <= 0 &&
                _tank._stTopData.iGenre != 4 && _tank._stTopData.iGenre != 5)
            {
				this._lPartsCurWeapon = SOrganize._this._tank._stTeamData.lPartsWeaponSn;
				this._lPartsSaveForSet[0] = this._lPartsCurWeapon;
            }
            if (this._lPartsCurTop <= 0)
            {
				this._lPartsCurTop = SOrganize._this._tank._stTeamData.lPartsTopSn;
				this._lPartsSaveForSet[1] = this._lPartsCurTop;
            }
            if (this._lPartsCurLeg <= 0)
            {
				this._lPartsCurLeg = SOrganize._this._tank._stTeamData.lPartsLegSn;
				this._lPartsSaveForSet[2] = this._lPartsCurLeg;
            }

            // These textures feed the set branch of ReqGetParts and the restore in
            // IsLastDataWasSetHagane.
            this._aiSaveCurPartsTexture[0] = _tank._stWeaponData.iTextureNum;
            this._aiSaveCurPartsTexture[1] = _tank._stTopData.iTextureNum;
            this._aiSaveCurPartsTexture[2] = _tank._stLegData.iTextureNum;	

			STPartyData stParty	= SharedData.listMyParty[SOrganize._this._iPartyIdx];
			long lTeamSn	= stParty.alTeamSn[(int)this._eTeam];
			// The team's status entry; only 0 enables the equipped marking below.
			int IsTeamLocked = stParty.aiTeamStats[(int)this._eTeam];
			STTeamData stTeam	= SharedData.FindTeam( lTeamSn );
			
			// The list and the last selection are rebuilt from scratch below.
			this._listData.Clear();
			_stLastCellData = null;

			long lPartsSn = 0;
			long lPartsSnCat = 0;

			switch (iCategory)
			{
			// lPartsSn is the serial to preselect: the current pick or, failing that, the team's
			// equipped part. lPartsSnCat is the equipped serial used for bEquiped. With a non-zero
			// status only the current pick is preselected.
			case 1:	// 무기
				this._eParts = Defines.E_PARTS_TYPE.WEAPON;
				
				if( IsTeamLocked == 0 )
				{
					if( 0 != this._lPartsCurWeapon )
					{
						lPartsSn = this._lPartsCurWeapon;
					}
					else
					{
						STPartsData stPartsData = SharedData.tableMyParts.Find( stTeam.lPartsWeaponSn );

						if( null != stPartsData )
						{
							lPartsSn = stPartsData.lPartsSn;
							_lPartsSaveForSet[0] = lPartsSn;
						}
					}
				}
				else
				{
					lPartsSn = this._lPartsCurWeapon;
				}

				if( IsTeamLocked == 0 )
				{
					lPartsSnCat = stTeam.lPartsWeaponSn;
				}
				break;

			case 2:	// 상단 파츠
				this._eParts = Defines.E_PARTS_TYPE.TOP;

				if( IsTeamLocked == 0 )
				{
					if( 0 != this._lPartsCurTop )
					{
						lPartsSn = this._lPartsCurTop;
					}
					else
					{
						STPartsData stPartsData = SharedData.tableMyParts.Find( stTeam.lPartsTopSn );
						
						if( null != stPartsData )
						{
							lPartsSn = stPartsData.lPartsSn;
							_lPartsSaveForSet[1] = lPartsSn;
						}
					}
				}
				else
				{
					lPartsSn = this._lPartsCurTop;
				}

				if( IsTeamLocked == 0 )
				{
					lPartsSnCat = stTeam.lPartsTopSn;
				}
				break;

			case 3:	// 하단 파츠
				this._eParts = Defines.E_PARTS_TYPE.LEG;

				if( IsTeamLocked == 0 )
				{
					if( 0 != this._lPartsCurLeg )
					{
						lPartsSn = this._lPartsCurLeg;
					}
					else
					{
						STPartsData stPartsData = SharedData.tableMyParts.Find( stTeam.lPartsLegSn );
						
						if( null != stPartsData )
						{
							lPartsSn = stPartsData.lPartsSn;
							_lPartsSaveForSet[2] = lPartsSn;
						}
					}
				}
				else
				{
					lPartsSn = this._lPartsCurLeg;
				}

				if( IsTeamLocked == 0 )
				{
					lPartsSnCat = stTeam.lPartsLegSn;
				}
				break;
			}

			// A set equipped on the team overrides lPartsSnCat, so the set cell is marked equipped
			// in every category.
			if( IsTeamLocked == 0 && 0 < stTeam.lPartsSetSn )
			{
				lPartsSnCat = stTeam.lPartsSetSn;
			}
			
			this._iCategory = iCategory; // value save for quck organized

			_topBar.Set(
				this._eParts,
				_tank._stWeaponData.iId,
				_tank._stTopData.iId,
				_tank._stLegData.iId
				);

            // 장착중인 목록 맨위로 가게 했으므로 무조건 추가만 하면 됨. 장착중인 파츠 부터 보여줌

            List<STPartsData> listParts = SharedData.tableMyParts.GetList();
            // Each owned part is looked up in the parts table. The DeepCopy result takes the owned
            // record's texture id, and a missing table entry raises an error popup and the part is
            // skipped.
            for (int i = listParts.Count, j = 0; j < i; j++)
            {
                STPartsData stPartsData = listParts[j];
                TankParts stTankParts = TeamDatabase.tableParts.Find( stPartsData.iPartsId );
                TankParts stTankPartsFind = null;

				if( null != stTankParts )
				{
					stTankPartsFind = stTankParts.DeepCopy();
                    stTankPartsFind.iTextureNum = stPartsData.iTextureId;
                }
				else
				{
					stTankPartsFind = null;
					PopupError.InstantiatePopup( gameObject, "MyParts is Error", PopupError.E_ACTION.NONE );
				}

                if (null != stTankPartsFind)
                {
                    // Only parts of the current type and sets are listed, so sets appear in every
                    // category.
                    if (stTankPartsFind.ePartsType == this._eParts
                    || stTankPartsFind.ePartsType == Defines.E_PARTS_TYPE.SET)
                    {
                        EfficientAdapter.STData stCell = new EfficientAdapter.STData();
                        stCell.lPartsSn = stPartsData.lPartsSn;
                        stCell.stParts = stTankPartsFind;

                        if (IsTeamLocked == 0)
                        {
							if( Defines.E_PARTS_TYPE.SET == stCell.stParts.ePartsType )
							{
								// An equipped set is always marked clicked. It becomes the last
								// selection only when nothing else is preselected, and the set
								// anchor only when no single serials are current.
								if( stCell.lPartsSn == lPartsSnCat )
								{
									stCell.bNowClick = true;

									if( 0 == lPartsSn )
									{
										_stLastCellData = stCell;
									}

									if( 0 == _lPartsCurWeapon &&
										0 == _lPartsCurTop &&
										0 == _lPartsCurLeg )
									{
										_stLastCellDataForSetCheck = stCell;
									}

									stCell.bEquiped = true;
								}
							}
							else
							{
								if( stCell.lPartsSn == lPartsSnCat )
								{
									if( 0 == lPartsSn )
									{
										stCell.bNowClick = true;
										_stLastCellData = stCell;
									}

									stCell.bEquiped = true;
								}
							}
                        }
						
						if( true == _dicUsingParts.ContainsKey(stCell.lPartsSn) )
						{
							stCell.bUseToOtherTeam = true;
						}

						// This runs after the equipped marking, so the current pick becomes the
						// last selection over the equipped part.
						if (stCell.lPartsSn == lPartsSn)
						{
							_stLastCellData = stCell;
							stCell.bNowClick = true;
						}

                        _listData.Add(stCell);
                    }
                }
            }

			// After redrawing, the weight is reset to the tank's weapon plus top.
			RedrawList ( this._eParts );

			_iTotalWeight = SOrganize._this._tank._stWeaponData.iWeight + SOrganize._this._tank._stTopData.iWeight;
			AdjustPartsCount();
		}
	}

	/// <summary>
	/// Builds TeamData for the edited team. Crew comes from the replace function, falling back to
	/// the tank's current crew. Parts are sent either as a set or as single serials. All party
	/// teams with status 0, plus the edited team when its status is -1, go to ReqUpdateTeamList.
	/// </summary>
	void ReqGetParts( STTeamData stTeam )
	{
		Loading.ShowSpin();

		Tank tank = null;
		if( null != SOrganize._this )
		{
			tank = SOrganize._this._tank;
		}
	
		TeamData teamData = new TeamData();

		long lSelectCommander = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander);
		long lSelectAttacker = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker);
		long lSelectDriver = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver);

		if ( 0 < lSelectCommander )
		{
			teamData.CommanderUnitSn = lSelectCommander;
		}
		else
		{
			teamData.CommanderUnitSn = tank._stCommander.lUnitSn;
		}
		
		if ( 0 < lSelectAttacker )
		{
			teamData.AttackerUnitSn = lSelectAttacker;
		}
		else
		{
			teamData.AttackerUnitSn = tank._stAttacker.lUnitSn;
		}

		if ( 0 < lSelectDriver )
		{
			teamData.DriverUnitSn = lSelectDriver;
		}
		else
		{
			teamData.DriverUnitSn = tank._stDriver.lUnitSn;
		}

		// The last pick's id divided by CIPHER_OF_PARTSID, where 4 takes the set branch. If the
		// replace function's top is genre 4 or 5, the value becomes 1 and single serials are sent.
		int iLastParts1stElement = _stLastCellData.stParts.iId / Define.CIPHER_OF_PARTSID;

		long lSelectTopSn = SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eTop);
		STPartsData stPartsData	= SharedData.tableMyParts.Find( lSelectTopSn );
		
		if( null != stPartsData )
		{
			TankTopData.Param pData = TeamDatabase.GetTankTopData(stPartsData.iPartsId);
			if (pData != null && iLastParts1stElement == 4 )
			{
				if( pData.iGenre == 4 || pData.iGenre == 5 )
				{
					iLastParts1stElement = 1;
				}
			}
		}

		// The set branch zeroes the part serials, sends SOrganize's _lOriginSetSn and writes the
		// saved textures into the team data.
		if (iLastParts1stElement == 4)
		{
            teamData.SetPartsSn = SOrganize._this._lOriginSetSn;
			teamData.WeaponPartsSn	= 0;
			teamData.TopPartsSn		= 0;
			teamData.LegPartsSn		= 0;

			tank._stTeamData.iWeaponTextureId = _aiSaveCurPartsTexture[0];
			tank._stTeamData.iTopTextureId = _aiSaveCurPartsTexture[1];
			tank._stTeamData.iLegTextureId = _aiSaveCurPartsTexture[2];
		}
		else
		{
			// Replace-function serials override the current ones only when positive.
			long lWeaponPartsSn	= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eWeapon);
			long lTopPartsSn	= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eTop);
			long lLegPartsSn	= SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eLeg);

			if( 0 < lWeaponPartsSn )
			{
				_lPartsCurWeapon = lWeaponPartsSn;
			}

			if( 0 < lTopPartsSn )
			{
				_lPartsCurTop = lTopPartsSn;
			}

			if( 0 < lLegPartsSn )
			{
				_lPartsCurLeg = lLegPartsSn;
			}
		
			STPartsData stWeaponData	= SharedData.tableMyParts.Find( _lPartsCurWeapon );
			STPartsData stTopData		= SharedData.tableMyParts.Find( _lPartsCurTop );
			STPartsData stLegData		= SharedData.tableMyParts.Find( _lPartsCurLeg );

			if( null != stWeaponData )
			{
				teamData.WeaponPartsSn	= stWeaponData.lPartsSn;
			}
			else
			{
				// With no owned weapon and a dummy weapon on the tank, -1 is sent; otherwise
				// WeaponPartsSn keeps its default.
				if( tank._stWeaponData.iId == Define.WEAPON_DUMMY_ID )
				{
					teamData.WeaponPartsSn = -1;
				}
			}

			teamData.TopPartsSn		= stTopData.lPartsSn;
			teamData.LegPartsSn		= stLegData.lPartsSn;
		}
		
		teamData.TeamSn = stTeam.lTeamSn;

		List<TeamData> teamDataLst = new List<TeamData>( );
		STPartyData stParty	= SharedData.listMyParty[SOrganize._this._iPartyIdx];
	
		int iLength	= stParty.alTeamSn.Length;
		// A slot with status 0 sends the edited team's new data or that team's current ToProto().
		// A slot with status -1 is sent only when it is the edited team; other slots are left out.
		for( int i = 0; i < iLength; i++ )
		{
			if( 0 == stParty.aiTeamStats[i] )
			{
				STTeamData stTeamCurrent	= SharedData.FindTeam( stParty.alTeamSn[i] );
				if( null != stTeamCurrent )
				{
					if( stTeamCurrent.lTeamSn == teamData.TeamSn )
					{
						teamDataLst.Add( teamData );
					}
					else
					{
						TeamData teamDataCurrent = stTeamCurrent.ToProto();
						teamDataLst.Add(teamDataCurrent);
					}
				}
			}
			else if( -1 == stParty.aiTeamStats[i] )
			{
				if( stParty.alTeamSn[i] == teamData.TeamSn )
				{
					teamDataLst.Add( teamData );
				}
			}
		}

		ProtoHandler._this.ReqUpdateTeamList( teamDataLst, stParty.lPartySn, 0 );
	}	

	/// <summary>
	/// Redraws the icons from the team's saved parts, using tank textures for a set. It rebuilds
	/// _dicUsingParts and the original stats, and rebuilds the list through OnToggleBottom. It then
	/// clears the latch so OnClickBack is not dropped, and leaves.
	/// </summary>
	public void ResUpdateTeamList()
	{
		Toggle toggle = null;
		switch( _eParts )
		{
		case Defines.E_PARTS_TYPE.WEAPON : toggle = _toggle1;	break;
		case Defines.E_PARTS_TYPE.TOP	 : toggle = _toggle2;	break;
		case Defines.E_PARTS_TYPE.LEG	 : toggle = _toggle3;	break;
		}

		Tank tank = SOrganize._this._tank;
		STPartsData stWeapon = null;
		STPartsData stTop	 = null;
		STPartsData stLeg	 = null;

		int iWeaponTextureNum	= 0;
		int iTopTextureNum		= 0;
		int iLegTextureNum		= 0;

		if( 0 == tank._stTeamData.lPartsSetSn )
		{
			stWeapon	= SharedData.tableMyParts.Find( tank._stTeamData.lPartsWeaponSn );
			stTop		= SharedData.tableMyParts.Find( tank._stTeamData.lPartsTopSn );
			stLeg		= SharedData.tableMyParts.Find( tank._stTeamData.lPartsLegSn );
			
			if( null != stWeapon )
			{
				iWeaponTextureNum = stWeapon.iTextureId;
			}
			
			if( null != stTop )
			{
				iTopTextureNum = stTop.iTextureId;
			}
			
			if( null != stLeg )
			{
				iLegTextureNum = stLeg.iTextureId;
			}
		}
		else
		{
			iWeaponTextureNum = tank._stWeaponData.iTextureNum;
			iTopTextureNum = tank._stTopData.iTextureNum;
			iLegTextureNum = tank._stLegData.iTextureNum;
		}

		// A slot's icon shows only while a serial is current for it; 0 clears it.
		if( 0 != _lPartsCurWeapon )
		{
			AppUI.SetImageByLocal( _imgIcon1.gameObject, string.Format("img/{0}_{1}.png",
			                                                   tank._stWeaponData.strIconId, iWeaponTextureNum ), true ); 
		}
		else
		{
			AppUI.SetTransparence( _imgIcon1 );
		}
		
		if( 0 != _lPartsCurTop )
		{
			AppUI.SetImageByLocal( _imgIcon2.gameObject, string.Format("img/{0}_{1}.png",
			                                               tank._stTopData.strIconId,  iTopTextureNum), true );
		}
		else
		{
			AppUI.SetTransparence( _imgIcon2 );
		}


		if( 0 != _lPartsCurLeg )
		{
			AppUI.SetImageByLocal( _imgIcon3.gameObject, string.Format("img/{0}_{1}.png",
			                                               tank._stLegData.strIconId,  iLegTextureNum), true );
		}
		else
		{
			AppUI.SetTransparence( _imgIcon3 );
		}

		_dicUsingParts.Clear();
		SharedData.GetUsingParts( ref _dicUsingParts, _iPartyIdx, (int)_eTeam, true );

		if( false == StatsValuesMgr._IsSimpleAssessment )
		{
			StatsValuesMgr.Set_OriginalStats( SOrganize._this._tank );
		}
		else
		{
			StatsValuesMgr.Set_OriginalStatsForSimple( SOrganize._this._tank, true );
		}

		if ( SOrganize._this._IsStatsFrameOn && null != SOrganize._this._ParamFrame)
		{
			SOrganize._this._ParamFrame.InitParameterFrame( SOrganize._this._tank, E_PARTS_PURPOSE.ENTIRE, null, false );
		}

		// Rebuilds the list for the current category's toggle; OnToggleBottom acts only if that
		// toggle is on.
		OnToggleBottom( toggle.GetComponent<RectTransform>() );

		_bPreventSameTime = false;
		OnClickBack();
	}

	/// <summary>
	/// Stores the reply's lock state on the owned record. Only a created cell showing that serial
	/// is redrawn.
	/// </summary>
	public void ResPartsLock( PartsLockRes res )
	{
		long lPartsSn = res.PartsSn;

		STPartsData stPartsData = SharedData.tableMyParts.Find( lPartsSn );
		stPartsData.bLock = res.Lock;

		CellOrganizeParts cell = _adapter._listCell.Find
		(
			(CellOrganizeParts _cell) => { return ( _cell._stData.lPartsSn == res.PartsSn ); }
		);

		if( null != cell )
		{
			cell.ReDrawAboutLock();
		}

		Loading.HideSpin();
	}

    // 정렬
    private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortWeapon stSort)
    {
        // Each mask keeps a value v when bit v-1 is set. Example: rarity 3 tests 0x4, so a mask of
        // 0b101 keeps rarities 1 and 3 and drops 2. Genre and ammo use the same test, then the set
        // filter runs.
        for (int i = this._listData.Count, j = 0; j < i; j++)
        {
            EfficientAdapter.STData data = this._listData[j];

            // rarity
			TankWeaponData.Param param	= data.GetWeapon();
            E_PARTS_RARITY eRarity		= param.eRarity;
            if (0 == ((int)stSort.eRarity & (0x00000001 << ((int)eRarity - 1))))
                continue;

            // category
            int iCategory = param.iGenre;
            if (0 == ((int)stSort.eCategory & (0x00000001 << (iCategory - 1))) )
                continue;

            // ammo
            E_WEAPON_BULLETTYPE eAmmo = param.bullType;
            if (0 == ((int)stSort.eAmmo & (0x00000001 << ((int)eAmmo - 1))) )
                continue;

            // setHagane
            switch (stSort.eSetHagane)
            {
                // ONLY_PARTS drops sets, ONLY_SETHAGANE keeps only sets and ALL keeps both; any
                // other value drops every cell.
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (this._listData[j].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (this._listData[j].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(data);
        }

        // SortParts orders the survivors by the chosen basic key, with the direction given by
        // bUpDown.
        listParts.Sort(new SortParts(stSort.iBasic, this._eParts, stSort.bUpDown));
    }

	private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortTop stSort)
	{
		// Same rarity, genre and set filters as for weapons, plus a search-type filter.
		for( int i = this._listData.Count, j = 0; j < i; j++ )
		{
            EfficientAdapter.STData data = this._listData[j];

            // rarity
			TankTopData.Param param		= data.GetTop();
			E_PARTS_RARITY eRarity		= param.eRarity;
			if (0 == ((int)stSort.eRarity & (0x00000001 << ((int)eRarity - 1))))
				continue;
			
			// category
			int iCategory = param.iGenre;
			if( 0 == ((int)stSort.eCategory & (0x00000001 << (iCategory - 1))) )
				continue;
			
			// search
			E_SORT_TOP_SEARCH eSearch = param.GetSearchType();
			// A zero eSearch mask turns the search filter off; otherwise a part passes when it
			// shares any bit with the mask.
			if( 0 != (int)stSort.eSearch && 0 == (int)(stSort.eSearch & eSearch) )
				continue;

            // setHagane
            switch (stSort.eSetHagane)
            {
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (this._listData[j].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (this._listData[j].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(data);
		}

        listParts.Sort(new SortParts(stSort.iBasic, this._eParts, stSort.bUpDown));
	}

	private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortLeg stSort)
	{
		// Legs are filtered by rarity, genre and the set filter only.
		for( int i = this._listData.Count, j = 0; j < i; j++ )
		{
            EfficientAdapter.STData data = this._listData[j];

            // rarity
			TankLegData.Param param		= data.GetLeg();
			E_PARTS_RARITY eRarity		= param.eRarity;
			if (0 == ((int)stSort.eRarity & (0x00000001 << ((int)eRarity - 1))))
				continue;
			
			// category
			int iCategory = param.iGenre;
			if( 0 == ((int)stSort.eCategory & (0x00000001 << (iCategory - 1))) )
				continue;

            // setHagane
            switch (stSort.eSetHagane)
            {
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (this._listData[j].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (this._listData[j].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(data);
		}

        listParts.Sort(new SortParts(stSort.iBasic, this._eParts, stSort.bUpDown));
	}

    public class SortParts : BasePartsSort, IComparer<EfficientAdapter.STData>
    {
        private E_PARTS_TYPE _eParts;
        private int _iSign;

        /// <summary>
        /// This constructor leaves _iSign at 0.
        /// </summary>
        public SortParts(int iSort)
        {
            this._eSort = (E_SORT_PARTS)iSort;
        }

        public SortParts(int iSort, E_PARTS_TYPE eParts, bool bUpDown)
        {
            this._eSort = (E_SORT_PARTS)iSort;
            this._eParts = eParts;
            // bUpDown true gives sign +1 and false gives -1.
            if (true == bUpDown)
                this._iSign = 1;
            else
                this._iSign = -1;
        }

        /// <summary>
        /// Builds a bias from the two cells' flags before the type-specific compare. Equipped
        /// counts ten times more than other-team use: a equipped and used elsewhere, b neither,
        /// gives -100000 + 10000 = -90000.
        /// </summary>
        public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
        {
            int iGetErrorSortVarue = 0;

            if (true == a.bUseToOtherTeam)
                iGetErrorSortVarue += 10000;
            if (true == b.bUseToOtherTeam)
                iGetErrorSortVarue -= 10000;

            if (true == a.bEquiped)
                iGetErrorSortVarue -= 100000;
            if (true == b.bEquiped)
                iGetErrorSortVarue += 100000;

            // Every type other than weapon and top, including SET, uses CompareLeg.
            switch (this._eParts)
            {
                case E_PARTS_TYPE.WEAPON:
                    return CompareWeapon(a, b, _iSign, iGetErrorSortVarue);
                case E_PARTS_TYPE.TOP:
                    return CompareTop(a, b, _iSign, iGetErrorSortVarue);
                default:
                    return CompareLeg(a, b, _iSign, iGetErrorSortVarue);
            }
        }
    }
	
	/// <summary>
	/// Shuttle adapter with 20 reusable cells, each 150 wide. Cells are instantiated from a cached
	/// prefab and wired to _this's handlers. They are kept in _listCell, which ResPartsLock
	/// searches, and EnterShuttle binds each one to the item at its position.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		List<STData> _listData = new List<STData>();
		public List<CellOrganizeParts> _listCell = new List<CellOrganizeParts>();

		public EfficientAdapter()
		{
		}

		public void SetData(List<STData> listData)
		{
			// Keeps the given list reference; RedrawList supplies a new list each time.
			_listData = listData;
		}

		public List<STData> GetData()
		{
			return _listData;
		}

		override public int getCount()
		{ 
			return _listData.Count; 
		}
		
		override public int getShuttleCount()
		{
			return 20;
		}
		
		override public float getShuttleWidth()
		{ 
			return 150f;
		}
		
		override public RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loaded from Resources on the first call and cached through the ref argument.
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load ( "Prefab/Scene/SOrganize/CellOrganizeParts" )).GetComponent<RectTransform>();
			}
			
			return rtProto;
		}
		
		override public RectTransform getShuttleView(ref RectTransform rtProto,  int iShuttleIdx )
		{
			RectTransform rtCell = (RectTransform)GameObject.Instantiate(rtProto);
			// Cell objects are named "c" followed by the shuttle index.
			rtCell.name = "c"+iShuttleIdx;
			
			CellOrganizeParts cell = rtCell.GetComponent<CellOrganizeParts> ();
			cell.AddListner( SOrganizeParts._this.OnClickCell );
			cell.AddListenerDetail( SOrganizeParts._this.OnClickDetailOfParts );
			cell.AddListenerLock( SOrganizeParts._this.OnClickLock );

			_listCell.Add(cell);

			return rtCell;
		}
		
		override public IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellOrganizeParts cell = rtCell.GetComponent<CellOrganizeParts> ();
			// The cell shows the item at iPosition in the current list.
			cell.Enter(_listData[iPosition]);

			yield return null;
		}
		
		override public IEnumerator OutShuttle(RectTransform rtCell,  int iShuttleIdx, int iPosition )
		{
			CellOrganizeParts cell = rtCell.GetComponent<CellOrganizeParts> ();
			cell.Out();

			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			// Finishing a data set runs TweenIn, whose completion hides the spinner.
			SOrganizeParts._this.TweenIn();
		}

		/// <summary>
		/// Cell record; lPartsSn, stParts, bNowClick, bEquiped and bUseToOtherTeam, used throughout
		/// this scene, come from STPartsForListview.
		/// </summary>
		public class STData : STPartsForListview 
		{
			public bool bIsSetHagane;
			public bool bIsWeapon;
			public bool bIsTop;
			public bool bIsLeg;
		}
	}
}
