/*
 * Shows every raid reward from the reward table in a recycled scroll list. Rewards whose point
 * threshold the player's event points already reach are marked as checked. PreStart builds one
 * entry per table row and sorts them with SortAlreadyGetReward so unreached rewards come first. It
 * then hands the list to the adapter, whose EnterShuttle and OutShuttle bind and unbind pooled
 * CellRaidReward cells as they scroll.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class RaidRewardList : NUIGameScene
{
	public static RaidRewardList _this { get; protected set; }

	/// <summary>
	/// Orders unchecked entries before checked ones, and orders each group by ascending iPoint.
	/// Only the sign of the result matters to the sort, so 1 and 10000 act the same. Example:
	/// unchecked 300 and 100 plus checked 50 sort as 100, 300, 50.
	/// </summary>
	public class SortAlreadyGetReward : IComparer<EfficientAdapter.STData>
	{
		private int iWeight;

		public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
		{
			if(false == a.bChecked && false == b.bChecked)
			{
				if(a.reward.iPoint > b.reward.iPoint)
				{
					return 1;
				}
				else if(b.reward.iPoint > a.reward.iPoint)
				{
					return -1;
				}
			}
			else if(true == a.bChecked && true == b.bChecked)
			{
				if(a.reward.iPoint > b.reward.iPoint)
				{
					return 10000;
				}
				else if(b.reward.iPoint > a.reward.iPoint)
				{
					return -10000;
				}
			}
			else
			{
				if(true == a.bChecked)
				{
					return 10000;
				}
				else if(true == b.bChecked)
				{
					return -10000;
				}
			}

			// Equal points within the same group compare as equal.
			return 0;
		}
	}

	/// <summary>
	/// Ten pooled cells 147 wide are reused across positions. These cells register no click
	/// handler.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		public List<STData> _listData = new List<STData>();

		public EfficientAdapter()
		{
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
			return 10;
		}

		public override float getShuttleWidth()
		{
			return 147.0f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/CellRaidReward")).GetComponent<RectTransform>();
			}

			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = GameObject.Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;
			return rt;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRaidReward cell = rtCell.GetComponent<CellRaidReward>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRaidReward cell = rtCell.GetComponent<CellRaidReward>();
			cell.Out();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}

		public class STData
		{
			public bool bChecked = false;
			public RaidRewardData.Param reward;
		}
	}

	[HideInInspector]
	public EfficientAdapter _adapter;
	public NUIListViewRaidReward _listView;
	public List<EfficientAdapter.STData> _listData;

	public Text _txtConfirm;

	public override bool OnPreDestroy()
	{
		// Destruction goes through the timed path with no delay.
		OnPreDestroy_Time(0.0f);
		return true;
	}

	public override bool OnPreDestroy_Time(float fDestroyTime)
	{
		return base.OnPreDestroy_Time(fDestroyTime);
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
	}

	protected override void Awake()
	{
		_this = this;

		base.Awake();

		_adapter = new EfficientAdapter();
        _listData = new List<EfficientAdapter.STData>();
		_adapter.SetScrollView(_listView);
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		AppUI.SetText(_txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));

		List<RaidRewardData.Param> listRaidRewardData = RaidRewardManager.GetTable().GetList();
		int iCnt = listRaidRewardData.Count;

		for (int i = 0; i < iCnt; i++)
		{
			EfficientAdapter.STData data = new EfficientAdapter.STData();

			data.reward = listRaidRewardData[i];
			// A reward counts as checked once event points reach or pass its threshold. For
			// example, 500 points checks thresholds 100 and 500 but not 600.
			if(data.reward.iPoint <= SharedData.stProperty.iEventPoint)
			{
					data.bChecked = true;
			}

			_listData.Add(data);
		}

		_listData.Sort(new SortAlreadyGetReward());

		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);
	}

	public void OnClickConfirm()
	{
		App.sceneManager.BackScene();
	}
}
