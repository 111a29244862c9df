/*
 * Builds a scrollable list of the player's inventory entries whose item category is
 * eSuccessionItem, and passes the chosen entry to SUnitSuccession. Start sets the static _this,
 * creates the adapter bound to _listView and runs coLoadItems, which filters the inventory, hands
 * the rows to the adapter and refreshes it. Views made by getShuttleView call back through _this
 * into OnClickCell, which toggles a row and previews its item, and OnClickUse, which closes the
 * list with that item. coDisappearList fades the panel, applies the item or clears the active
 * flag, and destroys this object after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuccessionItemUse : MonoBehaviour 
{
	/// <summary>
	/// Read by the cell click handlers; assigned in Start before the adapter exists, so views built
	/// after that find it.
	/// </summary>
	public static SuccessionItemUse _this;

	public NUIListViewVertical _listView;

	List<EfficientAdapter.STData> _listData;
	EfficientAdapter _adapter;

	/// <summary>
	/// Row toggled most recently; OnClickCell clears its bCheck before toggling the new row, so
	/// only one row stays checked.
	/// </summary>
	EfficientAdapter.STData _stLastCellData; 


	public class EfficientAdapter : NUIShuttleAdapter
	{
		/// <summary>
		/// Per-row state: bCheck drives the cell colour and stInventory is the inventory entry the
		/// row shows.
		/// </summary>
		public class STData
		{
			public bool bCheck;
			public bool bUsed;

			public Defines.STInventory stInventory;
		}

		private List<SuccessionItemUse.EfficientAdapter.STData> _listData = new List<SuccessionItemUse.EfficientAdapter.STData>();

		public void SetData(List<SuccessionItemUse.EfficientAdapter.STData> listData)
		{
			// Stores the caller's list reference, not a copy, so rows added to that list later are
			// seen after the next refresh.
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			return 6;
		}

		public override float getShuttleWidth()
		{
			return 100.0f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// The prefab is loaded only while the ref slot is null and is cached through it, so
			// later calls reuse the same prototype.
			if (null == rtProto) {
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitManage/cellSuccessionItem")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtCell = Instantiate(rtProto);
			// Views are named by their pool index, for example "c3".
			rtCell.name = "c" + iShuttleIdx;

			// The lambda captures rtCell, so the click handler receives the view that was tapped.
			rtCell.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				SuccessionItemUse._this.OnClickCell(rtCell);
			});
			#pragma warning disable
			cellSuccessionItem cell = rtCell.GetComponent<cellSuccessionItem>();
			// _this is read at creation time here, so Start must already have run.
			cell.AddListener(SuccessionItemUse._this.OnClickUse);
			#pragma warning restore
			return rtCell;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			cellSuccessionItem cell = rtCell.GetComponent<cellSuccessionItem>();
			// Views are reused, so each entry rebinds the view to the row at iPosition.
			cell.Enter(_listData[iPosition]);

			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			yield return null;
		}
			
		public override void OnCompleteDataSetChanged()
		{
		}
	}


	public void Start()
	{
		name = "SuccessionItemUse";

		_this = this;

		_listData = new List<SuccessionItemUse.EfficientAdapter.STData>();

		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);

		// Reparents under the succession screen only when that screen exists.
		if (null != SUnitSuccession._this) { transform.SetParent(SUnitSuccession._this.transform); }

		StartCoroutine(coLoadItems());
	}

	IEnumerator coLoadItems()
	{
		int iCount = SharedData.stInventoryList.tableInven.GetCount();

		for( int i = 0 ; i < iCount ; ++i ) {

			ItemByteData.Param itemParam = ga.util.Singleton<ItemManager>.instance.Get(SharedData.stInventoryList.tableInven.GetList()[i].iItemId);

			// Only succession items become rows; for example, 10 inventory entries with 2
			// succession items give 2 rows.
			if(itemParam.itemCategory == ItemByteData.ItemCategory.eSuccessionItem) {
				EfficientAdapter.STData stData = new EfficientAdapter.STData();
				stData.stInventory = SharedData.stInventoryList.tableInven.GetList()[i];

				_listData.Add(stData);
			}
		}

		_adapter.SetData(_listData);

		_adapter.notifyDataSetChanged(true);
		Loading.HideSpin(false);

		yield return null;
	}

	public void OnClickLockBG()
	{
		// A background tap resets the bag image to its first sprite and closes without an item,
		// taking the else branch of coDisappearList.
		AppUI.SetImage(SUnitSuccession._this._imgBag, SUnitSuccession._this._asprSpriteBag[0]);
		StartCoroutine(coDisappearList());
	}

	public void OnClickCell(RectTransform rt)
	{
		if (null != _stLastCellData) {
			_stLastCellData.bCheck = false;
		}
		// Recolours the view currently bound to the previous row so its cleared check becomes
		// visible.
		for (int i = 0; i < _listView._rtContent.transform.childCount; i++)
        {
        	Transform trFrame = _listView._rtContent.transform.GetChild(i);
            cellSuccessionItem cell =  trFrame.GetComponent<cellSuccessionItem>();

            if( cell._stData == _stLastCellData) cell.SetColor(cell._stData.bCheck);
        }
			
		cellSuccessionItem cellItem = rt.GetComponent<cellSuccessionItem>();
		// Re-tapping the same row first clears it above and then toggles it back to true, so it
		// stays selected.
		cellItem._stData.bCheck = !cellItem._stData.bCheck;

		cellItem.SetColor(cellItem._stData.bCheck);

		_stLastCellData = cellItem._stData; 

		if(  null != SUnitSuccession._this ) {
			SUnitSuccession._this._stCurrentSCItem = cellItem._stData.stInventory;
			SUnitSuccession._this._bItemActive = false;
		}

		if( null != SUnitSuccession._this ) {
			StartCoroutine(SUnitSuccession._this.coSetSuccessionItem(cellItem._stData.stInventory));
		}
	}

	public bool OnClickUse(RectTransform rt)
	{
		cellSuccessionItem cell = rt.GetComponent<cellSuccessionItem>();

		StartCoroutine(coDisappearList(cell._stData.stInventory));

		return true;
	}

	/// <summary>
	/// A null item means the list closes without a selection.
	/// </summary>
	IEnumerator coDisappearList(Defines.STInventory stCurrentItem = null)
	{
		// The 0.3 second fade matches the wait before Destroy, so the panel is gone once it is
		// invisible.
		iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.3f ));
		SUnitSuccession._this.OnActiveStuffFrame(true);

		Loading.ShowSpin(false);

		// With an item the succession screen applies it; otherwise the active flag is cleared and
		// the spinner shown just above is hidden.
		if (null != SUnitSuccession._this && null != stCurrentItem) {
			StartCoroutine(SUnitSuccession._this.coSetSuccessionItem(stCurrentItem));
		} else {
			SUnitSuccession._this._bItemActive = false;
			Loading.HideSpin(false);
		}
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);

		yield return null;
	}
}
