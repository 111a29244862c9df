/*
 * Lets the player pick a mission composition type for one party. SetList lists twelve types with
 * the party's current one checked, and an NUIShuttleAdapter subclass feeds them to the list view
 * while the frame slides in. A click checks the cell and calls ReqUpdatePartyType, which first
 * asks through a YES_NO PopupBoard when another party already holds that type; ReturnStart then
 * either sends the request carrying that party's serial or restores the old type and leaves.
 * ResUpdatePartyType clears the type from the other party and stores the new one, and the
 * tween-out ends in BackScene with _eMissionCompositionType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Defines;
using UnityEngine.UI;

/// <summary>
/// Scene / SMissionSetting
/// </summary>
public class SMissionSetting : NUIGameScene
{	public static SMissionSetting _this { get; protected set; }
	
	public Image _imgFrame;
	public Image _imgTransBG;
	public NUIListViewVertical _listView;

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	private List<EfficientAdapter.STData> _listData;
	private EfficientAdapter.STData _stLastCellData;
	private EfficientAdapter _adapter;
	
	/// <summary>
	/// _this is set before the adapter builds any view, since each view's click is bound through
	/// SMissionSetting._this; the frame starts at x 785 until TweenIn slides it to 357.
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
	/// <summary>
	/// Only a return from PopupBoard is handled, and its first parameter is the yes/no answer. Yes
	/// sends the request prepared in ReqUpdatePartyType, including _lBeforePartySn; no reloads the
	/// party's stored type so BackScene reports it unchanged.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		switch(strLastScene)
		{
		case "PopupBoard":
			{
				bool bCheck = (bool)aParam[0];

				Debug.LogBrown("PopupBoard");

				if(bCheck)
				{
					Loading.ShowSpin(false);
					ProtoHandler._this.ReqUpdatePartyType( (byte)_eMissionCompositionType, _lBeforePartySn, _lPartySn, _lFriendTeamSn );
				}
				else
				{
					STPartyData st = SharedData.listMyParty[_iPartyIdx];
					_eMissionCompositionType = st.eMissionCompositionType;
					TweenOut();
				}
					break;
			}
		}
	}

	public void SetList()
	{
		Defines.E_MISSION_COMPOSITION st = SharedData.listMyParty[_iPartyIdx].eMissionCompositionType;
		_eMissionCompositionType = st;

		// Every type is locked when the first three team statuses are all negative; this reads
		// indices 0 to 2, so the party needs at least three statuses.
		bool bAllLock = false;
		if(SharedData.listMyParty[_iPartyIdx].aiTeamStats[0] < 0
		   && SharedData.listMyParty[_iPartyIdx].aiTeamStats[1] < 0
		   && SharedData.listMyParty[_iPartyIdx].aiTeamStats[2] < 0)
		{
			bAllLock = true;
		}

		for(int i = 0; i < 12; ++i)
		{
			EfficientAdapter.STData data = new EfficientAdapter.STData();
			int iPartyCompositionType = i;
			// Indices 0 to 5 map to type values 0 to 5, and indices 6 to 11 jump by 95 to 101 to
			// 106, so i 8 becomes type 103.
			if(5 < i)
				iPartyCompositionType += 95;
			data.eMissionComposition = (Defines.E_MISSION_COMPOSITION)iPartyCompositionType;
			
			if(bAllLock)
				data.IsLock = true;

			if(data.eMissionComposition == st)
			{
				data.IsCheck = true;
				_stLastCellData = data;
			}

			_listData.Add( data );
		}
		
		_adapter.SetData( _listData );
		_adapter.notifyDataSetChanged( true );
	}
	public void TweenIn()
	{
		iTween.MoveTo(_imgFrame.gameObject, iTween.Hash(
			"x", 357f,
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
		App.sceneManager.BackScene( _eMissionCompositionType );
		Loading.HideSpin(false);
	}

	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<EfficientAdapter.STData> _listData = new List<EfficientAdapter.STData>();

		public class STData
		{
			public Defines.E_MISSION_COMPOSITION eMissionComposition;
			public bool IsCheck;
			public bool IsLock;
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
			return 110.0f;
		}
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				// 프로토쪽 인스턴트를 구성하여 참조시킨다.
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SOrganize/CellMissionSetting")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtScrap = (RectTransform)UnityEngine.Object.Instantiate(rtProto);
			rtScrap.name = "c" + iShuttleIdx;
			CellMissionSetting cell = rtScrap.GetComponent<CellMissionSetting>();
			cell.AddListener( SMissionSetting._this.OnClickCell);

			return rtScrap;
		}
		
		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellMissionSetting cell = rtCell.GetComponent<CellMissionSetting>();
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
	/// Works like the friend scene's handler: the visible cell holding the last checked entry is
	/// unchecked by reference, the clicked cell is checked, and its type is requested.
	/// </summary>
	public bool OnClickCell( RectTransform rt )
	{
		Loading.ShowSpin(false);
		for(int i = 0; i < _listView._rtContent.transform.childCount; ++i)
		{
			Transform t = _listView._rtContent.transform.GetChild(i);
			CellMissionSetting cell = t.GetComponent<CellMissionSetting>();
			if(cell._stData == _stLastCellData)
			{
				cell._stData.IsCheck = false;
				cell.SetImage(false);
			}
		}

		CellMissionSetting cellPromotion = rt.GetComponent<CellMissionSetting>();
		cellPromotion._stData.IsCheck = true;
		cellPromotion.SetImage(true);
		_stLastCellData = cellPromotion._stData;

		ReqUpdatePartyType( cellPromotion._stData.eMissionComposition );
		return true;
	}

	private int _iPartyIdx;
	private long _lPartySn;
	private long _lBeforePartySn;
	private long _lFriendTeamSn;
	private Defines.E_MISSION_COMPOSITION _eMissionCompositionType;

	/// <summary>
	/// The chosen type is stored before any check so both the direct request and the popup path
	/// send it; eNone skips the conflict search and forces the friend team to the party's first
	/// team.
	/// </summary>
	public void ReqUpdatePartyType(Defines.E_MISSION_COMPOSITION eMissionCompositionType)
	{
		_lPartySn = SharedData.listMyParty[_iPartyIdx].lPartySn;
		_lFriendTeamSn = SharedData.listMyParty[_iPartyIdx].lFriendTeamSn;

		_eMissionCompositionType = eMissionCompositionType;

		if(eMissionCompositionType != E_MISSION_COMPOSITION.eNone)
		{
			// Other parties are scanned in list order, skipping this party, null entries and
			// parties without a type; the first one already holding the chosen type stops the
			// request here.
			int iCount = SharedData.listMyParty.Count;
			for(int i = 0; i < iCount; ++i)
			{
				if(i == _iPartyIdx) continue;

				STPartyData st = SharedData.listMyParty[i];
				if(null != st)
				{
					if(st.eMissionCompositionType == E_MISSION_COMPOSITION.eNone)
						continue;

					if(eMissionCompositionType == st.eMissionCompositionType)
					{
						_lBeforePartySn = st.lPartySn;
						// Type values above 100 are shifted back by 95 for the text ID, so type
						// 103 reads text 2708 and type 2 reads text 2702; i + 1 and _iPartyIdx + 1
						// give one-based party numbers.
						int eBeforePartyCompositionType = (int)st.eMissionCompositionType;
						if(100 < eBeforePartyCompositionType)
							eBeforePartyCompositionType -= 95;

						string strText = string.Format(TextManager.Get(2554).strText,
						                               i + 1,
						                               TextManager.Get(2700 + eBeforePartyCompositionType).strText );

						string strText2 = string.Format(TextManager.Get(2555).strText,
						                                _iPartyIdx + 1,
						                                TextManager.Get(2700 + eBeforePartyCompositionType).strText );

						// The first message is wrapped in a red color tag; the spinner is hidden
						// and the method returns, leaving the request to ReturnStart.
						string strMsg = string.Format("<color=#ff0000ff>" + strText + "</color>\n\n" + strText2);
						PopupBoard.InstantiatePopup(gameObject, strMsg, null, false, E_POPUP.YES_NO );
						Loading.HideSpin(false);

						return;
					}
				}
			}
		}
		else
		{
			_lFriendTeamSn = SharedData.listMyParty[_iPartyIdx].alTeamSn[0];
		}

		ProtoHandler._this.ReqUpdatePartyType( (byte)eMissionCompositionType, _lBeforePartySn, _lPartySn, _lFriendTeamSn );
	}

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
	/// Only a positive _lBeforePartySn triggers the search, and the party found with that serial is
	/// reset to eNone; this party then takes the chosen type, so SharedData changes only after the
	/// response.
	/// </summary>
	public void ResUpdatePartyType(UpdatePartyTypeRes res)
	{
		STPartyData st = SharedData.listMyParty[_iPartyIdx];
		STPartyData stBeFore = null;

		if(0 < _lBeforePartySn)
		{
			stBeFore = SharedData.listMyParty.Find(item => item.lPartySn == _lBeforePartySn);
			if(null != stBeFore)
				stBeFore.eMissionCompositionType = E_MISSION_COMPOSITION.eNone;
		}


		st.eMissionCompositionType = _eMissionCompositionType;

		TweenOut();
		Debug.LogYellow("ResUpdatePartyType Complete!");
		Loading.HideSpin(false);
	}
}
