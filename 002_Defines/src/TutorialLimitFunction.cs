/*
 * Applies the player's tutorial-stage unlocks when the scene starts. One pass over the first rule
 * table either marks each rule as passed (setting its bit, reporting it to the server and queuing
 * a notice text) or, while the required episode is not cleared, grays out menu buttons,
 * deactivates the object named Adjutant and lists scene names that CheckNoEntryScene reports as
 * blocked. A second pass over the second table sets the static team-open values for other code to
 * read. Queued notice texts are shown one at a time by CoShowPopup. Closing a popup comes back
 * through ReturnStart, which releases the next text and passes the return on to SBase once the
 * queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialLimitFunction : NUIBaseScene 
{
	/// <summary>
	/// Points to the last instance that ran Awake; it is set there and never cleared.
	/// </summary>
	public static TutorialLimitFunction _this;

	/// <summary>
	/// Id of the last first-table rule, in table order, that was still locked. Start resets it to
	/// 0, so 0 means no rule stayed locked.
	/// </summary>
	public static int _iLimitId;

	/// <summary>
	/// These are static, so they outlive this instance. Start resets them to T_1 / NONE, and
	/// Action1 then raises them from the second table.
	/// </summary>
	public static Defines.E_TEAM_OPEN _eTeamOpen;
	public static Defines.E_FIXED_TEAM_OPEN _eFixedTeamOpen2;
	public static Defines.E_FIXED_TEAM_OPEN _eFixedTeamOpen3;

	/// <summary>
	/// Set true at the end of Action1. Action1 never yields before that point, so this is already
	/// true when Start returns.
	/// </summary>
	[HideInInspector]
	public bool						_bWorkEnd;

	/// <summary>
	/// FIFO queue of text ids waiting to be shown; CoShowPopup always takes index 0.
	/// </summary>
	private List<int>		_listText;

	/// <summary>
	/// True while a notice popup is on screen; it keeps every other waiting CoShowPopup blocked.
	/// </summary>
	private bool				_bPopupShow;
	/// <summary>
	/// Gate that must be true before any queued popup appears. It is set by SetPopupActive or by
	/// rule 105, and ReturnStart clears it when the queue runs out.
	/// </summary>
	private bool				_bPopupActive;


	[HideInInspector]
	private Dictionary<string, string>	_dicNoEntryScene;

	//=================================================================================
	//	함수
	//=================================================================================
	protected override void Awake()
	{
		_this = this;
		_dicNoEntryScene = new Dictionary<string, string>();
		_bWorkEnd = false;
	}

	/// <summary>
	/// Only a return from the popup named PopupLF is handled; any other scene returns at once.
	/// Clearing _bPopupShow and starting one more CoShowPopup lets the next queued text appear. The
	/// new coroutine yields before touching the list, so the count check below sees only the texts
	/// left after the closed one was removed.
	/// </summary>
	public override	void ReturnStart( string strLastScene, params object[] aParam )
	{
		Debug.LogGreen("ReturnStart  " + strLastScene);

		switch( strLastScene )
		{
		case "PopupLF":
			_bPopupShow = false;
			StartCoroutine(CoShowPopup());
			break;
		default:
			return;
		}

		if( _listText.Count == 0 )
		{
			_bPopupActive = false;
			if( null != SBase._this )
			{
				SBase._this.ReturnStart("PopupLF");
			}
		}
	}

	public override void Start()
	{
		// Statics are reset here rather than in Awake, so each new instance starts from the lowest
		// unlock before Action1 raises it.
		_iLimitId = 0;

		_eTeamOpen = Defines.E_TEAM_OPEN.T_1;
		_eFixedTeamOpen2 = Defines.E_FIXED_TEAM_OPEN.NONE;
		_eFixedTeamOpen3 = Defines.E_FIXED_TEAM_OPEN.NONE;

		_listText = new List<int>();

		StartCoroutine(Action1());
	}

	public bool CheckNoEntryScene( string strScene )
	{
		if( _dicNoEntryScene.ContainsKey(strScene) )
		{
			return true;
		}

		return false;
	}

	public void SetPopupActive( bool bAction )
	{
		_bPopupActive = bAction;
	}

	public int GetPopupCount()
	{
		return _listText.Count;
	}

	/// <summary>
	/// Rows whose bit is already set are skipped entirely, so a passed rule never locks the UI
	/// again. For ids 100, 101 and 103 the locked branch grays menu buttons and records the id in
	/// _iLimitId, and each later locked row overwrites it.
	/// </summary>
	private IEnumerator Action1()
	{
		_dicNoEntryScene.Clear();

		List<TutorialLimitFunctionByteData.Param> lActOne = TutorialLimitFunctionManager.byteData.param1;

		for(int i=0; i < lActOne.Count; i++)
		{
			TutorialLimitFunctionByteData.Param stLimit = lActOne[i];

			if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true )
			{
				continue;
			}

			switch( stLimit.iId )
			{
			case 100:
				// Unlock path: the bit is set locally and the same bit is sent to the server, then
				// BoxName's UI is rebuilt from the player data.
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

					// 버튼 풀어주기
					BoxName._this.SetUI(SharedData.stPlayer);
				}
				else
				{
					// 부관 끄기
					SetActivity("Adjutant", false);

					Transform trContent = GameObject.Find("Menu").transform;
					int iGroup1Cnt = 3;
					int iGroup2Cnt = 4;
					int iGroup3Cnt = 4;

					// 성장, 퀘스트, 우정
					if( _dicNoEntryScene.Count == 0 )
					{
						_dicNoEntryScene.Add("SGrowth",			"SGrowth");
						_dicNoEntryScene.Add("SQuest",			"SQuest");
						_dicNoEntryScene.Add("SFriend",			"SFriend");

						_dicNoEntryScene.Add("SOrganize",		"SOrganize");
						_dicNoEntryScene.Add("SPartsManage",	"SPartsManage");
						_dicNoEntryScene.Add("SUnitManage",		"SUnitManage");
						_dicNoEntryScene.Add("STraining",		"STraining");

						_dicNoEntryScene.Add("SDevelop",		"SDevelop");
						_dicNoEntryScene.Add("SUnitRecruit",	"SUnitRecruit");
						_dicNoEntryScene.Add("SUnitRecruitFame",	"SUnitRecruitFame");

						_dicNoEntryScene.Add("SShop",			"SShop");
					}

					string strCommonString = "menu";
					// Names are built as menu plus a number: this loop grays menu11 to menu13, and
					// the next loop grays menu21 to menu24.
					for( int j=0; j < iGroup1Cnt; ++j )
					{
						Transform trChild = trContent.FindChild(strCommonString + (10 + j + 1));

						SetGray(trChild);
					}
					// 편성, 부품관리, 유닛관리, 훈련
					for( int j=0; j < iGroup2Cnt; ++j )
					{
						Transform trChild = trContent.FindChild(strCommonString + (20 + j + 1));

						SetGray(trChild);
					}
					
					// j == 2 is skipped, so menu31, menu32 and menu34 are grayed and menu33 is
					// left as it is.
					for( int j=0; j < iGroup3Cnt; ++j )
					{
						if( j == 2 )
						{
							continue;
						}

						Transform trChild = trContent.FindChild(strCommonString + (30 + j + 1));
						SetGray(trChild);
					}

					// 확장
					{
						Transform trChild = trContent.FindChild(strCommonString + "42");

						SetGray(trChild);
					}

					_iLimitId = stLimit.iId;
				}
				break;
			case 101:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

					Debug.Log(stLimit.iBitPos + "  " + SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos));

					// The text is queued, then a coroutine is started to show it. That coroutine
					// waits on the gate, so several unlocks in one pass appear in table order.
					_listText.Add(stLimit.iTextId);
					StartCoroutine(CoShowPopup());
				}
				else
				{
					Transform trContent = GameObject.Find("Menu").transform;

					// 우정 버튼,	왼쪽부관
					if( _dicNoEntryScene.Count == 0 )
					{
						_dicNoEntryScene.Clear();

						_dicNoEntryScene.Add("SFriend", "SFriend");
						_dicNoEntryScene.Add("SDevelop", "SDevelop");
					}

					string strCommonString = "menu";
					// 우정(14) 회색
					{
						Transform trChild = trContent.FindChild(strCommonString + "14");
						SetGray(trChild);
						// disableMenuBtn
						CellMenuEX findMenuEx = trChild.GetComponent<CellMenuEX>();
						// Besides the graying, the cell's own menu button is disabled when the
						// object carries CellMenuEX.
						if( null != findMenuEx )
						{
							findMenuEx.disableMenuBtn();
						}
					}
					// 개발(31)
					{
						Transform trChild = trContent.FindChild(strCommonString + "31");
						SetGray(trChild);
						// disableMenuBtn
						CellMenuEX findMenuEx = trChild.GetComponent<CellMenuEX>();
						if( null != findMenuEx )
						{
							findMenuEx.disableMenuBtn();
						}
					}

					_iLimitId = stLimit.iId;
				}
				break;
			case 102:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

					Debug.Log(stLimit.iBitPos + "  " + SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos));

					_listText.Add(stLimit.iTextId);
					StartCoroutine(CoShowPopup());
				}
				else
				{
					_iLimitId = stLimit.iId;
				}
				break;
			case 103:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);
					Debug.Log(stLimit.iBitPos + "  " + SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos));

					_listText.Add(stLimit.iTextId);
					StartCoroutine(CoShowPopup());
				}
				else
				{
					Transform trContent = GameObject.Find("Menu").transform;

					string strCommonString = "menu";

					Transform trChild = trContent.FindChild(strCommonString + "21");
					SetGray(trChild);
					CellMenuEX findMenuEx = trChild.GetComponent<CellMenuEX>();
					if( null != findMenuEx )
					{
						findMenuEx.disableMenuBtn();
					}

					_iLimitId = stLimit.iId;
				}
				break;
			case 104:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					// No notice text for this rule; the unlock is only recorded.
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);
				}
				else
				{
					// 지도 내 갤러리 다열차량 부관
					SetActivity("Adjutant", false);
				}
				break;
			// Rule 105 has no locked branch. When its episode is cleared it also requests a
			// tutorial sequence and opens the popup gate, which releases every text queued so far.
			case 105:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					TutorialManager.ReqTutorialSeq( Defines.E_TUTORIAL_SEQ.S24_WORLDMAP_PREFAB2015 );

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

					// 임시 데이터로 12연차 배너 가능하도록 설정 2000
					Defines.STBaseGrowthData stBase = SharedData.stBaseList.listBaseId.Find(a => a.iBaseId == 2000);
					// Adds a base entry with id 2000 at level 1 only when none exists, so repeated
					// runs do not duplicate it.
					if( stBase == null )
					{
						stBase = new Defines.STBaseGrowthData();
						stBase.iBaseId = 2000;
						stBase.iBaseLevel = 1;
						SharedData.stBaseList.listBaseId.Add(stBase);
					}

					_listText.Add(stLimit.iTextId);
					StartCoroutine(CoShowPopup());
					SetPopupActive(true);
				}
				break;
			}
		}	//	for( int i=0; i < lActOne.Count; i++ )

		// 전투배치는 코드에서 한다.
		List<TutorialLimitFunctionByteData.Param> listAct2 = TutorialLimitFunctionManager.byteData.param2;
		// Unlike the first table, these rows apply whenever the episode is cleared, even if the
		// bit is already set, because the team-open statics are rebuilt on every Start. The bit
		// only decides whether the server update and the notice text happen.
		for( int i=0; i < listAct2.Count; i++ )
		{
			TutorialLimitFunctionByteData.Param stLimit = listAct2[i];

			switch( stLimit.iId )
			{
			case 200:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					// Later rows overwrite _eTeamOpen, so the result follows table order. With
					// rows 200 to 203 in ascending order and episodes cleared up to rule 201, it
					// ends at T_1_4_5.
					_eTeamOpen = Defines.E_TEAM_OPEN.T_1_4;

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
			case 201:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					_eTeamOpen = Defines.E_TEAM_OPEN.T_1_4_5;

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
			case 202:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					_eTeamOpen = Defines.E_TEAM_OPEN.T_1_4_5_2;
					_eFixedTeamOpen2 = Defines.E_FIXED_TEAM_OPEN.NONE;

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
			case 203:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					_eTeamOpen = Defines.E_TEAM_OPEN.T_1_4_5_2_3;
					_eFixedTeamOpen3= Defines.E_FIXED_TEAM_OPEN.NONE;

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
				// 전투 배치 후 클리어
			case 205:
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					// Compares against the value left by rows already processed, so it only sees
					// rule 202's stage if that row came earlier. While team 2 is not yet open, the
					// fixed team 2 is set instead.
					if( _eTeamOpen < Defines.E_TEAM_OPEN.T_1_4_5_2 )
					{
						_eFixedTeamOpen2 = Defines.E_FIXED_TEAM_OPEN.T_FIXED_2;
					}
					else
					{
						_eFixedTeamOpen2 = Defines.E_FIXED_TEAM_OPEN.NONE;
					}

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
			case 206:
				// 전투 배치 후 클리어
				if( stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId )
				{
					// Same rule as 205, one stage later: the fixed team 3 is set only while
					// T_1_4_5_2_3 has not been reached.
					if( _eTeamOpen < Defines.E_TEAM_OPEN.T_1_4_5_2_3 )
					{
						_eFixedTeamOpen3 = Defines.E_FIXED_TEAM_OPEN.T_FIXED_2_3;
					}
					else
					{
						_eFixedTeamOpen3 = Defines.E_FIXED_TEAM_OPEN.NONE;
					}

					if( SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == false )
					{
						SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
						ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.Lf, stLimit.iBitPos, true);

						_listText.Add(stLimit.iTextId);
						StartCoroutine(CoShowPopup());
					}
				}
				break;
			}
		}

		_bWorkEnd = true;

		yield return null;
	}

	/// <summary>
	/// Waits at least one frame, then keeps waiting until no popup is shown and the gate is open.
	/// The first coroutine to pass sets _bPopupShow before yielding again, so others resuming in
	/// the same frame keep waiting. It shows and removes only the head text, and it ends without a
	/// popup if the list is empty.
	/// </summary>
	private IEnumerator CoShowPopup()
	{
		do
		{
			yield return null;
		}
		while( true == _bPopupShow || false == _bPopupActive );

		if( 0 < _listText.Count )
		{
			_bPopupShow = true;
			// PopupLF is the same name ReturnStart matches when this popup closes.
			PopupBoard.InstantiatePopup(gameObject,
										TextManager.Get(_listText[0], TextManager.E_TYPE.TEXT).strText,
										"PopupLF",
										false,
										Defines.E_POPUP.YES);
		
			_listText.RemoveAt(0);
		}

		yield return null;
	}

	/// <summary>
	/// GameObject.Find searches only active objects; nothing happens if no object has this name.
	/// </summary>
	void SetActivity( string strName, bool bActive )
	{
		GameObject go = GameObject.Find( strName );

		if( null != go )
		{
			go.SetActive(bActive);
		}
	}


	/// <summary>
	/// Visits every child but acts only on index 1: that child's Button is made non-interactable
	/// and given the gray color.
	/// </summary>
	void SetGray( Transform tr )
	{
		for( int i=0; i < tr.childCount; ++i )
		{
			UnityEngine.UI.Button btn = null;

			if( i == 1 )
			{
				btn = tr.GetChild(i).GetComponent<UnityEngine.UI.Button>();
			}

			bool bSetGray = true;

			if( bSetGray && i == 1 )
			{
				btn.interactable = false;
				AppUI.SetGrayColor(btn.image, null);
			}
		}
	}

	//==================================================
	//	전투 배치에 있는 공구게이지 부관이 이동되어 임시 처리 하자!!
	//==================================================
	public static void ButtonInteractable( int iLimitId, string strGoName )
	{
		// Uses the first first-table row with this id and stops there. If that row's episode is
		// not yet cleared, the Button on the named object is disabled. Unlike Action1 it ignores
		// the rule's bit, and it logs an error when the object is not found.
		List<TutorialLimitFunctionByteData.Param> lActOne = TutorialLimitFunctionManager.byteData.param1;
		int iSize = lActOne.Count;

		for( int i=0; i < iSize; ++i )
		{
			TutorialLimitFunctionByteData.Param stLimit = lActOne[i];

			if( iLimitId == stLimit.iId )
			{
				if( stLimit.iEpisodeId > SharedData.iCurrentClearEpisodeId )
				{
					GameObject go = GameObject.Find( strGoName );

					if( null != go )
					{
						UnityEngine.UI.Button btr = go.GetComponent<UnityEngine.UI.Button>();
						btr.interactable = false;
					}
					else
					{
						Debug.LogError("ButtonInteractable is null : " + strGoName);
					}
				}
				break;
			}
		}
	}
}//end of class TutorialLimitFunction
