/*
 * Controls the rotating menu wheel on the right side of the base screen and the scene buttons
 * grouped around it. PreStart waits for patching to finish, initialises each child of "Menu",
 * restores the guide setting and the last wheel angle, then fills the wheel. While the wheel
 * turns, all menu buttons tween out. When it settles on a cell, the buttons of the matching group
 * tween in. A menu tap is parsed from the button name into a numeric tag that picks the target
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class BaseRightWheel : NUIGameScene
{
	/// <summary>
	/// Static, so the wheel angle outlives the scene and is restored by SetRemember the next time
	/// the base opens; it starts at 270 degrees.
	/// </summary>
	[HideInInspector]
	public static float _fWheelAngle = 270;

	public static BaseRightWheel _this { get; private set; }

	public Image	_imgInGear1;
	public Image	_imgInGear2;
	public Image	_imgInGear3;
	public Image	_imgInGear4;
	public Image	_imgInGear5;
	public Image	_imgWheel;

	public NUIWheelShuttleView _lvWheel;
	private WheelAdapter _adapterWheel;

	public Toggle	_toggleGuide;

	[HideInInspector]
	public int		_iCellCur;

	private CellMenuScene[] _agoMenu;
	
	[HideInInspector]
	public CellMenuScene _cellLobi;
	
	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	public override void PreStart( object[] aoParam )
	{
		StartCoroutine( CoPreStart2( aoParam ) );
	}

	private IEnumerator CoPreStart2( object[] aoParam )
	{
		// 패치 체크
		while( false == GamePatchManager._bComplete )
		{
			yield return null;
		}

		// 가이드 라인
		bool bGuide = IniManager.Instance.GetBool( "menuguide", true );

		Transform trMenu = this.transform.Find( "Menu" );
		int iSize = trMenu.childCount;
		_agoMenu = new CellMenuScene[ iSize ];
		for( int i = 0; i < iSize; i ++ )
		{
			_agoMenu[ i ] = trMenu.GetChild( i ).GetComponent<CellMenuScene>();
			// The child index is passed as the id that Init uses to pick each button's guide text.
			_agoMenu[ i ].Init( i );
		}
		
		_toggleGuide.isOn = bGuide;

		// 휠 설정
		_lvWheel._cameraUI = GameObject.Find( "UI Camera" ).GetComponent<Camera>();
		// -1 matches no cell, so the first OnGetNumber from the adapter always counts as a change.
		_iCellCur = -1;

		_adapterWheel = new WheelAdapter();
		_adapterWheel.SetScrollView( _lvWheel );
		_lvWheel.SetRemember( _fWheelAngle );
		
		_adapterWheel.notifyDataSetChanged( true );
	}

	public override void Update()
	{
		// The wheel and gears 2, 3 and 4 turn with the wheel angle; gears 1 and 5 turn the
		// opposite way.
		Quaternion quaWheel = Quaternion.AngleAxis( _lvWheel._fTotalAngle, Vector3.forward );
		Quaternion quaInGear = Quaternion.AngleAxis( -_lvWheel._fTotalAngle, Vector3.forward );

		_imgWheel.transform.localRotation = quaWheel;
		_imgInGear1.transform.localRotation = quaInGear;
		_imgInGear4.transform.localRotation = quaWheel;
		_imgInGear5.transform.localRotation = quaInGear;
		_imgInGear3.transform.localRotation = quaWheel;
		_imgInGear2.transform.localRotation = quaWheel;

		// Saved every frame, so leaving the scene keeps the latest angle.
		_fWheelAngle = _lvWheel._fTotalAngle;
	}

	public void OnMoveStart()
	{
		// 메뉴 닫기
		for( int i = 0, length = _agoMenu.Length; i < length; i++ )
		{
			_agoMenu[ i ].TweenOut2();
		}
	}

	public void OnCellNumber( int iNum )
	{
		_iCellCur = iNum;

		if( _agoMenu != null )
		{
			for( int i = 0, length = _agoMenu.Length; i < length; i++ )
			{
				// Cell numbers start at 0 while menu groups start at 1, so cell 0 brings in the
				// buttons numbered 11 to 14.
				_agoMenu[ i ].TweenIn2( iNum + 1 );
			}
		}
	}

	public void OnToggleGuide( Toggle toggle )
	{
		IniManager.Instance.SetBool( "menuguide", toggle.isOn );

		// _agoMenu is filled only after the patch wait, so this loop needs the setup coroutine to
		// have finished.
		for( int i = 0, length = _agoMenu.Length; i < length; i++ )
		{
			_agoMenu[ i ].OnGuide( toggle.isOn );
		}

		// 출격 버튼 튜토리얼 체크
		int iBit = 27;
		// Only when the tutorial bit is not set is the loading spinner hidden.
		if( true == TutorialManager.ReqTutorialBitCheck( iBit ) )
		{
		}
		else
		{
			Loading.HideSpin();
		}
	}

	public void OnClickMenu( RectTransform rt )
	{
		Debug.LogGreen( "OnClickMenu  " + rt.name );
		// A tap on a moving wheel only stops the wheel and does not open a scene.
		if ( true == _lvWheel.IsMove() )
		{
			_lvWheel.Break();
			return;
		}

		string strScene = string.Empty;

		// The tag is the digits of the button name, so "menu23" gives 23; a name that yields no
		// valid integer makes int.Parse throw.
		int iTag = int.Parse( Regex.Replace( rt.name, @"[^0-9.]", string.Empty ) );

		// 이벤트 메뉴 비활성화 추가 
		if ( iTag == 14 || iTag == 31 || iTag == 21 )
        {
        	CellMenuEX menu =  rt.gameObject.GetComponentInParent<CellMenuEX>();
			if( menu.isDisableMenu() )
			{
				AppUI.Toast( TextManager.GetNewAddText( 1000008 ).strText, 3f, E_TOAST_TYPE.DEFAULT, true );
				return;
			}
        }

		switch( iTag )
		{
			case 11:
				strScene = "SGrowth";
				break;

			case 12:
				strScene = "SQuest";
				break;

			case 13:
				AppUI.Toast( TextManager.Get( 15103, TextManager.E_TYPE.TEXT ).strText, 3f, E_TOAST_TYPE.DEFAULT, true );
				return;

			case 14:
				strScene = "SFriend";
				break;

			case 21:
				strScene = "SOrganize";
				break;

			case 22:
				strScene = "SPartsManage";
				break;

			case 23:
				strScene = "SUnitManage";
				break;

			case 24:
				strScene = "STraining";
				break;

			case 31:
				strScene = "SDevelop";
				break;


			case 32:
				strScene = "SUnitRecruit";

				bool bIsNormalBanner = true;		// 일반 배너

				// The recruit scenes receive a boolean flag and change scene here without showing
				// the spinner.
				App.sceneManager.ChangeScene( strScene, false, new object[] { bIsNormalBanner } );

				return;


			case 33:
				strScene = "SUnitRecruitFame";

				bool bIsFameBanner = true;		// 인정 배너

				App.sceneManager.ChangeScene( strScene, false, new object[] { bIsFameBanner } );

				return;

			case 34:
				strScene = "SShop";
				break;

			case 41:
				strScene = "SConfig";
				break;

			case 42:
				strScene = "SGallery";
				break;
		}

		Loading.ShowSpin( false );
		App.sceneManager.ChangeScene( strScene, false );
	}

	/// <summary>
	/// Supplies the wheel view with four fixed cells and relays selection and movement events back
	/// to the scene.
	/// </summary>
	public class WheelAdapter : NUIShuttleAdapter
	{
		List<CellWheelMenu> _listCell;
		CellWheelMenu _lastMenu;

		public WheelAdapter()
		{
			_listCell = new List<CellWheelMenu>();
		}

		public override int getCount()
		{
			return 4;
		}

		public override int getShuttleCount()
		{
			return 4;
		}

		public override float getShuttleWidth()
		{
			return 121;
		}

		public override float getShuttleAngle()
		{
			// Four cells of 90 degrees each fill one full turn.
			return 90f;
		}

		public override RectTransform getPrefab( ref RectTransform rtProto )
		{
			if( null == rtProto )
			{
				rtProto = ( ( GameObject ) Resources.Load( "Prefab/Scene/SBase/CellWheelMenu" ) ).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView( ref RectTransform rtProto, int iShuttleIdx )
		{
			RectTransform rt = GameObject.Instantiate( rtProto ) as RectTransform;
			rt.name = "c" + iShuttleIdx;
			CellWheelMenu cell = rt.GetComponent<CellWheelMenu>();

			// Each created cell is recorded so OnGetNumber can find the one whose tag matches the
			// selected number.
			_listCell.Add( cell );
			cell.TextExpand( false );
			return rt;
		}

		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellWheelMenu cell = rtCell.GetComponent<CellWheelMenu>();
			cell.SetCell( iPosition );
			yield return null;
		}

		public override IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}

		public override void OnGetNumber( int iNumber )
		{
			// Acts only when the selection changes: it collapses the previously expanded cell,
			// expands the matching one and notifies the scene.
			if( BaseRightWheel._this._iCellCur != iNumber )
			{
				if( null != _lastMenu )
				{
					_lastMenu.TextExpand( false );
				}

				for( int i = 0; i < _listCell.Count; i++ )
				{
					if( _listCell[ i ].iTag == iNumber )
					{
						_listCell[ i ].TextExpand( true );
						_lastMenu = _listCell[ i ];
						break;
					}
				}

				BaseRightWheel._this.OnCellNumber( iNumber );
			}
		}

		public override void OnMoveStart()
		{
			BaseRightWheel._this.OnMoveStart();
		}

		public override void OnMoveEnd()
		{
		}
	}

}
