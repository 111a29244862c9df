/*
 * Runs the set-parts upgrade confirmation popup. SetUI records the part's serial and id and shows
 * the level step from iUpLevel to iUpLevel+1. It then looks in the inventory for an eSetUpgrade
 * item whose effect range covers the current level and shows Yes/No if one is held, or only
 * Confirm if not. OnClickYes checks the upgrade rule and the base level cap before it sends the
 * request. ResPartsUpgrade applies the server reply to the cached part and inventory, opens the
 * completion popup through ReCallPartsManage, and closes this popup. SetUI must run before the
 * click handlers, because they read the state it sets.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;
using ga.util;
using System.Collections.Generic;

public class PopupSetUpgrade : MonoBehaviour
{
	public Button _btnYes;
	public Button _btnNo;
	public Button _btnConfirm;

	public Text _txtExplain;
	public Text _txtExplian2;

	public Image _imgItemIcon;
	public Text _txtUseItemCount;
	public Text _txtHaveItemCount;

	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		GameObject go = Instantiate(goPrefab);
		go.name = "PopupSetUpgrade";
		go.transform.SetParent(goParent.transform);
		return go;
	}

	/// <summary>
	/// Assigned at the top of SetUI, so it points at the most recently set-up popup and stays null
	/// until then.
	/// </summary>
	static public PopupSetUpgrade _this { get; protected set; }


	/// <summary>
	/// The eSetUpgrade inventory entries, rebuilt on each LookingForItems call.
	/// </summary>
	List<STInventory> _listData;

	long _lSetPartsSn;
	int _iSetPartsId;
	/// <summary>
	/// The held upgrade item chosen in SetUI. It is null when no held item fits the current level,
	/// and then OnClickYes sends nothing.
	/// </summary>
	STInventory _STUseItem;

	public void SetUI(TankParts parts, long lPartsSn)
	{
		PopupSetUpgrade._this = this;

		// A negative serial stops setup before any text or button is set.
		if(lPartsSn < 0)
		{
			Debug.LogError("SetPart`s Sn is less than 0");
			return;
		}
		_lSetPartsSn = lPartsSn;
		Text txtBtnYes = _btnYes.transform.FindChild("Text").GetComponent<Text>();
		Text txtBtnNo = _btnNo.transform.FindChild("Text").GetComponent<Text>();
		Text txtBtnConfirm = _btnConfirm.transform.FindChild("Text").GetComponent<Text>();

		AppUI.SetText(txtBtnYes, TextManager.Get(9, TextManager.E_TYPE.TEXT));
		AppUI.SetText(txtBtnNo, TextManager.Get(10, TextManager.E_TYPE.TEXT));
		AppUI.SetText(txtBtnConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));

		// 파츠 데이터 가져오기
		TankSetData.Param setData = TeamDatabase.GetTankSetData(parts.iId);

		// The id is stored before the null check, so it is set even when the set data is missing.
		_iSetPartsId = parts.iId;

		if(setData == null)
		{
			AppUI.Toast("データがなし", 3f, E_TOAST_TYPE.DEFAULT, true);
			return;
		}

		string strName = setData.GetName();

		AppUI.SetText(_txtExplain, string.Format(TextManager.Get(7003, TextManager.E_TYPE.TEXT).strText, strName));

		int iUpLevel = setData.iUpLevel;
		int iSetTo = setData.iUpLevel+1;

		// For example, an iUpLevel of 3 shows "3 → 4" with the target level in cyan.
		AppUI.SetText(_txtUseItemCount, string.Format("{0} → <color=#00ffffff>{1}</color>",iUpLevel,iSetTo));

		bool bLookingForItems = LookingForItems();

		if(bLookingForItems == true)
		{
			int listCount = _listData.Count;
			for(int idx=0;idx<listCount;idx++)
			{
				STInventory stData = _listData[idx];
				ItemByteData.Param itemData = stData.GetItem();

				// Takes the first held item whose iEffMinimumPoint to iEffMaximumPoint range
				// includes the current level. For example, an item with range 1–5 matches level 3,
				// but one with range 6–10 does not.
				if(iUpLevel >= itemData.iEffMinimumPoint && iUpLevel <= itemData.iEffMaximumPoint)
				{
					_STUseItem = stData;
					break;
				}

			}

			if(_STUseItem == null)
			{
				// No held item fits this level. Only Confirm is shown, the icon comes from the
				// first eSetUpgrade item in the item table whose range fits, and the count shows a
				// red 0/1.
				_btnConfirm.gameObject.SetActive(true);

				Table<int, ItemByteData.Param> tableItems = ItemManager.instance.GetTable();

				int iCount = tableItems.GetCount();
				for (int idx = 0; idx < iCount; idx++)
				{
					if(tableItems.GetList()[idx].itemCategory == ItemByteData.ItemCategory.eSetUpgrade)
					{
						ItemByteData.Param itemTemp = tableItems.GetList()[idx];

						if(iUpLevel >= itemTemp.iEffMinimumPoint && iUpLevel <= itemTemp.iEffMaximumPoint)
						{
							AppUI.SetItemImage(_imgItemIcon, E_OBJECT_KIND.ITEM, itemTemp.iImgId, false, 0);
							break;
						}
					}
				}

				AppUI.SetText(_txtHaveItemCount, string.Format("<color=#ff0000ff>{0}</color>/{1}", 0, 1));
				AppUI.SetText(_txtExplian2, string.Format("<color=#ff0000ff>{0}</color>",TextManager.Get(7006, TextManager.E_TYPE.TEXT).strText));
				return;
			}

			ItemByteData.Param hgItem = _STUseItem.GetItem();

			AppUI.SetItemImage(_imgItemIcon,E_OBJECT_KIND.ITEM, hgItem.iImgId,false,0);

			string tempColor = string.Empty;

			// The count is red when below 1 and blue otherwise, and it is shown as the held count
			// over a required 1.
			if(_STUseItem.iItemCount < 1) 
				tempColor = "#ff0000ff";
			else
				tempColor = "#0000ffff";
			
			AppUI.SetText(_txtHaveItemCount, string.Format("<color={0}>{1}</color>/{2}",tempColor, _STUseItem.iItemCount, 1));

			// Yes/No appear only when at least one item is held. Otherwise the popup falls back to
			// the same Confirm-only state as the no-item case.
			if(_STUseItem.iItemCount > 0)
			{
				_btnNo.gameObject.SetActive(true);
				_btnYes.gameObject.SetActive(true);

				AppUI.SetText(_txtExplian2, TextManager.Get(7004, TextManager.E_TYPE.TEXT));
			}
			else
			{
				_btnConfirm.gameObject.SetActive(true);

				AppUI.SetText(_txtExplian2, string.Format("<color=#ff0000ff>{0}</color>",TextManager.Get(7006, TextManager.E_TYPE.TEXT).strText));

			}
			Debug.LogIndigo("Test : " + tempColor + " " + _listData.Count);
		}
		else 
		{
			// With no eSetUpgrade item in the inventory at all, the display matches the case where
			// items are held but none fits.
			_btnConfirm.gameObject.SetActive(true);

			// 타입이 eSetUpgrade 이고, 레벨 범위
			Table<int, ItemByteData.Param> tableItems = ItemManager.instance.GetTable();

			int iCount = tableItems.GetCount();
			for (int idx = 0; idx < iCount; idx++)
			{
				if(tableItems.GetList()[idx].itemCategory == ItemByteData.ItemCategory.eSetUpgrade)
				{
					ItemByteData.Param itemTemp = tableItems.GetList()[idx];

					if(iUpLevel >= itemTemp.iEffMinimumPoint && iUpLevel <= itemTemp.iEffMaximumPoint)
					{
						AppUI.SetItemImage(_imgItemIcon, E_OBJECT_KIND.ITEM, itemTemp.iImgId, false, 0);
						break;
					}
				}
			}

			AppUI.SetText(_txtHaveItemCount, string.Format("<color=#ff0000ff>{0}</color>/{1}", 0, 1));
			AppUI.SetText(_txtExplian2, string.Format("<color=#ff0000ff>{0}</color>",TextManager.Get(7006, TextManager.E_TYPE.TEXT).strText));

		}

	}

	/// <summary>
	/// Returns true when the inventory holds at least one eSetUpgrade item. All such items are
	/// collected into _listData in table order.
	/// </summary>
	bool LookingForItems()
	{
		Table<long, STInventory> stTable = new Table<long, Defines.STInventory>();
		stTable = SharedData.stInventoryList.tableInven;

		int iCount = stTable.GetCount();

		_listData = new List<STInventory>();

		for(int idx = 0; idx < iCount;idx++)
		{
			STInventory stData = stTable.GetList()[idx];

			ItemByteData.Param itemData = stData.GetItem();

			if(itemData.itemCategory == ItemByteData.ItemCategory.eSetUpgrade)
			{
				_listData.Add(stData);
			}
		}
		if(_listData.Count >0)
			return true;

		return false;
	}
	
	public void OnClickYes()
	{
		// If IsPossible_UpgradeSetHagane fails, only a toast is shown and no request is sent.
		if(TeamDatabase.IsPossible_UpgradeSetHagane(_iSetPartsId))
		{
			// 아이템 리스트중에 그리고 설치된 베이스 중 되는것
			int iSCharBaseId = SharedData.stPlayer.iBaseId;

			STBaseGrowthData stBaseSC = SharedData.stBaseList.listBaseId.Find(delegate(STBaseGrowthData Id){return Id.iBaseId == iSCharBaseId;});

			int iMaxLevel = 0;

			// The cap is the highest value, over all owned bases, of iBasicPartsLv plus the base
			// level minus 1. For example, a base with iBasicPartsLv 5 at level 3 allows level 7.
			int iListCount = SharedData.stBaseList.listBaseId.Count;

			int iBasicPartsLv = 0;

			for(int idx=0;idx < iListCount;idx++)
			{
				BaseByteData.Param stBaseList = BasementManager.Get(SharedData.stBaseList.listBaseId[idx].iBaseId);
				iBasicPartsLv = stBaseList.iBasicPartsLv + (SharedData.stBaseList.listBaseId[idx].iBaseLevel -1);
				if(iMaxLevel < iBasicPartsLv)
				{
					iMaxLevel = iBasicPartsLv;
				}
			}

			TankSetData.Param setData = TeamDatabase.GetTankSetData(_iSetPartsId);

			// The target level iUpLevel+1 must not exceed the cap. With no bases the cap stays 0,
			// so the check fails for any non-negative iUpLevel.
			if(iMaxLevel < setData.iUpLevel+1)
			{
				AppUI.Toast(TextManager.Get(7013, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DARK, true);
				return;
			}

			// 보유하고 있는 아이템이 있다면
			if(_STUseItem != null)
			{
				// The spinner stays up until ResPartsUpgrade hides it after applying the reply.
				Loading.ShowSpin(false);
				ProtoHandler._this.ReqPartsUpgrade(_lSetPartsSn, _STUseItem.lInventorySn);
			}

		}
		else 
		{
			AppUI.Toast(TextManager.Get(7007, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
		}
	}

	public void OnClickNo()
	{
		Destroy(this.gameObject);
	}

	public void ResPartsUpgrade(PartsUpgradeRes res)
	{
		// A null reply or null parts are logged and dropped, without hiding the spinner or closing
		// the popup.
		if(res == null)
		{
			Debug.LogError("res is Null!!");
			return;
		}
		if(res.Parts == null)
		{
			Debug.LogError("res.parts is NULL!");
			return;
		}

		PartsData resPartsData = res.Parts;

		// 원래 있는 파츠의 정보를 찾는다.
		STPartsData stPartsData = SharedData.tableMyParts.Find(resPartsData.PartsSn);

		// The reply's serial must match a part already in SharedData.tableMyParts; otherwise
		// nothing is updated.
		if(stPartsData == null)
		{
			Debug.LogError("There is not exist parts in my inventory");
			return;
		}

		// 그래서 세트 파츠에 1유저일 경우 Id를 바꿔준다.
		stPartsData.iPartsId = resPartsData.PartsId;

		// 바뀐 Id로부터 세트 파츠 데이터를 가져온다.
		TankSetData.Param setData = TeamDatabase.GetTankSetData(stPartsData.iPartsId);

		// 세트 파츠가 가진 패시브 스킬을 다시 불러온다.
		ReCallPartsManage(setData);

		// 가지고 있던 강화 아이템의 수를 변화시켜준다.
		// 리스트를 다시 검색하기 귀찮기 때문에 그냥 있던 아이템에서 변동값을 더해준다.
		STInventory stInvertory = SharedData.stInventoryList.tableInven.Find(res.Inventory.InventorySn);

		// The count is set to the server's value rather than adjusted locally, so it matches the
		// server after the item is used.
		stInvertory.iItemCount = res.Inventory.ItemCount;


		// This popup closes only after the part, its set data and the inventory have been updated.
		OnClickNo();

		Loading.HideSpin(false);
	}

	// 세트 파츠를 강화하였을 경우 PartsManage를 다시 불러온다.
	//parameter1 :강화된 세트 파츠
	public void ReCallPartsManage(TankSetData.Param setData)
	{

		// Without an open SPartsManage, no toggle handler runs and no completion popup appears.
		if(SPartsManage._this != null)
		{
			Loading.ShowSpin(false);

			// Runs SPartsManage's bottom toggle handler with Toggle1 as if it had been clicked,
			// before the completion popup is added on top.
			Toggle tg = SPartsManage._this._goRight.transform.FindChild("ToggleGroup/Toggle1").GetComponent<Toggle>();

			// 툴 클릭시
			SPartsManage._this.OnToggleBottom(tg);

			GameObject goPrefab = (GameObject)Resources.Load("Prefab/Scene/SPartsManage/PopupSetUpgradeComplete");

			// The completion popup is parented to SPartsManage, not to this popup, so it survives
			// when OnClickNo destroys this one.
			PopupSetUpgradeComplete popComplete = PopupSetUpgradeComplete.InstantiatePrefab(goPrefab, SPartsManage._this.gameObject).GetComponent<PopupSetUpgradeComplete>();

			popComplete.SetUI(setData);
		}
	}




}
