/*
 * Title selection list. Start copies the player's current title id into _iTempTitleId, the pending
 * choice, then shows SharedData.listTitle through the nested adapter. Clicking a row sets the
 * pending id to that row's title and moves the selection mark. The player's stored title is not
 * changed here. Rows read the pending id when filled, so the mark follows recycled rows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using ga.util;

public class PlayerTitle : MonoBehaviour
{
	public static PlayerTitle _this;
	
	public NUIListViewVertical _listView;
	EfficientAdapter _adapter;

	[HideInInspector]
	public int _iTempTitleId;
	
	// Use this for initialization
	void Start()
	{
		_this = this;

		// Must be set before notifyDataSetChanged, because filling each row compares against it.
		_iTempTitleId = SharedData.stPlayer.iTitleId;

		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
		
		// The adapter keeps the shared list itself, not a copy.
		_adapter.SetData(SharedData.listTitle);
		_adapter.notifyDataSetChanged(true);
	}
	
	public bool OnClickCell(RectTransform rt)
	{
		// 타이틀을 바꿔주고
		CellPlayerTitle cell = rt.GetComponent<CellPlayerTitle>();
		// Only the pending id changes; cells compare against it when they are refilled.
		_iTempTitleId = cell._iTitleId;
		
		// 셀을 뭔가 표시해줌
		cell.RedrawSelected();
		
		return false;
	}
	
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<int> _listData = new List<int>();

		public EfficientAdapter() { } // For Reflection

		public void SetData(List<int> listData)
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
			return 80;
		}

		//하나의 셀용 프리팹을 받아온다. 
		//이걸 instantiationg 해서 getShuttleView에서 넘겨준다.
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SBase/CellPlayerTitle")).GetComponent<RectTransform>();
			}
			return rtProto;
		}


		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = (RectTransform)GameObject.Instantiate(rtProto); 
			rt.name = ("c" + iShuttleIdx);
			
			CellPlayerTitle cell = rt.GetComponent<CellPlayerTitle>();
			// Bound once per created view; _this is already set because Start assigns it before
			// refreshing the list.
			cell.AddListener(PlayerTitle._this.OnClickCell);
			
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellPlayerTitle cell = rtCell.GetComponent<CellPlayerTitle>();
			// iPosition indexes the title id list, and the id is passed on as both text key and
			// selection key.
			cell.Enter(_listData[iPosition]);
			
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellPlayerTitle cell = rtCell.GetComponent<CellPlayerTitle>();
			cell.Out();
			
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
