/*
 * Popup listing the friends who attended a raid, ranked by total damage, in a recycling list view.
 * Awake registers the instance in the static _this and builds the adapter. Start takes the
 * attendee list from SRaidMission2 when that scene exists, otherwise from SMission, and under
 * SMission also marks the top row as MVP and the raid owner's rows as discoverer. The nested
 * adapter builds nine reusable cells whose clicks call OnClickDetail, which requests a friend's
 * details and hides the list; ResFriendDetailData opens the detail sub-scene. OnClickConfirm
 * either closes the popup or, under SMission, swaps the list for a popup summing the player's
 * bonuses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Defines;

public class RaidAttendList : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and read by the adapter when it wires cell clicks, so the popup must have woken
	/// before cells are built.
	/// </summary>
	public static RaidAttendList _this;
	public NUIListViewVertical _listView;
	private EfficientAdapter _adapter;
	private List<EfficientAdapter.STData> _listData;
	
	private List<Defines.STRaidFriendListData> _listFriends;

	public static GameObject InstantiatePrefab(GameObject goParent, GameObject goPrefab)
	{
		GameObject goPopupInstance = (GameObject)GameObject.Instantiate(goPrefab);
		goPopupInstance.name = "RaidAttendList";
		goPopupInstance.transform.SetParent(goParent.transform);
		
		return goPopupInstance;
	}

	void Awake()
	{
		_this = this;
		
		_listFriends = new List<STRaidFriendListData>();
		_listData = new List<EfficientAdapter.STData>();
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);
	}

	void Start()
	{
		// Prefers SRaidMission2; the SMission list is used only when that scene is gone.
		_listFriends = null != SRaidMission2._this ? SRaidMission2._this._listAttendFriends : SMission._this._listAttendFriends;
		for (int i = 0, n = _listFriends.Count; i < n; i++)
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.stRaidFriend = _listFriends[i];
			_listData.Add(stData);
		}
		// List.Sort is not stable, so friends with equal damage may appear in any order.
		_listData.Sort(new SortContributionPoint());
		if( null == SRaidMission2._this
		   && null != SMission._this
		   && _listData.Count > 0 )
		{
			// After the descending sort the first row has the highest damage, so it is the one
			// flagged MVP.
			_listData[0].stRaidFriend.IsMvp = true;
			Defines.STRaidMission STRaidData = SMission._this._stCurrentClickRaid;
			for (int i = 0, n = _listData.Count; i < n; i++)
			{
				if( _listData[i].stRaidFriend.lSuid == STRaidData.lOwnerSuid )
				{
					_listData[i].stRaidFriend.IsDicovery = true;
				}
			}
		}

		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);


		Text txtConfirm = transform.FindChild("Frame/btnConfirm/Text").GetComponent<Text>();
		AppUI.SetText( txtConfirm, TextManager.Get ( 4, TextManager.E_TYPE.TEXT ) );

		/// <summary>
		/// 전체 로딩 신청큐 1개를 감소 시킨다. ( 로딩그림 숨김 )
		/// </summary>
		Loading.HideSpin(false);
	}

	/// <summary>
	/// Despite its name it orders by iTotalDamage, highest first: 900 against 400 returns -1, so
	/// 900 comes first.
	/// </summary>
	public class SortContributionPoint : IComparer<EfficientAdapter.STData>
	{
		public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
		{
			int iA = a.stRaidFriend.iTotalDamage;
			int iB = b.stRaidFriend.iTotalDamage;
			if (iA > iB)
			{
				return -1;
			}
			else if (iB > iA)
			{
				return 1;
			}
			return 0;
		}
	}

	
	public void OnClickConfirm()
	{
		if( null != SRaidMission2._this )
		{
			Destroy(gameObject);
		}
		else if( null != SMission._this )
		{
			transform.FindChild( "Frame" ).gameObject.SetActive(false);
			transform.FindChild( "ListView" ).gameObject.SetActive(false);


			bool bIsMvp = false;
			bool bIsDiscovery = false;

			string strInfo = string.Empty;

			// Reads the first row, so the list must hold at least one entry when confirming here.
			if (_listData[0].stRaidFriend.lSuid == SharedData.stPlayer.lSuid)
			{
				bIsMvp = true;
			}

			for (int i = 0, n = _listData.Count; i < n; i++)
			{
				if( _listData[i].stRaidFriend.IsDicovery
				   && _listData[i].stRaidFriend.lSuid == SharedData.stPlayer.lSuid )
				{
					bIsDiscovery = true;
				}
			}
			int iPoint = 0;
			RaidSettingData.Param stRaidSettingData
				= RaidSettingDataManager.Get( SMission._this._stCurrentClickRaid.iRaidMissionId );

			// Later blocks overwrite earlier ones, so with both flags the last block sets both
			// labels and adds the points, e.g. 100 MVP + 50 discovery = 150.
			if (bIsMvp)
			{
				strInfo = TextManager.Get ( 43023, TextManager.E_TYPE.TEXT ).strText;
				iPoint = stRaidSettingData.iMvpBonusPoint;
			}
			
			if (bIsDiscovery)
			{
				strInfo = TextManager.Get ( 43024, TextManager.E_TYPE.TEXT ).strText;
				iPoint = stRaidSettingData.iDiscoverPoint;
			}
			
			if (bIsMvp && bIsDiscovery)
			{
				strInfo = TextManager.Get ( 43023, TextManager.E_TYPE.TEXT ).strText + "," +
					TextManager.Get ( 43024, TextManager.E_TYPE.TEXT ).strText;
				iPoint = stRaidSettingData.iMvpBonusPoint + 
					stRaidSettingData.iDiscoverPoint;
			}

			string strText = string.Empty;
			
			if (bIsMvp || bIsDiscovery)
			{
				strText = TextManager.Get ( 43021, TextManager.E_TYPE.TEXT ).strText;
			}
			else
			{
				strText = TextManager.Get ( 43025, TextManager.E_TYPE.TEXT ).strText;
			}
			
			// The chosen text is a format string taking the contribution as {0}, the label as {1}
			// and the points as {2}.
			PopupMetal.InstantiatePopup( gameObject,
			                            string.Format(strText,
			              SMission._this._stMyRaidData.iContributionPoint, strInfo, iPoint ),
			                  null,
			                  false,
			                  Defines.E_POPUP.YES );

			if( PopupMetal._this != null ) {
				GameObject overlay			= PopupMetal._this.gameObject;
				
				Button btnConfirm			= overlay.transform.FindChild("btnConfirm").GetComponent<Button>();
				// Replaces the popup button's own handlers so the click closes this list instead.
				btnConfirm.onClick.RemoveAllListeners();
				btnConfirm.onClick.AddListener( () => OnClickPopupConfirm() );
			}
		}
	}

	public bool OnClickPopupConfirm()
	{
		Debug.LogYellow("PopupConfirm!");
		Destroy(gameObject);
		// GameObject.Find returns an active object named RaidAttendList, which may be this same
		// one, since InstantiatePrefab gives that name.
		Destroy(GameObject.Find( "RaidAttendList" ));
		return true;
	}
	
	public bool OnClickDetail(RectTransform rt)
	{
		/// <summary>
		/// 전체 로딩 신청큐 1개를 추가 시킨다. ( 로딩그림 표시 )
		/// </summary>
		Loading.ShowSpin(false);
		cellRaidAttend cell = rt.GetComponent<cellRaidAttend>();
		// Tapping the player's own row undoes the spinner just shown and opens nothing.
		if( cell._stData.stRaidFriend.lSuid == SharedData.stPlayer.lSuid )
		{
			/// <summary>
			/// 전체 로딩 신청큐 1개를 감소 시킨다. ( 로딩그림 숨김 )
			/// </summary>
			Loading.HideSpin(false);

			return true;
		}
			
		
		
		if( null != SMission._this ) {
			SMission._this.TweenOut( true, true );
		}
		if( null != SRaidMission2._this ) {
			SRaidMission2._this.TweenOut( );
		}
		// The list is hidden rather than destroyed, so it keeps its data while the detail is
		// requested.
		ProtoHandler._this.ReqFriendDetailData(cell._stData.stRaidFriend.lSuid,4);
		gameObject.SetActive(false);
		
		return true;
	}

	public void ResFriendDetailData(FriendDetailDataRes res)
	{
		Defines.STFriendDetail data = new Defines.STFriendDetail(res);
		// Missing weapon, top or leg data stops here with an error popup listing the three part
		// ids.
		if (data.WeaponData == null ||
		    data.TopData == null ||
		    data.LegData == null)
		{
			PopupError.InstantiatePopup(GameObject.Find("overlay")
			           , TextManager.Get(-1511, TextManager.E_TYPE.ERROR_PROTOCOL).strText 
			                            + "\n" + "iWeaponPartsId " + data.iWeaponPartsId
			                            + "\n" + "iTopPartsId " + data.iTopPartsId
			                            + "\n" + "iLegPartsId " + data.iLegPartsId
			                            + "\n"
			                            , PopupError.E_ACTION.NONE);
			return;
		}

		GameObject goParent = GameObject.Find("BG_Missionbase");
		// The detail sub-scene is added under SMission._this, with the data and BG_Missionbase
		// passed as arguments.
		App.sceneManager.AddSubScene(
			SMission._this.gameObject,
			"SFriend/SFriendDetail",
			true,
			false,
			new object[]{ data, goParent } );
	}

	#region EfficientAdapter

	/// <summary>
	/// getCount gives the rows, nine shuttle cells 131 wide are recycled, EnterShuttle binds the
	/// row at a position to a cell and OutShuttle releases it.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		public class STData
		{
			public bool IsMvp = false;
			public bool IsSecondMvp = false;
			public bool IsThirdMvp = false;
			public STRaidFriendListData stRaidFriend;
		}
		
		/// <summary>
		/// SetData replaces this with the caller's list itself, not a copy, so later changes to
		/// that list are seen by getCount and EnterShuttle.
		/// </summary>
		private List<STData> _listData = new List<STData>();


		/// <summary>
		/// 외부에서 셋팅하는 함수 
		/// 셋팅하고 .notifyDataSetChanged(true); 이 함수로 갱신
		///</summary>
		public void SetData( List<STData> listData )	{	_listData = listData;	}


		public override int		getCount(){					return _listData.Count;	}


		public override int		getShuttleCount(){			return 9;		}


		public override float	getShuttleWidth(){			return 131f;		}


		/// <summary>
		/// 리스트뷰의 Prefab 제작 틀 설정
		/// 셋팅하는 함수
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// The prototype is loaded once and kept through the ref parameter for later calls.
			if( null == rtProto ) {
				GameObject go		= (GameObject)Resources.Load( "Prefab/Scene/SRaidMission/cellRaidAttend" );
				rtProto				= go.GetComponent<RectTransform>();
			}
			
			return rtProto;
		}


		/// <summary>
		/// 리스트뷰 length 
		/// </summary>
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtFab		= (RectTransform)GameObject.Instantiate(rtProto);
			rtFab.name				= "c" + iShuttleIdx;
			cellRaidAttend cell		= rtFab.GetComponent<cellRaidAttend>();
			// Every new cell sends its click to the popup's OnClickDetail through the static
			// _this.
			cell.AddListener(RaidAttendList._this.OnClickDetail);

			return rtFab;
		}


		public override IEnumerator  EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			cellRaidAttend cell		= rtCell.GetComponent<cellRaidAttend>();

			cell.Enter( _listData[iPosition] );


			yield return null;
		}
		

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			///<summary>
			/// 적용할 cell 을 상속받은 클래스로 변환 - cast
			///</summary>
			cellRaidAttend cell		= rtCell.GetComponent<cellRaidAttend>();

			cell.Out();

			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			base.OnCompleteDataSetChanged();	
		}
		
	}
	#endregion
}
