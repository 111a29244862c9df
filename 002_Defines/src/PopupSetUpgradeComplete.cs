/*
 * Shows the popup that confirms a set upgrade. InstantiatePrefab clones the prefab, names it and
 * places it under a parent. SetUI fills the confirm label, an explanation with the set's name in
 * yellow and its upgrade level, and the set icon at texture 0. OnClickConfirm destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class PopupSetUpgradeComplete : MonoBehaviour
{
	public Image					_imgUpgrade;
	public Image					_imgSetHaganeIcon;			// 세트 하가네 아이콘
	public Button					_btnConfirm;
	public Text						_txtExplain;
	public Text						_txtConfirm;



	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent )
	{
		GameObject goObject = Instantiate( goPrefab );
		goObject.name = "PopupSetUpgradeComplete";
		// SetParent with one argument keeps the clone's world position instead of its local
		// position.
		goObject.transform.SetParent( goParent.transform );

		return goObject;
	}


	//================================================================================
	// @ desc	:	팝업 UI Setting
	// @ param	:	SetID
	//================================================================================
	public void SetUI( TankParts stParts )
	{
		// The set is looked up by the part's id; if none is found, an error is logged and the
		// texts and icon are left unset.
		TankSetData.Param stSet = TeamDatabase.GetTankSetData( stParts.iId );

		if( null == stSet )
		{
			Debug.LogError( "없는 데이터다" );
			return;
		}

		AppUI.SetText( _txtConfirm, TextManager.Get( 4, TextManager.E_TYPE.TEXT ) );
		// Text 7005 is used as a format string: {0} receives the colored set name and {1} receives
		// iUpLevel.
		AppUI.SetText( _txtExplain, string.Format( TextManager.Get( 7005, TextManager.E_TYPE.TEXT ).strText, "<color=#ffff00ff>" + stSet.GetName() + "</color>", stSet.iUpLevel ) );
		AppUI.SetImageByLocal( _imgSetHaganeIcon.gameObject, string.Format( "img/{0}_{1}.png", stSet.strIconId, 0 ) );
	}


	//===========================================================================================
	// @ desc	:	확인 버튼 클릭 시 Clone Object Destroy
	//===========================================================================================
	public void OnClickConfirm()
	{
		// This destroys only the popup object; the prefab it was cloned from is untouched.
		Destroy( gameObject );
	}







}
