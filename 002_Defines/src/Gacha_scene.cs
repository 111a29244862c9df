/*
 * The gacha production scene. PreStart takes the drawn units from the recruit or personality
 * scene, builds the confirm and skip buttons (plus ten detail buttons for multi-unit pulls) on the
 * ProductionCanvas, and hands the units and animator to Gacha_Flow. The static _this lets the
 * production's animation events reach the scene. Leaving goes through DestoryGachaEffect or
 * Gacha10ConfirmButton, which hide the recruit scene's ProductionLock, destroy the buttons and
 * canvas and return to SUnitRecruit. Determine_NextScene also opens the unit detail for a new unit
 * and marks it owned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gacha_scene : NUIBaseScene
{
	// 가차 등급별 패널 색 넣을 %
	const int _N_PANEL_WHITE_PERCENT		= 100;
	const int _HN_PANEL_WHITE_PERCENT		= 100;
	const int _R_PANEL_RED_PERCENT			= 100;
	const int _SR_PANEL_RED_PERCENT			= 20;
	const int _SR_PANEL_GOLD_PERCENT		= 80;
	const int _SSR_PANEL_GOLD_PERCENT		= 100;
	const int _UR_PANEL_RAINBOW_PERCENT		= 100;

	public Animator _gacha;
	public Gacha_Flow _gachaflow;

	// for test
	__TestUnitGacha __testUnitGacha;

	public List<Defines.STUnitData> _listUnits;
	[HideInInspector]
	public bool _IsProductionEnd					= false;
	[HideInInspector]
	public int _iClickCount							= 0;
	/// <summary>
	/// Update sets this while exactly one touch is down and clears it when no touch remains.
	/// </summary>
	public bool _IsOnceTime							= false;

	[HideInInspector]
	public UnityEngine.UI.Button[] _btnDetail;
	public UnityEngine.UI.Button _btnConfirm;
	UnityEngine.UI.Button _btnSkip;

	public static gacha_scene _this
	{
		get;
		protected set;
	}

	public override bool OnPreDestroy()
	{
		if (GameObject.Find("ProductionCanvas") != null) 
		{
			Destroy( GameObject.Find("ProductionCanvas") );
		}

		if( SUnitDetail._this != null )
		{
			Destroy( SUnitDetail._this.gameObject );
		}

		return base.OnPreDestroy();
	}
	
	protected override void Awake()
	{
		base.Awake();
		_this							= this;
		_IsOnceTime						= false;

		// Ten slots for the ten-pull detail buttons, filled in PreStart.
		_btnDetail						= new UnityEngine.UI.Button[10];
	}
	
	// -------<MonoBehavior method>-----------------------------
    public override void PreStart(object[] aoParam)
    {
        base.PreStart( aoParam );

		_gachaflow						= GetComponent<Gacha_Flow>();

		if (null != ga.util.SingletonMono<SoundManager>.instance) {
			ga.util.SingletonMono<SoundManager>.instance.StopAll();
		}

		GameObject parent = GameObject.Find("ProductionCanvas");
		_btnConfirm						= HighLayerButtonManager.InitHighLayerButton ( 0.0f, -269.0f, 160, "img/popup/btnconfirm", Gacha10ConfirmButton, TextManager.Get(4, TextManager.E_TYPE.TEXT).strText ).GetComponent<UnityEngine.UI.Button>();
		// This skip button carries the name that gacha_production looks up to find and destroy it.
		_btnSkip						= HighLayerButtonManager.InitHighLayerButton ( 473.0f, 235.0f, 160, "img/common/CloseButton", OnClickSkip, string.Empty, "GachaCloseButton" ).GetComponent<UnityEngine.UI.Button>();
		AppUI.SetSizeDelta(_btnConfirm.GetComponent<RectTransform>(), 300, 54);
		_btnConfirm.gameObject.SetActive(false);

		if (null != parent) {
			_btnConfirm.transform.SetParent(parent.transform);
			_btnSkip.transform.SetParent(parent.transform);
		}

		// Without the canvas, no units are loaded and no flow is started.
		if( parent != null )
		{
			transform.SetParent( GameObject.Find("ProductionCanvas").transform );

			// The recruit scene takes priority as the unit source when both scenes are present.
			if( SUnitRecruit._this != null ) {
				_listUnits				= SUnitRecruit._this._listUnit;
			} else if (SPersonality._this != null) {
				_listUnits				= SPersonality._this._listUnit;
			}

			if( _listUnits != null )
			{
				// More than one unit means the ten-pull flow. It sorts the units by rarity and
				// expects at least ten entries, making one button per unit.
				if( _listUnits.Count > 1 )
				{
					_listUnits.Sort( new SortUnitByRarity() );
					float x = 0.0f;
					float y = 0.0f;
					_gachaflow._listNewUnits.Clear();

					for( int i = 0; i < 10; i++ )
					{
						// Two rows of five at 160-unit spacing: i = 2 gives x = 0, y = 64, and i =
						// 7 gives x = 0, y = -92.
						if( i < 5 )
						{
							x = -320.0f + 160.0f * i;
							y = 64.0f;
						}
						else
						{
							x = -320.0f + 160.0f * ( i - 5 );
							y = -92.0f;
						}

						_btnDetail[ i ]					= HighLayerButtonManager.InitHighLayerButton( x, y, 160, string.Empty, Gacha10UnitDetail, string.Empty, string.Empty, _listUnits[ i ] ).GetComponent<UnityEngine.UI.Button>();
						_btnDetail[ i ].transform.SetParent( parent.transform );
						_btnDetail[ i ].gameObject.SetActive( false );
					}
					SetFlow_10();
				}
				else
				{
					Defines.STUnitData stUnit		= _listUnits[ 0 ];
					SetFlow( stUnit );
				}
			}
			else
			{
				Debug.LogError( "_listData was null, switches to the test" );
			}
		}
		else
		{
			Debug.LogError( "This scene doesn`t have production canvas!" );
		}

		// Layer 5 is Unity's built-in UI layer; it is applied to this object and every child,
		// including inactive ones.
		gameObject.layer		= 5;
		var oAll = gameObject.GetComponentsInChildren<Transform>(true);
		foreach( Transform oChild in oAll )
		{
			if( oChild == null ) continue;
			oChild.gameObject.layer	= 5;
		}
    }

	public void DestoryGachaEffect()
	{
		GameObject goParent;

		// Requires the recruit scene to exist, because its ProductionLock child is looked up
		// directly.
		goParent = SUnitRecruit._this.transform.FindChild("ProductionLock").gameObject;
		goParent.SetActive(false);
		SoundOutputManager.PlayBGM(this.name);
		Destroy( _btnConfirm.gameObject );
		if (_btnSkip != null) {
			Destroy( _btnSkip.gameObject );
		}

		if (GameObject.Find("ProductionCanvas") != null) {
			Destroy( GameObject.Find("ProductionCanvas") );
		}
		Loading.HideSpin();
		App.sceneManager.ChangeScene( "SUnitRecruit" );
		SoundOutputManager.PlayBGM("SUnitRecruit");
	}
	
	protected void Gacha10ConfirmButton( params object[] aoParam )
	{
		for( int i = 0, oF = _btnDetail.Length; i < oF; i++ )
		{
			Destroy( _btnDetail[ i ].gameObject );
		}
		Destroy( _btnConfirm.gameObject );

		GameObject goParent;

		goParent = SUnitRecruit._this.transform.FindChild("ProductionLock").gameObject;
		goParent.SetActive(false);
		SoundOutputManager.PlayBGM(this.name);
		if (_btnSkip != null) {
			Destroy( _btnSkip.gameObject );
		}
		
		_gacha.speed = 2.0f;
		SoundOutputManager.PlayBGM("SUnitRecruit");
		GameObject go2 = GameObject.Find("ProductionCanvas");
		if (go2 != null) {
			GameObject go3 = go2.transform.FindChild("gacha_scene").gameObject;
			if(go3 != null) {
				ga.util.SingletonMono<EffectManager>.instance.StopEffect(0, true);
				ga.util.SingletonMono<EffectManager>.instance.ForcedReleaseEffect(0);
				Destroy(go3);
			}
			Destroy(go2);
		}
		Loading.HideSpin();
		App.sceneManager.ChangeScene( "SUnitRecruit" );
	}

	protected void Gacha10UnitDetail( params object[] aoParam )
	{
		// Expects the clicked button's unit as the first parameter.
		Defines.STUnitData stUnit			= ( Defines.STUnitData ) aoParam[ 0 ];
		
		TweenOut();

		if( SUnitDetail._this != null )
		{
			Destroy( SUnitDetail._this.gameObject );
		}
		
		if (_btnSkip != null) {
			_btnSkip.gameObject.SetActive(false);
		}

		// The detail opens as a subscene of the recruit scene while the production canvas slides
		// off screen.
		App.sceneManager.AddSubScene( SUnitRecruit._this.gameObject, "UnitDetail/SUnitDetail", true, true, stUnit );
	}

	public void TweenIn()
	{
		Loading.HideSpin();
		// The confirm and skip buttons appear only after the slide-in time, through ButtonApear.
		Invoke ( "ButtonApear", TWEEN_TIME );
		for (int i = 0, oF = _btnDetail.Length; i < oF; i++)
		{
			_btnDetail[ i ].gameObject.SetActive( true );
		}
		// Moves ProductionLock to the end of its parent's children so it draws above its siblings.
		GameObject.Find ( "ProductionLock" ).transform.SetAsLastSibling();
		iTween.MoveTo( GameObject.Find("ProductionCanvas"), iTween.Hash("x", 0, "time", TWEEN_TIME ) );
	}

	void ButtonApear()
	{
		if (_btnSkip != null) {
			_btnSkip.gameObject.SetActive( true );
		}
		_btnConfirm.gameObject.SetActive( true );
	}
	
	public void TweenOut()
	{
		_btnConfirm.gameObject.SetActive( false );
		for (int i = 0, oF = _btnDetail.Length; i < oF; i++)
		{
			_btnDetail[ i ].gameObject.SetActive( false );
		}

		// Slides the canvas 1200 units left, off screen; TweenIn slides it back to x 0.
		iTween.MoveTo( GameObject.Find("ProductionCanvas"), iTween.Hash("x", -1200, "time", TWEEN_TIME ) );
	}

	public override void Update ()
	{
		// 한 번 만 누를 수 있게 함.
		if( Input.touchCount == 1 ) {
			// A single touch sets _IsOnceTime only while _iClickCount is 0 or 1; lifting all
			// fingers clears it.
			if( _iClickCount == 0 || _iClickCount == 1) {
				if( !_IsOnceTime ) {
					_IsOnceTime = true;
				}
			}
		} else if( Input.touchCount == 0 ) {
			_IsOnceTime = false;
		}
	}
	
	public void Determine_NextScene(bool IsExistUnit, Defines.STUnitData stUnit = null) {
		if( IsExistUnit ) {
			_this.DestoryGachaEffect();
		} else {
			if (stUnit != null) {
				StartCoroutine(coWaitDetailScene());
				bool bFromGacha = true;

				_this.DestoryGachaEffect();

				// Marks the unit owned only when its id fits the owned table, so a later pull of
				// it takes the old-unit path in gacha_production.BackScene.
				if (stUnit.iLibId >= 0 && stUnit.iLibId < SharedData.baHaveUnit.Length) {
					SharedData.baHaveUnit[stUnit.iLibId] = true;
				}
				App.sceneManager.AddSubScene(SUnitRecruit._this.gameObject, "UnitDetail/SUnitDetail", true, true, stUnit, bFromGacha);
			} else {
				Debug.LogError( "stUnit was null!" );
			}
		}
	}

	// waiting until scene change -> destory production.
	IEnumerator coWaitDetailScene()
	{
		Loading.ShowSpin();
		// Polls every TWEEN_DELAY seconds until the detail subscene has set its singleton.
		while( SUnitDetail._this == null )
		{
			yield return new WaitForSeconds( TWEEN_DELAY );
		}

		if( GameObject.Find("ProductionCanvas") != null )
		{
			Destroy( GameObject.Find("ProductionCanvas") );
		}
		Loading.HideSpin();

		yield return null;
	}

	// Flow 부분.
	void SetFlow( Defines.STUnitData stUnit )
	{
		_gachaflow.SetFlow(stUnit, _gacha, false);
	}

	public void SetFlow_10() {
		Debug.LogBlue ("Start Production!");
		_gachaflow.GachaFlowConsecutive_10(_listUnits, _gacha);
	}
	
	void Skip()
	{
		// Passes the click count by value, so coSkip sees its value at the moment of the call.
		StartCoroutine ( _gachaflow.coSkip ( _gacha, _iClickCount ) );
	}
	
	public void BackScene()
	{
		App.sceneManager.BackScene();
	}
	
	public void OnClickSkip( params object[] aoParam)
	{
		StartCoroutine ( _gachaflow.coSkip ( _gacha, _iClickCount ) );
	}

	public override void OnClickBack(bool bHardwareBackButton = false) {
		base.OnClickBack (bHardwareBackButton);
	}

	public class SortUnitByRarity : Defines.UnitGachaSort, IComparer<Defines.STUnitData>
	{
		public int Compare(Defines.STUnitData a, Defines.STUnitData b)
		{
			// Delegates to the shared rarity comparison with a third argument of 0.
			return CompareUnitByRarity(a, b, 0);
		}
	}
}
