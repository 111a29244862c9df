/*
 * Builds the paint list from the inventory, lets one cell be checked, sends the paint request and,
 * when the reply comes, updates the cached part and item count and rebuilds the list. PreStart
 * reads the part from SPartsManage._this, so that scene must have recorded its last cell first.
 * The nested adapter feeds entries to recycled CellColorChange cells, and their clicks come back
 * to OnClickCell through the static _this.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Paint screen of a part, opened from SPartsManage with the part's TankParts. It lists the paint
/// items (parts items) the player holds, one colour each (the item's effect value); the part's
/// current colour cannot be picked. Change spends the chosen item on the part.
/// </summary>
public class SChangePartsColor : NUIBaseScene
{
	/// <summary>
	/// Set in Awake before any cell is made, because getShuttleView hooks each cell's click to this
	/// instance.
	/// </summary>
	public static SChangePartsColor _this { get; private set; }

	public NUIListViewVertical _listView;
	public Button _btnChange;

	private EfficientAdapter _adapter;
	private List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// The entry of the checked cell, or null when none. Every SetList resets it, so Change is
	/// disabled after each rebuild.
	/// </summary>
	private EfficientAdapter.STData _stSelect = null;
	private Defines.STPartsData _stParts = null;

	protected override void Awake()
	{
		_this = this;
		base.Awake();

		_listData = new List<EfficientAdapter.STData>();
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		// The part being painted is the one selected in the parts list.
		long lPartsSn = SPartsManage._this._stLastCellData.lPartsSn;
		// May be null; then no colour is marked impossible and OnClickChange does nothing.
		_stParts = SharedData.tableMyParts.Find(lPartsSn);

		SetList();
		_btnChange.interactable = false;
		Loading.HideSpin();
	}

	private void SetList()
	{
		_listData.Clear();
		_stSelect = null;

		List<Defines.STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();
		for (int i = 0; i < listInven.Count; ++i)
		{
			ItemByteData.Param item = listInven[i].GetItem();
			// Only parts-category items with a positive count are listed; an item with a count of
			// 0 is skipped.
			if (null == item || ItemByteData.ItemCategory.ePartsItem != item.itemCategory || 0 >= listInven[i].iItemCount)
				continue;

			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.lInventorySn = listInven[i].lInventorySn;
			stData.itemData = item;
			stData.iItemCount = listInven[i].iItemCount;
			stData.iColorIdx = item.iEffectValue;
			// Example: a part with texture id 3 and an item whose effect value is 3 gives an entry
			// that OnClickCell refuses.
			stData.bImpossibleColor = (null != _stParts && _stParts.iTextureId == stData.iColorIdx);
			_listData.Add(stData);
		}

		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);
	}

	public bool OnClickCell(RectTransform rt)
	{
		CellColorChange cell = rt.GetComponent<CellColorChange>();
		if (null == cell._stData || cell._stData.bImpossibleColor)
			return false;

		// Clearing the old entry's flag keeps at most one bCheck set, even when its cell has
		// scrolled away; the loop below only resets cells that exist under the content.
		if (null != _stSelect)
			_stSelect.bCheck = false;
		for (int i = 0; i < _listView._rtContent.childCount; ++i)
		{
			CellColorChange other = _listView._rtContent.GetChild(i).GetComponent<CellColorChange>();
			if (null != other && other != cell)
				other.SetImage(false);
		}

		_stSelect = cell._stData;
		_stSelect.bCheck = true;
		cell.SetImage(true);
		_btnChange.interactable = true;
		return true;
	}

	public void OnClickChange()
	{
		if (null == _stSelect || null == _stParts)
			return;

		Loading.ShowSpin();
		// The spinner stays up until ResPartsColor hides it.
		ProtoHandler._this.ReqPartsColor(_stParts.lPartsSn, _stSelect.lInventorySn);
	}

	public void ResPartsColor(PartsColorRes res)
	{
		if (null != res.Parts)
		{
			Defines.STPartsData stParts = SharedData.tableMyParts.Find(res.Parts.PartsSn);
			if (null != stParts)
				stParts.iTextureId = res.Parts.Texture;
		}

		if (null != res.Inventory)
		{
			Defines.STInventory stInven = SharedData.stInventoryList.tableInven.Find(res.Inventory.InventorySn);
			if (null != stInven)
			{
				stInven.iItemCount = res.Inventory.ItemCount;
				// An item used up is dropped from the inventory table, so the rebuild below no
				// longer lists it.
				if (0 >= stInven.iItemCount)
					SharedData.stInventoryList.tableInven.Remove(stInven.lInventorySn, stInven);
			}
		}

		// The rebuild compares against the new texture id, so the colour just applied can no
		// longer be picked.
		SetList();
		_btnChange.interactable = false;
		Loading.HideSpin();
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		App.sceneManager.BackScene2(bHardwareBackButton);
	}

	public class EfficientAdapter : NUIShuttleAdapter
	{
		public List<STData> _listData = new List<STData>();

		public class STData
		{
			public long lInventorySn;
			public int iColorIdx;
			public int iItemCount;
			public bool bCheck;
			public bool bImpossibleColor;
			public ItemByteData.Param itemData;
		}

		public void SetData(List<STData> listData)
		{
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			// Eight cell views are made and reused for every entry, however long the list is.
			return 8;
		}

		public override float getShuttleWidth()
		{
			return 100f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// The prefab is loaded on the first call and kept through the ref argument.
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SPartsManage/CellColorChange")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = GameObject.Instantiate(rtProto) as RectTransform;
			rt.name = "c" + iShuttleIdx;
			rt.GetComponent<CellColorChange>().AddListner(SChangePartsColor._this.OnClickCell);
			return rt;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			// iPosition indexes _listData, so it must stay below getCount.
			rtCell.GetComponent<CellColorChange>().Enter(_listData[iPosition]);
			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			rtCell.GetComponent<CellColorChange>().Out();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
