/*
 * Confirmation popup tied to one unit: PreStart keeps the unit handed over by InstantiatePopup,
 * and WhenDetermindPartner marks it as partner both through a server request and locally, then
 * refreshes whichever unit list scene is open.
 */
using UnityEngine;
using ga.util;
using Defines;

public class PopupPartnerAlready : NUIPopupScene
{
	STUnitData _stUnit;
		
	public static PopupPartnerAlready InstantiatePopup( GameObject goParent, string strText, STUnitData stUnit, string strGoName=null, bool bIgnoreBackbutton=false, Defines.E_POPUP ePopup=Defines.E_POPUP.YES_NO )
	{
		return App.sceneManager.AddPopup( goParent, "PopupPartnerAlready", strGoName, bIgnoreBackbutton, new object[] { stUnit } ).GetComponent<PopupPartnerAlready>();
	}
	
	public override bool OnPreDestroy() {
		return base.OnPreDestroy();
	}
	
	protected override void Awake() {
		base.Awake();
	}
		
	override public void PreStart( object[] aoParam ) {	
		base.PreStart( aoParam );
		if( aoParam != null ) _stUnit = (STUnitData)aoParam[0];
	}
		
	public void OnClickConfirm()
	{
		App.sceneManager.BackScene();
	}
		
	private void WhenDetermindPartner( bool IsExistPrevPartner )
	{
		//파트너 등록
		BePartnerProduction();
		// The request goes out before the local flag and shared partner change, so local state
		// updates without waiting for a reply.
		ProtoHandler._this.ReqUpdatePartner(_stUnit.lUnitSn, true);
		
		_stUnit.iPartnerFlag = 1;

		SharedData.stPartnerUnit = _stUnit;

		// SUnitManage's list takes precedence; SOrganizeUnit is redrawn only when no SUnitManage
		// instance exists.
		if( null != SUnitManage._this ) SUnitManage._this.RedrawList(SortBar._stSortUnit, true);
		else if( null != SOrganizeUnit._this ) SOrganizeUnit._this.RedrawList(SortBar._stSortUnit);
	}

	public void BePartnerProduction()
	{
		Debug.LogCyan( "Partner Production!" );
	}

}
