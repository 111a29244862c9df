/*
 * Lists the player's active event buffs in a vertical list view. SelectedTab shows a spinner and
 * requests the data. ResEventBuffSkill refills _listData from the response, gives it to the nested
 * adapter and refreshes the view. If the response list is null it shows the empty message instead,
 * and it then hides the spinner. The adapter fills CellEventBuffList rows from that list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using ga.util;

public class PlayerEventBuf : MonoBehaviour
{
	public NUIListViewVertical _listView;
	EfficientAdapter _adapter;
	private List<Defines.STEventBuffData> _listData;
	public Text _textEmpty;

	// Singleton
	public static PlayerEventBuf _this { get; private set; }

	// Use this for initialization
	void Start()
	{
		_this = this;
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
		_listData = new List<Defines.STEventBuffData>();
	}
	
	public void SelectedTab()
	{
		Loading.ShowSpin(false);
		ProtoHandler._this.ReqEventBuffSkill();
	}
	
	// Response
	public void ResEventBuffSkill(EventBuffSkillRes res)
	{
		// Cleared first so repeated responses don't pile up. After the first SetData the adapter
		// holds this same list object and sees the refilled contents.
		_listData.Clear();

		// Only a null list shows the empty text. An empty, non-null list hides it and shows no
		// rows.
		if( null != res.EventBuffList )
		{
			for( int i =0 , iCount = res.EventBuffList.Count; i < iCount; ++i )
			{
				Defines.STEventBuffData data = new Defines.STEventBuffData(res.EventBuffList[i]);
				_listData.Add(data);
			}

			_adapter.SetData(_listData);
			_adapter.notifyDataSetChanged(true);

			_textEmpty.gameObject.SetActive(false);
		}
		else
		{
			_textEmpty.gameObject.SetActive(true);
			AppUI.SetText(_textEmpty, TextManager.Get(8044, TextManager.E_TYPE.TEXT));
		}

		Loading.HideSpin(false);
	}

	public bool OnClickCell(RectTransform rt)
	{
		return false;
	}
	
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<Defines.STEventBuffData> _listData = new List<Defines.STEventBuffData>();

		public EfficientAdapter() { } // For Reflection
		
		public void SetData(List<Defines.STEventBuffData> listData)
		{
			_listData = listData;
		}
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			// A fixed pool of 7 row views is recycled for any number of entries, spaced 120 apart.
			return 7;
		}
		
		public override float getShuttleWidth()
		{
			return 120.0f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SShop/CellEventBuffList")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = (RectTransform)GameObject.Instantiate(rtProto); 
			rt.name = ("c" + iShuttleIdx);
			
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellEventBuffList cell = rtCell.GetComponent<CellEventBuffList>();
			// iPosition indexes _listData directly, so it must lie within 0..Count-1.
			cell.Enter(_listData[iPosition]);
			
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			// Rows leaving the view keep their contents until they are filled again.
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
