/*
 * Plays the unit evolution effect. PreStart takes the production root and the before and after
 * units and starts coPlay, which stops sounds, starts loading the effect prefab from a local asset
 * bundle, waits until a child appears, holds the animator at speed 0 while the card shows the
 * earlier unit, hides the main cameras and then lets the animation run. The first single touch
 * calls Skip, which swaps the card to the evolved unit, jumps the animation forward and schedules
 * EndProduction five seconds later. EndProduction clears the effect, restores cameras and music,
 * unlocks SUnitEvolution and leaves the scene; OnPreDestroy posts the result popup when
 * SUnitEvolution exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ga.util;
using Defines;
using System.Collections.Generic;


public class SEvolutionProduction : NUIBaseScene
{	
	public static SEvolutionProduction _this;
	[HideInInspector] public GameObject _goProduction;
	[HideInInspector] public SpriteRenderer _sprPrevRarity, _sprPrevCard, _sprPrevFrame;
	[HideInInspector] public Text _txtCharacterName;
	[HideInInspector] public Animator _animator;

	[HideInInspector] public STUnitData _stPrevUnit, _stNextUnit;

	private GameObject _goCameras;

	/// <summary>
	/// Guards Update so Skip runs at most once per scene, however many touches follow.
	/// </summary>
	private bool _IsOnceTime = false;

	[HideInInspector] public bool _IsAlreadySkip = false;
	
	public override bool OnPreDestroy()
	{		
		if( null != SUnitEvolution._this )
		{
			// Text 13037 is a format string filled with the unit's name and the rarity labels
			// before and after; the earlier rarity comes from SUnitEvolution's stored original,
			// not from _stPrevUnit.
			string strMessage = string.Format( TextManager.Get(13037, TextManager.E_TYPE.TEXT).strText,
			                                  _stPrevUnit.GetName(),
			                                  SUnitEvolution._this.GetRarity( (int)SUnitEvolution._this._eOrginRarity ),
			                                  SUnitEvolution._this.GetRarity( (int)_stNextUnit.eRarity ));
			PopupBoard.InstantiatePopup( SUnitEvolution._this.gameObject, strMessage, null, false, Defines.E_POPUP.YES );
			Debug.LogCyan( ( int )_stPrevUnit.eRarity + "   " + ( int )_stNextUnit.eRarity );
		}
		
		return base.OnPreDestroy();
	}
	
	protected override void Awake() {
		base.Awake();
		_this = this;
	}
	
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{		
		switch(strLastScene)
		{
		case "SUnitDetail":
			break;
		default:
			break;
		}
	}

	public override void Update()
	{
		if( _animator == null ) return;
		// Only a single-finger touch counts, and only once coPlay has found the animator.
		if( Input.touchCount == 1 && _IsOnceTime == false )
		{
			_IsOnceTime = true;
			Skip();
		}
	}

	private void Skip()
	{			
		EvolutionCallBack ecb = _animator.GetComponent< EvolutionCallBack >();
		// The flag is copied from the EvolutionCallBack on the animator; when it is already set,
		// the card swap and the timed EndProduction are both skipped.
		_IsAlreadySkip = ecb._IsAlreadySkip;

		if( _IsAlreadySkip == false )
		{
			Debug.LogCyan( "Change Card!" );

			//후 유닛 배경 변경
			if( (int)_stNextUnit.eRarity > 100 ) _stNextUnit.eRarity -= 100;

			// Maps rarity 10t+u to 4(t-1)+u, four steps per tens band: for example 25 gives 25 -
			// 12 - 4 = 9, and 13 gives 3.
			int iRarityCal = ( int )_stNextUnit.eRarity - (((int)_stNextUnit.eRarity/10) * 6) - 4;
			_sprPrevRarity.sprite = ( Sprite )Resources.Load( Define.strUnitRarity + Define.UNIT_RARITY_ARRAY( iRarityCal ), typeof( Sprite ) );
			AppUI.LoadSpriteByLocal( string.Format( "u{0}c.jpg", _stNextUnit.GetImgId() ), OnComplete );
			_sprPrevFrame.sprite = ( Sprite )SharedData.wwwCardFrame.assetBundle.LoadAsset( ExtractionByRarity( _stNextUnit.eRarity ), typeof( Sprite ) );

			string strFile = ExtractionByRarity( _stNextUnit.eRarity );
			Texture2D tex = SharedData.wwwCardFrame.assetBundle.LoadAsset<Texture2D>(strFile);
			Vector2 v2Pivot = new Vector2(0.5f, 0.5f);
			// Builds a sprite over the whole texture with a centred pivot at 100 pixels per unit.
			Sprite sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), v2Pivot, 100f);
			_sprPrevFrame.sprite = sprite;

			//후 유닛 별 색상 변경(연출)
			_animator.Play( "Base Layer.Evolution", 0, ( 1f / Define.FRAME_RATE ) * 9.4f );

			//어두워짐 애니메이션
			GameObject goFadeBlack = _animator.transform.FindChild( "common__FadeBlack" ).gameObject;
			SpriteRenderer sprite_fade_black = goFadeBlack.GetComponent< SpriteRenderer >();
			
			// White with alpha 0, so the fade overlay becomes fully transparent.
			Color32 cc = new Color32( ( byte )255, ( byte )255, ( byte )255, 0x00 );
			sprite_fade_black.color = cc;
			
			// Called by name through Invoke, so renaming EndProduction needs this string changed
			// too.
			Invoke( "EndProduction", 5f );
		}
	}

	private void EndProduction()
	{
		Debug.LogCyan( "EndProduction" );
		int iCount = _goProduction.transform.childCount;
		// The count is read once before the loop; Destroy takes effect at frame end, so the child
		// indexes stay valid while the loop runs.
		for( int i = 0 ; i < iCount ; i++ ) Destroy( _goProduction.transform.GetChild( i ).gameObject );
		ga.util.SingletonMono< SoundManager >.instance.StopAll();

		// The cameras cached in coPlay were hidden while the effect played and come back here.
		_goCameras.SetActive( true );
		SoundOutputManager.PlayBGM( "SUnitManage" );

		if( SUnitEvolution._this != null ) SUnitEvolution._this.SetProductionLock( false );
		App.sceneManager.BackScene();
	}
	
	override public void PreStart( object[] aoParam ) {
		base.PreStart(aoParam);

		// Expects exactly this order: production root GameObject, the unit before evolution, the
		// unit after.
		_goProduction = ( GameObject )aoParam[0];
		_stPrevUnit = ( STUnitData )aoParam[1];
		_stNextUnit = ( STUnitData )aoParam[2];

		StartCoroutine( coPlay() );
	}

	IEnumerator coPlay()
	{
		// Cached so EndProduction can turn the same object back on.
		_goCameras = GameObject.Find( "Cameras" );
		ga.util.SingletonMono< SoundManager >.instance.StopAll();

		StartCoroutine( coLoadAssetBundleEvolution() );
		while( transform.childCount == 0 ) yield return new WaitForSeconds( TWEEN_DELAY );

		// The bundle loader names its instance Evolution, which this lookup depends on.
		_animator = transform.FindChild( "Evolution" ).GetComponent< Animator >();
		_animator.gameObject.AddComponent< AudioListener >();
		// Held at speed 0 until the card below shows the earlier unit, then released.
		_animator.speed = 0;

		Transform trSetCard = _animator.transform.FindChild( "GameObject_CardSet" );
		_sprPrevRarity = trSetCard.FindChild( "Rarity" ).GetComponent< SpriteRenderer >();
		_sprPrevCard = trSetCard.FindChild( "Image_Card" ).GetComponent< SpriteRenderer >();
		_sprPrevFrame = trSetCard.FindChild( "Image_Frame" ).GetComponent< SpriteRenderer >();		
		_txtCharacterName = trSetCard.FindChild( "Canvas/Text" ).GetComponent< Text >();
		
		_goCameras.SetActive( false );
		
		/***********이하 카드 셋***********/
		int iPrevRarityCal = ( int )_stPrevUnit.eRarity - (((int)_stPrevUnit.eRarity/10) * 6) - 4;
		_sprPrevRarity.sprite = ( Sprite )Resources.Load( Define.strUnitRarity + Define.UNIT_RARITY_ARRAY( iPrevRarityCal ), typeof( Sprite ) );
		AppUI.LoadSpriteByLocal( string.Format( "u{0}c.jpg", _stPrevUnit.GetImgId() ), OnComplete );
		
		string strFile = ExtractionByRarity( _stPrevUnit.eRarity );
		Texture2D tex = SharedData.wwwCardFrame.assetBundle.LoadAsset<Texture2D>(strFile);
		Vector2 v2Pivot = new Vector2(0.5f, 0.5f);
		Sprite sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), v2Pivot, 100f);

		_sprPrevFrame.sprite = sprite;		
		AppUI.SetText( _txtCharacterName, _stPrevUnit.GetName() );
		
		//중요 : 시작 시 연출 시작
		_animator.speed = 1;
		yield return null;
	}
	
	/// <summary>
	/// Shared callback for both local image loads, so the card shows whichever sprite arrives last.
	/// </summary>
	void OnComplete( Sprite sprite, object obj=null ) {
		_sprPrevCard.sprite = sprite;
	}

	/// <summary>
	/// Picks a card frame name from the same 4(t-1)+u index: an index of the form 3+4i yields
	/// cf(2+2i), any other index i yields cf(2(i/4)+1). For example 3 gives cf2, 5 gives cf3, 7
	/// gives cf4 and 0 gives cf1. Returns null when the index is not reached within
	/// UNIT_RARITY_ARRAY_Count steps.
	/// </summary>
	string ExtractionByRarity( E_RARITY_CARD eRarity )
	{
		int iRarity = ( int )eRarity - (((int)eRarity/10) * 6) - 4;

		for( int i = 0 ; i < Define.UNIT_RARITY_ARRAY_Count() ; i++ )
		{
			if( iRarity == 3 + (i * 4) ) return string.Format( "cf{0}", 2 + (i * 2) ); //프레임도 변경
			else if( iRarity == i ) return string.Format( "cf{0}", ( i / 4 ) + ( ( i / 4 ) + 1 ) );
		}

		return null;
	}

	/************************** AssetBundle *********************/
	IEnumerator coLoadAssetBundleEvolution()
	{
		// The bundle is read from the app's persistent data folder under effect, with the value of
		// App.GetOS as the file extension.
		string strPath = string.Format( "file:///{0}/effect/{1}.{2}", Application.persistentDataPath, "Evolution", App.GetOS() );
		WWW www = new WWW( strPath );
		
		while( !www.isDone ) yield return null;
		
		GameObject goPrefab = ( GameObject )www.assetBundle.LoadAsset( "Evolution", typeof( GameObject ) );
		// On a missing prefab the spinner is hidden and the coroutine stops without creating
		// anything.
		if( null == goPrefab )
		{
			Loading.HideSpin();
			Debug.LogError( "Evolution 이 없습니다" );
			yield break;
		}
		
		// Unload(false) frees the bundle but keeps the already loaded prefab usable for
		// Instantiate below.
		www.assetBundle.Unload( false );
		www.Dispose();
		www = null;
		
		GameObject go = ( GameObject )Instantiate( goPrefab );
		go.transform.SetParent( _goProduction.transform.FindChild( "SEvolutionProduction" ) );
		// Named Evolution so the lookup in coPlay finds it.
		go.name = "Evolution";

		Text txt = go.transform.FindChild("GameObject_CardSet/Canvas/Text").GetComponent<Text>();
		txt.font = (Font)Resources.Load("Font/custom");	

		// Deactivating and reactivating makes Unity run OnDisable and OnEnable on the new object's
		// components after the font change.
		go.SetActive(false);
		go.SetActive(true);
		
		yield return null;
	}
}
