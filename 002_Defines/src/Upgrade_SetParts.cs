/*
 * Entry point for upgrading a selected set part. WhenClickButton checks that the selected row
 * holds a SET part, then loads and caches the upgrade popup prefab on first use. It opens the
 * popup under SPartsManage and hands it the part and its serial. ShowCompletePopup instead opens
 * the completion popup under this object.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class Upgrade_SetParts : MonoBehaviour
{
	GameObject _goPrefab;
	
	public void WhenClickButton(SPartsManage.EfficientAdapter.STData stData)
	{
		if(stData == null)
		{
			AppUI.Toast(TextManager.Get(13007, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DARK, true);
			return;
		}
		TankParts setParts = stData.stParts;

		// A null part and a non-SET part get the same toast.
		if(setParts == null || setParts.ePartsType != E_PARTS_TYPE.SET)
		{
			AppUI.Toast(TextManager.Get(7007, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DARK, true);
			return;
		}

		TankParts parts = setParts;

		if(parts == null)
		{
			AppUI.Toast(TextManager.Get(7007, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DARK, true);
			return;
		}

		if(null == _goPrefab)
		{
			_goPrefab = (GameObject)Resources.Load("Prefab/Scene/SPartsManage/PopupSetUpgrade");
		}

		// With no SPartsManage open, no popup is opened, though the prefab is still loaded and
		// cached.
		if(null != SPartsManage._this)
		{

			PopupSetUpgrade pop = PopupSetUpgrade.InstantiatePrefab(_goPrefab,SPartsManage._this.gameObject).GetComponent<PopupSetUpgrade>();
			pop.SetUI(parts, stData.lPartsSn) ;
		}
	}

	public void ShowCompletePopup(TankSetData.Param setData)
	{
		GameObject goPrefab = (GameObject)Resources.Load("Prefab/Scene/SPartsManage/PopupSetUpgradeComplete");

		PopupSetUpgradeComplete popComplete = PopupSetUpgradeComplete.InstantiatePrefab(goPrefab, this.gameObject).GetComponent<PopupSetUpgradeComplete>();

		popComplete.SetUI(setData);
	}

	public void DeletePopup()
	{

	}
}
