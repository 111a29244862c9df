/*
 * Shows a friend request confirmation for another team, with the commander unit's icon, the team's
 * name and its level. InstantiatePopup passes the kind, text and team data to AddPopup. PreStart
 * keeps the team data and Init fills the view from it. Yes sends a friend request for that team's
 * serial number and closes the popup; no only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupFriendRequest : NUIPopupScene
{
	////////////////////////////////////////////////////////////////////////
	// attribute

	public static PopupFriendRequest _this;

	public RectTransform	_rtPopup;
	public Button			_btnYes;
	public Button			_btnNo;


	public Image	_imgIcon;
	public Text		_txtName;
	public Text		_txtLevel;
	public Text		_txtExplanation;

	/// <summary>
	/// Kept from PreStart so that OnClickYes knows which team to send the request for.
	/// </summary>
	private Defines.STTeamData	_stRequestTeamData;



	////////////////////////////////////////////////////////////////////////
	// get, set

	public static PopupFriendRequest InstantiatePopup( GameObject goParent, string strText,
		string strGoName = null, bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO,  Defines.STTeamData stTeamdata = null, params object[] aoParam )
	{
		return App.sceneManager.AddPopup( goParent, "PopupFriendRequest", strGoName, bIgnoreBackbutton, ePopup, strText, stTeamdata, aoParam ).GetComponent<PopupFriendRequest>();
	}



	////////////////////////////////////////////////////////////////////////
	// operator

	public override bool OnPreDestroy()
	{
		DestroyImmediate( gameObject );
		return true;
	}

	public override void PreStart( params object[] aoParam )
	{
		base.PreStart( aoParam );
		_this = this;

		// The kind and text are unpacked and passed on, but Init builds its view only from the
		// team data.
		Defines.E_POPUP ePopup			= (Defines.E_POPUP)((int)aoParam[ 0 ]);
		string str						= (string)aoParam[ 1 ];
		Defines.STTeamData stTeamData	= (Defines.STTeamData)aoParam[ 2 ];
		if( 3 < aoParam.Length )
		{
			this._aoParam = (object[])aoParam[ 3 ]; 
		}
		_stRequestTeamData = stTeamData;
		Init( ePopup, str, stTeamData  );
	}

	public virtual void Init( Defines.E_POPUP ePopup, string str, Defines.STTeamData stTeamdata )
	{
		TextManager.Data dataConfirm = TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
		AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), dataConfirm );

		TextManager.Data dataNo = TextManager.Get( 3, TextManager.E_TYPE.TEXT_IN_GAME );
		AppUI.SetText( _btnNo.transform.GetChild( 0 ).GetComponent<Text>(), dataNo );


		// 指揮官
		UnitByteData.Param unitParam = TeamDatabase.GetUnit( stTeamdata.iUnitCommanderId );
		// The icon comes from the image id of the commander unit that TeamDatabase returns for the
		// team's commander id.
		AppUI.SetItemImage( _imgIcon, Defines.E_OBJECT_KIND.UNIT, unitParam.iImgId, false );

		AppUI.SetText( _txtName, stTeamdata.strName );

		// The level line is a label entry, a dot, then the number; level 12 gives the label
		// followed by ".12".
		AppUI.SetText( _txtLevel, TextManager.Get(11,TextManager.E_TYPE.TEXT).strText+"."+ stTeamdata.iLevel.ToString());

		AppUI.SetText( _txtExplanation, TextManager.Get( 28013, TextManager.E_TYPE.TEXT ) );
	}



	////////////////////////////////////////////////////////////////////////
	// callback

	public virtual void OnClickYes()
	{
		// The spin display is switched off before the request is sent.
		Loading.ShowSpin( false );

		// With no team data, yes neither sends a request nor closes the popup.
		if( _stRequestTeamData != null )
		{
			ProtoHandler._this.ReqFriendRequest( _stRequestTeamData.lTeamSn );

			App.sceneManager.BackScene( );

		}
	}

	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene();
	}
}
