/*
 * Draws one on/off row of the game settings list and forwards taps on its button. Set stores the
 * row position, and CoPreStart reads it. CoPreStart loads the shared static sprites once, then
 * waits until all four local label sprites have arrived through OnCompleteSprite. It then picks
 * the label text and shows the current value of the setting that matches the position. SetVal
 * turns the bool into index 0 for false or 1 for true in all three sprite arrays, and AddListener
 * hooks the row's button to the list owner's click handler.
 */
using UnityEngine;
using System.Collections;
using ga.util;
using UnityEngine.UI;

public class CellConfigGame : NUIBaseScene
{
	/// <summary>
	/// Shared by every row. Index 0 holds the off switch and index 1 the on switch, so SetVal can
	/// use the bool directly as an index.
	/// </summary>
	private static UnityEngine.Sprite[]			_asprBar = null;
	public int				_iTag;
	public Text				_textName;
	public Button			_btnType;
	public Slider			_slider;	
	public Image            _on;
	public Image            _off;

	private static UnityEngine.Sprite[]		_sprOn	= null;
	private static UnityEngine.Sprite[]		_sprOff	= null;

	/// <summary>
	/// Row index in the list, set by Set before CoPreStart reads it; it is cast to
	/// ConfigGame.E_GAME_CONFIG to choose the setting.
	/// </summary>
	private int				_iPosition;
	
	public override IEnumerator CoPreStart ( object [] aoParam )
	{
		// Only the first row to start loads sprites; later rows reuse the static arrays and go
		// straight to the wait below.
		if ( null == _asprBar )			// on, off 돌려놔야해서 반대로 된거
		{
			_asprBar		= new UnityEngine.Sprite[3];
			_asprBar[0]		= AppUI.LoadSprite( "img/config/switch_off" );
			_asprBar[1]		= AppUI.LoadSprite( "img/config/switch_on" );
			_asprBar[2]		= AppUI.LoadSprite( "img/config/slide" );

			_sprOn			= new UnityEngine.Sprite[2];
			_sprOff			= new UnityEngine.Sprite[2];
			
			string strLang	= App.language.GetLowerText();
			AppUI.LoadSpriteByLocal( string.Format("cf_on1_kor.png", strLang), OnCompleteSprite );
			AppUI.LoadSpriteByLocal( string.Format("cf_on2_kor.png", strLang), OnCompleteSprite );
			AppUI.LoadSpriteByLocal( string.Format("cf_off2_kor.png", strLang), OnCompleteSprite );
			AppUI.LoadSpriteByLocal( string.Format("cf_off1_kor.png", strLang), OnCompleteSprite );			
		}

		// The local loads finish through the callback, so the coroutine checks once per frame
		// until all four slots are filled.
		while ( null==_sprOn[0] || null==_sprOn[1] || null==_sprOff[0] || null==_sprOff[1] )
		{
			yield return null;
		}
		
		// Copied into _iTag because ConfigGame.OnClick reads _iTag to decide which setting to
		// flip.
		_iTag				= _iPosition;
		// Label ids follow the position, e.g. position 3 gives 9010; the two push cases replace it
		// with their own id.
		int iTextId			= 9007 + _iPosition;
		_slider.gameObject.SetActive(false);

		switch ( (ConfigGame.E_GAME_CONFIG)_iPosition )
		{
			case ConfigGame.E_GAME_CONFIG.SKILL_CUTIN :					SetVal( SBattle._bShowSkillCutin );				break;
			case ConfigGame.E_GAME_CONFIG.TARGET_CAMERA :				SetVal( SBattle._bTargetCamera );				break;
			case ConfigGame.E_GAME_CONFIG.ROUTE :						SetVal( SBattle._bShowRoute );					break;
			case ConfigGame.E_GAME_CONFIG.DEAD_EFFECT :					SetVal( SBattle._bShowDeadEffect );				break;
			case ConfigGame.E_GAME_CONFIG.HP :							SetVal( SBattle._bShowHP );						break;
			case ConfigGame.E_GAME_CONFIG.RADAR_MODE :					SetVal( SBattle._bRadarMode );					break;
			case ConfigGame.E_GAME_CONFIG.COMMANDMAP_TIP :				SetVal( SBattle._bCommandMapTip );				break;
			case ConfigGame.E_GAME_CONFIG.CAMERA_REVERSE_HORIZON :		SetVal( SBattle._bCameraReverseHorizon );		break;
			case ConfigGame.E_GAME_CONFIG.CAMERA_REVERSE_VERTICAL :		SetVal( SBattle._bCameraReverseVertical );		break;
			case ConfigGame.E_GAME_CONFIG.RAID_CHAT :					SetVal( SSortie._bRaidChat );					break;
			case ConfigGame.E_GAME_CONFIG.PUSH:         				SetVal( ConfigGame._bPush );   iTextId = 9048; break;
			case ConfigGame.E_GAME_CONFIG.NIGHT_PUSH:      				SetVal( ConfigGame._bPushNight );   iTextId = 9049; break;
		}

		AppUI.SetText( _textName, TextManager.Get( iTextId, TextManager.E_TYPE.TEXT ) );
	}

	
	private void OnCompleteSprite ( UnityEngine.Sprite sprite, object obj )
	{
		// Sprites are sorted by name fragment: on1 and off1 go to index 1, which SetVal uses for
		// true, and on2 and off2 go to index 0, for false. A name matching none of the four is
		// dropped.
		if ( sprite.name.Contains("cf_on1") )
		{
			_sprOn[1]           = sprite;
		}
		else if ( sprite.name.Contains("cf_on2") )
		{
			_sprOn[0]           = sprite;
		}
		else if ( sprite.name.Contains("cf_off1") )
		{
		   	_sprOff[1]          = sprite;
		}
		else if ( sprite.name.Contains("cf_off2") )
		{
		   	_sprOff[0]          = sprite;
		}
	}
	

	public void Set( int iPosition )               						{ _iPosition = iPosition; }

	public void SetVal( bool bVal )
	{
		int iVal            = 0;
		if ( bVal )         iVal = 1;
		AppUI.SetImage( _btnType.GetComponent<Image>(), _asprBar[iVal], true );
		AppUI.SetImage( _on, _sprOn[iVal], false );
		AppUI.SetImage( _off, _sprOff[iVal], false );
	}

	/// <returns>리스트 갱신 필요하면 true, 바로 갱신 되면 false</returns>
	public void AddListener ( System.Func<RectTransform, bool> func )
	{
		// The callback gets this row's RectTransform so the handler can reach its CellConfigGame;
		// the bool it returns is discarded here.
		_btnType.onClick.AddListener( delegate() { func.Invoke( GetComponent<RectTransform>() ); } );
	}


}
