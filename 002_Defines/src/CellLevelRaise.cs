/*
 * Builds one cell in the row of items a unit needs for its next level raise. InitantiatePrefab
 * clones and places the cell, then SetUpStart looks up the requirement, counts the items held and
 * shows held/needed, or an X for an unused slot. A shortage sets SLevelRaise._this._IsLess, so
 * that scene object must exist before any cell is built.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellLevelRaise : MonoBehaviour 
{
	public Image _imgIcon;
	public Image _imgX;
	public Text _txtItemCnt;

	private enum eLevelRaiseItemType
	{
		eTpye1,
		eType2,
		eType3,
		eType4,
	}
	public static void InitantiatePrefab(GameObject goPrefab, GameObject goParent, Defines.STUnitData stUnit, int iIdx)
	{
		GameObject goCell = GameObject.Instantiate(goPrefab) as GameObject;
		// Cells sit 175 apart starting at -258, so index 0 is at -258 and index 3 at 267;
		// SetParent with worldPositionStays false keeps this local position under the new parent.
		AppUI.SetLocalPosition(goCell.transform, -258.0f + 175 * iIdx);
		goCell.transform.SetParent(goParent.transform, false);
		goCell.name = "Item" + iIdx;
		CellLevelRaise pCell = goCell.GetComponent<CellLevelRaise>();
		pCell.SetUpStart(stUnit, iIdx);
	}

	private void SetUpStart(Defines.STUnitData stUnit, int iIdx)
	{
		// 테이블 에서 정보 가져오기
		// 레어도(100) + stUnit.GetLevelRaiseType()(10) + 현재 강화 수치
		int iIndex = (int)stUnit.eRarity / 10 * 10 * 100 + stUnit.GetLevelRaiseType() * 10 + (stUnit.iLevelRaise + 1);
		Defines.STLevelRaiseItemData pItemData = ga.util.Singleton<LevelRaiseItemManager>.instance.GetData(iIndex);
		int iHaveItemCount = 0;
		// 아이템 인벤에서 갯수체크
		for (int i = 0, count = SharedData.stInventoryList.tableInven.GetCount(); i < count; i++)
		{
			Defines.STInventory pInvenItem = SharedData.stInventoryList.tableInven.GetList()[i];
			// If several stacks share the item id the last match wins; with no match the held
			// count stays 0.
			if (pInvenItem.iItemId == pItemData.aiItemId[iIdx])
			{
				iHaveItemCount = pInvenItem.iItemCount;
			}
		}
		
		// 테이블의 갯수, 현재 아이템 인벤의 갯수 비교
		int iItemCntTemp = pItemData.aiItemCnt[iIdx];
		string strColor = string.Empty;
		if (iItemCntTemp <= iHaveItemCount)
		{
			strColor = "11b0ffff";
		}
		else
		{
			strColor = "ff0000ff";
			// 부족한 아이템이 하나라도 있으면
			if (SLevelRaise._this._IsLess == false)
			{
				SLevelRaise._this._IsLess = true;
			}
		}

		// 0이 있으면 x 표시
		if (0 < iItemCntTemp)
		{
			_imgX.gameObject.SetActive(false);
			AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.ITEM, pItemData.aiItemId[iIdx]);
			AppUI.SetText(_txtItemCnt, string.Format("<size=30><color=\"#{0}\">{1}</color></size>{2} {3}", strColor, iHaveItemCount, "/", iItemCntTemp));
		}
		else
		{
			_imgIcon.gameObject.SetActive(false);
			_imgX.gameObject.SetActive(true);
		}
	}
}
