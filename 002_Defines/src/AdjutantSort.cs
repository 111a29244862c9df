/*
 * Sort-option popup for AdjutantList. It builds eleven toggles in one group, checks the one whose
 * index was passed in, and forwards each change to AdjutantList.OnToggleSort. ClickBack slides the
 * background up and away; OnTweenOutComplete then leaves the scene and clears
 * AdjutantList._popSort so the next sort click opens a new popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjutantSort : NUIBaseScene
{
	public static	AdjutantSort	_this				= null;
	public			ToggleGroup		_toggleGroup		= null;

	private			Text			_text				= null;
	private			Image			_imageBg			= null;

	public override void PreStart( params object [] aoParam )
	{
		_this	= this;

		base.PreStart( aoParam );

		// aoParam[0] must be the current sort index, boxed as an int.
		int			iSelect		= ( int )aoParam[ 0 ];
		Vector3		vecPos		= transform.transform.localPosition;
		_imageBg				= transform.FindChild( "mask/bg" ).GetComponent< Image >();
		// The background slides to y = 4 only when this popup sits at local y -22.
		if ( -22 == vecPos.y )
		{
			iTween.MoveTo( _imageBg.gameObject, iTween.Hash( "y", 4, "easetype", iTween.EaseType.easeInQuart, "time", TWEEN_TIME ) );
		}

		GameObject	goSortList	= ( GameObject )Resources.Load( "Prefab/Scene/SOrganize/Toggle_OR_PartsSort" );

		for ( int i = 0; i < 11; ++i )
		{
			GameObject	go	= Instantiate( goSortList ) as GameObject;
			go.name			= "t" + i;
			go.transform.SetParent( _toggleGroup.transform );
			Vector3		vec	= go.transform.localPosition;
			// Two columns 173 apart and rows 59 apart: i = 3 lands at x 133, y 169; i = 10 lands
			// at x -40, y -67.
			vec.x			= -40 + i %  2 * 173;
			vec.y			= 228 - i / 2 * 59;
			go.transform.localPosition	= vec;

			Toggle	toggle			= go.GetComponent< Toggle >();
			toggle.group			= _toggleGroup;
			
			if ( iSelect == i )
			{
				// The toggle is checked before its listener is attached, so the initial selection
				// does not trigger a re-sort.
				toggle.isOn	= true;
			}
			
			// _text ends up holding the last toggle's label; each listener is given its own
			// toggle's text.
			_text			= toggle.transform.GetChild( 1 ).GetComponent< Text >();

			AppUI.SetText( _text, TextManager.Get( 2511 + i, TextManager.E_TYPE.TEXT ) );
			// Each call captures its own index, text and toggle for the listener.
			AddTogglelistener( i, _text.text, toggle );
		}
	}

	private	void	AddTogglelistener( int i, string strText, Toggle toggle )
	{
		toggle.onValueChanged.AddListener( ( bool value ) =>
		{
			AdjutantList._this.OnToggleSort( i, strText, toggle );
		});
	}

	public	void	ClickBack()
	{
		iTween.MoveTo( _imageBg.gameObject, iTween.Hash( "y", 577, "easetype", iTween.EaseType.easeOutQuart, "time", TWEEN_TIME, "oncompletetarget", gameObject, "oncomplete", "OnTweenOutComplete" ) );
	}

	private	void	OnTweenOutComplete()
	{
		App.sceneManager.BackScene();
		AdjutantList._this._popSort	= null;
	}
}
