/*
 * Feeds recruit settings into a NUIShuttleAdapter list and builds its row views from the
 * CellRecruit prefab. SetData must run before the list asks for counts, because getCount and
 * getShuttleCount read the stored list directly. EnterShuttle binds a view to the entry at a list
 * position, and OutShuttle clears that view. The five purchase buttons and the unit-list button on
 * each view forward their clicks to the static SUnitRecruit._this.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class AdapterRecruit : NUIShuttleAdapter 
{
	// list
	List<GatyaSettingByteData.Param> _listData = null;

	public AdapterRecruit()
	{
	}

	public void SetData(List<GatyaSettingByteData.Param> listData)
	{
		_listData = listData;
	}
	
	public List<GatyaSettingByteData.Param> GetData()
	{
		return _listData;
	}

	public override int getCount()
	{
		return _listData.Count;
	}
	
	// 셔틀의 갯수
	public override int getShuttleCount()
	{
		// Caps the number of views at five: three settings give 3 views, and eight settings give
		// 5.
		return Mathf.Min(_listData.Count,5);
	}

	public override float getShuttleWidth()
	{
		return 500f;
	}
	
	public override RectTransform getPrefab(ref RectTransform rtProto)
	{
		if (null == rtProto)
		{
			// The prototype is loaded on the first call only and kept through the ref argument, so
			// later calls return the same instance.
			rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruit")).GetComponent<RectTransform>();
		}
		return rtProto;
	}
	
	// 셔틀 하나
	public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
	{
		RectTransform rtCell = GameObject.Instantiate(rtProto) as RectTransform;
		rtCell.name = "c" + iShuttleIdx;
		
		CellRecruit cell = rtCell.GetComponent<CellRecruit>();
		// Each lambda captures this cell, so a click passes the cell's own button. Indices 0 to 4
		// require _abtnType to hold at least five buttons.
		cell._abtnType[0].onClick.AddListener( ()=> { SUnitRecruit._this.OnClickGatya(cell._abtnType[0]); });
		cell._abtnType[1].onClick.AddListener( ()=> { SUnitRecruit._this.OnClickGatya(cell._abtnType[1]); });
		cell._abtnType[2].onClick.AddListener( ()=> { SUnitRecruit._this.OnClickGatya(cell._abtnType[2]); });
		cell._abtnType[3].onClick.AddListener( ()=> { SUnitRecruit._this.OnClickGatya(cell._abtnType[3]); });
		cell._abtnType[4].onClick.AddListener( ()=> { SUnitRecruit._this.OnClickGatya(cell._abtnType[4]); });
		cell._btnUnitList.onClick.AddListener( ()=> { SUnitRecruit._this.OnClickUnitList(cell.gameObject); });
		return rtCell;
	}
	
	// send data
	public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
	{
		CellRecruit cellRecruit = rtCell.GetComponent<CellRecruit>();
		// iPosition indexes _listData directly, so it must be below getCount().
		cellRecruit.Enter(_listData[iPosition], iPosition);
		yield return null;
	}

	public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) 
	{
		CellRecruit cellRecruit = rtCell.GetComponent<CellRecruit>();
		cellRecruit.Out();
		yield return null;
	}

	public override void OnCompleteDataSetChanged()
	{
		Debug.Log("OnCompleteDataSetChanged");
	}
}
