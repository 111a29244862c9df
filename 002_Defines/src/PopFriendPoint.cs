/*
 * Popup that shows a point amount from aoParam[0] in a formatted text line; its OK button returns
 * to the previous scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ga;

public class PopFriendPoint : NUIPopupScene
{
	// Use this for initialization
	public override void PreStart ( params object [] aoParam )
	{
		base.PreStart ( aoParam );

		// aoParam[0] must be a boxed int, because this unboxing cast throws for other types such
		// as a long.
		int iPoint = (int)aoParam [ 0 ];

		AppUI.SetText ( transform.FindChild ( "Text1" ).GetComponent< Text > ( ) , TextManager.Get ( 1204 , TextManager.E_TYPE.TEXT ) );
		AppUI.SetText ( transform.FindChild ( "Text2" ).GetComponent< Text > ( ) , System.String.Format ( TextManager.Get ( 1205 , TextManager.E_TYPE.TEXT ).strText , iPoint ) );
		AppUI.SetText ( transform.FindChild ( "btnOK/Text" ).GetComponent< Text > ( ) , TextManager.Get ( 4 , TextManager.E_TYPE.TEXT ).strText );
	}

	public void OnClickOk()
	{
		App.sceneManager.BackScene();
	}
}
