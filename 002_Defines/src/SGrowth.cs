/*
 * Runs the growth scene for the player's current base. CoStart takes the level cap from the base
 * data, loads the base and facility effect bundles and the per-base layout prefab, then sends
 * ReqGetGrowthObject. ResGetGrowthObject fills each Fac cell and plays the entry animation.
 * Clicking a facility opens PopupGrowth, and ResGrowthObjectUpgrade applies the result, closes the
 * popup and plays the effects. _CellCur and _trClick, set in OnClickFacility, carry the clicked
 * facility to these later steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Defines;

public class  SGrowth : NUIBaseScene 
{
	/// <summary>
	/// Set in Awake before base.Awake runs. The cells and popups read FACILITY_MAX_LEVEL and
	/// _topbar through it.
	/// </summary>
	public static SGrowth _this;

	/// <summary>
	/// CoStart replaces this with the base's iLevelCap, so 30 applies only before that.
	/// </summary>
	public               int      FACILITY_MAX_LEVEL 	= 30;

	private              CellFacility _CellCur	=null;	// View 상의 현 기지 이펙트

	public               GrowthTopBar _topbar	=null;

	public               GrowthBaseFrame _baseFrame	=null;

	public               GameObject _goTip	=null;

	public               GameObject _goBG	=null;

	public 				 GameObject _goLock	=null;

	private				 GrowthAnimator _aniBase		=null;	// 기지
	private				 GrowthAnimator _aniFacility	=null;	// 시설
	/// <summary>
	/// The transform of the last clicked facility, used as the anchor for effect animations. It
	/// stays null until OnClickFacility runs.
	/// </summary>
	private				 Transform      _trClick		=null;	// 시설

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

    // @brief 다른 scene에서 되돌아왔을 때 다음 작업을 지시한다.
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        // Returning from PopupGrowth leaves the spinner as it is; returning from any other scene
        // hides it here.
        switch (strLastScene)
        {
            case "PopupGrowth":
                {
                }
                break;
            default:
                {
					Loading.HideSpin(false);
                }
                break;
        }
    }

	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		// Starts the base frame at x 850. TweenIn(false) later slides it to 318.
		_baseFrame.transform.localPosition =new Vector3(+850f, _baseFrame.transform.localPosition.y, +0f);

		StartCoroutine(CoStart());
	}

	private IEnumerator CoStart()
	{
		BaseByteData.Param stBaseData = null;
		stBaseData =BasementManager.Get(SharedData.stPlayer.iBaseId);
		// Every max-level check in this scene and its popups uses this cap from here on.
		FACILITY_MAX_LEVEL =stBaseData.iLevelCap;
		
		
		AppUI.SetBG(name, _goBG);
		
		// The top bar's cells are built here, before any later step reads them.
		_topbar.Init();

		SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.GROWTH, 0);

		// effect
		{
			// The bundle file is effect/<name>.<OS> under persistentDataPath and holds a prefab
			// with the same name.
			string strEffectName = "Base_Lvup";
			string strPath = string.Format("file:///{0}/effect/{1}.{2}",
				Application.persistentDataPath, strEffectName, App.GetOS());
			
			WWW www = new WWW(strPath);
			
			while (!www.isDone)
			{
				yield return null;
			}
			
			if (string.IsNullOrEmpty(www.error))
			{
				var goIns = (GameObject)www.assetBundle.LoadAsset(strEffectName, typeof(GameObject));
				
				var goBase = Object.Instantiate(goIns);
				// Strips the (Clone) suffix that Unity adds to instantiated names.
				goBase.name = goBase.name.Replace("(Clone)", string.Empty);
				_aniBase = goBase.GetComponent<GrowthAnimator>();
				_aniBase.transform.SetParent(transform);
				_aniBase.transform.localPosition = new Vector3(0f, 5000f, 0f);
				
				_aniBase.PreLoad(SharedData.stPlayer.iBaseId);

				
				// Every TextMesh, inactive ones included, gets the custom font and that font's
				// material, because a TextMesh draws with its renderer's material.
				TextMesh[] textMeshList = _aniBase.GetComponentsInChildren<TextMesh>(true);
				for (int i = 0; i < textMeshList.Length; i++)
				{
					textMeshList[i].font = Resources.Load<Font>("Font/custom");
					
					MeshRenderer meshRender = textMeshList[i].gameObject.GetComponent<MeshRenderer>();
					meshRender.material = textMeshList[i].font.material;
				}
				
				www.assetBundle.Unload(false);
				www = null;
			}
			else
			{
				// On a load error, only a toast is shown and _aniBase stays null.
				AppUI.Toast("Error " + strPath, 3f, E_TOAST_TYPE.DEFAULT);
			}
		}
		{
			string strEffectName = "Rebuild";
			string strPath = string.Format("file:///{0}/effect/{1}.{2}",
				Application.persistentDataPath, strEffectName, App.GetOS());
			
			WWW www = new WWW(strPath);
			
			while (!www.isDone)
			{
				yield return null;
			}
			
			if (string.IsNullOrEmpty(www.error))
			{
				var goIns = (GameObject)www.assetBundle.LoadAsset(strEffectName, typeof(GameObject));
				
				var goFacility = Object.Instantiate(goIns);
				goFacility.name = goFacility.name.Replace("(Clone)", string.Empty);
				_aniFacility = goFacility.GetComponent<GrowthAnimator>();
				_aniFacility.transform.SetParent(transform);
				_aniFacility.gameObject.SetActive(false);
				
				TextMesh[] textMeshList = _aniFacility.GetComponentsInChildren<TextMesh>(true);
				for (int i = 0; i < textMeshList.Length; i++)
				{
					textMeshList[i].font = Resources.Load<Font>("Font/custom");
					
					MeshRenderer meshRender = textMeshList[i].gameObject.GetComponent<MeshRenderer>();
					meshRender.material = textMeshList[i].font.material;
				}
				
				www.assetBundle.Unload(false);
				www = null;
			}
			else
			{
				AppUI.Toast("Error " + strPath, 3f, E_TOAST_TYPE.DEFAULT);
			}
		}
        #region RequestObject Growth
        GameObject    goPrefab = null;
		{
			string path = string.Format("file:///{0}/growth.{1}",
			                            Application.persistentDataPath, App.GetOS());
			
			WWW www = new WWW(path);
			
			while (!www.isDone)
			{
				yield return null;
			}
			
			if (string.IsNullOrEmpty(www.error))
			{
				string strName =string.Format("Growth{0}", SharedData.stPlayer.iBaseId);
				// The layout prefab is named per base, for example "Growth3" for base 3. If the
				// bundle lacks it, goPrefab stays null and the Fac children keep their scene
				// positions. The bundle is unloaded either way.
				if (www.assetBundle.Contains(strName))
				{
					goPrefab = (GameObject)www.assetBundle.LoadAsset(strName, typeof(GameObject));
				}
				www.assetBundle.Unload(false);
			}
		}
		
		// Fac1, Fac2 and so on follow listFacility order. With a layout prefab, each one takes the
		// prefab child's position and shrinks to zero until the entry animation scales it up.
		int iCnt = stBaseData.listFacility.Count;
		for (int i = 0; i < iCnt; ++i)
		{
			string strFac = "Fac" + (i + 1);
			Transform tr = transform.FindChild(strFac);
			if (null != goPrefab)
			{
				tr.localPosition = goPrefab.transform.FindChild(strFac).localPosition;
				tr.localScale = Vector3.zero;
			}
		}
		goPrefab = null;
		
		_baseFrame.Set();
		
		AppUI.SetText(_goTip.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(14006, TextManager.E_TYPE.TEXT));
		
		// With the default bInit of true, TweenIn only fades the background. The frame, icons and
		// tip animate later through TweenIn(false).
		TweenIn();
		_topbar.TweenIn();
		
		ProtoHandler._this.ReqGetGrowthObject(SharedData.stPlayer.iBaseId);
        #endregion RequestObject Growth
        yield return null;
	}

	private void TweenIn(bool bInit =true)
	{
		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
		// The slide, the icon scaling and the tip move run only when bInit is false, which
		// ResGetGrowthObject passes.
		if (false ==bInit)
		{
			_baseFrame.transform.localPosition =new Vector3(+850f, _baseFrame.transform.localPosition.y, +0f);
			iTween.MoveTo(_baseFrame.gameObject, iTween.Hash("x", +318, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME_08,
			                                                 "onstart", "OnStartSound"
			                                                 ,"onstarttarget", gameObject
			                                                 ));

			// icon animation
			for (int i = 0; i < 4; ++i)
			{
				// Only Fac1 to Fac4 are scaled here.
				Transform tr = transform.FindChild("Fac" + (i + 1));
				tr.localScale = Vector3.zero;
				iTween.ScaleTo(tr.gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME_08));
			}
			
			AppUI.SetAnchoredPos(_goTip.GetComponent<RectTransform>(), float.NaN, -350f);
			// The tip starts at y -350 and rises to -290, and OnCompleteIn runs when it arrives.
			iTween.MoveTo(_goTip, iTween.Hash("y", -290, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME_08,
			                                  "oncompletetarget", gameObject, "oncomplete", "OnCompleteIn"));
		}
	}

	private void OnStartSound()
	{
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_on, false);
	}

	private void OnCompleteIn()
	{
		
		int key =19;
		bool bRet;
		// The spinner is hidden here only when the tutorial bit check returns false.
		bRet =TutorialManager.ReqTutorialBitCheck(key);
		if (false ==bRet)
		{
			Loading.HideSpin(false);
		} /* if */
		
		// Animator
		if (null != _trClick)
		{
			_aniFacility.Play(_trClick.transform, "Rebuild_ani");
			_CellCur.EffectGauge(_CellCur._stFacility, 4, 9, 30000);
		} /* if */
	}

	private void TweenOut()
	{
	} /* TweenOut() */

	public void OnClickFacility(RectTransform rt)
	{
		// The cell is stored before the cap check, so a refused click still replaces _CellCur.
		_CellCur =rt.GetComponent<CellFacility>();
		if (FACILITY_MAX_LEVEL==_CellCur._stFacility.iLevel)
		{
			/* 어지간하면 들어올수 없게 하지만, 혹시 모르니... */
			AppUI.Toast(TextManager.Get(-2800, TextManager.E_TYPE.ERROR_PROTOCOL).strText,3f,E_TOAST_TYPE.DEFAULT);
			return;
		} /* if */

		Loading.ShowSpin(false);

		// Opens PopupGrowth with the facility as aoParam[0]. The popup's PreStart hides the
		// spinner shown above.
		App.sceneManager.AddSubScene(gameObject, "SGrowth/PopupGrowth",true,false,  _CellCur._stFacility);
		
		_trClick = rt.transform;
	}
	
	public void ResGetGrowthObject(GetGrowthObjectRes res)
	{
		Debug.LogGreen("ResGetGrowthObject");
		BaseByteData.Param param = BasementManager.Get(SharedData.stPlayer.iBaseId);
		param._bReq = true;
		int iFacilityTotalLv = 0;
		// Copies each returned level and experience into the base's facility list and redraws the
		// Fac cell at the same index as the response entry.
		for (int i = 0; i < res.Facilities.Count; ++i)
		{
			BaseFacilityData stFacilityRes = res.Facilities[i];
			BaseByteData.STFacility stFacility = param.listFacility.Find(f=> f.iId ==stFacilityRes.FacilityId);
            // Entries with unknown ids are skipped and add nothing to the total.
            if (null != stFacility)
            {
                stFacility.iLevel = stFacilityRes.Level;
                stFacility.iExp   = stFacilityRes.Exp;
                iFacilityTotalLv += stFacility.iLevel;
                Debug.LogYellow("Total Lv : " + iFacilityTotalLv + "  " + stFacility.iLevel + "  " + stFacility.iExp);

                Transform trFacility = transform.FindChild("Fac" + (i + 1));
                CellFacility cell = trFacility.GetComponent<CellFacility>();
                cell.Set(stFacility);
            }
        }

		// Uses integer division: a total of 44 gives 44 / 4 = 11, then 11 / 10 = 1, plus 1, so
		// base level 2.
		int iBaseAfterLevel = (iFacilityTotalLv / 4 / 10) + 1; // 시설 레벨의 총합 /4 단계 /10레벨 단계 + 1부터 시작.

		STBaseGrowthData stBase = SharedData.stBaseList.listBaseId.Find(stBaseGrowth => stBaseGrowth.iBaseId == SharedData.stPlayer.iBaseId);
		_aniBase.SetBase(SharedData.stPlayer.iBaseId, stBase.iBaseLevel, iBaseAfterLevel);

		TweenIn(false);
	} /* ResGetGrowthObject() */

	public void ResGrowthObjectUpgrade(short result, GrowthObjectUpgradeReq req, GrowthObjectUpgradeRes res)
	{
		// Result -2800 only shows its error text and hides the spinner, leaving the data and the
		// popup unchanged.
		if (result == -2800)
		{
			AppUI.Toast(TextManager.Get(result, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 3f, E_TOAST_TYPE.DEFAULT);
			Loading.HideSpin(false);
			return;
		}

		StartCoroutine(CoResGrowthObjectUpgrade(result, req, res));
	}

	IEnumerator CoResGrowthObjectUpgrade(short result, GrowthObjectUpgradeReq req, GrowthObjectUpgradeRes res)
	{
		BaseByteData.Param param = BasementManager.Get(SharedData.stPlayer.iBaseId);
		BaseByteData.STFacility facilityData = param.listFacility.Find(a => a.iId == res.BaseData.FacilityId);

		Defines.STUnverifiedGoodsData stGoods = SharedData.tableUnverifiedGoods.Find(facilityData.iUnverifiedGoodsId);
		// The local goods count drops by the amount sent in the request before the top bar is
		// redrawn.
		stGoods.iGoodsCount -= req.GoodsCount;

		int iFacilityBeforeLv = facilityData.iLevel;
		_topbar.Set();

		int iFacilityTotalLv = 0;
		int iSize = param.listFacility.Count;
		// The total uses the new level for the upgraded facility and the stored levels for the
		// rest.
		for (int i = 0; i < iSize; ++i)
		{
			BaseByteData.STFacility stFacility = param.listFacility[i];
			if (stFacility.iId == res.BaseData.FacilityId)
            {
				iFacilityTotalLv += res.BaseData.Level;
			}
			else
            {
				iFacilityTotalLv += stFacility.iLevel;
			} /* if ~ else */
		} /* for */

		// Divides by the facility count, so levels 12, 8, 9 and 10 give a total of 39: 39 / 4 = 9,
		// then 9 / 10 = 0, plus 1, so base level 1.
		int iBaseAfterLevel = (iFacilityTotalLv / param.listFacility.Count / 10) + 1;	// 시설 레벨의 총합 /10 레벨 단계 + 1부터 시작
																						// 시설 레벨이 10일 경우 기지 레벨은 2를 출력해 줌

		STBaseGrowthData stBase = SharedData.stBaseList.listBaseId.Find(stBaseGrowth => stBaseGrowth.iBaseId == SharedData.stPlayer.iBaseId);
		_aniBase.SetBase(SharedData.stPlayer.iBaseId, stBase.iBaseLevel, iBaseAfterLevel);

		bool bBaseLvUp = false;
		// bBaseLvUp tells the facility animation whether the base level also rose.
		if (stBase.iBaseLevel < iBaseAfterLevel) // 기지 레벨업했을 때
        {
			bBaseLvUp = true;
		}

		_aniFacility.SetFacility(_CellCur._stFacility.iId, _CellCur._stFacility.iLevel, res.BaseData.Level, bBaseLvUp);

		// Closes the popup, waits TWEEN_TIME, then hides the spinner and runs the effects.
		App.sceneManager.BackScene();

		yield return new WaitForSeconds(TWEEN_TIME);

		Loading.HideSpin(false);
		
		// The rebuild effect plays only when the level changed; the gauge animation runs in every
		// case.
		if(iFacilityBeforeLv != res.BaseData.Level)
		{
			_aniFacility.Play(_trClick.transform, "Rebuild_ani");
		} /* if */

		_CellCur.EffectGauge(_CellCur._stFacility, iFacilityBeforeLv, res.BaseData.Level, res.BaseData.Exp);

		Debug.LogGreen(iFacilityBeforeLv + "   " + res.BaseData.Level + "  " + res.BaseData.Exp);

		// The stored level and experience are updated after the gauge animation starts. The
		// animation takes its before and after values from its arguments.
		facilityData.iLevel = res.BaseData.Level;
		facilityData.iExp = res.BaseData.Exp;

		Debug.LogYellow("Total Lv : " + facilityData.iLevel + "  " + facilityData.iExp);
		_CellCur._stFacility.iLevel = facilityData.iLevel;
		_CellCur._stFacility.iExp = facilityData.iExp;

		// The base level is stored only after SetBase has received the old value.
		stBase.iBaseLevel = iBaseAfterLevel;
		_baseFrame.Set();
	} /* CoResGrowthObjectUpgrade() */

	public void EffectBase()
	{
		// Needs _trClick from an earlier OnClickFacility.
		_aniBase.Play(_trClick.transform, "Base_Lvup_Ani");
	} /* EffectBase() */

} /* SGrowth */
