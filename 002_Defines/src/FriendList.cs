/*
 * Runs the sortie's friend-selection list. PreStart receives the battle friends and the mission
 * and wraps each non-null friend in an STData entry. It flags the friend whose Suid matches
 * SSortie's current pick and moves it to the top, then shows the list with a mission-composition
 * label. That composition is derived from the mission type and clear state. The category button
 * opens FriendCategoryList, which writes a new composition back, and RedrawCell rebuilds entries
 * from SSortie's stored list. Clicking a friend records its Suid on SSortie and returns with that
 * friend. Back and gray clicks save the scroll position first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Defines;

public class FriendList : NUIBaseScene
{
	/// <summary>
	/// Set in Awake so the adapter and FriendCategoryList can reach this scene.
	/// </summary>
	public static FriendList _this;
	public NUIListViewVertical _listView;
	public EfficientAdapter _adapter;
	List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// Starts as an empty placeholder so OnClickCell can read it before any click.
	/// </summary>
	EfficientAdapter.STData _stLastCellData;
	public GameObject _goList;
	public GameObject _goFriendCategory;
	STBaseMission _stBaseMission;

	public Text _txtMissionCompoisition;
	/// <summary>
	/// The current composition. PreStart derives it and FriendCategoryList overwrites it.
	/// </summary>
	public E_MISSION_COMPOSITION _eMissionComposition;

	public override bool OnPreDestroy()
	{
		// Tween OUT
		TweenOut();
		// Starts the scale-out, schedules OnDestroy after TWEEN_TIME, and returns false to the
		// caller.
		Invoke("OnDestroy", TWEEN_TIME);
		
		return false;
	}

	protected override void Awake()
	{
		_this = this;
		_listData = new List<EfficientAdapter.STData>();
		_stLastCellData = new EfficientAdapter.STData();
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
		// The list starts scaled to zero on x and y. TweenIn grows it to 1.
		AppUI.SetLocalScale(_goList.transform, 0f, 0f, float.NaN);
	}

	public override void PreStart(object[] aoParam)
	{
		List<STBattleFriendData> listBattleFriends = null;
		if (null != aoParam && aoParam.Length > 0)
		{
			listBattleFriends = (List<STBattleFriendData>)aoParam[0];
			// aoParam[1] is read whenever aoParam has any element, so callers pass both the
			// friends and the mission.
			_stBaseMission = (STBaseMission)aoParam[1];
			int iBattleFriendNum = listBattleFriends.Count;
			{
				for(int i = 0; i < iBattleFriendNum; ++i)
				{
					EfficientAdapter.STData stData = new EfficientAdapter.STData();
					
					if(listBattleFriends[i] != null)
					{
						stData.stBattleFriend = listBattleFriends[i];
					}
					else
					{
						// Null friends are logged and skipped, so the list can be shorter than the
						// input.
						Debug.LogError(string.Format("ListBattleFriend[{0}]", i) + "was null");
						continue;
					}
					
					// Marks the friend already chosen for this sortie.
					if(stData.stBattleFriend.lSuid == SSortie._this._lFriendSuid)
					{
						stData.bUsed = true;
					}
					
					_listData.Add(stData);
				}
				
				// Moves the first entry with the chosen Suid to index 0. The break stops the scan
				// because the list has just been modified.
				for(int i = 0; i < _listData.Count; ++i)
				{	
					EfficientAdapter.STData data = _listData[i];
					if(data.stBattleFriend.lSuid == SSortie._this._lFriendSuid)
					{
						_listData.Remove(data);
						_listData.Insert(0, data);
						break;
					}
				}
				
				
				_adapter.SetData(_listData);
				
				_adapter.notifyDataSetChanged(true);
			}
		}
		else
		{
			Debug.LogError("Battle friends list was null");
		}
		// This runs even when no friends were passed, so the label is always set.
		E_MISSION_COMPOSITION eMissionComposition_ = GetCurrentMissionCompoisition();
		_eMissionComposition = eMissionComposition_;

		// The label text id is 2700 plus the enum value, so value 3 reads 2703. Daily uses its own
		// text, 2761, instead.
		AppUI.SetText(_txtMissionCompoisition, TextManager.Get(2701 + (int)eMissionComposition_ - 1, TextManager.E_TYPE.TEXT));
		if(eMissionComposition_ == E_MISSION_COMPOSITION.eFriend_Daily)
		{
			AppUI.SetText(_txtMissionCompoisition, TextManager.Get(2761, TextManager.E_TYPE.TEXT));
		}

		Loading.HideSpin();
		TweenIn();
	}

	private void WaitEnter()
	{
		Vector2 vec2Cutain = SharedData.GetLastListViewContentsPos();
		// Moves the content to the saved position only when its current y is lower than the saved
		// y.
		if(_listView._rtContent.localPosition.y < vec2Cutain.y)
		{
			AppUI.SetLocalPosition(_listView._rtContent, vec2Cutain.x, vec2Cutain.y);
		}
	}

	public void RedrawCell()
	{
		// Unlike PreStart, the rebuild neither sets bUsed nor moves the chosen friend to the top.
		_listData.Clear();

		List<STBattleFriendData> listBattleFriends = null;
		listBattleFriends = SSortie._this._listBattleFriends;
		int iBattleFriendNum = listBattleFriends.Count;
		
		for(int i = 0; i < iBattleFriendNum; ++i)
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			
			if(listBattleFriends[i] != null)
			{
				stData.stBattleFriend = listBattleFriends[i];
			}
			else
			{
				Debug.LogError(string.Format("ListBattleFriend[{0}]", i) + "was null");
				continue;
			}
			
			_listData.Add(stData);
		}
		
		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);
		
		E_MISSION_COMPOSITION eMissionComposition_ = _eMissionComposition;
		AppUI.SetText(_txtMissionCompoisition, TextManager.Get(2701 + (int)eMissionComposition_ - 1, TextManager.E_TYPE.TEXT));
		if(eMissionComposition_ == E_MISSION_COMPOSITION.eFriend_Daily)
		{
			AppUI.SetText(_txtMissionCompoisition, TextManager.Get(2761, TextManager.E_TYPE.TEXT));
		}
	}

	E_MISSION_COMPOSITION GetCurrentMissionCompoisition()
	{
		// Stays eNone for any mission type not handled below.
		E_MISSION_COMPOSITION eMissionComposition = E_MISSION_COMPOSITION.eNone;

		switch(SMission._eMission)
		{
		case E_MISSION.STORY:
		{
			STStoryMission stMission = (STStoryMission)_stBaseMission;
			// The clear state is indexed by the current difficulty and picks the already-cleared
			// or new-story composition.
			bool bIsClear = stMission.listClearState[SharedData.iDifficultyCurrentmission];
			eMissionComposition = bIsClear ? E_MISSION_COMPOSITION.eFor_AlreadyClearMission : E_MISSION_COMPOSITION.eFor_NewStoryMission;
		}
			break;
		case E_MISSION.CHARACTER_STORY:
			eMissionComposition = E_MISSION_COMPOSITION.eFor_SubMission;
			break;
		case E_MISSION.EVENT:
			// Event episodes read the episode type from SSortie's mission, not from the one passed
			// to this scene.
			E_EPISODE_TYPE eEpisodeType = SSortie._this._stBaseMission.eEpisodeType;
			if( eEpisodeType == E_EPISODE_TYPE.DAILY ) eMissionComposition = E_MISSION_COMPOSITION.eFriend_Daily;
			else eMissionComposition = E_MISSION_COMPOSITION.eFor_Event;
			break;
		}
		return eMissionComposition;
	}

	public void TweenIn()
	{
		iTween.ScaleTo(_goList, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME));
	}

	public void TweenOut()
	{
		iTween.ScaleTo(_goList, iTween.Hash("x", 0, "y", 0, "time", TWEEN_TIME));
	}

	public void OnClickMissionCategory()
	{
		App.sceneManager.AddSubScene(gameObject, "SSortie/FriendCategoryList", true, false, _stBaseMission);
	}

	public void OnClickGray()
	{
		Loading.ShowSpin();

		// Saves the scroll position that WaitEnter reads back.
		SharedData.SetLastListViewContentsPos(_listView._rtContent.localPosition.x, _listView._rtContent.localPosition.y);
		App.sceneManager.BackScene(false);
	}

	public bool OnClickCell(RectTransform rt)
	{
		Loading.ShowSpin();

		// Clears the previous selection's flag, then repaints its visible cell, matched by the
		// friend object reference.
		if(_stLastCellData != null)
		{
			_stLastCellData.bChecked = false;
		}

		int iCellCount = _listView._rtContent.childCount;
		for(int i=0; i<iCellCount; ++i)
		{
			Transform t = _listView._rtContent.GetChild(i);
			CellFriends cell = t.GetComponent<CellFriends>();
			if(cell._stData.stBattleFriend == _stLastCellData.stBattleFriend)
			{
				cell.SetColor(cell._stData.bChecked);
			}
		}
		
		CellFriends cellFriend = rt.GetComponent<CellFriends>();
		// Toggles this entry's flag and takes it as the new last selection.
		cellFriend._stData.bChecked = !cellFriend._stData.bChecked;
		cellFriend.SetColor(cellFriend._stData.bChecked);
		_stLastCellData = cellFriend._stData;
		
		if(null != SSortie._this)
			SSortie._this._lFriendSuid = cellFriend._stData.stBattleFriend.lSuid;

		// Returns to the previous scene, passing the chosen friend.
		App.sceneManager.BackScene(true, cellFriend._stData.stBattleFriend);
		return true;
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		SharedData.SetLastListViewContentsPos(_listView._rtContent.localPosition.x, _listView._rtContent.localPosition.y);
		App.sceneManager.BackScene();
	}

	/// <summary>
	/// Orders entries with bUsed before those without. Two unused entries compare equal.
	/// </summary>
	public class SortFriend : IComparer<EfficientAdapter.STData>
	{
		public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
		{
			if(a.bUsed == true && b.bUsed == true) return 1;
			if(a.bUsed == true) return -1;
			if(b.bUsed == true) return 1;
			return 0;
		}
	}

	/// <summary>
	/// Feeds friend entries to the vertical list, which recycles five cell views, each 101 units
	/// tall. Each view gets the select and detail handlers once, when it is created.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{		
		[Serializable]
		public class STData
		{
			public bool bChecked = false;
			public bool bUsed = false;
			public STBattleFriendData stBattleFriend;

		}
		
		List<STData> _listData = new List<STData>();
		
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
			return 101f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SSortie/CellFriends")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = Instantiate(rtProto) as RectTransform;
			rt.name = "c" + iShuttleIdx;
			
			CellFriends cell = rt.GetComponent<CellFriends>();
			cell.AddListener(FriendList._this.OnClickCell);
			cell.AddListenerDetail(SSortie._this.OnClickDetail);
			
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellFriends cell = rtCell.GetComponent<CellFriends>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellFriends cell = rtCell.GetComponent<CellFriends>();
			// Unlike the category list, cells here are told through Out when they leave view.
			cell.Out();
			yield return null;
		}
		public override void OnCompleteDataSetChanged()
		{
			
		}		
	}
}
