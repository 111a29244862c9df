using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Defines;

/// <summary>
/// List adapter of the mission screens (SMission, SMission2, SMissionSub). It shows chapters
/// (CellMission1), missions (CellMission2), raid missions (CellRaidMission) or event banners
/// (CellEventBannerList) or event entries (CellDailyMission), whichever SetData got last. Each cell is named "c" + its data position,
/// the index the screens' click handlers read back from the name.
/// </summary>
public class MissionCoordinateAdapter : NUIShuttleAdapter
{
	private enum E_CELL
	{
		CHAPTER,
		MISSION,
		RAID,
		EVENT_BANNER,
		EVENT,
	}

	private E_CELL _eCell = E_CELL.CHAPTER;
	private bool _bCellChanged = true;
	private E_MISSION_SCENE_TYPE _eSceneType = E_MISSION_SCENE_TYPE.ACT;

	private List<STChapter> _listChapter = new List<STChapter>();
	private List<STBaseMission> _listMission = new List<STBaseMission>();
	private List<SMission.STEventBannerData> _listBanner = new List<SMission.STEventBannerData>();

	public MissionCoordinateAdapter()
	{
	}

	public void SetData(List<STChapter> listData, E_MISSION_SCENE_TYPE eSceneType)
	{
		_listChapter = listData;
		SetCell(E_CELL.CHAPTER, eSceneType);
	}

	/// <summary>
	/// A list of raid missions shows raid cells; an event list (the daily and fever entries as its two
	/// leading nulls, daily and event missions) shows daily cells; any other mission list shows mission cells.
	/// </summary>
	public void SetData(List<STBaseMission> listData, E_MISSION_SCENE_TYPE eSceneType)
	{
		_listMission = listData;
		E_CELL eCell = E_CELL.MISSION;
		if (0 < listData.Count && listData[0] is STRaidMission)
			eCell = E_CELL.RAID;
		else if (0 < listData.Count && (null == listData[0] || listData[0] is STDailyMission || listData[0] is STEventMission))
			eCell = E_CELL.EVENT;
		SetCell(eCell, eSceneType);
	}

	public void SetData(List<SMission.STEventBannerData> listData, E_MISSION_SCENE_TYPE eSceneType)
	{
		_listBanner = listData;
		SetCell(E_CELL.EVENT_BANNER, eSceneType);
	}

	private void SetCell(E_CELL eCell, E_MISSION_SCENE_TYPE eSceneType)
	{
		if (_eCell != eCell)
			_bCellChanged = true;
		_eCell = eCell;
		_eSceneType = eSceneType;
	}

	public override int getCount()
	{
		switch (_eCell)
		{
			case E_CELL.CHAPTER: return _listChapter.Count;
			case E_CELL.EVENT_BANNER: return _listBanner.Count;
			default: return _listMission.Count;
		}
	}

	public override int getShuttleCount()
	{
		return 10;
	}

	public override float getShuttleWidth()
	{
		return (E_CELL.EVENT_BANNER == _eCell || E_CELL.RAID == _eCell) ? 147f : 100f;
	}

	/// <summary>
	/// The cached prototype is replaced when the kind of cell changed since it was loaded.
	/// </summary>
	public override RectTransform getPrefab(ref RectTransform rtProto)
	{
		if (null == rtProto || _bCellChanged)
		{
			string strCell;
			switch (_eCell)
			{
				case E_CELL.CHAPTER: strCell = "CellMission1"; break;
				case E_CELL.RAID: strCell = "CellRaidMission"; break;
				case E_CELL.EVENT_BANNER: strCell = "CellEventBannerList"; break;
				case E_CELL.EVENT: strCell = "CellDailyMission"; break;
				default: strCell = "CellMission2"; break;
			}
			rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/" + strCell)).GetComponent<RectTransform>();
			_bCellChanged = false;
		}
		return rtProto;
	}

	public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
	{
		RectTransform rtCell = Object.Instantiate(rtProto) as RectTransform;
		rtCell.name = "c" + iShuttleIdx;

		Button btn = rtCell.GetComponent<Button>();
		if (null != btn)
			btn.onClick.AddListener(() => { OnClickCell(rtCell); });

		CellMission2 cellMission = rtCell.GetComponent<CellMission2>();
		if (null != cellMission && null != cellMission._imgCheckbox)
		{
			Button btnCheck = cellMission._imgCheckbox.GetComponent<Button>();
			if (null != btnCheck)
				btnCheck.onClick.AddListener(() => { OnClickCheckBox(rtCell); });
		}

		return rtCell;
	}

	/// <summary>
	/// The screen that owns the list view gets the tap.
	/// </summary>
	private void OnClickCell(RectTransform rtCell)
	{
		if (E_CELL.EVENT == _eCell)
			SMission._this.OnClickCell(rtCell);
		else if (null != _listView.GetComponentInParent<SMissionSub>())
		{
			int iIdx = int.Parse(System.Text.RegularExpressions.Regex.Replace(rtCell.name, "[^0-9]", string.Empty));
			SMissionSub._this.OnClickCellChange(iIdx);
		}
		else if (null != _listView.GetComponentInParent<SMission2>())
			SMission2._this.OnClickCell(rtCell);
		else
			SMission._this.OnClickCell(rtCell);
	}

	private void OnClickCheckBox(RectTransform rtCell)
	{
		if (null != _listView.GetComponentInParent<SMissionSub>())
			SMissionSub._this.OnClickCheckBox(rtCell);
		else if (null != _listView.GetComponentInParent<SMission2>())
			SMission2._this.OnClickCheckBox(rtCell);
	}

	public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
	{
		rtCell.name = "c" + iPosition;

		switch (_eCell)
		{
			case E_CELL.CHAPTER:
				rtCell.GetComponent<CellMission1>().Enter(_listChapter[iPosition]);
				break;
			case E_CELL.MISSION:
				rtCell.GetComponent<CellMission2>().Enter(_listMission[iPosition], iPosition);
				break;
			case E_CELL.RAID:
				rtCell.GetComponent<CellRaidMission>().Enter((STRaidMission)_listMission[iPosition], iPosition);
				break;
			case E_CELL.EVENT_BANNER:
				rtCell.GetComponent<CellEventBannerList>().Enter(_listBanner[iPosition]);
				break;
			case E_CELL.EVENT:
				rtCell.GetComponent<CellDailyMission>().Enter(_listMission[iPosition], iPosition);
				break;
		}
		yield return null;
	}

	public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
	{
		CellRaidMission cellRaid = rtCell.GetComponent<CellRaidMission>();
		if (null != cellRaid)
			cellRaid.Out();
		yield return null;
	}

	public override void OnCompleteDataSetChanged()
	{
	}
}
