/*
 * Lists the training slots that came back with a result, in a recycled scroll view. Init filters
 * the slot list, binds the adapter and sets the title. TweenIn and TweenOut slide the panel
 * vertically, and a flag makes repeated calls do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TrainingRightResult : MonoBehaviour
{
	public Text _textTitle;
	bool _bTweenIn;

	public NUIListViewVertical _listview;
	public EfficientAdapter _adapter;

	public void Init(List<STraining.STTrainingUnit> listTraining)
	{
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listview);
		// Shows only slots with stResult set, in slot order. The filtered list is new, so later
		// result changes do not appear until Init runs again.
		List<STraining.STTrainingUnit> aUnit = new List<STraining.STTrainingUnit>();
		for (int i = 0; i < listTraining.Count; i++)
		{
			if (listTraining[i].stResult != null)
			{
				aUnit.Add(listTraining[i]);
			}
		}
		_adapter.SetData(aUnit);
		_adapter.notifyDataSetChanged(true);
		AppUI.SetText(_textTitle, TextManager.Get(17006));
		
		// Marked as already in, so TweenIn does nothing until TweenOut has run once.
		_bTweenIn = true;
	}

	public void TweenIn()
	{
		if (_bTweenIn) return;
		_bTweenIn = true;
		// Starts 650 below its resting spot and rises to y 0 in 0.8 seconds; TweenOut sends it
		// back down.
		AppUI.SetLocalPosition(transform, float.NaN, -650, float.NaN);
		iTween.MoveTo(gameObject, 
		              iTween.Hash(
			"y", 0f,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.8f)
		              );
	}
	
	public void TweenOut()
	{
		if(!_bTweenIn) return;
		_bTweenIn = false;
		iTween.MoveTo(gameObject, 
		              iTween.Hash(
			"y", -650f,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.8f)
		              );
	}

	/// <summary>
	/// Six recycled views spaced 113 apart. Unlike the unit list, these cells get no click
	/// handlers, and none are recorded in _listCell.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		List<STraining.STTrainingUnit> _listData;
		List<CellTraining> _listCell = new List<CellTraining>();
		
		public EfficientAdapter()
		{
			
		}
		
		public void SetData(List<STraining.STTrainingUnit> listTraining)
		{
			_listCell.Clear();
			_listData = listTraining;
		}
		
		public List<CellTraining> GetCell() { return _listCell; }
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			return 6; // hardcoded
		}
		
		public override float getShuttleWidth()
		{
			return 113;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto =  ((GameObject)Resources.Load("Prefab/Scene/STraining/CellTrainingResult")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtView = (RectTransform) GameObject.Instantiate(rtProto);
			rtView.name = "c" + iShuttleIdx;
			return rtView;
		}
		
		/// <summary>
		/// Each recycled view is filled from the filtered list by position, and cleared with Out
		/// when it leaves.
		/// </summary>
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellTrainingResult cell = rtCell.GetComponent<CellTrainingResult>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellTrainingResult cell = rtCell.GetComponent<CellTrainingResult>();
			cell.Out();
			yield return null;
		}
		
		public override void OnCompleteDataSetChanged()
		{
			
		}
	}
}
