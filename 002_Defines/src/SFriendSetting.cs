/*
 * Lets the player choose which team of a party acts as its friend team. PreStart reads the party
 * index from aoParam[0], and SetList builds one entry per team serial with the current friend
 * checked and tutorial or status locks applied, then hands the list to an NUIShuttleAdapter
 * subclass while the frame slides in. A cell click moves the check mark and sends
 * ReqUpdatePartyType; ResUpdatePartyType stores the chosen serial in the shared party and slides
 * the frame out, after which OnTweenOutComplete returns to the previous scene with _lFriendTeamSn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Defines;
using UnityEngine.UI;

/// <summary>
/// Scene / SFriendSetting
/// </summary>
public class SFriendSetting : NUIGameScene
{	public static SFriendSetting _this { get; protected set; }
	
	public Image _imgFrame;
	public Image _imgTransBG;
	public NUIListViewVertical _listView;

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	private List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// Refers to the entry currently checked; it starts as a fresh entry that no cell holds, and
	/// clicks compare it by reference.
	/// </summary>
	private EfficientAdapter.STData _stLastCellData;
	private EfficientAdapter _adapter;
	
	/// <summary>
	/// _this is set before the adapter builds any view, since each view's click is bound through
	/// SFriendSetting._this; the frame starts off to the right at x 785 until TweenIn slides it to
	/// 381.
	/// </summary>
	protected override void Awake()
	{
		Loading.ShowSpin(false);
		_this = this;
		base.Awake();

		_listData   = new List<EfficientAdapter.STData>();
		_stLastCellData = new EfficientAdapter.STData();
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_listView);

		AppUI.SetLocalPosition(_imgFrame.transform, 785f, float.NaN);
	}
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_iPartyIdx = (int)aoParam[0];

		SetList();
		TweenIn();
	}
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
	}

	public void SetList()
	{
		STPartyData st = SharedData.listMyParty[_iPartyIdx];
		int iCount = st.alTeamSn.Length;
		for(int i = 0; i < iCount; ++i)
		{
			EfficientAdapter.STData data = new EfficientAdapter.STData();
			data.iIdx = i;
			data.lTeamSn = st.alTeamSn[i];
			if(st.lFriendTeamSn == data.lTeamSn)
			{
				data.IsCheck = true;
				_stLastCellData = data;
			}

			// The tutorial stage limits selectable slots: T_1, T_1_4 and T_1_4_5 lock every index
			// above 0, T_1_4_5_2 locks indices above 1, T_1_4_5_2_3 locks indices above 3, and any
			// other stage adds no lock.
			switch(TutorialLimitFunction._eTeamOpen)
			{
			case E_TEAM_OPEN.T_1:
			case E_TEAM_OPEN.T_1_4:
			case E_TEAM_OPEN.T_1_4_5:
				if(0 < i)
				{
					data.IsLock = true;
				}
				break;
			case E_TEAM_OPEN.T_1_4_5_2:
				if(1 < i)
				{
					data.IsLock = true;
				}
				break;
			case E_TEAM_OPEN.T_1_4_5_2_3:
				if(3 < i)
				{
					data.IsLock = true;
				}
				break;
			}
			// A negative team status locks the slot whatever the tutorial stage.
			if(st.aiTeamStats[i] < 0)
			{
				data.IsLock = true;
			}
			_listData.Add( data );
		}
		
		_adapter.SetData( _listData );
		_adapter.notifyDataSetChanged( true );
	}
	public void TweenIn()
	{
		iTween.MoveTo(_imgFrame.gameObject, iTween.Hash(
			"x", 381f,
			"time", TWEEN_TIME,
			"oncompletetarget", gameObject,
			"oncomplete", "OnTweenInComplete"));
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
	}
	public void TweenOut()
	{
		iTween.MoveTo(_imgFrame.gameObject, iTween.Hash(
			"x", 756f,
			"time", TWEEN_TIME,
			"oncompletetarget", gameObject,
			"oncomplete", "OnTweenOutComplete"));
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
	}
	private void OnTweenInComplete()
	{
		Loading.HideSpin(false);
	}
	private void OnTweenOutComplete()
	{
		_imgTransBG.gameObject.SetActive(false);
		App.sceneManager.BackScene( _lFriendTeamSn );
		Loading.HideSpin(false);
	}

	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<EfficientAdapter.STData> _listData = new List<EfficientAdapter.STData>();

		public class STData
		{
			public bool IsLock;
			public int iIdx;
			public long lTeamSn;
			public bool IsCheck;
		}

		public EfficientAdapter()
		{

		}
		public void SetData(List<EfficientAdapter.STData> listData)
		{
			_listData = listData;
		}
		public override int getCount()
		{
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			return 7;
		}
		public override float getShuttleWidth()
		{
			return 100.0f;
		}
		/// <summary>
		/// The prototype is loaded from Resources on the first call and kept through the ref
		/// parameter, so later calls return the same prefab.
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				// 프로토쪽 인스턴트를 구성하여 참조시킨다.
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SOrganize/CellFriendSetting")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtScrap = (RectTransform)UnityEngine.Object.Instantiate(rtProto);
			rtScrap.name = "c" + iShuttleIdx;
			CellFriendSetting cell = rtScrap.GetComponent<CellFriendSetting>();
			cell.AddListener( SFriendSetting._this.OnClickCell);

			return rtScrap;
		}
		
		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellFriendSetting cell = rtCell.GetComponent<CellFriendSetting>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}
		
		public override IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			yield return null;
		}
		
		public override void OnCompleteDataSetChanged()
		{
		}
	}

	/// <summary>
	/// Only cell views currently under the list content are scanned; the one holding the last
	/// checked entry is unchecked, then the clicked cell is checked and becomes the last entry. The
	/// spinner shown here stays up until the response or tween-out hides it.
	/// </summary>
	public bool OnClickCell( RectTransform rt )
	{
		Loading.ShowSpin(false);
		for(int i = 0; i < _listView._rtContent.transform.childCount; ++i)
		{
			Transform t = _listView._rtContent.transform.GetChild(i);
			CellFriendSetting cell = t.GetComponent<CellFriendSetting>();
			if(cell._stData == _stLastCellData)
			{
				cell._stData.IsCheck = false;
				cell.SetImage(false);
			}
		}

		CellFriendSetting cellPromotion = rt.GetComponent<CellFriendSetting>();
		cellPromotion._stData.IsCheck = true;
		cellPromotion.SetImage(true);
		_stLastCellData = cellPromotion._stData;

		ReqUpdatePartyType(cellPromotion._stData.iIdx);
		return true;
	}

	private int _iPartyIdx;
	private long _lPartySn;
	private long _lFriendTeamSn;
	private Defines.E_MISSION_COMPOSITION _eMissionCompositionType;

	/// <summary>
	/// The clicked team's serial becomes the friend candidate, except that a party whose mission
	/// composition is eNone always gets its first team; the request passes 0 where SMissionSetting
	/// passes the serial of a party losing its composition type.
	/// </summary>
	public void ReqUpdatePartyType(int iFriendIdx)
	{
		_lPartySn = SharedData.listMyParty[_iPartyIdx].lPartySn;
		_eMissionCompositionType = SharedData.listMyParty[_iPartyIdx].eMissionCompositionType;
		_lFriendTeamSn = SharedData.listMyParty[_iPartyIdx].alTeamSn[iFriendIdx];

		if(_eMissionCompositionType == E_MISSION_COMPOSITION.eNone)
		{
			_lFriendTeamSn = SharedData.listMyParty[_iPartyIdx].alTeamSn[0];
		}

		ProtoHandler._this.ReqUpdatePartyType( (byte)_eMissionCompositionType,0, _lPartySn, _lFriendTeamSn );
	}

	/// <summary>
	/// Going back sends no request, so BackScene receives _lFriendTeamSn as its default 0 unless
	/// ReqUpdatePartyType already ran in this scene; OnBackScene behaves the same.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		Loading.ShowSpin(false);
		TweenOut();
	}

	public void OnBackScene()
	{
		Loading.ShowSpin(false);
		TweenOut();
	}

	/// <summary>
	/// SharedData takes the new friend serial only here, after the response, not when the cell is
	/// clicked.
	/// </summary>
	public void ResUpdatePartyType(UpdatePartyTypeRes res)
	{
		STPartyData st = SharedData.listMyParty[_iPartyIdx];

		st.lFriendTeamSn = _lFriendTeamSn;

		TweenOut();
		Debug.LogYellow("ResUpdatePartyType Complete!");
		Loading.HideSpin(false);
	}
}
