/*
 * Runs a slide-in sub-scene that lists five mission-composition categories, used to choose which
 * battle friends to request. PreStart takes the mission, builds the five entries, checks the one
 * matching FriendList's current composition and slides the frame in. The nested adapter feeds
 * those entries to recycled CellFriendMissionCategory cells. Clicking a cell moves the check to
 * it, maps its composition to a request value for the current episode type and asks ProtoHandler
 * for the friend list. It then stores the unmapped choice on FriendList and SSortie and closes.
 * FriendList._this and SSortie._this must exist before this scene starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Defines;

public class FriendCategoryList : NUIGameScene
{
	/// <summary>
	/// Set in Awake so the adapter's cells can reach the click handler.
	/// </summary>
	public static FriendCategoryList _this {get; protected set;}
	public GameObject _goImgFrame;
	public NUIListViewVertical _listView;
	public EfficientAdapter _adapter;
	List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// The currently checked entry. It starts as a blank object that matches no cell until SetList
	/// or a click replaces it.
	/// </summary>
	EfficientAdapter.STData _stLastCellData;
	STBaseMission _stBaseMission;

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	protected override void Awake()
	{
		Loading.ShowSpin();

		_this = this;
		base.Awake();
		_adapter = new EfficientAdapter();
		_listData = new List<EfficientAdapter.STData>();	
		_stLastCellData = new EfficientAdapter.STData();
		_adapter.SetScrollView(_listView);
		// The frame starts at y 440. TweenIn moves it to 25 and TweenOut moves it back to 440.
		AppUI.SetLocalPosition(_goImgFrame.transform, float.NaN, 440f, float.NaN);
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		// aoParam[0] must be an STBaseMission, or the cast throws.
		_stBaseMission = (STBaseMission)aoParam[0];
		SetList();
		TweenIn();
	}
	
	void SetList()
	{
		// The checked entry comes from FriendList's stored composition, not from the mission
		// passed in.
		E_MISSION_COMPOSITION eMissionComposition = FriendList._this._eMissionComposition;
		for(int i=0; i<5; ++i)
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.iIdx = i;
			
			// The cast binds before +1, so entries 0 to 2 take enum values 1 to 3 (i 0 gives value
			// 1). Entries 3 and 4 are fixed to daily and submission.
			if( i < 3 ) 
				stData.eMissionComposition = (E_MISSION_COMPOSITION)i+1;
			else if( i == 3 ) 
				stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_Daily;
			else if( i == 4 ) 
				stData.eMissionComposition = E_MISSION_COMPOSITION.eFor_SubMission;
			
			// If no entry matches, nothing is checked and the blank placeholder stays as the last
			// entry.
			if(eMissionComposition == stData.eMissionComposition)
			{
				stData.bChecked = true;
				_stLastCellData = stData;
			}
			_listData.Add(stData);
		}
		
		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);
	}
	
	public bool OnClickCellMissionCategory(RectTransform rt)
	{
		Loading.ShowSpin();
		// Unchecks the previous entry through its visible cell, matched by reference to the same
		// STData object.
		int iCellCount = _listView._rtContent.transform.childCount;
		for(int i=0; i<iCellCount; ++i)
		{
			Transform t = _listView._rtContent.transform.GetChild(i);
			CellFriendMissionCategory cell = t.GetComponent<CellFriendMissionCategory>();
			if(cell._stData == _stLastCellData)
			{
				cell._stData.bChecked = false;
				cell.SetColor(false);
			}
		}
		
		CellFriendMissionCategory cellMissionCategory = rt.GetComponent<CellFriendMissionCategory>();
		cellMissionCategory.SetColor(true);
		cellMissionCategory._stData.bChecked = true;
		_stLastCellData = cellMissionCategory._stData;
		
		
		// Keeps the chosen composition. The remapping below changes the entry only for the request
		// and is undone right after it.
		E_MISSION_COMPOSITION eMissionComposition = cellMissionCategory._stData.eMissionComposition;
		// The episode type narrows the value first. An event choice in a daily episode becomes
		// daily, and a new-story choice in a character-story episode becomes friend submission,
		// which the later steps leave as is.
		if(SSortie._this._stBaseMission.eEpisodeType == E_EPISODE_TYPE.DAILY)
		{
			if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_Event)
				cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_Daily;
		}
		else if(SSortie._this._stBaseMission.eEpisodeType == E_EPISODE_TYPE.CHARACTER_STORY)
		{		
			if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_NewStoryMission)
				cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_SubMission;
		}
		// Each remaining "For" value is then converted to its "Friend" counterpart.
		if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_NewStoryMission)
			cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_NewStoryMission;
		else if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_AlreadyClearMission)
			cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_AlreadyClearMission;
		
		if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_SubMission)
			cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_SubMission;
		
		if(cellMissionCategory._stData.eMissionComposition == E_MISSION_COMPOSITION.eFor_Event)
			cellMissionCategory._stData.eMissionComposition = E_MISSION_COMPOSITION.eFriend_Event;

			// The request is sent with the enum value cast to a byte.
			ProtoHandler._this.ReqGetBattleFriendList((byte)cellMissionCategory._stData.eMissionComposition);
		// Restores the unmapped value, which is what FriendList and SSortie store.
		cellMissionCategory._stData.eMissionComposition = eMissionComposition;
		FriendList._this._eMissionComposition = cellMissionCategory._stData.eMissionComposition;
		SSortie._this._eMissionComposition = cellMissionCategory._stData.eMissionComposition;

		OnClickBack();
		return true;
	}

	void TweenIn()
	{
		iTween.MoveTo(_goImgFrame, iTween.Hash("y", 25, "time", TWEEN_TIME));
		// The spinner shown in Awake is hidden once the slide-in time has passed.
		Invoke("HideSpine", TWEEN_TIME);
	}

	void TweenOut()
	{
		iTween.MoveTo(_goImgFrame, iTween.Hash("y", 440, "time", TWEEN_TIME));
	}
	
	void HideSpine()
	{
		Loading.HideSpin();
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		base.OnClickBack(bHardwareBackButton);
		TweenOut();
		// Hides the TransBG child at once while the frame slides out.
		transform.FindChild("TransBG").gameObject.SetActive(false);
	}

	/// <summary>
	/// Feeds the category entries to the vertical list, which recycles five cell views, each 95
	/// units tall.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{		
		List<STData> _listData = new List<STData>();
		
		public class STData
		{
			public int iIdx = 0;
			public bool bChecked = false;
			public E_MISSION_COMPOSITION eMissionComposition;
		}
		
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
		
		// RecyclerView가 Shuttle 방식일 경우 보여계 되는 뷰의 총 개수를 리턴한다.
		public override int getShuttleCount()
		{
			return 5;
		}
		
		// 아이템 하나의 폭 길이 value, ListView가 Horizontal일 경우 해당 Item의 가로 길이, Vertical일 경우에는 해당 Item의 높이 길이
		public override float getShuttleWidth()
		{
			return 95f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				// The prefab is loaded once and cached through the ref argument.
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SSortie/CellFriendMissionCategory")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = Instantiate(rtProto) as RectTransform;
			rt.name = "c" + iShuttleIdx;
			
			CellFriendMissionCategory cell = rt.GetComponent<CellFriendMissionCategory>();
			// Each recycled view gets the click handler once, when it is created. EnterShuttle
			// only refills its data.
			cell.AddListener(FriendCategoryList._this.OnClickCellMissionCategory);
			
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellFriendMissionCategory cell = rtCell.GetComponent<CellFriendMissionCategory>();
			// iPosition indexes the data list, so it must be below getCount.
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
}
