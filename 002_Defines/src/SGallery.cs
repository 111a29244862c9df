/*
 * Runs the gallery screen, which lists parts, units and three kinds of unlockable gallery entries,
 * chosen by five tabs and up to four sub-toggles. PreStart creates the nested adapter, then a
 * coroutine waits for patching, picks the starting tab, labels the toggles and requests the
 * gallery list; ResGetGalleryList stores the completed story and dentan ids and builds the first
 * list. Tab, sub-toggle and sort handlers all go through SetListView, which places the sort panel
 * and sub-toggles and then has the adapter rebuild its filtered list. Cell clicks come back to
 * OnClickCell, which either opens a viewer, asks through a popup whose answer returns via
 * ReturnStart, or tweens out and opens a detail subscene. The adapter reaches scene state only
 * through the static _this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using ga.util;

/// <summary>ギャラリー画面</summary>
public class SGallery : NUIBaseScene
{

	#region アタッチパラメータ--------------------
	public GameObject _goBG;
	public Text _textCount;
	public GameObject _goList;
	/// <summary>
	/// Sort panel; SetListView leaves it in place only for the UNIT tab and moves it far off screen
	/// otherwise.
	/// </summary>
	public GameObject _goSort;
	/// <summary>
	/// Parent of children named Toggle1 to Toggle4, each with a Label child; the digit in each name
	/// is parsed as the sort kind, so those names must keep their numbers.
	/// </summary>
	public GameObject _goTGParts;
	public BackFrameEx _backFrame;
	public BaseTopbar _topBar;
	/// <summary>
	/// List view bound to the adapter in PreStart; the adapter supplies its count, cell width and
	/// cells.
	/// </summary>
	public NUIListViewGallery _lv;
	#endregion

	#region メンバ変数-------------------------
	/// <summary>
	/// Created once in PreStart; its data is rebuilt on every SetListView call.
	/// </summary>
	EfficientAdapter _adapter;
	/// <summary>
	/// Active tab; set from the start parameter, then by OnToggle, and it chooses the branch in
	/// OnClickCell and OnCompleteOut.
	/// </summary>
	E_CATEGORY _eCategory;
	/// <summary>
	/// Order matters: values 0 to 4 match tab children T0 to T4 and the start parameter, and the
	/// adapter compares gallery data categories with this value minus one, so DENTAN (2) matches
	/// gallery category 1.
	/// </summary>
	public enum E_CATEGORY
	{
		PARTS,
		UNIT,
		DENTAN,
		DRAMA,
		ILLUSTRATOR,
	}
	/// <summary>Toggle</summary>
	Toggle[] _aToggle;
	/// <summary>ToggleRight</summary>
	[HideInInspector]
	public Toggle[] _aToggleRight;
	/// <summary>
	/// Labels of the four sub-toggles, set from a text id base plus the index.
	/// </summary>
	[HideInInspector]
	public Text[] _aToggleRightText;
	/// <summary>
	/// Last chosen sub-toggle number, 1 to 4; starts at 1.
	/// </summary>
	int _iSortKind;
	/// <summary>
	/// Index of the active tab parsed from its toggle name, used to index _aiTogglePos.
	/// </summary>
	int _iToggle;
	/// <summary>
	/// Remembered sub-toggle number for each tab; 0 means none chosen yet, which lets SetData pick
	/// the first available sub-toggle when that tab is opened.
	/// </summary>
	int[] _aiTogglePos;
	/// <summary>
	/// Highest completed dentan episode id from the server; dentan entries above it are hidden
	/// unless always shown.
	/// </summary>
	int _iDentanIdComplete;
	/// <summary>
	/// Highest completed story id; used to hide drama story and illustrator entries above it.
	/// </summary>
	int _iStoryIdComplete;
	static bool _bAllShow;
	#endregion

	/// <summary>
	/// Set in Awake; the adapter and every cell listener reach the scene through it, so it must
	/// point at the live instance.
	/// </summary>
	public static SGallery _this = null;

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>コンストラクタ</summary>
	protected override void Awake()
	{
		_this = this;
		base.Awake();

		// One slot per E_CATEGORY value, all 0 at start.
		_aiTogglePos = new int[5];

		//フォグをオフ
		RenderSettings.fog				= false;
		// Turns fog off and sets ambient light to full white for this screen.
		RenderSettings.ambientLight		= Color.white;
	}

	/// <summary>戻る前処理</summary>
	/// <param name="strLastScene">最後のシーン</param>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		Debug.LogCyan("ReturnStart " +strLastScene);
		// Called when a subscene or popup closes; the name of that scene picks how the screen is
		// restored.
		switch(strLastScene)
		{
		// The illustrator viewer opens without TweenOut, so only the spinner needs hiding.
		case "SGalleryIllustrator":
			Loading.HideSpin(false);
			break;
		// Detail scenes were opened after TweenOut, so the list slides back and the background
		// fades back in.
		case "SUnitDetail":
		case "SPartsDetail":
			TweenIn();
			iTween.ColorTo(_goBG, iTween.Hash("a", 1.0f, "time", 0.5f));
			Loading.HideSpin(false);
			break;
		case "PopupBoard":
			// aParam[0] is the yes/no answer; aParam[1] is an object array holding the cell and
			// gallery param that OnClickCell gave to the popup, in that order.
			bool bYes = (bool)aParam[0];
			if(bYes == true)
			{
				object[] aObj = (object[])aParam[1];
				RectTransform rtSender		= (RectTransform)aObj[0];
				GalleryByteData.Param param	= (GalleryByteData.Param)aObj[1];
				Loading.ShowSpin(false);
				// On yes, leaves for the drama scene; on no nothing changes and the list stays.
				TweenOut(rtSender, param);
			}
			break;
		default:
			// Any other return, including first entry, also restarts this scene's BGM.
			TweenIn();
			SoundOutputManager.PlayBGM(base.name);
			iTween.ColorTo(_goBG, iTween.Hash("a", 1.0f, "time", 0.5f));
			Loading.HideSpin(false);
			break;
		}
	}

	/// <summary>シーン開始前に呼ばれる</summary>
	/// <param name="aoParam">Ao parameter.</param>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_adapter		= new EfficientAdapter();
		// The adapter is bound before the coroutine, so the list view has it before any data
		// arrives.
		_adapter.SetScrollView(_lv);

		StartCoroutine(CoPreStart2(aoParam));
	}

	/// <summary>シーン開始前に呼ばれる(サブコルーチン1)</summary>
	/// <param name="aoParam">Ao parameter.</param>
	private IEnumerator CoPreStart2(object[] aoParam)
	{
		// Nothing below runs until GamePatchManager._bComplete is true; it is polled about every
		// 0.01 seconds.
		while(GamePatchManager._bComplete == false)
		{
			yield return new WaitForSeconds(0.01f);
		}
		//背景
		AppUI.SetBG(base.name, _goBG, null);
		SoundOutputManager.PlayBGM(base.name);

		// PARTS by default; changed only when aoParam[0] is the string Notice and tutorial bit 22
		// is set, and then aoParam[1] must be a boxed int; values outside 0 to 4 leave PARTS.
		_eCategory				= E_CATEGORY.PARTS;
		if(aoParam != null
			&& 0 < aoParam.Length
			)
		{
			string strUrl		= (string)aoParam[0];
			const int iBitCheck	= 22;
			bool bBitCheck =SharedData.stPlayer.abitTutorialBitCheck.Get(iBitCheck);
			if(0 == strUrl.CompareTo("Notice"
				)
				&& true == bBitCheck
				)
			{
				int iToggle = (int)aoParam[1];
				switch(iToggle)
				{
				case 0: _eCategory	= E_CATEGORY.PARTS; break;
				case 1: _eCategory	= E_CATEGORY.UNIT; break;
				case 2: _eCategory	= E_CATEGORY.DENTAN; break;
				case 3: _eCategory	= E_CATEGORY.DRAMA; break;
				case 4: _eCategory	= E_CATEGORY.ILLUSTRATOR; break;
					
				}
			}
		}
		//ある程度固定します
		//小パーツであてみます
		_iSortKind = 1;
		// Only the PARTS slot starts at 1; the other tabs stay 0 until visited.
		_aiTogglePos[0] = _iSortKind;

		// パーツサブToggleの取得
		_aToggleRight = new Toggle[4];
		_aToggleRightText = new Text[4];
		// Looks up Toggle1 to Toggle4 and their labels; a missing child makes GetComponent fail
		// here.
		for(int i=0; i < 4; ++i)
		{
			_aToggleRight[i] = _goTGParts.transform.FindChild(string.Format("Toggle{0}", i+1)).GetComponent<Toggle>();
			_aToggleRightText[i] = _aToggleRight[i].transform.FindChild("Label").GetComponent<Text>();
		}
		//TabTG
		Transform trTG		= base.transform.Find("List/TG");
		// One tab per category, T0 to T4, labelled with text ids 40001 upward; for example i = 2
		// gives 40003.
		_aToggle			= new Toggle[(int)(E_CATEGORY.ILLUSTRATOR+1)];
		for(int i=0; i < _aToggle.Length; ++i)
		{
			Transform trChild	= trTG.FindChild("T" + i);
			_aToggle[i]			= trChild.GetComponent<Toggle>();
			Text text			= trChild.FindChild("Text").GetComponent<Text>();
			AppUI.SetText(text, TextManager.Get(40001+i, TextManager.E_TYPE.TEXT).strText, -1);
		}
		//Tab読み込み
		Toggle toggle			= _aToggle[(int)_eCategory];
		// Persistent listener 0 is turned off while isOn is set so OnToggle does not fire, then
		// restored; the first list is built from the server response instead.
		toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
		toggle.isOn				= true;
		toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);

		//画面演出
		TweenIn();
		// The reply arrives in ResGetGalleryList, which builds the first list.
		ProtoHandler._this.ReqGetGalleryList();
	}

	/// <summary>ListViewのセッティング</summary>
	/// <param name="eCategory">E category.</param>
	private void SetListView(E_CATEGORY eToggleId, int iUnitSort=0, int iSortKind = 0, bool bBottomToggle=false)
	{
		// The spinner is shown unless a tutorial manager exists; the adapter's
		// OnCompleteDataSetChanged hides it.
		if(null == TutorialManager._this)
		{
			Loading.ShowSpin(false);
		}

		switch(eToggleId)
		{
		case E_CATEGORY.PARTS:
		case E_CATEGORY.UNIT:
			_lv._bRightArray = false;
			break;
		default:
			_lv._bRightArray = true;
			break;
		}

		//ソート表示
		if(E_CATEGORY.UNIT == eToggleId)
		{
			// y 0 shows the sort panel for units; y 20000 pushes it off screen for every other
			// tab.
			AppUI.SetLocalPosition(_goSort.transform, float.NaN, 0.0f, float.NaN);
		}else{
			AppUI.SetLocalPosition(_goSort.transform, float.NaN, 20000.0f, float.NaN);
		}
		//サブトグルの表示
		int iTableData = -1;
		switch(eToggleId)
		{
		case E_CATEGORY.PARTS: iTableData = 40200; break;
		case E_CATEGORY.DENTAN: iTableData = 40210; break;
		case E_CATEGORY.DRAMA: iTableData = 40220; break;
		case E_CATEGORY.ILLUSTRATOR: iTableData = 40230; break;
		default:
			for(int t = 0; t < _aToggleRight.Length; ++t)
			{
				AppUI.SetLocalPosition(_aToggleRight[t].transform, 500.0f, float.NaN, float.NaN);
			}
			break;
		}
		if(-1 != iTableData)
		{
			for(int t = 0; t < _aToggleRight.Length; ++t)
			{
				// Labels are base plus index, for example DRAMA gives 40220 to 40223.
				AppUI.SetText(_aToggleRightText[t], TextManager.Get(iTableData + t, TextManager.E_TYPE.TEXT).strText, -1);
				switch(eToggleId)
				{
				case E_CATEGORY.PARTS:
					// PARTS shows all four sub-toggles at x 0; gallery tabs park them at x 500
					// here, and SetData brings back only the kinds that have entries.
					AppUI.SetLocalPosition(_aToggleRight[t].transform, 0.0f, float.NaN, float.NaN);
					break;
				case E_CATEGORY.UNIT:
					AppUI.SetLocalPosition(_aToggleRight[t].transform, 500.0f, float.NaN, float.NaN);
					break;
				default:
					AppUI.SetLocalPosition(_aToggleRight[t].transform, 500.0f, float.NaN, float.NaN);
					break;
				}
			}
		}

		// SetData must run first so the redraw reads the new lists and count.
		_adapter.SetData(eToggleId, iUnitSort, iSortKind, bBottomToggle);
		_adapter.notifyDataSetChanged(true);
	}

	/// <summary>ヘッドテキストの設定</summary>
	public void SetHeadText(string strText)
	{
		// Parts and units show owned/total; gallery tabs show a plain count.
		AppUI.SetText(_textCount, strText);
	}

	/** 
		演出
	 */
	/// <summary>イン演出</summary>
	private void TweenIn()
	{
		iTween.ColorTo(_goBG, iTween.Hash("a", 1.0f, "time", 0.5f));

		// The list starts at y -600 and slides to y 20 over 0.5 seconds.
		AppUI.SetLocalPosition(_goList.transform, float.NaN, -600.0f, float.NaN);
		iTween.MoveTo(_goList, iTween.Hash("y", 20.0f, "time", 0.5f, "easeType", iTween.EaseType.easeInQuart));

		_topBar.TweenIn();
		_backFrame.TweenIn();
	}

	/// <summary>アウト演出</summary>
	private void TweenOut(RectTransform rt, GalleryByteData.Param param=null)
	{

		_topBar.TweenOut();
		_backFrame.TweenOut();
		iTween.MoveTo(_goList, iTween.Hash("y", -600.0f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuart));
		// OnCompleteOut runs at once rather than when the tween ends, so the next scene opens
		// while the list is still moving.
		OnCompleteOut(rt, param);
	}

	/// <summary>アウト演出終了(仮設)</summary>
	void OnCompleteOut(RectTransform rt, GalleryByteData.Param param=null)
	{
		//アウトを終了して画面遷移
		switch(_eCategory)
		{
		case E_CATEGORY.PARTS:
			//背景を黒くしておく
			iTween.ColorTo(_goBG, iTween.Hash("a", 0.0f, "time", 0.5f));
			CellGalleryParts cellParts = rt.GetComponent<CellGalleryParts>();
			Defines.TankParts stTank = cellParts._stParts;
			// Passes the cell's parts data with its parts type, texture number and 0L.
			App.sceneManager.AddSubScene(this.gameObject, "SPartsDetail/SPartsDetail", true,false,stTank, stTank.ePartsType, stTank.iTextureNum, 0L);
			break;
		case E_CATEGORY.UNIT:
			CellGalleryUnit cellUnit = rt.GetComponent<CellGalleryUnit>();
			// Builds unit data from the cell's unit at level 1, with both id fields set to the
			// unit's iId.
			Defines.STUnitData stUnitData = new Defines.STUnitData(cellUnit._stUnit);
			stUnitData.iLevel			= 1;
			stUnitData.iId				= cellUnit._stUnit.iId;
			stUnitData.iUnitId			= cellUnit._stUnit.iId;
			//図鑑から遷移していることを確認
			bool bFromGallery = true;
			// The second element, true, marks the detail scene as opened from the gallery.
			App.sceneManager.AddSubScene(	this.gameObject,
											"UnitDetail/SUnitDetail", 
											true, false,
											new object[2]{stUnitData, bFromGallery});
			break;
		case E_CATEGORY.DRAMA:
			//BGMを止めます
			SoundManager.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);
			//背景を黒くしておく
			iTween.ColorTo(_goBG, iTween.Hash("a", 0.0f, "time", 0.5f));
			// param comes from the popup answer and must not be null; an END drama type plays as
			// END_DRAMA, and every other type plays as STORY.
			GalleryByteData.E_DRAMA_TYPE eDramaType = param.eDramaType;
			Defines.E_EPISODE_TYPE eEpisodeType		= Defines.E_EPISODE_TYPE.STORY;
			switch(eDramaType)
			{
			case GalleryByteData.E_DRAMA_TYPE.END: eEpisodeType = Defines.E_EPISODE_TYPE.END_DRAMA; break;
			}
			CellGallery stDataDrama = rt.GetComponent<CellGallery>();
			App.sceneManager.AddSubScene(this.gameObject, "SDrama", true, false, 
				stDataDrama._stGallery.iEpisodeId, eEpisodeType
			);
			break;
		case E_CATEGORY.DENTAN:
			//BGMを止めます
			SoundManager.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);
			//背景を黒くしておく
			iTween.ColorTo(_goBG, iTween.Hash("a", 0.0f, "time", 0.5f));
			// Dentan entries always play as STORY.
			CellGallery stDataStory = rt.GetComponent<CellGallery>();
			App.sceneManager.AddSubScene(	this.gameObject, "SDrama", true, false, 
											stDataStory._stGallery.iEpisodeId, Defines.E_EPISODE_TYPE.STORY
											);
			break;
		case E_CATEGORY.ILLUSTRATOR:
			// Nothing to do: OnClickCell opens the illustrator viewer directly.
			break;
		}
	}

	/// <summary>セルを押したとき</summary>
	public bool OnClickCell(RectTransform rt)
	{
		// Every path returns false.
		switch(_eCategory)
		{
		case E_CATEGORY.ILLUSTRATOR:
			Loading.ShowSpin(false);
			CellGallery cellGallery	= rt.GetComponent<CellGallery>();
			// Opens the viewer with the entry's short image name; the list is not tweened out,
			// which ReturnStart relies on.
			App.sceneManager.AddSubScene(base.gameObject, "SGallery/"+"SGalleryIllustrator", true, false,
			                                   cellGallery._stGallery.strImgShort);
			break;
		case E_CATEGORY.DENTAN:
		case E_CATEGORY.DRAMA:
			GalleryByteData.Param param = rt.GetComponent<CellGallery>()._stGallery;
			// The confirmation text is the entry's scene, its text and text 40204; the answer
			// returns through ReturnStart with PopupBoard.
			string strMessage =	param.GetScene() + "\n" +
								param.GetText() + "\n" +
								TextManager.Get(40204, TextManager.E_TYPE.TEXT).strText;
			PopupBoard.InstantiatePopup(	base.gameObject,
											strMessage,
			                            	null, false, Defines.E_POPUP.YES_NO, 
											rt, param);
			break;
		default:
			// PARTS and UNIT skip confirmation and go straight to TweenOut.
			Loading.ShowSpin(false);
			TweenOut(rt, null);
			break;
		}
		return false;
	}

	/// <summary>Raises the toggle event.</summary>
	/// <param name="toggle">Toggle.</param>
	public void OnToggle(Toggle toggle)
	{
		if(toggle.isOn)
		{
			// Keeps only digits and dots from the name, for example T3 gives 3, which is DRAMA; a
			// name with no digits makes int.Parse throw.
			string strId	= System.Text.RegularExpressions.Regex.Replace(toggle.name, @"[^0-9.]", string.Empty);
			_iToggle		= int.Parse(strId);
			_eCategory		= (E_CATEGORY)_iToggle;

			//サブトグル調整
			for(int t = 0; t < 4; ++t)
			{
				// Sets each sub-toggle to match this tab's remembered number with its listener
				// off, so OnToggleParts does not fire; a remembered 0 turns all four off.
				Toggle togSub	= _this._aToggleRight[t];
				togSub.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
				if(_aiTogglePos[_iToggle]-1 == t)
				{
					togSub.isOn = true;
				}else{
					togSub.isOn = false;	
				}
				togSub.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
			}

			int iSortKind = _aiTogglePos[_iToggle];
			// bBottomToggle true lets SetData select the first available sub-toggle when the
			// remembered number is 0.
			SetListView(_eCategory, 0, iSortKind, true);
		}
	}

	/// <summary>パーツのソートを行うとき</summary>
	public void OnToggleParts(Toggle toggle)
	{
		if(toggle.isOn)
		{
			string strId = System.Text.RegularExpressions.Regex.Replace(toggle.name, @"[^0-9.]", string.Empty);
			// For example Toggle3 gives sort kind 3, which is also remembered for the current tab.
			_iSortKind = int.Parse(strId);
			_aiTogglePos[_iToggle]=_iSortKind;

			int iSortKind = _iSortKind;
			SetListView(_eCategory, 0, iSortKind);

		}
	}

	/// <summary>ユニットの並べ変えを行う</summary>
	public void OnClickSort(CellGallerySort cell)
	{
		// Sorting only applies to the unit tab.
		if(E_CATEGORY.UNIT != _eCategory)
		{
			return;
		}
		// The cell's iPos is matched against each unit's iAffiliation in SetData; 0 shows every
		// unit.
		SetListView(E_CATEGORY.UNIT, cell._stData.iPos);
	}

	/// <summary>PlayerのエピソードのidのIDを返す</summary>
	public void ResGetGalleryList(GetGalleryListRes res)
	{
		// Both ids must be stored before SetListView, because the adapter's filters read them
		// through _this.
		_iStoryIdComplete = res.StoryId;
		_iDentanIdComplete = res.DentanId;
		Debug.LogCyan("ResGetGalleryList     "
			+res.EventId +"   "
			+res.StoryId +"   "
			+res.DentanId);
		int iSortKind = _iSortKind;
		SetListView(_eCategory, 0, iSortKind);
	}

	/// <summary>ビューのアダプター</summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		/// <summary>
		/// The adapter's own copy of the category, set by SetData and used by every override below.
		/// </summary>
		E_CATEGORY _eCategory;

		/// <summary>
		/// Seen library ids, so each id is listed once; parts use one set per part type, and units
		/// reuse the first set.
		/// </summary>
		Dictionary<int, int> _dicCheck				= new Dictionary<int, int>();
		Dictionary<int, int> _dicCheckT				= new Dictionary<int, int>();
		Dictionary<int, int> _dicCheckL				= new Dictionary<int, int>();
		Dictionary<int, int> _dicCheckSet				= new Dictionary<int, int>();
		List<UnitByteData.Param> _listUnit			= new List<UnitByteData.Param>();
		List<GalleryByteData.Param> _listGallery	= new List<GalleryByteData.Param>();
		/// <summary>まず１ページの大元を取得するために使うよ ディクショナリはソートのつける数。０はつかないので</summary>
		Dictionary<int, GalleryByteData.Param> _dicGalleryForSortKind	= new Dictionary<int, GalleryByteData.Param>();
		List<Defines.TankParts> _listParts			= new List<Defines.TankParts>();
		/// <summary>
		/// Orders parts by ascending iLibId; equal ids compare as 0.
		/// </summary>
		public class SortParts : IComparer<Defines.TankParts>
		{
			public int Compare(Defines.TankParts a, Defines.TankParts b)
			{
				int i = 0;
				if(a.iLibId > b.iLibId){ i += 1; }
				else if(a.iLibId < b.iLibId){ i -= 1; }
				return i;
			}

		}
		/// <summary>
		/// Orders units by ascending iGallerySort.
		/// </summary>
		public class SortUnit : IComparer<UnitByteData.Param>
		{
			public int Compare(UnitByteData.Param a, UnitByteData.Param b)
			{
				int i = 0;
				if(a.iGallerySort > b.iGallerySort){ i += 1; }
				else if(a.iGallerySort < b.iGallerySort){ i -= 1; }
				return i;
			}
			
		}

		/// <summary>コンストラクタ</summary>
		public EfficientAdapter(){}

		/// <summary>データを設定</summary>
		public void SetData(E_CATEGORY eCategory, int iUnitSort, int iSortKind, bool bBottomToggle = false)
		{
			// Clamped to at least 1 so the shift below never uses a negative count.
			iSortKind = Mathf.Max(1, iSortKind);
			_eCategory = eCategory;
			_dicCheck.Clear();

			int iCheckCount = 0;
			switch(_eCategory)
			{
			case E_CATEGORY.PARTS:
				_listParts.Clear();
				_dicCheckT.Clear();
				_dicCheckL.Clear();
				_dicCheckSet.Clear();
				// Sort kind becomes a single bit: 1 gives 1, 2 gives 2, 3 gives 4, 4 gives 8.
				Defines.E_PARTS_TYPE ePartsType = (Defines.E_PARTS_TYPE)(1 << (iSortKind-1));
				List<Defines.TankParts> list = TeamDatabase.tableParts.GetList();
				int iCount = list.Count;
				for(int i = 0; i< iCount; ++i)
				{
					Defines.TankParts stTank = list[i];
					if(stTank.ePartsType != ePartsType){ continue; }
					switch(stTank.ePartsType)
					{
					case Defines.E_PARTS_TYPE.WEAPON:
						// Each part type skips repeated library ids, ids of 0 or less, and ids
						// past its owned-flag array, then copies the owned flag and counts owned
						// entries.
						if(_dicCheck.ContainsKey(stTank.iLibId)){ continue; }
						if(0 >= stTank.iLibId){ continue; }
						if(SharedData.baHaveWeapon.Length <= stTank.iLibId){ continue; }
						stTank.bHave = SharedData.baHaveWeapon[stTank.iLibId];
						if(true == stTank.bHave){iCheckCount++;}
						_listParts.Add(stTank);
						_dicCheck.Add(stTank.iLibId, 0);
						break;
					case Defines.E_PARTS_TYPE.TOP:
						if(_dicCheckT.ContainsKey(stTank.iLibId)){ continue; }
						if(0 >= stTank.iLibId){ continue; }
						if(SharedData.baHaveTop.Length <= stTank.iLibId){ continue; }
						stTank.bHave = SharedData.baHaveTop[stTank.iLibId];
						if(true == stTank.bHave){iCheckCount++;}
						_listParts.Add(stTank);
						_dicCheckT.Add(stTank.iLibId, 0);
						break;
					case Defines.E_PARTS_TYPE.LEG:
						if(_dicCheckL.ContainsKey(stTank.iLibId)){ continue; }
						if(0 >= stTank.iLibId){ continue; }
						if(SharedData.baHaveLeg.Length <= stTank.iLibId){ continue; }
						stTank.bHave = SharedData.baHaveLeg[stTank.iLibId];
						if(true == stTank.bHave){iCheckCount++;}
						_listParts.Add(stTank);
						_dicCheckL.Add(stTank.iLibId, 0);
						break;
					case Defines.E_PARTS_TYPE.SET:
						if(_dicCheckSet.ContainsKey(stTank.iLibId)){ continue; }
						if(0 >= stTank.iLibId){ continue; }
						if(SharedData.baHaveSet.Length <= stTank.iLibId){ continue; }
						stTank.bHave = SharedData.baHaveSet[stTank.iLibId];
						if(true == stTank.bHave){iCheckCount++;}
						_listParts.Add(stTank);
						_dicCheckSet.Add(stTank.iLibId, 0);
						break;
					}
				}
				_listParts.Sort(new SortParts());
				// For example 3 owned out of 10 listed shows 3/10.
				_this.SetHeadText(iCheckCount + "/" + _listParts.Count);
				break;
			case E_CATEGORY.UNIT :
				_listUnit.Clear();
				_dicCheck.Clear();
				List<UnitByteData.Param> listUnit = TeamDatabase.unitData.param.GetList();
				iCount = listUnit.Count;
				for(int i = 0; i< iCount; ++i)
				{
					UnitByteData.Param par = listUnit[i];
					//実装されていないユニット
					if(par.iGallerySort == 0){ continue; }
					if(_dicCheck.ContainsKey(par.iLibId)){ continue; }
					// A nonzero iUnitSort keeps only units whose iAffiliation equals it.
					if(0 != iUnitSort && par.iAffiliation != iUnitSort){ continue; }
					if(par.iLibId >= SharedData.baHaveUnit.Length){ continue; }
					par.bHave = SharedData.baHaveUnit[par.iLibId];
					if(true == par.bHave){iCheckCount++;}
					_listUnit.Add(par);
					_dicCheck.Add(par.iLibId, 0);
				}
				_listUnit.Sort(new SortUnit());
				_this.SetHeadText(iCheckCount + "/" + _listUnit.Count);
				break;
			case E_CATEGORY.DENTAN :
			case E_CATEGORY.DRAMA :
			case E_CATEGORY.ILLUSTRATOR :
				_listGallery.Clear();
				_dicGalleryForSortKind.Clear();
				List<GalleryByteData.Param> listGallery = GalleryManager.galleryData.param.GetList();
				iCount = listGallery.Count;
				for(int i = 0; i < iCount; ++i)
				{
					GalleryByteData.Param stGallery = listGallery[i];
					// Gallery categories are offset by one from the tabs, so DRAMA (3) matches
					// gallery category 2.
					if((int)stGallery.eCategory == (int)(_eCategory-1))
					{
						//常に表示のやつも表示
						if(stGallery.eOpenType != GalleryByteData.E_OPENTYPE.ABSOLUTE_SHOW)
						{
							// ABSOLUTE_SHOW entries skip every unlock check below.
							switch(_eCategory)
							{
							case E_CATEGORY.DENTAN :
								// For example with dentan 5 completed, episode 6 is hidden.
								if(stGallery.iEpisodeId > SGallery._this._iDentanIdComplete)
								{
									continue;
								}
								break;
							case E_CATEGORY.DRAMA :
								// Drama entries need known episode data, and episode id 2 is
								// always excluded.
								if(!Singleton<EpisodeManager>.instance.GetData().dic.ContainsKey(stGallery.iEpisodeId))
								{
									continue;
								}
								if(2 == stGallery.iEpisodeId)
								{
									continue;
								}
								EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetData().dic[stGallery.iEpisodeId];
								switch(episodeData.eEpisodeType)
								{
								case Defines.E_EPISODE_TYPE.STORY:
									// Story dramas are shown only up to the completed story id.
									if(stGallery.iEpisodeId > SGallery._this._iStoryIdComplete)
									{
										continue;
									}
									break;
								//イベントは中身を判別
								case Defines.E_EPISODE_TYPE.EVENT:
								case Defines.E_EPISODE_TYPE.EMERGENCY:
								case Defines.E_EPISODE_TYPE.CHARACTER_STORY:
								case Defines.E_EPISODE_TYPE.EVENT_01:
									// Event-type dramas need the seen flag for their article id,
									// and a second entry with the same article id and drama type
									// is dropped.
									if(!SharedData.stPlayer.abitSawDrama.Get(stGallery.iArticleId))
									{
										continue;
									}
									//バグで重複して表示されてるものを解消
									if(_listGallery.Find(delegate(GalleryByteData.Param lparam){ return lparam.iArticleId == stGallery.iArticleId && lparam.eDramaType == stGallery.eDramaType; }) != null)
									{
										continue;
									}
									break;
								}
								break;
							case E_CATEGORY.ILLUSTRATOR :
								// Illustrations are gated by the completed story id as well.
								if(stGallery.iEpisodeId > SGallery._this._iStoryIdComplete)
								{
									continue;
								}
								Debug.LogYellow(
									stGallery.iEpisodeId +
									"    "+
									SGallery._this._iStoryIdComplete +
									"   " +
									stGallery.iId);
								break;
							}

						}
						
						//1ページ目のトグルを取得する用
						if(false == _dicGalleryForSortKind.ContainsKey(stGallery.iSortKind))
						{
							// Only the first entry of each sort kind is kept.
							_dicGalleryForSortKind.Add(stGallery.iSortKind, stGallery);
						}
						
						//対象のソートじゃなかったら
						if(stGallery.iSortKind != iSortKind)
						{
							// Entries of other sort kinds still count for the sub-toggles above
							// but are not listed.
							continue;
						}

						//対象のソートならリストにいれます
						_listGallery.Add(stGallery);
						
					}
				}
				//トグルのクリア
				bool bHigh = false;
				// Shows sub-toggle iSortKind-1 for each recorded kind, so kinds must be 1 to 4;
				// when bBottomToggle is set and the tab's remembered number is 0, the first kind
				// in dictionary enumeration order is switched on silently and stored, while the
				// list above was already filtered by the iSortKind passed in.
				foreach (KeyValuePair<int, GalleryByteData.Param> pair in _dicGalleryForSortKind) 
				{
					GalleryByteData.Param stGallery = pair.Value;
					if( (int)stGallery.eCategory == ((int)_eCategory-1))
					{
						int iToggleNum = stGallery.iSortKind -1;
						AppUI.SetLocalPosition(_this._aToggleRight[iToggleNum].transform, 0.0f, float.NaN, float.NaN);
						if(false == bHigh && bBottomToggle && 0 == _this._aiTogglePos[_this._iToggle])
						{
							Toggle tog = _this._aToggleRight[iToggleNum];
							tog.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
							tog.isOn = true;
							tog.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
							_this._aiTogglePos[_this._iToggle] = int.Parse(System.Text.RegularExpressions.Regex.Replace(tog.name, @"[^0-9.]", string.Empty));
							bHigh = true;
						}
					}
				}
				// Gallery tabs show only how many entries are listed.
				_this.SetHeadText(_listGallery.Count.ToString());
				break;
			}
		}
		
		/// <summary>要素数を取得</summary>
		/// <returns>要素数</returns>
		public override int getCount()
		{
			switch(_eCategory)
			{
			// Count of the list that matches the category.
			case E_CATEGORY.PARTS: return _listParts.Count;
			case E_CATEGORY.UNIT: return _listUnit.Count;
			default: return _listGallery.Count;
			}
		}

		public override int getShuttleCount()
		{
			// Fixed number of reusable cells.
			return 12;
		}

		/// <summary>子供の横幅を取得する</summary>
		/// <returns>The shuttle width.</returns>
		public override float getShuttleWidth()
		{
			switch(_eCategory)
			{
			case E_CATEGORY.PARTS:
			// Parts and unit cells are 230 wide; gallery cells are 290.
			case E_CATEGORY.UNIT: return 230.0f;
			default: return 290.0f;
			}
		}
		
		/// <summary>補正値</summary>
		/// <returns></returns>
		public override float getValueEx()
		{
			return 10.0f;
		}
		
		/// <summary>プレハブの取得</summary>
		/// <param name="rtProto">プレハブ</param>
		/// <returns>シャトルプレハブ</returns>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loads the prefab for the current category only when the caller's rtProto is null,
			// and stores it back through ref.
			if(null == rtProto)
			{
				switch(_eCategory)
				{
				case E_CATEGORY.PARTS: rtProto = ((GameObject)Resources.Load("Prefab/Scene/SGallery/CellGalleryParts")).GetComponent<RectTransform>(); break;
				case E_CATEGORY.UNIT: rtProto = ((GameObject)Resources.Load("Prefab/Scene/SGallery/CellGalleryUnit")).GetComponent<RectTransform>(); break;
				default: rtProto = ((GameObject)Resources.Load("Prefab/Scene/SGallery/CellGallery")).GetComponent<RectTransform>(); break;
				}
			}
			return rtProto;
		}
		
		/// <summary>シャトルの取得</summary>
		/// <returns>シャトル</returns>
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			// Each cell is a clone named c plus its index, and its clicks go to OnClickCell on the
			// live scene.
			RectTransform rt = UnityEngine.Object.Instantiate(rtProto);

			rt.name = "c"+iShuttleIdx;
			switch(_eCategory)
			{
			case E_CATEGORY.PARTS:
				CellGalleryParts cellParts = rt.GetComponent<CellGalleryParts>();
				cellParts.Init();
				cellParts.AddListener(SGallery._this.OnClickCell);
				break;
			case E_CATEGORY.UNIT:
				CellGalleryUnit cellUnit = rt.GetComponent<CellGalleryUnit>();
				cellUnit.AddListener(SGallery._this.OnClickCell);
				break;
			default:
				CellGallery cellS1 = rt.GetComponent<CellGallery>();
				cellS1.AddListener(SGallery._this.OnClickCell);
				break;
			}

			return rt;
		}
		
		
		//----------
		
		/// <summary>入場前表示</summary>
		/// <param name="rt">親オブジェクト</param>
		/// <param name="iShuttleIdx">シャトルIndex</param>
		/// <param name="iPosition">セルNo</param>
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			switch(_eCategory)
			{
			case E_CATEGORY.PARTS:
				CellGalleryParts cellParts = rtCell.GetComponent<CellGalleryParts>();
				// Fills the cell from the list item at iPosition, which must be below getCount.
				cellParts.Enter(_listParts[iPosition]);
				break;
			case E_CATEGORY.UNIT:
				CellGalleryUnit cellUnit = rtCell.GetComponent<CellGalleryUnit>();
				cellUnit.Enter(_listUnit[iPosition]);
				break;
			default:
				CellGallery cell = rtCell.GetComponent<CellGallery>();
				cell.Enter(_listGallery[iPosition]);
				break;
			}
			yield return null;
		}
		
		/// <summary>退場前表示</summary>
		/// <param name="rt">親オブジェクト</param>
		/// <param name="iShuttleIdx">シャトルIndex</param>
		/// <param name="iPosition">セルNo</param>
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			switch(_eCategory)
			{
			case E_CATEGORY.PARTS:
				CellGalleryParts cellParts = rtCell.GetComponent<CellGalleryParts>();
				// Tells the cell it is leaving view.
				cellParts.Out();
				break;
			case E_CATEGORY.UNIT:
				CellGalleryUnit cellUnit = rtCell.GetComponent<CellGalleryUnit>();
				cellUnit.Out();
				break;
			default:
				CellGallery cell = rtCell.GetComponent<CellGallery>();
				cell.Out();
				break;
			}
			yield return null;
		}

		/// <summary>セルの設定等が終了した際に呼ばれる</summary>
		public override void OnCompleteDataSetChanged()
		{
			Debug.Log("OnCompleteDataSetChanged " + STitle._bDebugMode);
			//イラスチュレータ画面は別処理
			if(true == TutorialManager.ReqTutorialBitCheck(22))
			{
				return;
			}
			else
			{
				Loading.HideSpin(false);
			}
		}
	}
}
