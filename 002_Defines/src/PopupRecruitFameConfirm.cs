/*
 * Confirmation popup shown before a fame gacha draw. PreStart takes the setting record from
 * aoParam[0] and uses its iSelRound to choose the per-draw cost. It then shows the message, the
 * owned amount of the cost item, and the amount left after paying. Yes returns true plus the
 * setting to the previous scene through BackScene. No returns only false. _this points at the most
 * recently started instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRecruitFameConfirm : NUIPopupScene
{
	public static PopupRecruitFameConfirm _this = null;

	public Button _btnYes;
	public Button _btnNo;
	public Text _text10;	
	public Text _text21;
	public Text _text22;
	public Text _text31;
	public Text _text32;	
	public Text _text33;

	public Image _imgItem;
	
	FameGatyaSettingByteData.Param _stGatyaSetting;
	int _iCountSum = 0;


	public static PopupRecruitFameConfirm ShowPopup( GameObject goParent, bool bIgnoreBackbutton = false, params object[] aoParam )
	{
		return App.sceneManager.AddSubScene( goParent, "SUnitRecruitFame/PopupRecruitFameConfirm", true, bIgnoreBackbutton, aoParam ).GetComponent<PopupRecruitFameConfirm>();
	}
	
	public override bool OnPreDestroy ()
	{
		DestroyImmediate(gameObject);
		return true;
	}
	
	public override void PreStart (object[] aoParam)
	{
		_this = this;

		base.PreStart (aoParam);

		_stGatyaSetting = (FameGatyaSettingByteData.Param) aoParam[0];
		Defines.E_OBJECT_KIND eObjectKind = _stGatyaSetting.eObjectKind;

		int iMyCount = SharedData.stProperty.GetCount(eObjectKind);

		int iSubCount = 0;
		int iRound = _stGatyaSetting.iSelRound;

		// An iSelRound other than 1 or 10 leaves iSubCount at 0, so the cost shows as 0 and the
		// remainder equals the owned amount.
		switch( iRound )
		{
			case 1 :
				iSubCount = _stGatyaSetting.iCostA;
				break;
			
			case 10:
				iSubCount = _stGatyaSetting.iCostB;
				break;
		}

		// E.g. 500 owned, iCostB 30, round 10: 500 − 300 = 200. The result is not clamped, so a
		// shortfall shows as a negative number.
		_iCountSum = iMyCount - ( iSubCount * iRound );

		string imgPath = TextManager.Get( (int)eObjectKind , TextManager.E_TYPE.OBJECT_KIND ).strText;
		TextManager.Data txtData1 = TextManager.Get( 48001, TextManager.E_TYPE.TEXT);
		TextManager.FameGatyaText stFameGatyaText = TextManager.GetFameGatya( _stGatyaSetting.iGatyaId );
		// Format arguments: {0} the object kind's text entry, {1} total cost, {2} gacha name, {3}
		// number of draws.
		AppUI.SetText( _text10, string.Format( txtData1.strText, imgPath, iSubCount * iRound, stFameGatyaText.strName, iRound ) );
		AppUI.SetText( _text31, TextManager.Get( 13202, TextManager.E_TYPE.TEXT ) );
		
		AppUI.SetText( _text32, iMyCount.ToString() );
		AppUI.SetText( _text33, _iCountSum.ToString() );
		
		TextManager.Data txtData2 =  TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
		AppUI.SetText( _btnYes.transform.GetChild(0).GetComponent<Text>(), txtData2  );
		
		TextManager.Data txtData3 =  TextManager.Get( 3, TextManager.E_TYPE.TEXT_IN_GAME );
		AppUI.SetText( _btnNo.transform.GetChild(0).GetComponent<Text>(), txtData3 );

		AppUI.SetItemImage( _imgItem, eObjectKind, ((int)eObjectKind).ToString(), false );
	}
	
	public virtual void OnClickYes()
	{
		// The caller receives an object array whose first element tells whether the draw was
		// confirmed.
		App.sceneManager.BackScene(new object[]{true, _stGatyaSetting});
	}
	
	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(new object[]{false});
	}
}
