/*
 * Applies the same adapter pattern to the top banner strip, building six views from the
 * CellRecruitTop prefab and binding each one to the entry at its position. Banner and side-button
 * clicks route to SUnitRecruit._this. When OnCompleteDataSetChanged runs while SUnitRecruit's
 * _bOnce is false, it sets the flag. It then finds the view named "c0" under ListViewTop/Content
 * and makes it the pickup card. It also sets the release button and the reprint widgets from that
 * entry's category and unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class AdapterRecruitTop : NUIShuttleAdapter 
{
	// list
	List<GatyaSettingByteData.Param> _listData = null;

	public AdapterRecruitTop()
	{
	}
	
	public void SetData(List<GatyaSettingByteData.Param> listData)
	{
		_listData = listData;
	}
	
	public override int getCount()
	{
		return _listData.Count;
	}
	
	// 셔틀의 갯수
	public override int getShuttleCount()
	{
		// Fixed at six views whatever the list length, unlike the five-view cap of the lower list.
		return 6;
	}
	
	public override float getShuttleWidth()
	{
		return 170f;
	}
	
	public override RectTransform getPrefab(ref RectTransform rtProto)
	{
		if (null == rtProto)
		{
			rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruitTop")).GetComponent<RectTransform>();
		}
		return rtProto;
	}
	
	// 셔틀 하나
	public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
	{
		RectTransform rtCell = GameObject.Instantiate(rtProto) as RectTransform;
		// Names such as "c0" let OnCompleteDataSetChanged find the first view by its path.
		rtCell.name = "c" + iShuttleIdx;
		
		CellRecruitTop cell = rtCell.GetComponent<CellRecruitTop>();
		cell._btnBanner.onClick.AddListener( ()=> { SUnitRecruit._this.OnClickCellTop(cell); });
		cell._btnEtc.onClick.AddListener( ()=> { SUnitRecruit._this.OnClickTopUnitList(cell.gameObject); });
		return rtCell;
	}
	
	// send data
	public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
	{
		CellRecruitTop cellRecruitTop = rtCell.GetComponent<CellRecruitTop>();
		cellRecruitTop.Enter(_listData[iPosition], iPosition);
		yield return null;
	}
	
	public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) 
	{
		CellRecruitTop cellRecruitTop = rtCell.GetComponent<CellRecruitTop>();
		cellRecruitTop.Out();
		yield return null;
	}

	public override void OnCompleteDataSetChanged()
	{
		if (!SUnitRecruit._this._bOnce)
		{
			// The flag is set before the Find, so if "c0" is missing the setup is not retried.
			SUnitRecruit._this._bOnce = true;
			GameObject go = GameObject.Find("ListViewTop/Content/c0");
			if (null != go)
			{
				CellRecruitTop cell = go.GetComponent<CellRecruitTop>();
				SUnitRecruit._this.SetPickupCard(cell);

				// NORMAL hides the release panel and REPRINT shows or hides it by bUnLock. Any
				// other category leaves the panel as it was.
				switch(cell._stData.eCategory)
				{
				case Defines.E_GACHA_CATEGORY.NORMAL:
					SUnitRecruit._this._goLiberlation.SetActive(false);
					break;
				case Defines.E_GACHA_CATEGORY.REPRINT:
					// An unlocked reprint gets the off image, a disabled button, and hidden count
					// and help panels. A locked reprint gets the reverse.
					if (cell._stData.bUnLock)
					{
						AppUI.SetImage(SUnitRecruit._this._btnLiberlation.image, "img/unitmanage/recruit/btn_release_off");
						SUnitRecruit._this._btnLiberlation.interactable = false;
						SUnitRecruit._this._goLiberlation.SetActive(false);
						SUnitRecruit._this._textReprintCnt.transform.parent.gameObject.SetActive(false);
						SUnitRecruit._this._textHelp.transform.parent.transform.parent.gameObject.SetActive(false);
					}
					else
					{
						SUnitRecruit._this._goLiberlation.SetActive(true);
						AppUI.SetImage(SUnitRecruit._this._btnLiberlation.image, "img/unitmanage/recruit/btn_release_on");
						SUnitRecruit._this._btnLiberlation.interactable = true;
						SUnitRecruit._this._textReprintCnt.transform.parent.gameObject.SetActive(true);
						SUnitRecruit._this._textHelp.transform.parent.transform.parent.gameObject.SetActive(true);
					}
					break;
				}
			}
		}
	}
}
