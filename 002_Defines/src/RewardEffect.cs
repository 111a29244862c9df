/*
 * Per-icon component that ProductionDropObject tags with the reward's index. ChangeIcon uses that
 * index to load the reward's image and show its name and count. For rare drops, it also pulses an
 * overlay. Every call reads through ProductionDropObject._this, so that instance must exist and
 * StartProduction must already have filled its arrays.
 */
using UnityEngine;
using System.Collections;

public class RewardEffect : MonoBehaviour {

	/// <summary>
	/// Index into ProductionDropObject's list and arrays; it stays 0 until SetIconId is called.
	/// </summary>
	int		_iId;
	void Awake()
	{

	}

	public void SetIconId(int iId)
	{
		this._iId = iId;
	}

	public void Occur_Effect()
	{
		if(null != ProductionDropObject._this)
		{
		}else
		{
			Debug.LogError("plz confirm to scripts");
		}
	}


	/// <summary>
	/// The image is chosen as in ProductionDropObject.SetEffect, except that set parts pass true
	/// here.
	/// </summary>
	public void ChangeIcon(int iObjectId)
	{
		Defines.STDropItem stDropItem = ProductionDropObject._this.GetDropItemInfo(this._iId);
		
		switch ((Defines.E_OBJECT_KIND)stDropItem.ObjectKind)
		{
			default:
				AppUI.SetImageByLocal(ProductionDropObject._this._aimgIcon[this._iId].gameObject, "img/ug"+stDropItem.ObjectId+".png");
				break;
				
			case Defines.E_OBJECT_KIND.ITEM:
				break;
				
			case Defines.E_OBJECT_KIND.PARTS:
				int iPartsType = stDropItem.ObjectId / Defines.Define.CIPHER_OF_PARTSID;
				
				switch(iPartsType)
				{
				case 1:
					
					TankWeaponData.Param cWeaponData = TeamDatabase.GetTankWeaponData(stDropItem.ObjectId);
					AppUI.SetImageByLocal(ProductionDropObject._this._aimgIcon[this._iId].gameObject, "img/"+cWeaponData.strIconId+".png", true);
					break;
					
				case 2:
					
					TankTopData.Param cTopData = TeamDatabase.GetTankTopData(stDropItem.ObjectId);
					AppUI.SetImageByLocal(ProductionDropObject._this._aimgIcon[this._iId].gameObject, "img/"+cTopData.strIconId+".png", true);
					break;
					
				case 3:
					
					TankLegData.Param cLegData = TeamDatabase.GetTankLegData(stDropItem.ObjectId);
					AppUI.SetImageByLocal(ProductionDropObject._this._aimgIcon[this._iId].gameObject, "img/"+cLegData.strIconId+".png", true);
					break;
					
				case 4:
					
					TankSetData.Param cSetData = TeamDatabase.GetTankSetData(stDropItem.ObjectId);
					AppUI.SetImageByLocal(ProductionDropObject._this._aimgIcon[this._iId].gameObject, "img/"+cSetData.strIconId+".png", true);
					break;
				}//switch(iPartsType)
				break;
				
			case Defines.E_OBJECT_KIND.UNIT:
				AppUI.SetItemImage(ProductionDropObject._this._aimgIcon[this._iId], Defines.E_OBJECT_KIND.UNIT, stDropItem.ObjectId, false);
				break;
		}//switch ((Defines.E_OBJECT_KIND)stDropItem.ObjectKind)
		// Reveals the name and count text that StartProduction hid.
		ProductionDropObject._this._atxtName[this._iId].gameObject.SetActive(true);
		ProductionDropObject._this._atxtCount[this._iId].gameObject.SetActive(true);

		
		if(stDropItem.IsRareDropItem)
		{
			// The reward needs an "imgRareEffect" child; its alpha is set to 0 before activation
			// so the pulse starts from invisible.
			GameObject goRareEffect = ProductionDropObject._this._listRewards[this._iId].transform.FindChild("imgRareEffect").gameObject;
			UnityEngine.UI.Image img = goRareEffect.GetComponent<UnityEngine.UI.Image>();
			AppUI.SetColorA(img, 0); 			
			goRareEffect.SetActive(true);
			this.StartCoroutine(coRareImgProduction(img));
		}
	}

	/// <summary>
	/// Fades alpha to 1 and back to 0 every 0.3 s, a 0.6 s cycle, for as long as
	/// SBattleResult._this is non-null or until Unity stops the coroutine with this object.
	/// </summary>
	IEnumerator coRareImgProduction(UnityEngine.UI.Image img)
	{
		while(null != SBattleResult._this)
		{
			iTween.ColorTo(img.gameObject,iTween.Hash("alpha", 1, "time", 0.3f));
			yield return new WaitForSeconds(0.3f);
			iTween.ColorTo(img.gameObject,iTween.Hash("alpha", 0, "time", 0.3f));
			yield return new WaitForSeconds(0.3f);
		}
		yield return null;
	}
}
