/*
 * Shows the friends who can be asked to join a raid mission and sends one invitation covering all
 * of them. PreStart takes the raid mission from its first parameter and asks the server for the
 * invite list. ResRaidInviteList rebuilds the rows and the ids to invite, and feeds them to the
 * nested adapter, which recycles 20 cell views in the vertical list. Tapping a row requests that
 * friend's detail; ResFriendDetailData hides this panel and the battle result panels before
 * opening the detail sub-scene, and ReturnStart shows them again on the way back. Yes sends the
 * invite for every listed id, and No asks for the list again.
 */
using UnityEngine;
using ProtoBuf;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class RaidCooperationList : NUIGameScene
{
	/// <summary>
	/// Set in Awake. Cells send row taps through it to OnClickDetail, so taps reach whichever
	/// instance ran Awake last.
	/// </summary>
	public static RaidCooperationList _this { get; protected set;}

	public Text 								_txtYes;
	public Text 								_txtNo;
	/// <summary>
	/// Root of the visible panel. It is hidden in Awake and shown only once a list response holds
	/// at least one friend.
	/// </summary>
	public GameObject 							_goThis;

	//==========================   EfficientAdapter ================================
	[HideInInspector]
	public EfficientAdapter						_adapter;
	public NUIListViewVertical					_listView;
	/// <summary>
	/// Rows handed to the adapter. The same list object is cleared and refilled on each list
	/// response, not replaced.
	/// </summary>
	public List<EfficientAdapter.STData>		_listData;
	//============================================================================

	private List<RaidUnitedFriendData>			_listRaidFriends;
	/// <summary>
	/// Ids of every friend in the last received list. OnClickYes sends the whole list, and no
	/// per-row choice narrows it.
	/// </summary>
	private List<long>							_listRaidInviteSns;
	private Defines.STRaidMission       		_stRaidMission;
    //==================== EfficientAdapter ====================
    public class EfficientAdapter : NUIShuttleAdapter
    {
		/// <summary>
		/// One row: the friend data plus two flags that the cell may read. Nothing in this class
		/// sets the flags.
		/// </summary>
		public class STData
		{
			public Defines.STRaidFriendData	stRaidFriendData;
			public bool						bChecked;
			public bool						bUsed;
		}
		public List<STData>					_listData	= new List<STData>();
		
		public EfficientAdapter()
        {

		}

		public void SetData(List<STData> listData)
		{
			// Keeps the caller's reference, so later clears and refills of that list show up on
			// the next refresh.
			_listData = listData;
		}

        public override int getCount()
        {
			return _listData.Count;
        }

        public override int getShuttleCount()
        {
			// Number of cell views created and reused while scrolling, whatever the row count.
			return 20;
        }
			
        public override float getShuttleWidth()
        {
			return 135;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
			// Loads the cell prefab only on the first call and caches it through the ref
			// parameter.
			if(null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SRaidMission/CellCooperation")).GetComponent<RectTransform>();
			}
			return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
			RectTransform rtNew = (RectTransform)GameObject.Instantiate(rtProto);
			rtNew.name = "c" + iShuttleIdx;

			CellCooperation cell = rtNew.GetComponent<CellCooperation>();
			// Each view is wired once, when it is created, so row taps still reach OnClickDetail
			// after the view is rebound to other rows.
			cell.AddListener(RaidCooperationList._this.OnClickDetail);

            return rtNew;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
			CellCooperation cell = rtCell.GetComponent<CellCooperation>();
			// Binds the reused view to the row at iPosition. iShuttleIdx is only the view's slot.
			cell.Enter(_listData[iPosition]);

			yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
			CellCooperation cell = rtCell.GetComponent<CellCooperation>();
			cell.Out();

			yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
			
        }




    }
	//==========================================================
	public override bool OnPreDestroy_Time(float fDestroyTime)
    {
        return base.OnPreDestroy_Time(fDestroyTime);
    }

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		// Restores state when a sub-scene returns. After the popup the whole scene is left; after
		// friend detail, the panels hidden in ResFriendDetailData are shown again.
		switch(strLastScene)
		{
			case "PopupMetal":	
			{	
				App.sceneManager.BackScene();
			}
			break;

			case "SFriendDetail":
			{
		        GameObject goLeft = SBattleResult._this.transform.FindChild("Left").gameObject;
		        GameObject goRight = SBattleResult._this.transform.FindChild("Right").gameObject;
		        GameObject goTitle = SBattleResult._this.transform.FindChild("Title").gameObject;

		        if(null != goLeft)
		            goLeft.SetActive(true);
		        if(null != goRight)
		            goRight.SetActive(true);
		        if(null != goTitle) 
		            goTitle.SetActive(true);

				_goThis.SetActive(true);
			}
			break;
		}
	}
	protected override void Awake()
    {
        // Assigned before base.Awake, so any code reached from the base class can already see this
        // instance.
        _this = this;

		base.Awake();

		_goThis.SetActive(false);

		//=========   EfficientAdapter  ============
		_adapter = new EfficientAdapter();
		_listData = new List<EfficientAdapter.STData>();
		// The adapter drives _listView; rows arrive later through SetData.
		_adapter.SetScrollView(_listView);

		_listRaidFriends = new List<RaidUnitedFriendData>();
		_listRaidInviteSns = new List<long>();

	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

        // The first parameter must be a STRaidMission or null. Any other type, or an empty array,
        // throws here.
        _stRaidMission = (Defines.STRaidMission)aoParam[0];

		AppUI.SetText(_txtYes, TextManager.Get(43011, TextManager.E_TYPE.TEXT)); 
		AppUI.SetText(_txtNo, TextManager.Get(43010, TextManager.E_TYPE.TEXT));
		// The button texts are set before this check, so they show even when the mission is
		// missing and no request is sent.
		if(_stRaidMission == null)
		{
			Debug.LogError("_stRaidMission was Null!!");
			return;
		}
		StartCoroutine(coStart());
	}


	IEnumerator coStart()
	{
		Loading.ShowSpin();

		// The spinner shown above stays until the list response hides it.
		ProtoHandler._this.ReqRaidInviteList(_stRaidMission.lRaidMissionSn);

		yield return null;
	}

	public void OnClickYes()
	{
		Loading.ShowSpin();
		// Invites everyone in the current list at once. ResRaidInvite or CooperationTime_Error
		// later hides the spinner.
		ProtoHandler._this.ReqRaidInvite(_stRaidMission.lRaidMissionSn, _listRaidInviteSns);
	}

	public void CooperationTime_Error()
	{
		// Remaining wait in ticks until the next cooperation. With 90 minutes left, the message
		// gets 1 for hours and 30 for minutes.
		long lTime_Left = SharedData._DateTime_Raid_NextCooperation.Ticks - SharedData.lServerTimeTick;

		System.TimeSpan timeSpan = new System.TimeSpan(lTime_Left);
		_goThis.SetActive(false);

		PopupMetal.InstantiatePopup(gameObject, 
									string.Format(TextManager.Get(43019, TextManager.E_TYPE.TEXT).strText,timeSpan.Hours,timeSpan.Minutes), 
									null, false, Defines.E_POPUP.YES);

		Loading.HideSpin();
	}

	public void OnClickNo()
	{
		Loading.ShowSpin();
		ProtoHandler._this.ReqRaidInviteList(_stRaidMission.lRaidMissionSn);
	}

	public bool OnClickDetail(RectTransform rt)
	{
		Loading.ShowSpin();
		CellCooperation cell = rt.GetComponent<CellCooperation>();

		//본인은 보지 않음
		if(cell._stData.stRaidFriendData.lSuid == SharedData.stPlayer.lSuid)
		{
			Loading.HideSpin();
			return true;
		}

		ProtoHandler._this.ReqFriendDetailData(cell._stData.stRaidFriendData.lSuid, 4);

		return true;
	}

    public void ResFriendDetailData(FriendDetailDataRes res)
    {
        Defines.STFriendDetail stFriendDetailData = new Defines.STFriendDetail(res);

        //데이터 비정상처리
        if (stFriendDetailData.WeaponData == null ||
            stFriendDetailData.TopData == null ||
            stFriendDetailData.LegData == null)
        {
            // Shows the missing part ids after the error text; this panel and the battle result
            // stay as they were.
            PopupError.InstantiatePopup(GameObject.Find("overlay"), TextManager.Get(-1511, TextManager.E_TYPE.ERROR_PROTOCOL).strText + 
                "\niWeaponPartsId " + stFriendDetailData.iWeaponPartsId +
                "\niTopPartsId " + stFriendDetailData.iTopPartsId +
                "\niLegPartsId " + stFriendDetailData.iLegPartsId+
                "\n", 
                PopupError.E_ACTION.NONE);
            return;
        }

        // Hides the battle result panels before the detail opens. ReturnStart shows them again
        // when SFriendDetail returns.
        GameObject goLeft = SBattleResult._this.transform.FindChild("Left").gameObject;
        GameObject goRight = SBattleResult._this.transform.FindChild("Right").gameObject;
        GameObject goTitle = SBattleResult._this.transform.FindChild("Title").gameObject;

        if(null != goLeft)
            goLeft.SetActive(false);
        if(null != goRight)
            goRight.SetActive(false);
        if(null != goTitle) 
            goTitle.SetActive(false);

        _goThis.SetActive(false);

        GameObject goBg = GameObject.Find("BG");
        // Opens the detail sub-scene over this scene, passing the parsed detail and the BG object.
        App.sceneManager.AddSubScene(gameObject, "SFriend/SFriendDetail", true, false, stFriendDetailData, goBg);
    }

	public void ResRaidInvite(RaidInviteRes res)
	{
		// A null response leaves the panel and the spinner as they are.
		if(ReferenceEquals(res, null))
			return;

		_goThis.SetActive(false);

		Loading.HideSpin();

		App.sceneManager.BackScene();
	}


	public void ResRaidInviteList(RaidInviteListRes res)
	{
		Debug.LogGreen("ResRaidInviteList");
		if(ReferenceEquals(res, null))
		{
			Debug.LogError("res was null!");
			return;
		}
		// A response without a friend list shows a toast for 3 seconds and leaves the scene.
		if(ReferenceEquals(res.RaidUnitedFriends,null))
		{
			AppUI.Toast(TextManager.Get(43020, TextManager.E_TYPE.TEXT).strText, 3.0f);
            Debug.LogRed("RaidUnitedFriends was Null!!");
            Loading.HideSpin();
            App.sceneManager.BackScene();
			return;
		}
		if(!ReferenceEquals(_listRaidFriends,null))
		{
			_listRaidFriends.Clear();
		}
		// Rows and invite ids are rebuilt together, so index i in both lists refers to the same
		// friend.
		_listData.Clear();
		_listRaidInviteSns.Clear();

		_listRaidFriends = res.RaidUnitedFriends;
		Debug.LogYellow("RaidStatus : " +res.RaidStatus);

		int iCount = _listRaidFriends.Count;

		// An empty list closes the scene instead of showing an empty panel.
		if(0<iCount)
		{
			_goThis.SetActive(true);
			for(int i=0; i<iCount; ++i)
			{
				Defines.STRaidFriendData stData = new Defines.STRaidFriendData(_listRaidFriends[i]);
				EfficientAdapter.STData newData = new EfficientAdapter.STData();
				newData.stRaidFriendData = stData;
				_listData.Add(newData);
				_listRaidInviteSns.Add(newData.stRaidFriendData.lSuid);
			}
			_adapter.SetData(_listData);
			// SetData gets the same list object each time, so this call is what makes the view
			// pick up the new rows.
			_adapter.notifyDataSetChanged();
		}
		else
		{
			App.sceneManager.BackScene();
		}

		Loading.HideSpin();
	}
}
