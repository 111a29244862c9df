/*
 * Animates one menu button beside the wheel: it moves it between a stacked position at (50, -55)
 * and its own layout position, then fills its guide label. The menu number comes from the object's
 * name, and its tens digit is the group that the wheel's selection matches in TweenIn2.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;

public class CellMenuScene : MonoBehaviour
{
	private const float TWEEN_SPEED = 0.3f;

	private Image _imgGuide;
	private Text _text;

	[HideInInspector]
	public int _iGroup;

	private Vector3 _v3PosDefault;
	private int _iMenu;

	public void Init( int iId )
	{
		// "menu23" gives menu 23 and group 2.
		_iMenu = int.Parse( Regex.Replace( name, @"[^0-9.]", string.Empty ) );
		_iGroup = _iMenu / 10;

		_imgGuide = transform.FindChild( "guide" ).GetComponent<Image>();
		_text = _imgGuide.transform.GetChild( 0 ).GetComponent<Text>();

		RectTransform rt = GetComponent<RectTransform>();
		// Menus 41 and 42 are moved before the default is recorded, so these become their shown
		// positions.
		switch( _iMenu )
		{
			case 41:
				AppUI.SetAnchoredPos( rt, -230, 80 );
				break;

			case 42:
				AppUI.SetAnchoredPos( rt, -271, -38 );
				break;
		}
		_v3PosDefault = rt.anchoredPosition;
		// Every button starts stacked at the hidden position until its group is tweened in.
		AppUI.SetAnchoredPos( rt, 50, -55 );

		// Text id by child index: an index up to 9 uses 1015 plus the index, 10 uses 1029, and 11
		// or more uses 1014 plus the index, so index 11 uses 1025.
		if( 9 >= iId ) {
			AppUI.SetText( _text, TextManager.Get( 1015 + iId, TextManager.E_TYPE.TEXT ).strText );
		}
		else if( 10 == iId ) {
			AppUI.SetText( _text, TextManager.Get( 1029, TextManager.E_TYPE.TEXT ).strText );
		}
		else if( 11 <= iId ) {
			AppUI.SetText( _text, TextManager.Get( 1014 + iId, TextManager.E_TYPE.TEXT ).strText );
		}
	}

	public void ChangeIcon()
	{
	}

	public void OnGuide( bool bOn )
	{
		_imgGuide.gameObject.SetActive( bOn );
	}

	public void TweenIn2( int iGroup )
	{
		if( iGroup == this._iGroup )
		{
			// Stops any running move before tweening in, and resets the guide fill so it refills
			// from empty.
			if( iTween.IsPlaying( gameObject ) )
			{
				iTween.Stop( gameObject );
			}
			_imgGuide.fillAmount = 0;
			iTween.MoveTo( gameObject, iTween.Hash(
					"x", _v3PosDefault.x, "y", _v3PosDefault.y,
					"time", TWEEN_SPEED,
					"oncompletetarget", gameObject,
					"oncomplete", "OnCompleteIn" ) );
		}
		else
		{
			iTween.MoveTo( gameObject, iTween.Hash(
					"x", 50f, "y", -55f,
					"time", TWEEN_SPEED,
					"oncompletetarget", gameObject,
					"oncomplete", "OnCompleteOut" ) );
		}
	}

	public void TweenOut2()
	{
		if ( iTween.IsPlaying( gameObject ) ) {
			iTween.Stop( gameObject );
		}
		iTween.MoveTo( gameObject, iTween.Hash( "x", 50f, "y", -55f,
											   "time", TWEEN_SPEED,
											   "oncompletetarget", gameObject,
											   "oncomplete", "OnCompleteOut" ) );
	}

	/// <summary>
	/// After arriving, the guide fill grows over TWEEN_SPEED seconds through per-frame updates and
	/// is then set to exactly 1.
	/// </summary>
	private void OnCompleteIn()
	{
		_imgGuide.fillAmount = 0;
		iTween.UpdateTime( gameObject, iTween.Hash(
						"time", TWEEN_SPEED,
						"onupdate", "OnUpdateTime",
						"oncomplete", "OnCompleteUpdateTime" ) );
	}
	private void OnCompleteOut()
	{
		_imgGuide.fillAmount = 0;
	}

	private void OnUpdateTime()
	{
		// Adds the frame's share of 0.3 seconds, so the fill reaches about 1 after 0.3 seconds.
		_imgGuide.fillAmount += Time.deltaTime / TWEEN_SPEED;
	}
	private void OnCompleteUpdateTime()
	{
		_imgGuide.fillAmount = 1;
	}

	public void AddListener( Func<RectTransform, bool> func )
	{
		// The tap target is the button on the second child, and that child is the RectTransform
		// passed to the callback.
		RectTransform tr = transform.GetChild( 1 ).GetComponent<RectTransform>();
		tr.GetComponent<Button>().onClick.AddListener( () =>
		{
			func.Invoke( tr );
		} );
	}
}
