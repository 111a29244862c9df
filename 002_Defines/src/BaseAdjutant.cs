/*
 * Shows the adjutant character on the base screen, with a notice-count balloon and slide
 * transitions to and from PopupNotice. SetAdjutant picks the image id for a unit and loads its
 * sprite asynchronously. OnCompleteSprite installs the sprite and, when a body-parts bundle for
 * that image exists on disk, CoLoadBodyParts instantiates it over the character. TweenOut slides
 * the screen left and opens or reactivates PopupNotice; coming back from it runs TweenIn, which
 * hides the spinner and restores the balloon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class BaseAdjutant : NUIGameScene
{
	public static	BaseAdjutant		_this				= null;

	public			GameObject			_goBalloon		;
	public			Text				_textItemCount	;
	public			Button				_btnNoticeCount	= null;

	public			UnitRecruitFameAdjutant		_motion			;

	private			GameObject			_goBodyParts	= null;

	private			float				_fChar	= 0.0f;

	private			PopupNotice					_popupNotice		= null;

	private			bool				_bTouchDrag			= false;

	/// <summary>
	/// Last count given to ShowBalloon(int); ShowBalloon() applies visibility from it again after
	/// the tween in.
	/// </summary>
	private			int					_iNoticeCount		= 0;
	private			int					_iImgId				= 0;

	/// <summary>
	/// Cleared at each SetAdjutant call and set again only when a sprite arrives, so it stays false
	/// after a lookup error.
	/// </summary>
	public bool			_bLoadComplete			= false;

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
			case "PopupNotice":
				TweenIn();
				break;
		}
	}

	protected override void Awake()
	{
		_this				= this;

		base.Awake();
		
		// The balloon starts hidden with empty text.
		ShowBalloon( 0 );
	}

	public override void PreStart( params object [] aoParam )
	{
	}

	public	void	SetAdjutant( long lAdjutantSn )
	{
		_bLoadComplete		= false;

		STUnitData	stUnit		= SharedData.tableMyUnit.Find( lAdjutantSn );
		// An unknown serial shows an error popup and keeps the previous image.
		if ( null == stUnit )
		{
			PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), "SetAdjutant error : " + lAdjutantSn, PopupError.E_ACTION.NONE );
			return;
		}
		_iImgId				= stUnit.iImgId;

		// The previous evolution image is shown when the image flag is off and that id is
		// positive.
		if ( stUnit.bEvolutionImgFlag == false )
		{
			if ( 0 < stUnit.iPrevEvolutionImageId )
			{
				_iImgId		= stUnit.iPrevEvolutionImageId;
			}
		}

		// The callback reads _iImgId again to build the body-parts file path.
		AppUI.LoadSpriteByAB( string.Format( "u{0}s.png", _iImgId ), OnCompleteSprite );
	}

	private	void	OnCompleteSprite( Sprite sprite, object obj )
	{
		_motion.SetImage( sprite );
		
		// Existing handlers are removed first, so repeated loads don't stack click handlers.
		_btnNoticeCount.onClick.RemoveAllListeners();
		_btnNoticeCount.onClick.AddListener( _motion.OnClickCharacter );

		if ( null != _goBodyParts )
		{
			DestroyImmediate( _goBodyParts );
		}

		string	strFile			= string.Format( "{0}/img/u{1}p.{2}", Application.persistentDataPath, _iImgId, App.GetOS() );
		// Coroutines can't start on an inactive GameObject, hence the active check.
		if ( File.Exists( strFile ) == true && gameObject.activeSelf == true )
		{
			StartCoroutine( CoLoadBodyParts( _iImgId, strFile ) );
		}

		_motion._btnChar.interactable	= true;
		_bLoadComplete		= true;
	}
	
	private IEnumerator CoLoadBodyParts( int iImgId, string strFile, float fPivotX = 0.5f, float fPivotY = 0.5f )
	{
		WWW		www			= new WWW( "file:///" + strFile );
		while( www.isDone == false )
		{
			yield return null;
		}

		if ( string.IsNullOrEmpty( www.error ) == false )
		{
			Debug.LogError( string.Format( "<color=#ff0000>No Image : {0}</color>", strFile ) );
			yield break;
		}
	
		GameObject	goPf			= www.assetBundle.LoadAsset< GameObject >( "pf" );
				
		_goBodyParts				= Instantiate< GameObject >( goPf );
		_goBodyParts.transform.SetParent( _motion._imgCharacter.transform, false );
		_goBodyParts.name			= "BodyParts";
		// Switching the instance off and on runs its OnDisable and OnEnable again after
		// reparenting.
		_goBodyParts.SetActive( false );
		_goBodyParts.SetActive( true );

		
		PrefabBodyParts				bodyParts = _goBodyParts.GetComponent< PrefabBodyParts >();
		bodyParts.SetPreStartParams( new System.Object[] { iImgId } );
		
		// Unload(false) frees the bundle but keeps the instantiated object and the assets already
		// loaded.
		www.assetBundle.Unload( false );
		www.Dispose();
		www							= null;

		yield return null;
	}

	public	void	ShowBalloon()
	{
		if ( 0 == _iNoticeCount )
		{
			_goBalloon.SetActive( false );
		}
		else
		{
			_goBalloon.SetActive( true );
		}
	}


	public	void	ShowBalloon( int iCount )
	{
		_iNoticeCount	= iCount;
		if ( 0 < iCount )
		{
			_goBalloon.SetActive( true );
			// Text 1309 is a format string that takes the count.
			AppUI.SetText( _textItemCount, string.Format( TextManager.Get( 1309, TextManager.E_TYPE.TEXT ).strText, iCount ) );
		}
		else
		{
			AppUI.SetText( _textItemCount, string.Empty );
			_goBalloon.SetActive( false );
		}
	}

	public	void	OnClickMailBox()
	{
		Loading.ShowSpin();
		App.sceneManager.AddSubScene( SBase._this.gameObject, "SBase/SMailBox", true ); 
	}

	public void TweenIn()
	{
		Debug.LogCyan( "TweenIn" );

		float		x	= 0.0f;
		iTween.EaseType eEaseType	= iTween.EaseType.easeInQuart;
		string	strComplete			= "OnTweenInComplete";

		// Slides in to x = 0 with no delay.
		iTween.MoveTo( gameObject, iTween.Hash( "x", x, "easeType", eEaseType, "time", TWEEN_TIME, "delay", 0, "oncompletetarget", gameObject, "oncomplete", strComplete ) );

		SBase._this.TweenInForAdjutant();
	}

	public	void	TweenOut()
	{
		Debug.LogCyan( "TweenOut" );

		// Slides to x = -420 after waiting TWEEN_TIME, while SBase starts its own tween out.
		float	x			= -420.0f;
		float	fDelay		= TWEEN_TIME;
		iTween.EaseType	eEaseType	= iTween.EaseType.easeOutQuart;
		string	strComplete			= "OnTweenOutComplete";

		iTween.MoveTo( gameObject, iTween.Hash( "x", x, "easeType", eEaseType, "time", TWEEN_TIME, "delay", fDelay, "oncompletetarget", gameObject, "oncomplete", strComplete ) );

		SBase._this.TweenOut();
	}

	private	void	OnTweenInComplete()
	{
		Loading.HideSpin();

		_this.ShowBalloon();
		BaseLeft._this._bannerList.MoveToHorizon( 0 );
	}

	private void OnTweenOutComplete()
	{
		Debug.LogCyan( "OnTweenOutComplete" );

		_goBalloon.SetActive( false );
		// The popup is created once, then reused by reactivating it.
		if ( null == _popupNotice )
		{
			_popupNotice	= ( PopupNotice )App.sceneManager.AddSubScene( SBase._this.gameObject, "SBase/PopupNotice" );
		}
		else
		{
			_popupNotice.gameObject.SetActive( true );
		}
	}
}
