/*
 * Runs the training screen, where owned units are assigned to server-side training slots.
 * CoPreStart2 waits for patching, wraps each owned unit, marks units sitting in active teams and
 * requests the slot state. ResTrainingGetUnits builds one entry per slot, takes a snapshot of it
 * and hands the lists to the left, right and result panels. OnClickBack diffs the slots against
 * that snapshot and sends remove and add requests, and the scene leaves only when every reply is
 * in. Slot unlocks go through PopupTraining and come back in ReturnStart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class STraining : NUIBaseScene
{
	public static STraining _this;

	public GameObject _goRightTopBar;
	public TrainingLeft _left;
	public TrainingRight _right;
	public TrainingRightResult _rightResult;
	public GameObject _goBG;
	public BackFrameEx _backFrame;

	/// <summary>
	/// One wrapper per owned unit. TrainingRight holds this same list and sorts it in place.
	/// </summary>
	[HideInInspector]
	public List<STTrainingUnit> _listUnit;

	/// <summary>
	/// One entry per server slot: index i is slot number i+1.
	/// </summary>
	[HideInInspector]
	public List<STTrainingUnit> _listTraining;

	/// <summary>
	/// Unlocked flag per slot, indexed by slot number minus 1.
	/// </summary>
	[HideInInspector]
	public bool[] _abTrainingSlot;
	/// <summary>
	/// Copy of the slot state taken when the server list arrives. OnClickBack reads it by the same
	/// index as _listTraining, so both must keep the same length and order.
	/// </summary>
	List<STTrainingUnit> _listTrainingOrigin;

	/// <summary>
	/// Overwritten with the server's slot count. TrainingLeft sizes its cell array from it, so the
	/// reply must arrive before the panels are initialised.
	/// </summary>
	public static int TRAINING_SLOT_SIZE = 6; 
	/// <summary>
	/// Number of outstanding add and remove requests. Each reply decrements it, and the scene
	/// leaves at zero.
	/// </summary>
	int _iReqCnt = 0;

	static Dictionary<string, int> apt;

	/// <summary>
	/// Sets the training flag again on the unit data of each occupied slot, since
	/// ResTrainingGetUnits cleared it after setup. It then starts the exit tween, whose completion
	/// calls OnDestroy.
	/// </summary>
	public override bool OnPreDestroy()
	{
		for (int i = 0; i < _listTraining.Count; i++)
		{
			if (_listTraining[i].bTraining)
			{
				_listTraining[i].stUnit.bTraining = true;
			}
		}
		TweenOut();

		return true;
	}

	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	/// <summary>
	/// PopupTraining returns [bool, caller args], and a yes sends an unlock for the slot in
	/// args[0]. Returning from the unit detail view undoes the TweenOut(true) made by
	/// TrainingRight.OnClickUnitDetail and hides the spinner after 0.6 seconds.
	/// </summary>
	public override void ReturnStart(string strLastScene, params System.Object[] aParam)
	{
		Debug.Log("ReturnStart  " + strLastScene);
		switch (strLastScene)
		{
		case "PopupTraining":
			bool bYes = (bool)aParam[0];
			if (bYes)
			{
				Loading.ShowSpin();
				object[] aoParam = (object[])aParam[1];
				int iSlot = (int)aoParam[0];
				Debug.LogYellow("ReqTrainingUnlock  " + iSlot);
				ProtoHandler._this.ReqTrainingUnlock((byte)iSlot);
			}
			break;
		case "PopupBoard":
			break;
		case "SUnitDetail":
			TweenIn();
			Invoke("OnAfter", 0.6f);
			break;
		}
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		AppUI.SetBG(name, _goBG);

		TweenIn();
		
		_listUnit = new List<STTrainingUnit>();
		_listTraining = new List<STTrainingUnit>();
		_listTrainingOrigin = new List<STTrainingUnit>();

		StartCoroutine(CoPreStart2());
	}

	IEnumerator CoPreStart2()
	{
		// Polls every 0.01 seconds; nothing below runs until GamePatchManager reports completion.
		while (!GamePatchManager._bComplete)
		{
			yield return new WaitForSeconds(0.01f);
		}
		SoundOutputManager.PlayBGM(name);
		AppUI.SetText(_goRightTopBar.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(17009));
		Dictionary<long, Defines.STUnitData> dicUnitsTemp = new Dictionary<long, Defines.STUnitData>();
		GetUsingUnitSn(ref dicUnitsTemp);

		int iCount = SharedData.tableMyUnit.GetList().Count;
		for (int i = 0; i < iCount; i++)
		{
			Defines.STUnitData stUnit = SharedData.tableMyUnit.GetList()[i];
			STTrainingUnit stTraining = new STTrainingUnit();
			stTraining.stUnit = stUnit;
			// A unit is full level when its level equals 100 plus 100 per raise. For example,
			// iLevelRaise 2 needs level 300.
			if (stTraining.stUnit.iLevel == (stTraining.stUnit.iLevelRaise * 100 + 100))
			{
				stTraining.IsFullLevel = true;
			}
			_listUnit.Add(stTraining);
			// bUsed is true for units that serve in a team collected by GetUsingUnitSn.
			if (dicUnitsTemp.ContainsKey(stUnit.lUnitSn))
			{
				stTraining.bUsed = true;
			}
			else
			{
				stTraining.bUsed = false;
			}
		}

		Loading.ShowSpin();
		ProtoHandler._this.ReqTrainingGetUnits();
	}

	/// <summary>
	/// Clears the dictionary, then gathers each distinct commander, attacker and driver of every
	/// team whose status is 0, across all parties. Serials not found in the unit table are skipped,
	/// and duplicates are added once.
	/// </summary>
	public static void GetUsingUnitSn(ref Dictionary<long, Defines.STUnitData> dicUnit)
	{
		dicUnit.Clear();
		int iPartyCount = SharedData.listMyParty.Count;
		for (int i = 0; i < iPartyCount; i++)
		{
			Defines.STPartyData stParty = SharedData.listMyParty[i];
			for (int k = 0; k < stParty.alTeamSn.Length; k++)
			{
				if (stParty.aiTeamStats[k] == 0)
				{
					Defines.STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[k]);
					Defines.STUnitData stUnit0 = SharedData.tableMyUnit.Find(stTeam.lUnitCommanderSn);
					Defines.STUnitData stUnit1 = SharedData.tableMyUnit.Find(stTeam.lUnitAttackerSn);
					Defines.STUnitData stUnit2 = SharedData.tableMyUnit.Find(stTeam.lUnitDriverSn);
					if (stUnit0 != null && false == dicUnit.ContainsKey(stUnit0.lUnitSn))
						dicUnit.Add(stUnit0.lUnitSn, stUnit0);
					if (stUnit1 != null && false == dicUnit.ContainsKey(stUnit1.lUnitSn))
						dicUnit.Add(stUnit1.lUnitSn, stUnit1);
					if (stUnit2 != null && false == dicUnit.ContainsKey(stUnit2.lUnitSn))
						dicUnit.Add(stUnit2.lUnitSn, stUnit2);
				}
			}
		}
	}

	void OnAfter()
	{
		Loading.HideSpin();
	}

	void TweenIn()
	{
		_backFrame.TweenIn();
		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
		
		// Each panel is first placed offscreen, then slides to its resting spot in 0.5 seconds.
		// TweenOut sends the panels back to the same offscreen positions.
		AppUI.SetLocalPosition(_left.transform, -900, float.NaN, float.NaN);
		iTween.MoveTo(_left.gameObject, iTween.Hash(
			"x", -455,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );
		AppUI.SetLocalPosition(_right.transform, 875, float.NaN, float.NaN);
		iTween.MoveTo(_right.gameObject, iTween.Hash(
			"x", 275,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );

		AppUI.SetLocalPosition(_rightResult.transform, 875, float.NaN, float.NaN);
		iTween.MoveTo(_rightResult.gameObject, iTween.Hash(
			"x", 275,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f,
			"oncompletetarget", gameObject,
			"oncomplete", "OnCompleteIn")
		              );
		
		AppUI.SetAnchoredPos(_goRightTopBar.GetComponent<RectTransform>(), float.NaN, 382);
		iTween.MoveTo(_goRightTopBar, iTween.Hash(
			"y", 282,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );
	}


	void OnCompleteIn()
	{
	}

	/// <summary>
	/// With bUnitDetail true, the result panel's tween has no completion callback and the
	/// background keeps its colour, so the scene stays alive under the detail view. Otherwise the
	/// finished tween calls OnDestroy.
	/// </summary>
	public void TweenOut(bool bUnitDetail = false)
	{
		Hashtable hash = null;
		if (false == bUnitDetail)
		{
			iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", 1f));
			hash = iTween.Hash(
							"x", 875,
							"easeType", iTween.EaseType.easeInQuart,
							"time", 0.5f,
							"oncompletetarget", gameObject,
							"oncomplete", "OnDestroy");
		}
		else
		{
			hash = iTween.Hash(
							"x", 875,
							"easeType", iTween.EaseType.easeInQuart,
							"time", 0.5f);
		}
		_backFrame.TweenOut();
		iTween.MoveTo(_left.gameObject, iTween.Hash(
			"x", -900,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );
		iTween.MoveTo(_right.gameObject, iTween.Hash(
			"x", 875,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );
		iTween.MoveTo(_rightResult.gameObject, hash);
		iTween.MoveTo(_goRightTopBar, iTween.Hash(
			"y", 382,
			"easeType", iTween.EaseType.easeInQuart,
			"time", 0.5f)
		              );
	}

	/// <summary>
	/// Compares each slot with the snapshot, using 1-based slot numbers. A slot whose unit changed
	/// is both removed and re-added: slot 2 going from unit A to unit B gives remove [2] and add
	/// {B, 2}. An emptied slot only removes, and a newly filled slot only adds.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		Loading.ShowSpin();
		List<TrainingUnit> listAddUnit = new List<TrainingUnit>();
		List<byte> listRemoveUnit = new List<byte>();
		
		for (int i = 0; i < _listTraining.Count; i++)
		{
			STTrainingUnit stCur = _listTraining[i];
			byte iIdx = (byte)(i+1);
			
			if (stCur.bTraining)
			{
				if (!_listTrainingOrigin[i].bTraining || _listTrainingOrigin[i].stUnit.lUnitSn != stCur.stUnit.lUnitSn)
				{
					if (_listTrainingOrigin[i].bTraining)
					{
						listRemoveUnit.Add(iIdx);
					}
					TrainingUnit stAdd = new TrainingUnit();
					stAdd.UnitSn = stCur.stUnit.lUnitSn;
					stAdd.SlotNumber = iIdx;
					listAddUnit.Add(stAdd);
				}
			}
			else
			{
				if (_listTrainingOrigin[i].bTraining)
				{
					listRemoveUnit.Add(iIdx);
				}
			}
		}

		// The counter is raised before each send so the reply handlers know when both replies have
		// come back. With no changes, the scene leaves at once.
		if (0 < listRemoveUnit.Count)
		{
			_iReqCnt++;
			ProtoHandler._this.ReqTrainingRemoveUnit(listRemoveUnit);
		}
		if (0 < listAddUnit.Count)
		{
			_iReqCnt++;
			ProtoHandler._this.ReqTrainingAddUnit(listAddUnit);
		}

		if (listAddUnit.Count == 0 && listRemoveUnit.Count == 0)
		{
			App.sceneManager.BackScene();
		}
	}

	public void ResTrainingGetUnits(TrainingGetUnitsRes res)
	{
		// Resets every unit's training flag and indexes the units by serial before rebuilding from
		// the reply.
		Dictionary<long, STTrainingUnit> dicUnits2 = new Dictionary<long, STTrainingUnit>();
		for (int i = 0; i < _listUnit.Count; i++)
		{
			STTrainingUnit stUnit = _listUnit[i];
			stUnit.bTraining = false;
			dicUnits2.Add(stUnit.stUnit.lUnitSn, stUnit);
		}
		if (res.ResultUnits != null)
		{
			// 슬롯 개수 받아와서 서버에서 6칸준다던지 9칸준다던지 처리하게
			TRAINING_SLOT_SIZE = res.ResultUnits.Count;
			_abTrainingSlot = new bool[TRAINING_SLOT_SIZE];
			// Creates one empty entry per slot, numbered from 1, to be filled below.
			for(int i=0; i<TRAINING_SLOT_SIZE; i++)
			{
				STTrainingUnit stTraining = new STTrainingUnit();
				stTraining.iSlot = (byte)(i+1);
				_listTraining.Add(stTraining);
			}

			for (int i = 0; i < TRAINING_SLOT_SIZE; i++)
			{
				TrainingResultUnit stUnit = res.ResultUnits[i];
				// A slot counts as unlocked when its serial is not -2 and the reply lists it at
				// its own position.
				if (stUnit.UnitSn != -2 && stUnit.SlotNumber == i+1)
				{
					_abTrainingSlot[i] = true;
				}

				if (stUnit.UnitInfo != null)
				{
					if (dicUnits2.ContainsKey(stUnit.UnitInfo.UnitSn))
					{
						dicUnits2[stUnit.UnitInfo.UnitSn].bTraining = true;
					}
					// Refreshes the stored unit from the reply's unit info and points the slot
					// entry at it.
					Defines.STUnitData stNewUnit = SharedData.tableMyUnit.Find(stUnit.UnitInfo.UnitSn);
					stNewUnit.SetProto(stUnit.UnitInfo);
					_listTraining[i].bUsed = true;
					_listTraining[i].bTraining = true;
					_listTraining[i].stUnit = stNewUnit;
				}
			}
			
			for (int i = 0; i < res.ResultUnits.Count; i++)
			{
				if (dicUnits2.ContainsKey(res.ResultUnits[i].UnitSn))
				{
					STTrainingUnit stb = dicUnits2[res.ResultUnits[i].UnitSn];
					stb.bTraining = true;
					stb.iSlot = res.ResultUnits[i].SlotNumber;
				}
				// The dictionary holds only the current reply entry. Each pass therefore tags
				// every slot whose number matches that entry with its result and the level-up
				// tween flag.
				Dictionary<int, TrainingResultUnit> dicResult = new Dictionary<int, TrainingResultUnit>();
				dicResult.Add((int)res.ResultUnits[i].SlotNumber, res.ResultUnits[i]);
				for (int j = 0; j < _listTraining.Count; j++)
				{
					STTrainingUnit stb = _listTraining[j];
					if (dicResult.ContainsKey((int)stb.iSlot))
					{
						stb.bLevelUpTween = true;
						stb.stResult = dicResult[(int)_listTraining[j].iSlot];
					}
				}
			}

		}
		else
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "res.ResultUnits is null");
		}

		// The snapshot copies only the flag, slot and serial, so later edits to _listTraining
		// leave it unchanged. Empty slots get a blank unit with the default serial.
		_listTrainingOrigin.Clear();
		
		// save original
		for (int i = 0; i < _listTraining.Count; i++)
		{
			STTrainingUnit stTra2 = new STTrainingUnit();
			stTra2.bTraining = _listTraining[i].bTraining;
			stTra2.iSlot = _listTraining[i].iSlot;
			stTra2.stUnit = new Defines.STUnitData();
			if (_listTraining[i].stUnit != null)
			{
				stTra2.stUnit.lUnitSn = _listTraining[i].stUnit.lUnitSn;
			}
			_listTrainingOrigin.Add(stTra2);
		}
		
		_left.Init(_listTraining);
		_right.Init(_listUnit);
		_rightResult.Init(_listTraining);
		
		_right._stLastCellData = _listUnit[0];
		
		// Clears the flag on the unit data once the panels are built; OnPreDestroy sets it again
		// for units still in a slot.
		for (int i = 0; i < _listTraining.Count; i++)
		{
			if (_listTraining[i].bTraining)
			{
				_listTraining[i].stUnit.bTraining = false;
			}
		}
		
		// The spinner stays up when the tutorial check for bit 15 returns true.
		int iTutorialBit = 15;
		if (!TutorialManager.ReqTutorialBitCheck(iTutorialBit))
			Loading.HideSpin();
	}

	/// <summary>
	/// Add and remove replies share _iReqCnt, and whichever arrives last hides the spinner and
	/// leaves the scene.
	/// </summary>
	public void ResTrainingAddUnit(TrainingAddUnitRes res)
	{
		_iReqCnt--;
		if (_iReqCnt == 0)
		{
			Loading.HideSpin();
			App.sceneManager.BackScene();
		}
	}
	
	public void ResTrainingRemoveUnit(TrainingRemoveUnitRes res)
	{
		_iReqCnt--;
		if (_iReqCnt == 0)
		{
			Loading.HideSpin();
			App.sceneManager.BackScene();
		}
	}

	public void ResUnitLock(UnitLockRes res)
	{
		_right._adapter.notifyDataSetChanged(false);
	}

	/// <summary>
	/// Stores the new balances, marks the 1-based slot as unlocked, redraws the left buttons and
	/// shows a notice.
	/// </summary>
	public void ResTrainingUnlock(TrainingUnlockRes res)
	{
		SharedData.stProperty.iTamahaganeFree = res.CurrentFreeTamahagane;
		SharedData.stProperty.iTamahaganePaid = res.CurrentPaidTamahagane;
		_abTrainingSlot[res.SlotNumber-1] = true;
		_left.SetButton(_listTraining);
		PopupBoard.InstantiatePopup(_this.gameObject, TextManager.Get(17008).strText, null);
		Loading.HideSpin();
	}

	/// <summary>
	/// The same type serves both as an owned-unit entry in _listUnit and as a slot entry in
	/// _listTraining.
	/// </summary>
	public class STTrainingUnit
	{
		public Defines.STUnitData stUnit;
		public byte iSlot;
		public bool bUsed;
		public bool bTraining;
		public bool bLevelUpTween;
		public bool IsFullLevel;
		public TrainingResultUnit stResult;
		public CellTraining cell;

		/// <summary>
		/// Looks the unit up again by serial in the unit table rather than returning the stored
		/// reference.
		/// </summary>
		public Defines.STUnitData GetUnit()
		{
			return SharedData.tableMyUnit.Find(stUnit.lUnitSn);
		}
	}
}
