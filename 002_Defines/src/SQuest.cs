/*
 * Drives a three-tab list screen: tab 1 shows quests, tab 0 shows achievements fetched with list
 * type 1, and tab 2 shows achievements fetched with type 2. PreStart parks the side panels off
 * screen and builds a recycling adapter. A coroutine then waits for patching to finish, labels the
 * tabs and asks the server for data. The Res methods merge server state into locally looked-up
 * params, sort them, hand the chosen list to the adapter and slide the panels in. Cell clicks
 * either claim a reward or open a detail popup, and reward responses update the lists, shared
 * player data and the top bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Obsanor;

public class SQuest : NUIBaseScene
{
	/// <summary>
	/// Which of the two list kinds the adapter is bound to; it decides the row count, the cell
	/// prefab and the click handler each cell gets.
	/// </summary>
	private enum E_STATE : int
	{
		ARCHIEVE,
		QUEST
	}
	
	/// <summary>
	/// Set in Awake so the adapter's cells can route clicks back to this screen; a later Awake
	/// overwrites it.
	/// </summary>
	public static SQuest _this;
	public GameObject _goBG;
	public NUIListViewVertical _listview;
	
	/// <summary>
	/// Created in PreStart and shared by all three tabs, which rebind it with SetQuest or
	/// SetAchieve before each refresh.
	/// </summary>
	EfficientAdapter _adapter;
	public BoxNameAndFuel _boxNameAndFuel;
	public GameObject _goLeft;
	public GameObject _goRight;
	public BaseTopbar _topbar;
	public Text _textListTitle;
	/// <summary>
	/// Filled by ResQuestList; OnToggle treats an empty list as not yet loaded and asks the server
	/// again.
	/// </summary>
	List<QuestByteData.Param> _listQuest;
	/// <summary>
	/// Achievements for tab 0; an entry whose reward is claimed is removed from here in
	/// ResAchievementReward.
	/// </summary>
	List<AchievementByteData.Param> _listAchieve;
	/// <summary>
	/// Achievements for tab 2; a newly claimed entry is appended only after this tab has been
	/// loaded once.
	/// </summary>
	List<AchievementByteData.Param> _listAchieveComplete;
	/// <summary>
	/// Text 16206, cached in CoPreStart2 and used as the prefix of the quest title and the tab 2
	/// title.
	/// </summary>
	string _str16206;
	
	/// <summary>
	/// Counts COMPLETED entries as ResQuestList adds them and is shown as the numerator of the
	/// quest title, e.g. 3 of 12 shows the prefix plus " 3/12".
	/// </summary>
	int _iQuestCompleteCount = 0;
	/// <summary>
	/// Set only when the tab 0 response arrives, not when the request is sent, so switching back
	/// before the reply requests again.
	/// </summary>
	bool _bReqAchieve = false;
	bool _bReqAchieveComplete = false;
	/// <summary>
	/// Last tab switched on; turning the same tab on again returns at once.
	/// </summary>
	Toggle _toggleLast;
	/// <summary>
	/// Tab index parsed from the active toggle's name; ResAchievementList reads it to decide which
	/// achievement list a response belongs to.
	/// </summary>
	int _iToggle;
	
	protected override void Awake()
	{
		_this = this;
		
		base.Awake();
		
		_listQuest = new List<QuestByteData.Param>();
		_listAchieve = new List<AchievementByteData.Param>();
		_listAchieveComplete = new List<AchievementByteData.Param>();
	}

	/// <summary>
	/// Called when a sub scene closes; for GoToShop the first parameter must be a bool, and true
	/// switches to the shop scene.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
		case "GoToShop" :
			bool bShop = (bool)aParam[0];
			if (bShop)
			{
				App.sceneManager.ChangeScene("SShop", false);
			}
			break;
		}
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		
		AppUI.SetBG(name, _goBG);
		
		// Panels start off screen at x -346 and 1250 so TweenIn can slide them to 0 and 560.
		AppUI.SetLocalPosition(_goLeft.transform, -346.0f);
		AppUI.SetLocalPosition(_goRight.transform, 1250.0f);
		
		// The adapter must exist before any response arrives, since every Res method pushes data
		// into it.
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listview);
		
		StartCoroutine(CoPreStart2(aoParam));
	}
	
	System.Collections.IEnumerator CoPreStart2(object[] aoParam)
	{
		// Polls every 0.01 seconds; nothing below runs until GamePatchManager reports patching
		// complete.
		while (GamePatchManager._bComplete == false)
		{
			yield return new WaitForSeconds(0.01f);
		}
		
		SoundOutputManager.PlayBGM(name);
		
		// Tabs are found by child name under ToggleGroup: Tog0 gets text 16205, Tog1 16204 and
		// Tog2 16215.
		Transform trTG = GameObject.Find("ToggleGroup").transform;
		AppUI.SetText(trTG.FindChild("Tog0/Text").GetComponent<Text>(), TextManager.Get(16205, TextManager.E_TYPE.TEXT));
		AppUI.SetText(trTG.FindChild("Tog1/Text").GetComponent<Text>(), TextManager.Get(16204, TextManager.E_TYPE.TEXT));
		AppUI.SetText(trTG.FindChild("Tog2/Text").GetComponent<Text>(), TextManager.Get(16215, TextManager.E_TYPE.TEXT));
		
		_str16206 = TextManager.Get(16206, TextManager.E_TYPE.TEXT).strText;
		
		_boxNameAndFuel._goParent = gameObject;
		_boxNameAndFuel.SetUI(SharedData.stPlayer);
		_boxNameAndFuel.SetUIFuel(SharedData.stFuel);
		
		// Only a Notice parameter with tutorial bit 21 set may open a given tab; every other path,
		// including null or empty parameters, requests the quest list.
		if (aoParam != null)
		{
			if (0 < aoParam.Length)
			{
				// url param
				string strUrl = (string)aoParam[0];
				int iBitCheck = 21;
				bool bBitCheck = SharedData.stPlayer.abitTutorialBitCheck.Get(iBitCheck);
				if (strUrl.CompareTo("Notice") == 0 && bBitCheck == true)
				{
					// aoParam[1] must be an int tab index. Tab 1 just loads quests; for any other
					// index, turning that toggle on raises its value-changed event, and no quest
					// request is sent from here.
					int iToggle = (int)aoParam[1];
					if (1 == iToggle)
					{
						ProtoHandler._this.ReqQuestList();
					}
					else
					{
						Toggle toggle = _goRight.transform.FindChild(string.Format("BG/ToggleGroup/Tog{0}", iToggle)).GetComponent<Toggle>();
						toggle.isOn = true;
					}
				}
				else
				{
					ProtoHandler._this.ReqQuestList();
				}
			}
			else
			{
				ProtoHandler._this.ReqQuestList();
			}
		}
		else
		{
			ProtoHandler._this.ReqQuestList();
		}
	}
	
	/// <summary>
	/// Receives both the tab turning off and the tab turning on. A tab whose data is loaded is
	/// shown at once; otherwise a request goes out and the spinner stays up.
	/// </summary>
	public void OnToggle(Toggle toggle)
	{
		bool bReq = false;
		if (toggle.isOn == true)
		{
			Debug.Log("OnToggle " + toggle.name);
			if (_toggleLast == toggle) return;
			
			// Strips everything but digits and dots from the name, so "Tog2" becomes "2" and
			// parses as 2.
			_iToggle = int.Parse(System.Text.RegularExpressions.Regex.Replace(toggle.name, "[^0-9.]", ""));
			switch (_iToggle)
			{
			case 1 : // 퀘스트
				// An empty list counts as not loaded; ResQuestList will fill it and show it.
				if (_listQuest.Count == 0)
				{
					bReq = true;
					Loading.ShowSpin();
					ProtoHandler._this.ReqQuestList();
				}
				else
				{
					_adapter.SetQuest(_listQuest);
					_adapter.notifyDataSetChanged(true);
					AppUI.SetText(_textListTitle, string.Format("{0} {1}/{2}", _str16206, _iQuestCompleteCount, _listQuest.Count));
				}
				break;
			case 0 : // 업적
				if (_bReqAchieve == false)
				{
					Loading.ShowSpin();
					bReq = true;
					// Type 1 fetches the tab 0 list; ResAchievementList routes the answer by
					// _iToggle, which is 0 at this point.
					ProtoHandler._this.ReqAchievementList(1);
				}
				else
				{
					_adapter.SetAchieve(_listAchieve);
					_adapter.notifyDataSetChanged(true);
					AppUI.SetText(_textListTitle, string.Format("{0} {1}", TextManager.Get(16205, TextManager.E_TYPE.TEXT).strText, _listAchieve.Count));
				}
				break;
			case 2 : // 달성
				if (_bReqAchieveComplete == false)
				{
					Loading.ShowSpin();
					bReq = true;
					// Type 2 fetches the tab 2 list; the answer lands in _listAchieveComplete
					// while _iToggle stays 2.
					ProtoHandler._this.ReqAchievementList(2);
				}
				else
				{
					_adapter.SetAchieve(_listAchieveComplete);
					_adapter.notifyDataSetChanged(true);
					AppUI.SetText(_textListTitle, string.Format("{0} {1}", _str16206, _listAchieveComplete.Count));
				}
				break;
			}
			
			_toggleLast = toggle;
		}
		
		// Runs on both on and off events. The spinner shown above for a request stays up until
		// the response handler shows the list.
		if (bReq == false) Loading.HideSpin();
	}
	
	/// <summary>
	/// Click handler the adapter wires to every quest cell. A COMPLETED quest has its reward
	/// claimed, with the answer coming back to ResQuestReward. Any other state opens PopupQuest
	/// with the rewards as alternating name and count strings. It always returns false.
	/// </summary>
	public bool OnClickCellQuest(RectTransform rt)
	{
		CellQuest cellquest = rt.GetComponent<CellQuest>();
		if (cellquest._stQuest.eQuestState == QuestState.COMPLETED)
		{
			Loading.ShowSpin();
			ProtoHandler._this.ReqQuestReward(cellquest._stQuest.iQuestId);
		}
		else
		{
			string strObjectName = string.Empty;
			List<string> listParam = new List<string>();
			for (int i = 0, iLoop = cellquest._stQuest.listReward.Count; i < iLoop; ++i)
			{
				ObjectData stTemp = cellquest._stQuest.listReward[i];
				SharedData.GetObjectName((Defines.E_OBJECT_KIND)stTemp.ObjectKind, stTemp.ObjectId, out strObjectName);
				
				listParam.Add(strObjectName);
				// The "n0" format adds group separators and drops decimals, e.g. 12000 becomes
				// "12,000" under an English culture.
				listParam.Add(stTemp.ObjectCount.ToString("n0"));
			}

			App.sceneManager.AddSubScene(gameObject, "SQuest/PopupQuest", true, false, listParam);
		}
		
		return false;
	}

	/// <summary>
	/// Same pattern for achievements, but only the first reward is shown, so listReward must hold
	/// at least one entry; the popup also gets strText3 of the achievement's ACHIEVE text.
	/// </summary>
	public bool OnClickCellAchieve(RectTransform rt)
	{
		CellAchieve cellquest = rt.GetComponent<CellAchieve>();
		if (cellquest._stAchieve.eAchievementState == AchievementState.COMPLETED)
		{
			Loading.ShowSpin();
			ProtoHandler._this.ReqAchievementReward(cellquest._stAchieve.iAchievementId);
		}
		else
		{
			string strObjectName = string.Empty;
			List<string> listParam = new List<string>();
			
			ObjectData stTemp = cellquest._stAchieve.listReward[0];
			SharedData.GetObjectName((Defines.E_OBJECT_KIND)stTemp.ObjectKind, stTemp.ObjectId, out strObjectName);
			
			listParam.Add(strObjectName);
			listParam.Add(stTemp.ObjectCount.ToString("n0"));
			
			TextManager.Data data = TextManager.Get(cellquest._stAchieve.iAchievementId, TextManager.E_TYPE.ACHIEVE);
			App.sceneManager.AddSubScene(gameObject, "SQuest/PopupAchieve", true, false, listParam, data.strText3);
		}
		
		return false;
	}
	
	/// <summary>
	/// Fades the background to white and slides both panels from their PreStart positions to x 0
	/// and 560 over 0.6 seconds; both list responses call it, even when they carry no data.
	/// </summary>
	void TweenIn()
	{
		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1.0f));
		iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f));
		iTween.MoveTo(_goRight, iTween.Hash("x", 560, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f));
		_topbar.TweenIn();
	}
	
	void TweenOut()
	{
		Invoke("OnDestroy", 1.0f);
	}

	public void ResQuestList(QuestListRes res)
	{
		Debug.LogGreen("ResQuestList");
		if ((null != res) && (null != res.QuestList))
		{
			for (int i = 0, iLoop = res.QuestList.Count; i < iLoop; ++i)
			{
				QuestData stTemp = res.QuestList[i];
				// The server supplies only state, required count and date; every other field comes
				// from the locally looked-up param.
				QuestByteData.Param param = QuestByteManager.Get(res.QuestList[i].QuestId);
				param.eQuestState = stTemp.QuestState;
				param.iRequireCount = stTemp.RequireCount;
				param.dtEndDate = stTemp.Date;
				
				if (stTemp.QuestState == QuestState.COMPLETED) ++_iQuestCompleteCount;
				_listQuest.Add(param);
			}
			
			// Ranks COMPLETED first, then INCOMPLETE, then COMPLETE; any other state gets rank 0
			// and sorts ahead of all three. Ties go by ascending id. E.g. COMPLETED id 9 against
			// INCOMPLETE id 2 gives 1 - 2 = -1, so id 9 comes first.
			_listQuest.Sort(delegate(QuestByteData.Param prev, QuestByteData.Param next)
			{
				int iPrevOder = 0;
				int iNextOder = 0;
				switch (prev.eQuestState)
				{
				case QuestState.COMPLETED : iPrevOder = 1; break;
				case QuestState.INCOMPLETE : iPrevOder = 2; break;
				case QuestState.COMPLETE : iPrevOder = 3; break;
				}
				switch (next.eQuestState)
				{
				case QuestState.COMPLETED : iNextOder = 1; break;
				case QuestState.INCOMPLETE : iNextOder = 2; break;
				case QuestState.COMPLETE : iNextOder = 3; break;
				}
				int iResult = iPrevOder - iNextOder;
				if (iResult != 0) return iResult;
				return (prev.iQuestId - next.iQuestId);
			});
			
			_adapter.SetQuest(_listQuest);
			_adapter.notifyDataSetChanged(true);
			AppUI.SetText(_textListTitle, string.Format("{0} {1}/{2}", _str16206, _iQuestCompleteCount, _listQuest.Count));
		}
		
		TweenIn();
	}
	
	/// <summary>
	/// Answer to a claim sent from OnClickCellQuest; a null response only hides the spinner.
	/// </summary>
	public void ResQuestReward(QuestRewardRes res)
	{
		if (null == res) Loading.HideSpin();
		if (null != res)
		{
			QuestByteData.Param param = QuestByteManager.Get(res.Quest.QuestId);
			param.dtEndDate = res.Quest.Date;
			param.eQuestState = res.Quest.QuestState;
			param.iRequireCount = res.Quest.RequireCount;
			
			// The granted rewards replace the param's reward list, which the popup below and later
			// clicks read.
			if (0 < param.listReward.Count) param.listReward.Clear();
			for (int i = 0, iLoop = res.QuestRewards.Count; i < iLoop; ++i)
			{
				ObjectData stObjectData = new ObjectData();
				stObjectData.ObjectId = res.QuestRewards[i].ObjectId;
				stObjectData.ObjectCount = res.QuestRewards[i].ObjectCount;
				stObjectData.ObjectKind = res.QuestRewards[i].ObjectKind;
				stObjectData.ObjectParam = res.QuestRewards[i].ObjectParam;
				
				param.listReward.Add(stObjectData);
			}
			
			// The list entry with the same id takes every field of the param, and the reward popup
			// opens once for it.
			for (int i = 0, iLoop = _listQuest.Count; i < iLoop; ++i)
			{
				QuestByteData.Param stTemp = _listQuest[i];
				if (stTemp.iQuestId == param.iQuestId)
				{
					stTemp.dtEndDate = param.dtEndDate;
					stTemp.iQuestCount = param.iQuestCount;
					stTemp.eQuestCategory = param.eQuestCategory;
					stTemp.iQuestId = param.iQuestId;
					stTemp.eQuestState = param.eQuestState;
					stTemp.iQuestTarget = param.iQuestTarget;
					stTemp.iRequireCount = param.iRequireCount;
					stTemp.iStrMessageId = param.iStrMessageId;
					stTemp.listReward = param.listReward;

					string strTemp = string.Empty;
					// Exactly two rewards select the PopupQuestReward2 prefab; any other count
					// uses PopupQuestReward.
					if (2 == stTemp.listReward.Count)
					{
						strTemp = "2";
					}

					App.sceneManager.AddSubScene(gameObject, string.Format("SQuest/PopupQuestReward{0}", strTemp), true, false, 
					                             stTemp.strIconId, stTemp.listReward, "quest");
					break;
				}
			}
			
			// Each granted reward is applied to shared player data before the top bar redraws from
			// it.
			for (int i = 0; i < res.QuestRewards.Count; ++i)
			{
				RewardObjectData st = res.QuestRewards[i];
				SharedData.SetProperty(st);
			}
			_topbar.SetProperty();
			
			// Resorted with the same ranking as in ResQuestList, since the claimed quest's state
			// has changed.
			_listQuest.Sort(delegate(QuestByteData.Param prev, QuestByteData.Param next)
            {
				int iPrevOder = 0;
				int iNextOder = 0;
				switch (prev.eQuestState)
				{
				case QuestState.COMPLETED : iPrevOder = 1; break;
				case QuestState.INCOMPLETE : iPrevOder = 2; break;
				case QuestState.COMPLETE : iPrevOder = 3; break;
				}
				switch (next.eQuestState)
				{
				case QuestState.COMPLETED : iNextOder = 1; break;
				case QuestState.INCOMPLETE : iNextOder = 2; break;
				case QuestState.COMPLETE : iNextOder = 3; break;
				}
				int iResult = iPrevOder - iNextOder;
				if (iResult != 0) return iResult;
				return (prev.iQuestId - next.iQuestId);
			});
			
			_adapter.SetQuest(_listQuest);
			_adapter.notifyDataSetChanged(false);
		}
	}
	
	/// <summary>
	/// Serves both achievement tabs. _iToggle at the moment the response arrives decides whether
	/// entries go to _listAchieve (0) or _listAchieveComplete (2). For any other value the entries
	/// are dropped and no list is shown.
	/// </summary>
	public void ResAchievementList(AchievementListRes res)
	{
		Debug.LogGreen("ResAchievementList");
		if (null != res)
		{
			if (null != res.AchievementList)
			{
				for (int i = 0, iLoop = res.AchievementList.Count; i < iLoop; ++i)
				{
					AchievementData stTemp = res.AchievementList[i];
					AchievementByteData.Param param = AchievementByteManager.Get(res.AchievementList[i].AchievementId);
					param.eAchievementState = stTemp.AchievementState;
					param.iRequireCount = stTemp.RequireCount;
					param.dtEndDate = stTemp.Date;
					
					switch (_iToggle)
					{
					case 0 : _listAchieve.Add(param); break;
					case 2 : _listAchieveComplete.Add(param); break;
					}
				}
			}
			
			// Only _listAchieve is sorted, with the same ranking as quests; _listAchieveComplete
			// keeps the server's order.
			_listAchieve.Sort(delegate(AchievementByteData.Param prev, AchievementByteData.Param next)
            {
				int iPrevOder = 0;
				int iNextOder = 0;
				switch (prev.eAchievementState)
				{
				case AchievementState.COMPLETED : iPrevOder = 1; break;
				case AchievementState.INCOMPLETE : iPrevOder = 2; break;
				case AchievementState.COMPLETE : iPrevOder = 3; break;
				}
				switch (next.eAchievementState)
				{
				case AchievementState.COMPLETED : iNextOder = 1; break;
				case AchievementState.INCOMPLETE : iNextOder = 2; break;
				case AchievementState.COMPLETE : iNextOder = 3; break;
				}
				int iResult = iPrevOder - iNextOder;
				if (iResult != 0) return iResult;
				return (prev.iAchievementId - next.iAchievementId);
			});
			
			switch (_iToggle)
			{
			case 0 :
				// The flag is set even when the response carried no list, so this tab will not
				// request again.
				_bReqAchieve = true;
				_adapter.SetAchieve(_listAchieve);
				_adapter.notifyDataSetChanged(true);
				AppUI.SetText(_textListTitle, string.Format("{0} {1}", TextManager.Get(16205, TextManager.E_TYPE.TEXT).strText, _listAchieve.Count));
				break;
			case 2 :
				_bReqAchieveComplete = true;
				_adapter.SetAchieve(_listAchieveComplete);
				_adapter.notifyDataSetChanged(true);
				AppUI.SetText(_textListTitle, string.Format("{0} {1}", _str16206, _listAchieveComplete.Count));
				break;
			}
		}
		
		TweenIn();
	}
	
	public void ResAchievementReward(AchievementRewardRes res)
	{
		Loading.HideSpin();
		if (null != res)
		{
			AchievementByteData.Param param = AchievementByteManager.Get(res.Achievement.AchievementId);
			param.dtEndDate = res.Achievement.Date;
			param.eAchievementState = res.Achievement.AchievementState;
			param.iRequireCount = res.Achievement.RequireCount;
			
			if (0 < param.listReward.Count) param.listReward.Clear();
			for (int i = 0, iLoop = res.AchievementRewards.Count; i < iLoop; ++i)
			{
				ObjectData stObjectData = new ObjectData();
				stObjectData.ObjectId = res.AchievementRewards[i].ObjectId;
				stObjectData.ObjectCount = res.AchievementRewards[i].ObjectCount;
				stObjectData.ObjectKind = res.AchievementRewards[i].ObjectKind;
				stObjectData.ObjectParam = res.AchievementRewards[i].ObjectParam;
				
				param.listReward.Add(stObjectData);
			}
			
			for (int i = 0, iLoop = _listAchieve.Count; i < iLoop; ++i)
			{
				AchievementByteData.Param stTemp = _listAchieve[i];
				if (stTemp.iAchievementId == param.iAchievementId)
				{
					stTemp.dtEndDate = param.dtEndDate;
					stTemp.iAchieveCount = param.iAchieveCount;
					stTemp.eAchievementCategory = param.eAchievementCategory;
					stTemp.iAchievementId = param.iAchievementId;
					stTemp.eAchievementState = param.eAchievementState;
					stTemp.iAchievementTarget = param.iAchievementTarget;
					stTemp.iRequireCount = param.iRequireCount;
					stTemp.iStrMessageId = param.iStrMessageId;
					stTemp.listReward = param.listReward;
					
					// Removing inside the loop is fine because it breaks right after; the entry
					// joins the tab 2 list only if that list was already loaded.
					_listAchieve.RemoveAt(i);
					if (_bReqAchieveComplete) _listAchieveComplete.Add(stTemp);
					
					App.sceneManager.AddSubScene(gameObject, "SQuest/PopupQuestReward", true, false, 
					                             stTemp.strIconId, stTemp.listReward, "achieve");
					break;
				}
			}
			
			for (int i = 0; i < res.AchievementRewards.Count; ++i)
			{
				RewardObjectData st = res.AchievementRewards[i];
				SharedData.SetProperty(st);
			}
			_topbar.SetProperty();
			// A TitleId of -1 adds nothing; any other id is appended to SharedData.listTitle.
			if (res.TitleId != -1) SharedData.listTitle.Add(res.TitleId);
			
			_adapter.SetAchieve(_listAchieve);
			_adapter.notifyDataSetChanged(false);
		}
	}
	
	/// <summary>
	/// Applies the title id held by PlayerTitle to the player, refreshes the name box and steps
	/// back one scene.
	/// </summary>
	public void ResTitleChange()
	{
		Loading.HideSpin();
		SharedData.stPlayer.iTitleId = PlayerTitle._this._iTempTitleId;
		_boxNameAndFuel.SetUI(SharedData.stPlayer);
		App.sceneManager.BackScene();
	}
	
	/// <summary>
	/// Feeds the recycled list view from one of two lists. SetQuest or SetAchieve must run before
	/// the view asks for counts or cells, because both lists start null and the state starts at
	/// ARCHIEVE.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<QuestByteData.Param> _listQuest;
		private List<AchievementByteData.Param> _listAchieve;
		private E_STATE _eState;
		
		public void SetQuest(List<QuestByteData.Param> listData)
		{
			_eState = E_STATE.QUEST;
			// Keeps a reference to the screen's list, so changes made to it show after the next
			// notifyDataSetChanged.
			_listQuest = listData;
		}
		public void SetAchieve(List<AchievementByteData.Param> listData)
		{
			_eState = E_STATE.ARCHIEVE;
			_listAchieve = listData;
		}
		
		public override int getCount()
		{
			switch (_eState)
			{
			case E_STATE.QUEST : return _listQuest.Count;
			case E_STATE.ARCHIEVE : return _listAchieve.Count;
			}
			return 0;
		}
		public override int getShuttleCount()
		{
			return 8;
		}
		public override float getShuttleWidth()
		{
			return 106f;
		}
		
		/// <summary>
		/// The prototype is loaded into rtProto only while it is null; once set, it is returned as
		/// is, whatever _eState is later.
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				switch (_eState)
				{
				case E_STATE.QUEST : 
					rtProto = ((GameObject)Resources.Load("Prefab/Scene/SQuest/CellQuest")).GetComponent<RectTransform>();
					break;
				case E_STATE.ARCHIEVE :
					rtProto = ((GameObject)Resources.Load("Prefab/Scene/SQuest/CellAchieve")).GetComponent<RectTransform>();
					break;
				}
			}
			return rtProto;
		}
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			// Each copy is named "c" plus its index and gets the click handler for the current
			// kind, routed through SQuest._this.
			RectTransform rt = Object.Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;
			
			switch (_eState)
			{
			case E_STATE.QUEST : 
				CellQuest cellquest = rt.GetComponent<CellQuest>();
				cellquest.AddListener(SQuest._this.OnClickCellQuest);
				break;
			case E_STATE.ARCHIEVE :
				CellAchieve cellachieve = rt.GetComponent<CellAchieve>();
				cellachieve.AddListener(SQuest._this.OnClickCellAchieve);
				break;
			}
			return rt;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			switch (_eState)
			{
			case E_STATE.QUEST : 
				CellQuest cell = rtCell.GetComponent<CellQuest>();
				// Binds the row at iPosition of the current list to the cell; iPosition must lie
				// inside that list.
				cell.Enter(_listQuest[iPosition]);
				break;
			case E_STATE.ARCHIEVE :
				CellAchieve cellachieve = rtCell.GetComponent<CellAchieve>();
				cellachieve.Enter(_listAchieve[iPosition]);
				break;
			}
			yield return null;
		}
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			switch (_eState)
			{
			case E_STATE.QUEST : 
				CellQuest cell = rtCell.GetComponent<CellQuest>();
				cell.Out();
				break;
			case E_STATE.ARCHIEVE :
				CellAchieve cellachieve = rtCell.GetComponent<CellAchieve>();
				cellachieve.Out();
				break;
			}
			yield return null;
		}
		
		/// <summary>
		/// After a refresh, the spinner is hidden unless the tutorial check for bit 21 returns
		/// true.
		/// </summary>
		public override void OnCompleteDataSetChanged()
		{
			Debug.Log("OnCompleteDataSetChanged");
			int iBitCheck = 21;
			bool bQestViewUI = TutorialManager.ReqTutorialBitCheck(iBitCheck);
			if (bQestViewUI == false)
			{
				Loading.HideSpin();
			}
		}
	}
}
