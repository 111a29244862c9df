/*
 * Shows the player's inventory in a vertical list. RefreshList copies the entries with a nonzero
 * count, sorts them by their item's list id and gives them to the nested adapter. ResUseItem
 * handles the reply to using an item. It decrements the local count, merges the returned event
 * buffs into the shared buff table by id, and rebuilds the list. Each row's use button goes to
 * SPlayerinfo's OnClickUse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using ga.util;


public class PlayerItem : MonoBehaviour
{
	public static PlayerItem _this;
	
	public NUIListViewVertical _listView;
	EfficientAdapter _adapter;

	// Use this for initialization
	void Start()
	{
		_this = this;
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
		
		RefreshList();
	}

	private void RefreshList()
	{
		List<Defines.STInventory> list = SharedData.stInventoryList.tableInven.GetList();
		// A new list is built on each call and handed to the adapter; the shared table itself is
		// not reordered.
		List<Defines.STInventory> listData = new List<Defines.STInventory>();
		for( int i = 0, iCount = list.Count; i < iCount; ++i )
		{
			var data = list[i];
			
			// Zero-count entries are skipped, so an item used down to 0 disappears on the next
			// refresh.
			if( 0 == data.iItemCount )
			{
				continue;
			}
			
			listData.Add(data);
		}
		
		listData.Sort(new SortData());
		
		_adapter.SetData(listData);
		_adapter.notifyDataSetChanged(true);
	}
	
	public bool OnClickCell(RectTransform rt)
	{
		return false;
	}
	
	public void ResUseItem( UseItemRes res )
	{
		Debug.Log("ResUseItem " + res.InventorySn);
		
		Loading.HideSpin(false);
		
		// 임시 갯수 차감
		Defines.STInventory list = SharedData.stInventoryList.tableInven.Find(res.InventorySn);
		// The local count drops at once; a serial number missing from the table is ignored.
		if (null != list)
		{
			--list.iItemCount;
		}
		
		// 이벤트 버프 정보 받기
		for (int i = 0; i < res.EventBuff.Count; ++i)
		{
			EventBuffData data = res.EventBuff[i];
			
			Defines.STEventBuffData stEventBuffData = SharedData.tableEventBuff.Find(data.EventBuffId);
			// A buff already known keeps its entry and only takes the new end date; an unknown id
			// is added.
			if (null != stEventBuffData)
			{
				stEventBuffData.dtEndDate = data.EndDate;
			}
			else
			{
				SharedData.tableEventBuff.Add(data.EventBuffId, new Defines.STEventBuffData(data));
			}
		}

		// 리스트 재 정비
		RefreshList();
	}
	
	public class SortData : IComparer<Defines.STInventory>
	{
		/// <summary>
		/// Ascending by list id, and equal ids compare as 0. List.Sort is not stable, so items
		/// sharing an id have no fixed order.
		/// </summary>
		public int Compare(Defines.STInventory a, Defines.STInventory b)
		{
			int iRet = 0;
			if (a.GetItem().iListID > b.GetItem().iListID)
			{
				iRet = 1;
			}
			else if (a.GetItem().iListID < b.GetItem().iListID)
			{
				iRet = -1;
			}
			
			return iRet;
		}
	}
	
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<Defines.STInventory> _listData = new List<Defines.STInventory>();

		public EfficientAdapter() { } // For Reflection
		
		public void SetData(List<Defines.STInventory> listData)
		{
			_listData = listData;
		}
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			return 7;
		}
		
		public override float getShuttleWidth()
		{
			return 96;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SBase/CellPlayerItem")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = (RectTransform)GameObject.Instantiate(rtProto); 
			rt.name = ("c" + iShuttleIdx);
			
			CellPlayerItem cell = rt.GetComponent<CellPlayerItem>();
			// Wired once when a row view is created, not in Enter, so recycled rows don't collect
			// extra listeners.
			cell.AddListenerUse(SPlayerinfo._this.OnClickUse, true);
			
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellPlayerItem cell = rtCell.GetComponent<CellPlayerItem>();
			cell.Enter(_listData[iPosition]);
			
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellPlayerItem cell = rtCell.GetComponent<CellPlayerItem>();
			// Clears the icon and texts of rows that leave the view.
			cell.Out();
			
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
