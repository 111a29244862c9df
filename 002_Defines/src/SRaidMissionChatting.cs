/*
 * Scene where the player picks the unit that speaks in raid chat and edits the raid chat messages,
 * switching between a character list and a message list. PreStart stores the mission and requests
 * the saved chat. ResGetRaidChat fills the mission's announce slots and shows the character list
 * on its first run, then the message list after later runs. Tapping a message opens
 * PopupRaidChatting, and returning from it requests the chat again. OnClickBack saves the selected
 * unit, and ResSetRaidChat then leaves the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

//-------------------------------------------------------------------------
public class SRaidMissionChatting : NUIGameScene 
{
	//-------------------------------------------------------------------------
	Defines.STRaidMission	_stRaidMission;

	#region 커스텀
	public NUIListViewVertical	_listView_Message;
	public GameObject			_goCharacter;
	public GameObject			_goSortBar;
	public GameObject			_goTextBar;

	public Button				_btnChangeIllust;

	public GameObject			_goMoveFrames;

	public BackFrameEx			_backFrame;

	SortBar						_sortBar;

	Image						_imgRepresentativeCharacter;
	Text						_txtRepresentativeCharacter;
	Text						_txtExplainCharacter;
	Text						_txtExplianFunction;

	/// <summary>
	/// Illustration button sprites: index 0 and 1 are the two enabled states, and index 2 is the
	/// disabled state chosen by SetChangeIllust.
	/// </summary>
	Sprite[] 					_asprIllutstButton;

	/// <summary>
	/// Rebuilt by OnClickChattingTextSetting, with one row per announce slot.
	/// </summary>
	private List<EfficientAdapter_Message.STData> _listData_Message;
	private         EfficientAdapter_Message      _adapter_Message;
	#endregion

	#region 캐릭터 선택
	public NUIListViewOrganize	_listView_Character;

	/// <summary>
	/// Every owned unit, rebuilt by OnClickCharacterSetting. The adapter receives a filtered,
	/// sorted copy, not this list.
	/// </summary>
	private List<EfficientAdapter_Character.STData> _listData_Character;
	/// <summary>
	/// Current speaker selection; null until the first list build. Rebuilding matches it by unit
	/// serial, while a tap matches it by row reference.
	/// </summary>
	EfficientAdapter_Character.STData				_stLastCellData_Character;
	
	/// <summary>
	/// Feeds the character list view. Each cell is cloned from the CellRaidCharacter prefab, wired
	/// to OnClickCellRaidCharacter, filled by Enter and cleared by Out.
	/// </summary>
	public class EfficientAdapter_Character : NUIShuttleAdapter 
	{
		public class STData
		{
			public Defines.STUnitData 	stUnit;
			public bool					bUsed;
			public bool					bChecked;
			public long 				lRaidChatUnitSn;
			public int 					iRaidChatUnitId;
		}
		
		private List<STData> _listData = new List<STData>();
		public EfficientAdapter_Character(){}
		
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
			// Shuttle count equals the row count, while the message adapter uses a fixed 7.
			return _listData.Count;
		}
		
		public override float getShuttleWidth()
		{
			return 150.0f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loads the prototype once and caches it through the ref parameter on later calls.
			if(null == rtProto)
			{
				var goAsset = (GameObject)Resources.Load("Prefab/Scene/SSortie/CellRaidCharacter");
				rtProto = goAsset.GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			var cellRT = Instantiate<RectTransform>(rtProto);
			cellRT.name = "c" + iShuttleIdx;
			CellRaidCharacter cell = cellRT.GetComponent<CellRaidCharacter>();
			// Callback goes through the static _this, so the scene's Awake must have run before
			// cells are created.
			cell.AddListener(SRaidMissionChatting._this.OnClickCellRaidCharacter);		
			return cellRT;
		}
	
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRaidCharacter cell = rtCell.GetComponent<CellRaidCharacter>();
			// iPosition indexes the data list; iShuttleIdx only names the cell.
			cell.Enter(_listData[iPosition]);
			yield return null; 
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
            CellRaidCharacter cell = rtCell.GetComponent<CellRaidCharacter>();
            cell.Out();
            yield return null;
        }
		
		public override void OnCompleteDataSetChanged()
		{
		}
	} // class EfficientAdapter_Character : NUIShuttleAdapter 

	EfficientAdapter_Character		_adapter_Character;
	/// <summary>
	/// Last tapped cell. It stays null until a tap, and the response handlers redraw it.
	/// </summary>
	private static CellRaidCharacter _lastcell;
	#endregion

	//-------------------------------------------------------------------------
	public static SRaidMissionChatting _this
	{
		get; protected set;
	} // public static SRaidMissionChatting _this

	/// <summary>
	/// True until the first ResGetRaidChat, which uses it to open the character list first.
	/// </summary>
	bool _IsFirstExecution;
	//-------------------------------------------------------------------------
	public class SortUnit : Defines.BaseUnitSort,  IComparer<EfficientAdapter_Character.STData> 
	{
		private int _iSign;
		//-------------------------------------------------------------------------
		public SortUnit(int iSort, bool bUpDown)
		{
			_eSort = (Defines.E_SORT_UNIT_NEW)iSort;
			
			if (bUpDown){
				// Direction sign passed to CompareUnit: 1 when bUpDown is true, otherwise -1.
				_iSign = 1;
			}
			else {
				_iSign = -1;
			}

		}

		//-------------------------------------------------------------------------
		public int Compare(EfficientAdapter_Character.STData a2, EfficientAdapter_Character.STData b2)
		{
			int iRes = 0;
			Defines.STUnitData a =  a2.stUnit;
			Defines.STUnitData b =  b2.stUnit;
			return CompareUnit(a, b, _iSign, iRes);
		}
	}

	//-------------------------------------------------------------------------
	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	} 

	//-------------------------------------------------------------------------
	protected override void Awake()
	{
        // This spinner is hidden in ResGetRaidChat once the first chat data arrives.
        Loading.ShowSpin();
		// Set before the adapters exist, because cells call back through _this.
		_this = this;
		base.Awake();

		#region 채팅
		_listData_Message = new List<EfficientAdapter_Message.STData>();
		_adapter_Message = new EfficientAdapter_Message();
		_adapter_Message.SetScrollView(_listView_Message);
		#endregion

		#region 캐릭터
		_listData_Character = new List<EfficientAdapter_Character.STData>();
		_adapter_Character = new EfficientAdapter_Character();
		_adapter_Character.SetScrollView(_listView_Character);
		#endregion

		#region 커스텀
		_imgRepresentativeCharacter		= _goCharacter.transform.FindChild("imgFrame/imgIcon").GetComponent<Image>();
		_txtRepresentativeCharacter		= _goCharacter.transform.FindChild("imgFrame/txtCharacterName").GetComponent<Text>();
		_txtExplainCharacter			= _goCharacter.transform.FindChild("imgFrame/txtExplain").GetComponent<Text>();
		_txtExplianFunction				= _goMoveFrames.transform.FindChild("imgTitleAndSort/TextBar/Text").GetComponent<Text>();
		_sortBar						= _goSortBar.GetComponent<SortBar>();

		_IsFirstExecution = true;
		#endregion

		// Three button states, indexed by SetChangeIllust.
		_asprIllutstButton				= new Sprite[3];
		_asprIllutstButton[0]			= AppUI.LoadSprite("img/adjutant/icon_illustchange_A");
		_asprIllutstButton[1]			= AppUI.LoadSprite("img/adjutant/icon_illustchange_B");
		_asprIllutstButton[2]			= AppUI.LoadSprite("img/adjutant/icon_illustchange_off");

		// Frames start at y -639; TweenIn moves them to 0 once data is loaded.
		AppUI.SetLocalPosition (_goMoveFrames.transform, float.NaN, -639f);
	} // protected override void Awake()

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
		// After the edit popup, chat is requested again so the message list shows the saved text.
		// After the sort popup, the character list is rebuilt with the new sort.
		switch(strLastScene)
		{
		case "PopupRaidChatting":
			ProtoHandler._this.ReqGetRaidChat();
			break;
		case "PopupSortUnit":
			OnClickCharacterSetting();
			break;
		}
	}

	//-------------------------------------------------------------------------
	public override void PreStart(params object[] aoParam)
	{
		base.PreStart(aoParam);
		_stRaidMission	= (Defines.STRaidMission)aoParam[0];

		_sortBar.Init(gameObject, Defines.E_PARTS_TYPE.WEAPON);

		ProtoHandler._this.ReqGetRaidChat();
	}

	//-------------------------------------------------------------------------
	void TweenIn()
	{
		iTween.MoveTo (_goMoveFrames, iTween.Hash ("y", 0, "time", TWEEN_TIME));
	}

	//-------------------------------------------------------------------------
	void TweenOut()
	{
		iTween.MoveTo (_goMoveFrames, iTween.Hash ("y", -639f, "time", TWEEN_TIME));
		transform.FindChild ("imgTrans").gameObject.SetActive (false);
		_backFrame.TweenOut ();
	}

	//-------------------------------------------------------------------------
	public void OnToggle(RectTransform rt)
	{
		Toggle toggle = rt.GetComponent<Toggle> ();

		if (toggle.isOn) 
		{
			// Only a toggle turned on acts. A name containing "Chr" opens the character list, and
			// any other name opens the message list.
			string str = rt.name.Contains ("Chr") ? "ChrSetting" : "MsgSetting";

			switch (str)
			{
			case "ChrSetting":
				OnClickCharacterSetting ();
				break;
			case "MsgSetting":
				OnClickChattingTextSetting ();
				break;
			}
		}
	}

	//-------------------------------------------------------------------------
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
        Loading.ShowSpin();
        // Leaving sends an empty RaidChat with the selected unit's serial and id to save the
        // chosen speaker. The scene closes in ResSetRaidChat.
        RaidChat 					raidchat = new RaidChat();
		ProtoHandler._this.ReqSetRaidChat(raidchat, _stLastCellData_Character.stUnit.lUnitSn, _stLastCellData_Character.stUnit.iId);
        // Also stores the chosen unit in shared data.
        SharedData.stRaidChattingUnit = _stLastCellData_Character.stUnit;
	}

	#region 캐릭터 선택
	//-------------------------------------------------------------------------
	public void OnClickCharacterSetting()
	{
		_goSortBar.SetActive(true);
		_goTextBar.SetActive(false);
		_goCharacter.SetActive(true);
		_listView_Message.gameObject.SetActive(false);

		// Rows are new objects on every rebuild, so the selection must be re-pointed to the
		// matching new row below.
		_listData_Character.Clear();
		
		int iCount = SharedData.tableMyUnit.GetCount();
		
		for(int i = 0; i < iCount; i++)
		{
			EfficientAdapter_Character.STData			stData = new EfficientAdapter_Character.STData();
			stData.stUnit				= SharedData.tableMyUnit.GetList()[i];

			// With no previous selection, the server's saved unit is checked; if none is saved
			// (serial 0 or below) or it is no longer owned, the first owned unit is checked instead.
			if(null == _stLastCellData_Character) 
			{
				if(_stRaidMission.lRaidChatUnitSn > 0 && null != SharedData.tableMyUnit.Find(_stRaidMission.lRaidChatUnitSn))
				{
					if(_stRaidMission.lRaidChatUnitSn == stData.stUnit.lUnitSn)
					{
						stData.bChecked			= true;
						_stLastCellData_Character			= stData;

						AppUI.SetItemImage(_imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.GetImgId());
						AppUI.SetItemText(_txtRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.iId);
						SetChangeIllust (stData.stUnit.lUnitSn);
					}
				}

				else if(i == 0)
				{
					stData.bChecked 		= true;
					_stLastCellData_Character			= stData;
					
					AppUI.SetItemImage(_imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.GetImgId());
					AppUI.SetItemText(_txtRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.iId);
					SetChangeIllust (stData.stUnit.lUnitSn);
				}
			}

			else if(stData.stUnit.lUnitSn == _stLastCellData_Character.stUnit.lUnitSn)
			{
				stData.bChecked 			= true;
				_stLastCellData_Character				= stData;

				AppUI.SetItemImage(_imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.GetImgId());
				AppUI.SetItemText(_txtRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.iId);
				SetChangeIllust (stData.stUnit.lUnitSn);
			}

			_listData_Character.Add(stData);
		}

		// Separate list, so filtering and sorting leave _listData_Character intact.
		List<EfficientAdapter_Character.STData>		listUnit   = new List<EfficientAdapter_Character.STData>();

		GetSortList (ref listUnit, SortBar._stSortUnit);
		_sortBar.DrawTitle(SortBar._stSortUnit.iBasic, Defines.E_PARTS_TYPE.WEAPON);
		_adapter_Character.SetData(listUnit);
		_adapter_Character.notifyDataSetChanged(true);

		AppUI.SetText (_txtExplainCharacter, TextManager.Get (46200, TextManager.E_TYPE.TEXT));
	}

	/// <summary>
	/// Copies the rows that pass the rarity and evolution filters of stSort into listUnit, then
	/// sorts them. Sort kind and direction are read from SortBar._stSortUnit directly.
	/// </summary>
	private void GetSortList (ref List<EfficientAdapter_Character.STData> listUnit, PopupSortUnit.STSortUnit stSort, bool bDestruction = false)
	{

		int iCount = _listData_Character.Count;
		for (int i = 0; i < iCount; i++)
		{
			EfficientAdapter_Character.STData stData = _listData_Character [i];

			// The tens digit of eRarity selects a rarity bit. For example, eRarity 32 gives 32 /
			// 10 - 1 = 2, so the row stays only if bit 4 is set in stSort.eRarity.
			if (((int)stSort.eRarity & (1 << ((int)stData.stUnit.eRarity / 10 - 1))) == 0)
				continue;

			// The ones digit selects an evolution bit. For example, 32 % 10 = 2, so bit 1 << 2 = 4
			// must be set in stSort.eEvolution.
			if (((int)stSort.eEvolution & (1 << ((int)stData.stUnit.eRarity % 10))) == 0)
				continue;

			// bDestruction is false by default, so used units are kept in the list.
			if (bDestruction && stData.bUsed)
				continue;

			listUnit.Add (stData);
		}
		listUnit.Sort (new SortUnit(SortBar._stSortUnit.iBasic, SortBar._stSortUnit.bUpDown));
	}
	#endregion

	#region 채팅 문구 설정
	//-------------------------------------------------------------------------
	public void OnClickChattingTextSetting()
	{
		_goSortBar.SetActive(false);
		_goTextBar.SetActive(true);
		_goCharacter.SetActive(false);

		_listView_Message.gameObject.SetActive(true);

		_listData_Message.Clear();

		// One row per announce slot, with iChatIdx running from 1; slot 0 becomes chat index 1.
		int iCount = _stRaidMission.astrAnnounce.Length;
		
		for (int i = 0; i < iCount; i++)
		{
			var stData					= new EfficientAdapter_Message.STData();
			stData.stRaidChat 			= new Defines.STRaidChatData();
			stData.stRaidChat.strName 	= string.Empty;
			stData.stRaidChat.iChatIdx	= i + 1;
			stData.stRaidChat.strMessage	=_stRaidMission.astrAnnounce[i];
			// Each row carries the mission's current speaker, which the popup sends along with the
			// edited message.
			stData.lRaidChatUnitSn			= _stRaidMission.lRaidChatUnitSn;
			stData.iRaidChatUnitId			= _stRaidMission.iRaidChatUnitId;
			
			_listData_Message.Add(stData);
		}
		
		_adapter_Message.SetData(_listData_Message);
		_adapter_Message.notifyDataSetChanged(true);

		AppUI.SetText (_txtExplianFunction, TextManager.Get (46201, TextManager.E_TYPE.TEXT));
	}

	//-------------------------------------------------------------------------
	public class EfficientAdapter_Message : NUIShuttleAdapter 
	{
		public class STData
		{
			public Defines.STRaidChatData 		stRaidChat;			
			public long							lRaidChatUnitSn;
			public int							iRaidChatUnitId;	
		}
		
		private List<STData> _listData = new List<STData>();
		public EfficientAdapter_Message(){}
		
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
			// Fixed shuttle count of 7, whatever the number of rows.
			return 7;
		}
		
		public override float getShuttleWidth()
		{
			return 150.0f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				var goAsset = (GameObject)Resources.Load("Prefab/Scene/SSortie/CellRaidChatting");
				rtProto = goAsset.GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			var cellRT = Instantiate<RectTransform>(rtProto);
			cellRT.name = "c" + iShuttleIdx;
			CellRaidChatting cell = cellRT.GetComponent<CellRaidChatting>();
			cell.AddListener(SRaidMissionChatting._this.OnClickCellRaidChatting);		
			return cellRT;
		}
	
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRaidChatting cell = rtCell.GetComponent<CellRaidChatting>();
			cell.Enter(_listData[iPosition]);
			yield return null; 
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			// Out does nothing; the cell keeps its content until the next Enter.
			yield return null;
		}
		
		public override void OnCompleteDataSetChanged()
		{
		}
	} // class EfficientAdapter_Message : NUIShuttleAdapter 
	#endregion

	//-------------------------------------------------------------------------
	public bool OnClickCellRaidChatting(RectTransform rt)
	{
		CellRaidChatting cell		= rt.GetComponent<CellRaidChatting> ();
		// The cell's row and the mission become the popup's extra parameters, which it reads as
		// elements 0 and 1.
		PopupRaidChatting.InstantiatePopup(gameObject, string.Empty, null, false, Defines.E_POPUP.YES, cell._stData, _stRaidMission);
		return true;
	}

	//-------------------------------------------------------------------------
	public bool OnClickCellRaidCharacter(RectTransform rt)
	{
		// Unchecks the cell holding the previous selection, matched by row reference among the
		// cells now under the content transform.
		var iCount = _listView_Character._rtContent.childCount;
		for (int i = 0; i < iCount; i++)
		{
			var trans = _listView_Character._rtContent.transform.GetChild (i);
			var cell = trans.GetComponent<CellRaidCharacter>();

			if (cell._stData == _stLastCellData_Character)
			{
				cell._stData.bChecked = false;
				cell.SetColor (false);
			}
		}

		CellRaidCharacter cell2 = rt.GetComponent<CellRaidCharacter>();
		cell2._stData.bChecked = true;
		cell2.SetColor (true);

		// Row and cell are both kept: the row for requests, and the cell for redraws in the
		// response handlers.
		_stLastCellData_Character	= cell2._stData;
		_lastcell = cell2;

		AppUI.SetItemImage(_imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, cell2._stData.stUnit.GetImgId());
		AppUI.SetItemText(_txtRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, cell2._stData.stUnit.iId);
		SetChangeIllust (cell2._stData.stUnit.lUnitSn);
		return true;
	}
	
	//--------------------------------------------------------------------------
	public void OnClickChangeIllust()
	{
        Loading.ShowSpin();
		// Passing true previews the opposite illustration, and the returned image id is sent to
		// the server; ResUpdateUnitImage handles the reply.
		var imgId = SetChangeIllust (_stLastCellData_Character.stUnit.lUnitSn, true);

		ProtoHandler._this.ReqUpdateUnitImage (_stLastCellData_Character.stUnit.lUnitSn, (short)imgId);
	}

	//-------------------------------------------------------------------------
	public int SetChangeIllust(long lUnitSn, bool bChangeAble = false)
	{
		Defines.STUnitData  _stUnitData = SharedData.tableMyUnit.Find (lUnitSn);
		// An unknown serial returns 0 and leaves the button unchanged.
		if (_stUnitData == null) 
		{
			Debug.LogError ("확인");
			return 0;
		}

		bool bIllust = _stUnitData.bEvolutionImgFlag;
		if (bChangeAble)
			bIllust = !_stUnitData.bEvolutionImgFlag;
		
		bool bChange = false;
		int iIllustIdx = 2;
		int imgId = _stUnitData.iImgId;

		int iRarity = (int)_stUnitData.eRarity % 10;
		if(0 < iRarity)
		{
			var item = TeamDatabase.GetUnit(_stUnitData.iId - iRarity);
			var previousImgId = item.iImgId;
			if (imgId != previousImgId)
			{
				bChange = true;

				if(bIllust)  
					iIllustIdx = 1;

				else 
				{
					iIllustIdx = 0;

					if(0 < _stUnitData.iPrevEvolutionImageId)
						imgId = _stUnitData.iPrevEvolutionImageId;
				}
			}
		}
		
		_btnChangeIllust.interactable = bChange;
		
		AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[iIllustIdx], false);

		return imgId;
	}

	//-------------------------------------------------------------------------
	public void ResUpdateUnitImage(UpdateUnitImageRes res)
	{
		// Refreshes the cached unit from the response, or adds it if it is missing from the table.
		Defines.STUnitData unit = SharedData.tableMyUnit.Find (res.Unit.UnitSn);

		if (unit != null) 
			unit.SetProto (res.Unit);
		else
		{
			Debug.LogError ("여기 작동하면 문제 : 유닛데이타는 있어야 한다.");
			unit = new Defines.STUnitData (res.Unit);
			SharedData.tableMyUnit.Add (unit.lUnitSn, unit);
		}

		// Without a tapped cell, the selection came from a list build, so the visible cell is
		// found by serial instead.
		if (null != _lastcell)
		{
			_lastcell.RedrawIcon ();
			AppUI.SetItemImage (_imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, _stLastCellData_Character.stUnit.GetImgId ());
		} 
		else 
		{
			var iCount = _listView_Character._rtContent.childCount;
			for (int i = 0; i < iCount; i++) 
			{
				CellRaidCharacter cell = _listView_Character._rtContent.transform.GetChild (i).GetComponent<CellRaidCharacter> ();

				if (cell._stData.stUnit.lUnitSn == _stLastCellData_Character.stUnit.lUnitSn) 
				{
					cell.RedrawIcon ();
					break;
				}
			}

			Image imgRepresentativeCharacter = _goCharacter.transform.FindChild ("imgFrame/imgIcon").GetComponent<Image> ();
			AppUI.SetItemImage (imgRepresentativeCharacter, Defines.E_OBJECT_KIND.UNIT, _stLastCellData_Character.stUnit.GetImgId ());
		}
	}

	//-------------------------------------------------------------------------
	public void ResSetRaidChat(SetRaidChatRes res)
	{
		// Reply to the save made in OnClickBack: the frames slide out and the scene closes.
		TweenOut();
		base.OnClickBack();
    }

	//-------------------------------------------------------------------------
	public void ResUnitLock(UnitLockRes res)
	{
		// Updates the lock flag on the matching row, then leaves the scene the same way as
		// ResSetRaidChat.
		EfficientAdapter_Character.STData			stData = _listData_Character.Find(
		 item => item.stUnit.lUnitSn == res.UnitSn );

		stData.stUnit.bLock		= res.Lock;

		if (null != _lastcell)
			_lastcell.RedrawCellColor ();

		TweenOut ();
		base.OnClickBack ();
        Loading.HideSpin();
    }

    //-------------------------------------------------------------------------
    public void ResGetRaidChat(GetRaidChatRes res)
	{
		if (res == null)
		{
			Debug.LogError ("res was null");
			return;
		}

		// Server messages keyed by their 1-based ChatIndex; a duplicate index makes Add throw.
		Dictionary<int, Defines.STRaidChatData> dictionary = new Dictionary<int, Defines.STRaidChatData>();

		if (res.ChatList != null)
		{
			var iCount = res.ChatList.Count;
			for (int i = 0; i < iCount; i++) 
			{
				Defines.STRaidChatData				raidchat = new Defines.STRaidChatData(res.ChatList[i]);
				dictionary.Add((int)res.ChatList[i].ChatIndex, raidchat);
			}
		}

		// The server's speaker replaces the mission's, and each message row built later carries
		// it.
		_stRaidMission.lRaidChatUnitSn = res.ChatUnitSn;
		_stRaidMission.iRaidChatUnitId = res.ChatUnitId;

		var intLen = _stRaidMission.astrAnnounce.Length;
		for (int i = 0; i < intLen; i++) 
		{
			// Slots with no saved message get default text 46000 + i; for example, missing slot 0
			// uses 46000.
			if (dictionary.ContainsKey (i + 1) == false)
				_stRaidMission.astrAnnounce[i] = TextManager.Get(46000 + i, TextManager.E_TYPE.TEXT).strText;

			else
				_stRaidMission.astrAnnounce[i] = dictionary [i + 1].strMessage;
		}

		// The first response opens the character list. Later ones, after the edit popup, reopen
		// the message list with the fresh text.
		if (_IsFirstExecution == false)
		{
			OnClickChattingTextSetting ();
		} 
		else 
		{
			_IsFirstExecution = false;
			OnClickCharacterSetting ();
		}
		
		TweenIn();
        Loading.HideSpin();    
	}
} // public class SRaidMissionChatting : NUIGameScene
