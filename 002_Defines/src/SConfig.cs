/*
 * Runs the settings scene. Awake finds the main panel and its sound, game and name panels. After
 * the first frame the scene slides the main panel in, and it switches panels when a tab toggle
 * turns on. Each panel's Show is called right after that panel is activated. Returning from the
 * language popup with true in aParam[0] sends the player back to the title.
 */
using UnityEngine;
using System.Collections;
using ga.util;
using System.Collections.Generic;
using UnityEngine.UI;

public class SConfig : NUIBaseScene
{
	public static SConfig				_this				{ get; protected set; }
	public BaseTopbar                   _topbar;

	private enum E_CONFIG				{ SOUND = 1, GAME, NAME };

	private GameObject					_goMain				= null;
	private GameObject					_goSound			= null;
	private GameObject					_goGame				= null;
	private GameObject					_goName				= null;
	public GameObject					_goBG				= null;

	private float						_fOriginY;

	public override void ReturnStart ( string strLastScene, object [] aParam )
	{
		switch ( strLastScene )
		{
			case "PopLanguage":
				// PopLanguage must pass a bool as its first parameter; any other type throws on
				// this cast.
				if ( (bool)aParam[0] )
				{
					STitle.GotoTitleWithClear();
				}
				break;
		}
	}

	public override bool OnPreDestroy()
	{
		TweenOut();
		return true;
	}
	
	// 한번만 불리어지는 초기화
	protected override void Awake()
	{
		_this				= this;
		base.Awake();

		_goMain				= transform.FindChild("main").gameObject;
		_goSound			= _goMain.transform.FindChild("types/sound").gameObject;
		_goGame				= _goMain.transform.FindChild("types/game").gameObject;
		_goName				= _goMain.transform.FindChild("types/name").gameObject;

		// Places the panel at y -580 with NaN passed for x and z, and keeps the returned y as the
		// target TweenIn moves the panel to.
		_fOriginY			= AppUI.SetLocalPosition( _goMain.transform, float.NaN, -580.0f, float.NaN ).y;
	}

	public override void PreStart ( object [] aoParam )
	{
		base.PreStart( aoParam );

		AppUI.SetBG( name, _goBG );
		StartCoroutine ( CoPreStart2() );
	}

	private IEnumerator CoPreStart2()
	{
		// Waits one frame after PreStart before the music and slide-in start.
		yield return null;
		SoundOutputManager.PlayBGM( name );
		TweenIn();

		// The spinner stays up when the tutorial bit check returns true.
		if( !TutorialManager.ReqTutorialBitCheck(23) )
		{
			Loading.HideSpin(false);
		}

		yield return null;
	}

	private void Wait()
	{
		STitle.GotoTitleWithClear();
	}

	private void SetVisible( E_CONFIG eConfig )
	{
		switch ( eConfig )
		{
			case E_CONFIG.SOUND :
				_goSound.SetActive( true );
				_goSound.GetComponent<ConfigSound>().Show();
				_goGame.SetActive( false );
				_goName.SetActive( false );
				break;

			case E_CONFIG.GAME :
				_goSound.SetActive( false );
				_goGame.SetActive( true );
				_goGame.GetComponent<ConfigGame>().Show();
				_goName.SetActive( false );
				break;

			case E_CONFIG.NAME:
				_goSound.SetActive( false );
				_goGame.SetActive( false );
				_goName.SetActive( true );
				_goName.GetComponent<ConfigName>().Show();
				break;
		}
	}
	
	
	private void TweenIn ()
	{
		iTween.ColorTo( _goBG, iTween.Hash( "color", Color.white, "time", 1.0f ) );
		// Moves the main panel to the y saved in Awake over TWEEN_TIME_08.
		iTween.MoveTo( _goMain, iTween.Hash( "y", _fOriginY, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME_08 ) );
		_topbar.TweenIn();
	}

	private void TweenOut ()
	{
		// Calls the method named OnDestroy one second later through Invoke, while OnPreDestroy
		// returns true at once.
		Invoke( "OnDestroy", 1.0f );
	}

	public void OnClickLaguage ()
	{
		PopLanguage.InstantiatePopup( gameObject, false, true );
	}


	// Unity Event
	public void OnToggle ( Toggle toggle )
	{
		// Toggle groups also report the toggle that turns off. Only the one turning on switches
		// panels, so the sound plays once per change.
		if ( false == toggle.isOn ) return;

		// Tags 1, 2 and 3 select sound, game and name; any other value leaves the panels
		// unchanged.
		E_CONFIG eConfig		= (E_CONFIG)toggle.GetComponent<NUIObject>().iTag;
		SetVisible( eConfig );
		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_config_button );
	}
	
	
}
