/*
 * Drives the left panel of the base screen: a banner carousel, a timed recruit-event badge and a
 * speech balloon. Awake stores the static instance and builds the carousel adapter, and Start
 * loads the banner list one frame later. ResGetRepeatBaseInfo stores the event record, and Update
 * counts it down every frame. When the countdown runs out, SetTime drops the record and asks the
 * server again, so the badge reappears only when a new response arrives. Banner taps are ignored
 * while a drag is in progress, and a tap switches to the scene that the banner's URL parses to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BaseLeft : MonoBehaviour
{
	/// <summary>
	/// Static handle that the carousel cells use to reach OnClickBanner; it is set in Awake, so the
	/// adapter must not build cells before then.
	/// </summary>
	public static BaseLeft _this;

	public Text _textDentanBalloon;
	public Image _imgTextSortie;		// 출격버튼 텍스트
	public Image _imgHamEvent;			// 상단 함대편성 이벤트(모집) 이미지
	public Text _textGachaTime;
	private Sprite[] _asprSortie;

	public NUIBannerList _bannerList;
	private EfficientAdapter _adapter;
	/// <summary>
	/// Current recruit-event record; null means no countdown is running, and SetTime returns at
	/// once.
	/// </summary>
	private GatyaUnlockFlag _GatyaInfo;			//모집개방

	private void Awake()
	{
		_this = this;

		_asprSortie = new Sprite[2];
		_asprSortie[0] = AppUI.LoadSprite( "img/base/btn_sortie_ani1" );
		_asprSortie[1] = AppUI.LoadSprite( "img/base/btn_sortie_ani2" );

		_adapter = new EfficientAdapter();
		_adapter.SetScrollView( _bannerList );

		if ( null != ProtoHandler._this ) {
		}
	}

	private void Start()
	{
		AppUI.SetImage( _imgTextSortie, string.Format( "img/base/text_sortie_{0}", App.language.GetLowerText() ) );

		StartCoroutine( CoPreStart2() );
	}

	private IEnumerator CoPreStart2()
	{
		// Waits one frame before reading banner data, so the banner manager and the adapter's
		// scroll view are set up first.
		yield return null;

		List<BaseBannerByteData.Param> listData = new List<BaseBannerByteData.Param>();
		int iBannerCnt = BaseBannerManager.stData.param.Count;
		for ( int i = 0; i < iBannerCnt; i++ )
		{
			// Keeps only entries of type 1; with types 1, 2, 1 the carousel gets two banners.
			if ( BaseBannerManager.stData.param[ i ].iType == 1 )
			{// 1 : 배너 2 : 새 보이스
				listData.Add( BaseBannerManager.stData.param[ i ] );
			}
		}

		_adapter.SetData( listData );
		_adapter.notifyDataSetChanged( true );
	}

	void Update()
	{
		SetTime();
	}

	private void SetTime()
	{
		// Nothing to count down until ResGetRepeatBaseInfo has stored a record.
		if ( null == _GatyaInfo ) {
			return;
		}
		if ( 0 < _GatyaInfo.GatyaId )
		{
			// Remaining time in ticks: the expiry minus the current server tick, so the countdown
			// follows server time rather than the device clock.
			long diff = _GatyaInfo.ExpireDate.Ticks - SharedData.lServerTimeTick;

			System.TimeSpan sp = new System.TimeSpan( diff );

			// Shows whole hours and the leftover minutes; for 2 h 30 min, TotalHours truncates to
			// 2 and Minutes is 30.
			AppUI.SetText( _textGachaTime, string.Format( TextManager.Get( 1005, TextManager.E_TYPE.TEXT ).strText, (int)sp.TotalHours, sp.Minutes ) );

			// Once the time has elapsed, the record is cleared so later frames skip the countdown,
			// and a fresh base-info request is sent.
			if ( sp.TotalSeconds <= 0 )
			{
				_GatyaInfo = null;
				_imgHamEvent.gameObject.SetActive( false );
				ProtoHandler._this.ReqGetRepeatBaseInfo();
			}
		}
		else
		{
			_imgHamEvent.gameObject.SetActive( false );
		}
	}

	public void ResGetRepeatBaseInfo( GatyaUnlockFlag GatyaInfo )
	{
		// 모집개방 리스트
		if ( null == GatyaInfo ) {
			_imgHamEvent.gameObject.SetActive( false );
			return;
		}
		_GatyaInfo = GatyaInfo;
		GatyaSettingByteData.Param gatya = GatyaSettingByteManager.gatyaData.param.Find( _GatyaInfo.GatyaId );

		// The badge is shown only when the event id is positive and exists in the recruit settings
		// table; the image path is formatted with the language code.
		if ( null != gatya && 0 < _GatyaInfo.GatyaId ) {
			_imgHamEvent.gameObject.SetActive( true );

			AppUI.SetImageByLocal( _imgHamEvent.gameObject, string.Format( "img/" + gatya.strBtnTopRecruit, App.language.GetLowerText() ) );
		}

		SetTime();
	}

	public void ResDentanBalloon( int iIdx )
	{
		// res block 대사
		if ( 0 != iIdx )
		{
			AppUI.SetText( _textDentanBalloon, TextManager.Get( 1100 + iIdx, TextManager.E_TYPE.TEXT ) );
		}
	}


	/// <summary>
	/// True while the carousel is being dragged, so that releasing a drag is not treated as a
	/// banner tap.
	/// </summary>
	bool _bClickSkip;

	public void OnDrag( BaseEventData eventData )
	{
		var e = ( PointerEventData )eventData;
		Debug.Log( "OnDrag " + e.delta );
		_bClickSkip = true;
	}

	public void OnDragEnd( BaseEventData eventData )
	{
		Debug.Log( "OnDragEnd" );

		_bClickSkip = false;
	}

	public bool OnClickBanner( RectTransform rt )
	{
		// Returns false to report that the tap was swallowed by a drag.
		if( true == _bClickSkip )
		{
			return false;
		}

		CellBanner cell = rt.GetComponent<CellBanner>();
		string strScene;
		int iScene;
		if( App.sceneManager.Parsing( cell._stBanner.strBannerUrl, out strScene, out iScene ) )
		{
			// A scene index of -1 means a plain scene change; any other index is passed along with
			// the "Notice" argument.
			if( -1 == iScene )
			{
				App.sceneManager.ChangeScene( strScene, false );
			}
			else
			{
				App.sceneManager.ChangeScene( strScene, false, "Notice", iScene );
			}
		}
		return true;
	}

	public void OnClickGachaEvent()
	{
		App.sceneManager.ChangeScene( "SUnitRecruit", false );
	}


	/*******************/

	public class EfficientAdapter : NUIShuttleAdapter
	{
		List<BaseBannerByteData.Param> _listData;	// 배너 리스트

		List<UnityEngine.UI.Image> _listCursor;
		/// <summary>
		/// Static, so the two dot sprites are loaded once and shared by every adapter instance.
		/// </summary>
		static Sprite[] _asprCursor;

		public EfficientAdapter()
		{
			_listCursor = new List<Image>();
			if ( null == _asprCursor ) {
				_asprCursor = new Sprite[2];
				_asprCursor[0] = AppUI.LoadSprite( "img/base/icon_page" );
				_asprCursor[1] = AppUI.LoadSprite( "img/base/icon_page_select" );
			}
		}

		public void SetData( List<BaseBannerByteData.Param> listData )
		{
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			return _listData.Count;
		}

		public override float getShuttleWidth()
		{
			return 320;
		}

		/// <summary>
		/// Besides returning the cell prefab, this builds one page dot per banner by cloning the
		/// scene's "cur0" template. It then destroys the template and marks page 0.
		/// </summary>
		public override RectTransform getPrefab( ref RectTransform rtProto )
		{
			if ( null == rtProto ) {
				rtProto = ( ( GameObject )Resources.Load( "Prefab/Scene/SBase/CellBanner" ) ).GetComponent<RectTransform>();
			}
			GameObject objCur = GameObject.Find( "BannerList/cur0" );
			// With no banners, the template dot is hidden and no cursors are made, so OnGetNumber
			// later returns early.
			if( getShuttleCount() == 0 )
			{
				objCur.SetActive( false );
			}
			else
			{
				for( int i = 0; i < getCount(); i ++ )
				{
					GameObject obj = GameObject.Instantiate( objCur ) as GameObject;
					obj.name = "cur" + i;
					obj.transform.SetParent( GetScrollView().gameObject.transform );
					Vector3 pos = obj.transform.localPosition;
					// Dots are spaced 28 units apart from the template; with three banners the x
					// offsets are 0, 28 and 56.
					pos.x = objCur.transform.localPosition.x + ( 28 * i );
					pos.y = objCur.transform.localPosition.y;
					obj.transform.localPosition = pos;

					_listCursor.Add( obj.GetComponent<Image>() );
				}

				GameObject.Destroy( objCur );

				OnGetNumber( 0 );
			}
			return rtProto;
		}

		public override RectTransform getShuttleView( ref RectTransform rtProto, int iShuttleIdx )
		{
			RectTransform rt = GameObject.Instantiate( rtProto ) as RectTransform;
			rt.name = "c" + iShuttleIdx;
			CellBanner cell = rt.GetComponent<CellBanner>();
			// Each cell reports taps to BaseLeft through the static instance.
			cell.AddListener( BaseLeft._this.OnClickBanner );
			return rt;
		}

		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellBanner cell = rtCell.GetComponent<CellBanner>();
			cell.Enter( _listData[ iPosition ] );
			yield return null;
		}

		public override IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			yield return null;
		}

		/// <summary>
		/// Resets every dot to the plain sprite, then marks dot iNumber as selected; iNumber must
		/// be below the dot count.
		/// </summary>
		public override void OnGetNumber( int iNumber )
		{
			if( _listCursor.Count == 0 )
			{
				return;
			}

			for ( int i = 0, length = _listCursor.Count; i < length; i++ ) {
				if ( null != _listCursor[ i ] ) {
					AppUI.SetImage( _listCursor[ i ], _asprCursor[ 0 ] );
				}
			}

			if ( null != _listCursor[ iNumber ] ) {
				AppUI.SetImage( _listCursor[ iNumber ], _asprCursor[ 1 ] );
			}
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
