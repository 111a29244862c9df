/*
 * Pops up a one- or two-digit score at a given spot, floats it up 50 units while fading it out,
 * then destroys it. The creator packs position and score into an object array that PreStart
 * unpacks. PreStart then loads the digit sprites, starts loading a shared zero sprite and calls
 * DrawNumber, which starts the rise-and-fade coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScoreText1 : NUIBase
{
	private Sprite[]		_asprNum;
	private static Sprite	_sprUme;

	private Image	_imgSprite1;
	private Image	_imgSprite10;
	private float	_fPosX;
	private float	_fPosY;
	private int		_iScore;

	public static ScoreText1 InstatiatePrefab(GameObject go, GameObject goParent, float fPosX, float fPosY, int iScore)
	{
		GameObject goPopupInstance		= (GameObject)GameObject.Instantiate(go);
		goPopupInstance.name			= "TextUp";
		goPopupInstance.transform.SetParent(goParent.transform);

		ScoreText1 pPopup				= goPopupInstance.GetComponent<ScoreText1>();
		// The boxed values must stay float, float, int: PreStart unboxes them by exact type, so an
		// int in place of a float would throw InvalidCastException.
		pPopup.SetPreStartParams(new object[]{ fPosX, fPosY, iScore });

		return pPopup;
	}

	public override void PreStart (object[] aoParam)
	{
		if(aoParam != null)
		{
			_fPosX		= (float)aoParam[0];
			_fPosY		= (float)aoParam[1];
			_iScore		= (int)aoParam[2];
		}

		_asprNum = new Sprite[ 10 ];
		for( int i = 0; i < 10; ++i ) {
			_asprNum[i] = AppUI.LoadSprite( string.Format("img/MaterialFever/g_{0}", i ) );
		}

		if( null == _sprUme ) {
			string strLanguage = App.language.GetLowerText();
			// Loaded asynchronously once and shared through the static _sprUme, which
			// OnCompleteSprite fills.
			AppUI.LoadSpriteByLocal( string.Format( "Ume_{0}.png", strLanguage ),
				OnCompleteSprite, null,
				0.5f, 0.5f );
		}

		// The root Image is this object's own, so moving it moves the child "10" image too.
		_imgSprite1				= GetComponent<Image>();
		_imgSprite10			= transform.FindChild( "10" ).GetComponent<Image>();

		DrawNumber( _fPosX, _fPosY, _iScore );
	}

	private void OnCompleteSprite( Sprite sprite, object obj = null )
	{
		_sprUme = sprite;
	}

	/// <summary>
	/// 점수를 그립니다.
	/// </summary>
	public void DrawNumber( float fPosX, float fPosY, int iScore )
	{
		Vector3 pos		= _imgSprite1.transform.localPosition;
		pos.x			= fPosX;
		pos.y			= fPosY;
		_imgSprite1.transform.localPosition		= pos;

		if( 0 == iScore ) {
			_imgSprite10.gameObject.SetActive(false);
			AppUI.SetImage( _imgSprite1, _sprUme, true );
		}
		else if( iScore < 10 ) {
			_imgSprite10.gameObject.SetActive(false);
			AppUI.SetImage( _imgSprite1, _asprNum[iScore], true );
		}
		else if( iScore >= 10 ) {
			// Only two digits are drawn: 123 puts 2 on _imgSprite1 and 3 on _imgSprite10, dropping
			// the 1.
			_imgSprite10.gameObject.SetActive(true);
			AppUI.SetImage( _imgSprite10, _asprNum[iScore % 10], true );
			AppUI.SetImage( _imgSprite1, _asprNum[(iScore / 10) % 10], true );
		}

		StartCoroutine( coTextUp( fPosY, iScore ) );

		return;
	}

	/// <summary>
	/// Text가 위로 올라가고 페이드 아웃됩니다.
	/// </summary>
	IEnumerator coTextUp( float fPosY, int iScore )
	{
		iTween.ColorTo( _imgSprite1.gameObject, iTween.Hash( "alpha", 0, "time", .400f ) );
		iTween.MoveTo( _imgSprite1.gameObject, iTween.Hash( "y", fPosY + 50f, "time", .500f ) );

		yield return new WaitForSeconds( 0.5f );

		// The object is destroyed only while the SMaterialFever scene is alive.
		if( null != gameObject && null != SMaterialFever._this ) {
			Destroy( gameObject );
		}

		yield return null;
	}
}
