/*
 * Runs the fame recruit (gatya) scene. After patching finishes, the setting and object managers
 * are initialised and the gatya sounds preloaded, then the banners are built. MakeList keeps only
 * banners whose start–end window contains the server time and sorts them for the AdapterRecruit
 * pager, whose pooled cells call back into the scene through the static _this. A click is checked
 * for period and cost, then confirmed in a popup; the confirmed choice returns through ReturnStart
 * as a server request. ResFGatya merges the server result into the shared inventory, unit and
 * parts tables and plays the pull effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ga.util;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class SUnitRecruitFame : NUIBaseScene
{
	/// <summary>
	/// Set in Awake before anything else so the adapter and cell button delegates, which have no
	/// scene reference of their own, can reach this instance.
	/// </summary>
	public static SUnitRecruitFame _this;

	public GameObject _goBG;
	public GameObject _goRight;
	public BaseTopbar _topBar;
	public NUIListViewRecruit _lvRecruit;
	private AdapterRecruit _adapterRecruit;
	public UnitRecruitFameAdjutant _adjutant;
	public BackFrameEx _backFrame;

	[HideInInspector]
	public List<Defines.STUnitData> _listUnit;
	[HideInInspector]
	public List<Defines.STPartsData> _listParts;
	[HideInInspector]
	public List<FGatyaResultData> _ListResult;
	[HideInInspector]
	public bool _IsSingleGatya;

	/// <summary>
	/// Orders banners by descending iOrderId: when a has the larger id, Compare returns -1, so a
	/// comes first. Equal ids return 0.
	/// </summary>
	public class SortList : IComparer<FameGatyaSettingByteData.Param>
	{
		public int Compare(FameGatyaSettingByteData.Param a, FameGatyaSettingByteData.Param b)
		{
			int iValue = 0;

			if (a.iOrderId > b.iOrderId)
			{
				iValue--;
			}
			else if (a.iOrderId < b.iOrderId)
			{
				iValue++;
			}
			return iValue;
		}
	}

	/// <summary>
	/// Feeds the banner list to the shuttle list view, which reuses a small pool of cell views and
	/// refills one through EnterShuttle whenever it shows a new position.
	/// </summary>
	public class AdapterRecruit : NUIShuttleAdapter
	{
		private List<FameGatyaSettingByteData.Param> _listData;

		public void SetData(List<FameGatyaSettingByteData.Param> listData)
		{
			_listData = listData;
		}
		public List<FameGatyaSettingByteData.Param> GetData()
		{
			return _listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}
		/// <summary>
		/// The pool holds at most five views. With 3 banners it is 3; with 12 it is still 5, and
		/// those views are refilled as the user pages.
		/// </summary>
		public override int getShuttleCount()
		{
			return Mathf.Min(_listData.Count, 5);
		}
		public override float getShuttleWidth()
		{
			return 600f;
		}

		/// <summary>
		/// Loads the cell prefab only on the first call and stores it through the ref argument, so
		/// later calls reuse the same prototype.
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitRecruitFame/CellRecruitFame")).GetComponent<RectTransform>();
			}
			
			return rtProto;
		}

		/// <summary>
		/// Listeners are added once per pooled view. They read the current banner from the cell at
		/// click time, so a reused view fires for whatever banner it holds now.
		/// </summary>
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtCreate = (RectTransform)GameObject.Instantiate(rtProto);
			rtCreate.name = "c" + iShuttleIdx;
			
			CellRecruitFame cell = rtCreate.GetComponent<CellRecruitFame>();

			cell._btnGatya1.onClick.AddListener(delegate { SUnitRecruitFame._this.OnClickGatya(cell._btnGatya1); });
			cell._btnGatya10.onClick.AddListener(delegate { SUnitRecruitFame._this.OnClickGatya(cell._btnGatya10); });
			cell._btnGetList.onClick.AddListener(delegate { SUnitRecruitFame._this.OnClickGetList(cell); });

			return rtCreate;
		}

		/// <summary>
		/// Besides filling the cell, sets the paging arrows from the position. With 3 banners,
		/// position 0 shows only _imgArrow2, position 2 shows only _imgArrow1, and position 1 shows
		/// both. With one banner or none, both are hidden.
		/// </summary>
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRecruitFame cell = rtCell.GetComponent<CellRecruitFame>();
			cell.Enter(_listData[iPosition], iPosition);

			int iListCount = _listData.Count();
			if (iListCount <= 1)
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(false);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(false);
			}
			else if (iPosition == 0)
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(false);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(true);
			}
			else if(iPosition == iListCount-1)
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(true);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(false);
			}
			else
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(true);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(true);
			}
			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellRecruitFame cell = rtCell.GetComponent<CellRecruitFame>();
			cell.Out();
			yield return null;
		}

		/// <summary>
		/// After a data reset the view is back at the first banner, so this sets the same arrows as
		/// position 0 in EnterShuttle.
		/// </summary>
		public override void OnCompleteDataSetChanged()
		{
			int iListCount = _listData.Count();
			if(iListCount <= 1)
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(false);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(false);
			}
			else
			{
				SUnitRecruitFame._this._imgArrow1.gameObject.SetActive(false);
				SUnitRecruitFame._this._imgArrow2.gameObject.SetActive(true);
			}
		}
	}

	public Image _imgArrow1;
	public Image _imgArrow2;

	/// <summary>
	/// Returning true defers destruction. The top bar and back frame tween out first, and OnDestroy
	/// runs one second later.
	/// </summary>
	public override bool OnPreDestroy()
	{
		_bDestroying = true;

		TweenOut();

		Invoke("OnDestroy", 1f);

		return true;
	}
	/// <summary>
	/// The confirm popup returns a bool in aParam[0] and the chosen banner in aParam[1]. Only a
	/// true answer sends the pull request, with the round chosen in OnClickGatya cast to short.
	/// After the out-of-period PopupMetal closes, the list is rebuilt against the current server
	/// time, so that banner drops out.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		Debug.Log("resturnstart  " + strLastScene);

		switch (strLastScene)
		{
			case "PopupRecruitFameConfirm":
				bool bValue = (bool)aParam[0];
				if (bValue)
				{
					FameGatyaSettingByteData.Param param = (FameGatyaSettingByteData.Param)aParam[1];
					ProtoHandler._this.ReqFGatya(param.iGatyaId,(short)param.iSelRound);
				}
				break;
			case "PopupMetal":
				MakeList();
				break;
		}
	}

	private float _fBlinkSpeed = 3f;
	private bool _bBlinkComplete;

	protected override void Awake()
	{
		_this = this;
		base.Awake();

		_adapterRecruit = new AdapterRecruit();
		_adapterRecruit.SetScrollView(_lvRecruit);
		// The right panel starts at x 656, and TweenIn slides it to x 0.
		AppUI.SetLocalPosition(_goRight.transform, 656f, float.NaN, float.NaN);
	}

	public override void PreStart(object[] aoParam)
	{
		AppUI.SetBG(name, _goBG, OnLoadedBG);

		StartCoroutine(coStart());
	}

	/// <summary>
	/// Every later step depends on patched data, so this polls the patch flag every TWEEN_DELAY
	/// seconds before reading the setting tables. The sound preload is also awaited before the UI
	/// appears, so the pull effect's sounds are ready.
	/// </summary>
	IEnumerator coStart()
	{
		while (!GamePatchManager._bComplete)
		{
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		FameGatyaSettingManager.Init();
		FameGatyaObjectManager.Init();

		SoundOutputManager.PlayBGM(name);

		Debug.LogBlue("Gatya Sound Preload!");
		// 뽑기 사운드는 프리로드 가능 하도록 SoundManager.PreLoadList("Gatya") 호출해 줍니다.
		SoundManager.instance.PreLoadList("Gatya");
		while (!SoundManager.instance.IsPreLoaded())
		{
			yield return new WaitForEndOfFrame();
		}
		Debug.LogBlue("Preload end!");

		_topBar.SetProperty();

		_adjutant.SetAdjutant(SharedData.stPlayer.lAdjutantUnitSn);

		MakeList();

		TweenIn();

		StartCoroutine(coHide());

		ProtoHandler._this.ReqFGatyaList();

		yield return null;
	}

	/// <summary>
	/// The arrows blink together. Alpha drops 3 per second until _imgArrow2 reaches 0, then rises
	/// until it reaches 1, so each half cycle takes about a third of a second. _imgArrow2 alone
	/// decides when the direction flips. Unscaled time keeps the blink going even if the time scale
	/// is 0.
	/// </summary>
	public override void Update()
	{
		Color arrow1Color = _imgArrow1.color;
		Color arrow2Color = _imgArrow2.color;

		if (!_bBlinkComplete)
		{
			if (arrow1Color.a > 0f)
				arrow1Color.a -= _fBlinkSpeed * Time.unscaledDeltaTime;
			if (arrow2Color.a > 0f)
				arrow2Color.a -= _fBlinkSpeed * Time.unscaledDeltaTime;
			else
				_bBlinkComplete = true;
		}
		else {
			if(arrow1Color.a < 1f)
				arrow1Color.a += _fBlinkSpeed * Time.unscaledDeltaTime;
			if (arrow2Color.a < 1f)
				arrow2Color.a += _fBlinkSpeed * Time.unscaledDeltaTime;
			else
				_bBlinkComplete = false;
		}
		_imgArrow1.color = arrow1Color;
		_imgArrow2.color = arrow2Color;
	}

	/// <summary>
	/// Both ends of the window are inclusive: a banner whose dtEnd equals the server tick is still
	/// listed.
	/// </summary>
	void MakeList()
	{
		List<FameGatyaSettingByteData.Param> listData = new List<FameGatyaSettingByteData.Param>();
		List<FameGatyaSettingByteData.Param> listAll = FameGatyaSettingManager.GetList();
		foreach (FameGatyaSettingByteData.Param param in listAll)
		{
			if(SharedData.lServerTimeTick >= param.dtStart.Ticks && SharedData.lServerTimeTick <= param.dtEnd.Ticks)
				listData.Add(param);
		}
		listData.Sort(new SortList());
		_adapterRecruit.SetData(listData);
		_adapterRecruit.notifyDataSetChanged(true);
	}

	/// <summary>
	/// Forces the background alpha to 0 and then tweens it to opaque white over one second, so it
	/// fades in once loaded.
	/// </summary>
	void OnLoadedBG(GameObject go)
	{

		AppUI.SetColor(_goBG, float.NaN, float.NaN, float.NaN, 0f);
		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
	}

	/// <summary>
	/// Waits for the tween-in, then hides the loading spinner, unless the tutorial check for bit 33
	/// returns true.
	/// </summary>
	IEnumerator coHide()
	{
		yield return new WaitForSeconds(TWEEN_TIME);

		int iBitPos = 33;
		if (TutorialManager.ReqTutorialBitCheck(iBitPos) == false) 
		{
			Loading.HideSpin(false);
		}
		yield return null;
	}

	private void TweenIn()
	{
		iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		_topBar.TweenIn();
		_backFrame.TweenIn();
	}

	private void TweenOut()
	{
		_topBar.TweenOut();
		_backFrame.TweenOut();
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		App.sceneManager.BackScene();
	}

	public void OnClickGetList(CellRecruitFame cell)
	{
		Loading.ShowSpin();
		PopupRecruitFameGetList.InstantiatePopup(gameObject, false, cell._stData);
	}
	public void OnClickGatya(Button button)
	{
		Debug.Log("OnClickGatya   " + button.name);

		// The round comes from the button's name: every character except digits and dots is
		// removed, so a name such as "Btn10" gives 10. A name with no digits makes int.Parse
		// throw.
		int iRound = int.Parse(Regex.Replace(button.name, "[^0-9.]", string.Empty));
		// The banner is read from the CellRecruitFame on the button's parent, so the buttons must
		// stay direct children of the cell.
		FameGatyaSettingByteData.Param stData = button.transform.parent.GetComponent<CellRecruitFame>()._stData;

		//	이벤트 기간이 아님
		if (SharedData.lServerTimeTick < stData.dtStart.Ticks || SharedData.lServerTimeTick > stData.dtEnd.Ticks)
		{
			PopupMetal.InstantiatePopup(gameObject, TextManager.Get(48000, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES);
			return;
		}

		//	비용 여부 검사
		int iNeedCount = 0;

		// Round 1 uses cost A and round 10 uses cost B. Any other number leaves the cost at 0 and
		// iSelRound unchanged. iSelRound is written on the banner object itself, which goes to the
		// confirm popup and comes back in ReturnStart.
		switch (iRound)
		{
			case 1:
				iNeedCount = stData.iCostA;
				stData.iSelRound = stData.iCostARound;
				_IsSingleGatya = true;
				break;
			case 10:
				iNeedCount = stData.iCostB;
				stData.iSelRound = stData.iCostBRound;
				_IsSingleGatya = false;
				break;
		}

		int iMyCount = SharedData.stProperty.GetCount(stData.eObjectKind, stData.iObjectId);

		if (iMyCount < iNeedCount)
		{
			string text = TextManager.Get((int)stData.eObjectKind, TextManager.E_TYPE.OBJECT_KIND).strText;
			AppUI.Toast(string.Format(TextManager.Get(8023, TextManager.E_TYPE.TEXT).strText, text)
				, 3f, E_TOAST_TYPE.DEFAULT, true);
			return;
		}

		PopupRecruitFameConfirm.ShowPopup(gameObject, false, new object[] { stData } );

	}

	public void ResFGatyaList(FGatyaListRes res)
	{
	}
	/// <summary>
	/// Applies one pull result. Inventory entries update existing rows by serial or add new ones.
	/// An item id unknown to ItemManager shows an error and returns at once, skipping the units,
	/// parts and the effect.
	/// </summary>
	public void ResFGatya(FGatyaRes res)
	{
		Debug.LogGreen("ReSUnitRecruitFamePaid");

		_ListResult = res.ResultList;

		if (res.Inventory != null)
		{
			int iStock = res.Inventory.Count;
			Debug.LogCyan(iStock);
			for (int i = 0; i < iStock; ++i)
			{
				Debug.LogCyan(res.Inventory[i].ItemId + "   " + res.Inventory[i].ItemCount + "   " + res.Inventory[i].InventorySn);

				switch (res.Inventory[i].ItemId)
				{
					// A fuel-half item also sets the fuel tank count directly to the returned
					// count.
					case (int)Defines.E_ITEM_ID.FUEL_HALF:

						SharedData.stFuel.iFuelTankCount = res.Inventory[i].ItemCount;

						break;
				}

				Defines.STInventory stInven = SharedData.stInventoryList.tableInven.Find(res.Inventory[i].InventorySn);
				if (stInven == null)
				{
					ItemByteData.Param param = ItemManager.instance.Get(res.Inventory[i].ItemId);
					if (param == null)
					{
						PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "ItemId is Null : " + res.Inventory[i].ItemId, PopupError.E_ACTION.NONE);
						return;
					}

					stInven = new Defines.STInventory(res.Inventory[i], (int)Defines.E_OBJECT_KIND.ITEM);
					SharedData.stInventoryList.tableInven.Add(stInven.lInventorySn, stInven);
				}
				else
				{
					stInven.iItemCount = res.Inventory[i].ItemCount;
				}

				Debug.LogGreen(stInven.iItemId + "   " + stInven.iItemCount + "   " + (Defines.E_OBJECT_KIND)stInven.iObjectKind);
			}
		}

		// _listUnit and _listParts are replaced only when the response carries them; otherwise
		// they keep the previous pull's lists.
		if (res.Unit != null)
		{
			_listUnit = new List<Defines.STUnitData>();
			int iStock = res.Unit.Count;
			for (int i = 0; i < iStock; ++i)
			{
				Defines.STUnitData stData = new Defines.STUnitData(res.Unit[i]);
				_listUnit.Add(stData);
				// Entries with serial 0 are kept in the result list for display but are not added
				// to any owned table. bKeep selects the keep table instead of the main one.
				if (stData.lUnitSn != 0)
				{
					if (stData.bKeep == false)
						SharedData.tableMyUnit.Add(stData.lUnitSn, stData);
					else
						SharedData.tableMyUnitKeep.Add(stData.lUnitSn, stData);

					SharedData.SetHaveUnit(stData.iLibId);
				}
			}
		}

		if (res.Parts != null)
		{
			_listParts = new List<Defines.STPartsData>();
			int iStock = res.Parts.Count;
			for (int i = 0; i < iStock; ++i)
			{
				Defines.STPartsData stData = new Defines.STPartsData(res.Parts[i]);
				_listParts.Add(stData);
				if (stData.lPartsSn != 0)
				{
					if (stData.bKeep == false)
						SharedData.tableMyParts.Add(stData.lPartsSn, stData);
					else
						SharedData.tableMyPartsKeep.Add(stData.lPartsSn, stData);

					SharedData.SetHaveParts(stData.iPartsId);
				}
			}
		}

		// Property totals are applied 0.5 s later in coLoadSound, while the effect starts now.
		StartCoroutine(coLoadSound(_listUnit, _listParts, res));

		string _strFileName = "";
		// A single pull plays "FameGatyaS" and a ten pull plays "FameGatya". The flag was set in
		// OnClickGatya, so it reflects the last button pressed.
		if(_IsSingleGatya)
			_strFileName = "FameGatyaS";
		else
			_strFileName = "FameGatya";
		GameObject _goProductionCanvas = null;
		// Reuses an existing ProductionCanvas when one is found by name, so repeated pulls do not
		// stack canvases.
		if (null == GameObject.Find("ProductionCanvas"))
		{
			GameObject goPF = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");
			_goProductionCanvas = Instantiate(goPF) as GameObject;
			_goProductionCanvas.name = "ProductionCanvas";
		}
		else {
			_goProductionCanvas = GameObject.Find("ProductionCanvas");
		}
		
		EffectManager.instance.PlayFameGatya(_strFileName, _goProductionCanvas, "Fame");
		
		Loading.HideSpin(false);
	}

	/// <summary>
	/// After the half-second wait, each returned object sets its property value in SharedData, and
	/// the top bar is refreshed to show the new totals.
	/// </summary>
	IEnumerator coLoadSound(List<Defines.STUnitData> listUnit, List<Defines.STPartsData> listParts, FGatyaRes res)
	{
		//	대기
		yield return new WaitForSeconds(0.5f);

		if (res.ObjectData != null)
		{
			int iCnt = res.ObjectData.Count;
			for (int i = 0; i < iCnt; ++i)
			{
				RewardObjectData obj = res.ObjectData[i];
				SharedData.SetPropertyEqual(obj);
			}
		}
		_topBar.SetProperty();

		yield return null;
	}

	IEnumerator coLoadAssetBundleGacha()
	{
		// The bundle path is built from persistent data, the effect folder and the OS suffix that
		// App.GetOS returns.
		string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, "gacha_scene", App.GetOS());

		WWW www = new WWW(strPath);
		while (!www.isDone)
			yield return null;

		GameObject goPrefab = (GameObject)www.assetBundle.LoadAsset("gacha_scene", typeof(GameObject));
		
		if (null == goPrefab)
		{
			Loading.HideSpin(false);
			Debug.LogError("Gacha_scene 이 없습니다");
			yield break;
		}
		
		// Unload(false) frees the bundle but keeps the prefab already loaded, so it can still be
		// instantiated afterwards.
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;

		GameObject go = Instantiate(goPrefab) as GameObject;
		go.name = "gacha_scene";

		// The balloon text under this exact child path gets the custom font, so renaming the
		// prefab hierarchy breaks this lookup.
		Text txtToisei =  go.transform.FindChild("root/gacha_scene_0_ani/70/balloon__gacha/tousei_text").GetComponent<Text>();
		txtToisei.font = (Font)Resources.Load("Font/custom");

		// Toggling active runs the instance's OnDisable/OnEnable again after the font change.
		go.SetActive(false);
		go.SetActive(true);

		yield return null;
	}
	/// <summary>
	/// Builds the same named ProductionCanvas as ResFGatya does inline, without checking for an
	/// existing one.
	/// </summary>
	private void CreateProductionCanvas()
	{
		GameObject goPF = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");
		GameObject goPC = Instantiate(goPF) as GameObject;
		goPC.name = "ProductionCanvas";
	}
}
