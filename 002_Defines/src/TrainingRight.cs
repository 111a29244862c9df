/*
 * Shows the owned units in a sortable, recycled list on the training screen. Init binds the
 * adapter and the sort frame to STraining's unit list. A sort toggle or NotifyList reorders that
 * shared list in place and redraws it. Cell clicks refresh the left slot buttons or open the unit
 * detail view over the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Defines;

public class TrainingRight : MonoBehaviour
{
	public static TrainingRight _this;
	
	public NUIListViewVertical _listview;
	public EfficientAdapter _adapter;
	
	[HideInInspector]
	public STraining.STTrainingUnit _stLastCellData;
	[HideInInspector]
	public bool _bTweenIn;

	List<STraining.STTrainingUnit> _listData;
	SortFrame _sortframe;

	/// <summary>
	/// The three bool comparisons are weighted so that a training difference (±10000) outweighs the
	/// used and full-level differences together (at most ±2000). Only the training term is negated.
	/// The sum is passed to CompareUnit with the two units.
	/// </summary>
	public class SortData : BaseSort, IComparer<STraining.STTrainingUnit>
	{
		public SortData(E_SORT_UNIT eSort)
		{
			_eSortUnit = eSort;
		}
		
		public int Compare(STraining.STTrainingUnit a2, STraining.STTrainingUnit b2)
		{
			STUnitData a = a2.stUnit;
			STUnitData b = b2.stUnit;

			int iBonusCheck = a2.bTraining.CompareTo(b2.bTraining) * -10000;
			iBonusCheck += a2.bUsed.CompareTo(b2.bUsed) * 1000;
			iBonusCheck += a2.IsFullLevel.CompareTo(b2.IsFullLevel) * 1000;
			return CompareUnit(a, b, iBonusCheck);
		}
	}
	
	E_SORT_UNIT _eSortIdx;
	
	/// <summary>
	/// Keeps a reference to STraining's list, so sorting here reorders that list too. Sets _this
	/// first, because adapter cells register their handlers through TrainingRight._this.
	/// </summary>
	public void Init(List<STraining.STTrainingUnit> listData)
	{
		_this = this;
		
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listview);
		
		_listData = listData;
		_eSortIdx = E_SORT_UNIT.OBTAIN;
		
		_sortframe = transform.FindChild("SortFrame").GetComponent<SortFrame>();
		_sortframe.AddListener(OnToggleSort, true);
		_bTweenIn = false;
	}
	
	public void NotifyList()
	{
		// Sorts with the current key, then rebinds the data and redraws the list.
		_listData.Sort(new SortData(_eSortIdx));
		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);
	}

	
	public void TweenIn()
	{
		// The flag makes repeated calls do nothing. The panel moves from y 650 to 0 in 0.8
		// seconds.
		if (_bTweenIn) return;
		_bTweenIn = true;
		AppUI.SetLocalPosition(transform, float.NaN, 650, float.NaN);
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
			"y", 650f,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.8f)
		              );
	}

	/// <summary>
	/// Clicking the current toggle does nothing. Otherwise the sort key is the last character of
	/// the toggle's name, so "Sort3" gives value 3; only one digit is read.
	/// </summary>
	public bool OnToggleSort(Toggle toggle)
	{
		if (_sortframe._toggleCur == toggle)
		{
			return true;
		}

		if (toggle.isOn)
		{
			_eSortIdx = (E_SORT_UNIT)(int.Parse(toggle.name.Substring(toggle.name.Length - 1)));
			_listData.Sort(new SortData(_eSortIdx));
			_adapter.SetData(_listData);
			_adapter.notifyDataSetChanged(true);
		}
		return true;
	}

	/// <summary>
	/// Marks the clicked cell and redraws the left slot buttons from STraining's slot list, then
	/// returns false.
	/// </summary>
	public bool OnClickCell(RectTransform rt)
	{
		CellTraining cell = rt.GetComponent<CellTraining>();
		cell.RedrawSelected();
		TrainingLeft._this.RightClicked();
		return false;
	}

	/// <summary>
	/// TweenOut(true) keeps the scene alive under the detail view, and STraining.ReturnStart tweens
	/// it back in.
	/// </summary>
	public bool OnClickUnitDetail(Defines.STUnitData stUnit)
	{
		Loading.ShowSpin();
		STraining._this.TweenOut(true);
		App.sceneManager.AddSubScene(STraining._this.gameObject, "UnitDetail/SUnitDetail", true, false, stUnit);
		return true;
	}

	/// <summary>
	/// Recycles eight views spaced 114 apart over the whole list, filling each by list position as
	/// it enters.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		List<STraining.STTrainingUnit> _listData;
		List<CellTraining> _listCell = new List<CellTraining>();

		public EfficientAdapter()
		{
			
		}

		/// <summary>
		/// Clears the recorded cells; getShuttleView records each new view it creates.
		/// </summary>
		public void SetData(List<STraining.STTrainingUnit> listData)
		{
			_listCell.Clear();
			_listData = listData;
		}
		
		public List<CellTraining> GetCell() { return _listCell; }
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			return 8; // hardcoded
		}
		
		public override float getShuttleWidth()
		{
			return 114;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loads the prototype once and keeps it through the ref parameter for later calls.
			if (null == rtProto)
			{
				rtProto =  ((GameObject)Resources.Load("Prefab/Scene/STraining/CellTraining")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtView = (RectTransform) GameObject.Instantiate(rtProto);
			rtView.name = "c" + iShuttleIdx;
			CellTraining cell = rtView.GetComponent<CellTraining>();
			cell.AddListener(TrainingRight._this.OnClickCell);
			cell.AddListenerDetail(TrainingRight._this.OnClickUnitDetail);
			_listCell.Add(cell);
			return rtView;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellTraining cell = rtCell.GetComponent<CellTraining>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellTraining cell = rtCell.GetComponent<CellTraining>();
			cell.Out();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			
		}
	}
}
