/*
 * Builds a scrolling list of the units a gatya setting can yield, grouped by rank 5, 4 and 3, and
 * within each rank by pickup, new and icon-only category. The coroutine waits one frame, starts
 * six local sprite loads and waits until all of them have called back. It then loads four cell
 * prefabs and sorts the setting's unit entries into one bucket per rank. DrawUnit instantiates
 * header bars and cells into _listBanner in display order. Those objects are then stacked
 * top-down, and SetContents sizes the scroll content to fit them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupRecruitUnitList : NUIPopupScene
{
	public Text _textTitle;
	public ScrollRect _scrollRect;
	public RectTransform _cell;

	/// <summary>
	/// Running y position, starting at 0 and decreasing by each placed object's height.
	/// </summary>
	float _fOffsetY;

	/// <summary>
	/// Counts sprite load callbacks; the coroutine resumes only once it reaches 6.
	/// </summary>
	int _iDefaultLoadedCnt;
	List<GameObject> _listBanner;

	/// <summary>
	/// Indexed by the string key of each load. DrawUnit uses 0 to 2 as rank headers, 3 for every
	/// category bar and 5 for icon-only rows, and the whole array goes by ref to the detail cells.
	/// </summary>
	Sprite[] _asprDefault;
	GameObject _goCellRecruitUnitBar1;
	GameObject _goCellRecruitUnitBar2;
	GameObject _goCellRecruitUnitDetail;
	GameObject _goCellRecruitUnitOnlyIcon;

	public override bool OnPreDestroy()
	{
		Loading.HideSpin(false);
		Destroy(gameObject);
		return true;
	}

	public override void PreStart(object[] aoParam)
	{
		StartCoroutine(CoPreStart2(aoParam));
	}

	IEnumerator CoPreStart2(object[] aoParam)
	{
		yield return null;

		_listBanner = new List<GameObject>();

		AppUI.SetText(_textTitle, TextManager.Get(13107, TextManager.E_TYPE.TEXT));

		string strLang = App.language.GetLowerText();
		GatyaSettingByteData.Param param = (GatyaSettingByteData.Param)aoParam[0];

		_asprDefault = new Sprite[6];
		// The third argument is the array index that OnCompleteDefault parses back.
		AppUI.LoadSpriteByLocal("chr01_header_ssr.jpg",	OnCompleteDefault, "0", 0.5f, 0.5f);
		AppUI.LoadSpriteByLocal("chr01_header_sr.jpg",	OnCompleteDefault, "1", 0.5f, 0.5f);
		AppUI.LoadSpriteByLocal("chr01_header_r.jpg",	OnCompleteDefault, "2", 0.5f, 0.5f);
		AppUI.LoadSpriteByLocal("chr02_pickup.jpg",		OnCompleteDefault, "3", 0.5f, 0.5f);
		AppUI.LoadSpriteByLocal("chr03_base.jpg",		OnCompleteDefault, "4", 0.5f, 0.5f);
		AppUI.LoadSpriteByLocal("chr04_listbg.jpg",		OnCompleteDefault, "5", 0.5f, 0.5f);
		while(6 > _iDefaultLoadedCnt)
		{
			yield return null;
		}

		_goCellRecruitUnitBar1		= (GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruitUnitBar1");
		_goCellRecruitUnitBar2		= (GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruitUnitBar2");
		_goCellRecruitUnitDetail	= (GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruitUnitDetail");
		_goCellRecruitUnitOnlyIcon	= (GameObject)Resources.Load("Prefab/Scene/SUnitRecruit/CellRecruitUnitOnlyIcon");

		List<GatyaUnitByteData.Datas> listPickup	= param.GetPickupList().listPickup;
		List<GatyaUnitByteData.Datas> listNew		= param.GetPickupList().listNew;
		List<GatyaUnitByteData.Datas> listOnlyIcon	= param.GetPickupList().listOnlyIcon;

		GatyaUnitByteData.Param stSSR = new GatyaUnitByteData.Param();
		GatyaUnitByteData.Param stSR = new GatyaUnitByteData.Param();
		GatyaUnitByteData.Param stR = new GatyaUnitByteData.Param();
		List<GatyaUnitByteData.Datas> listTemp = new List<GatyaUnitByteData.Datas>();

		// The three lists are merged so that each entry is sorted by its own rank and eCategory.
		// Ranks other than 5, 4 and 3, and any other category, are dropped.
		listTemp.AddRange(listPickup);
		listTemp.AddRange(listNew);
		listTemp.AddRange(listOnlyIcon);
		int iCnt = listTemp.Count;
		for(int i=0; i<iCnt; ++i)
		{
			GatyaUnitByteData.Datas stData = listTemp[i];
			switch(stData.iRank)
			{
			case 5:
				switch(stData.eCategory)
				{
				case Defines.E_GATYA_UNIT_CATEGORY.PICKUP: stSSR.listPickup.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.NEW: stSSR.listNew.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.ONLY_ICON: stSSR.listOnlyIcon.Add(stData); break;
				}
				break;
			case 4:
				switch(stData.eCategory)
				{
				case Defines.E_GATYA_UNIT_CATEGORY.PICKUP: stSR.listPickup.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.NEW: stSR.listNew.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.ONLY_ICON: stSR.listOnlyIcon.Add(stData); break;
				}
				break;
			case 3:
				switch(stData.eCategory)
				{
				case Defines.E_GATYA_UNIT_CATEGORY.PICKUP: stR.listPickup.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.NEW: stR.listNew.Add(stData); break;
				case Defines.E_GATYA_UNIT_CATEGORY.ONLY_ICON: stR.listOnlyIcon.Add(stData); break;
				}
				break;
			}
		}

		// The call order sets the display order: rank 5, then 4, then 3.
		DrawUnit(stSSR, param.iGatyaId, 5);
		DrawUnit(stSR, param.iGatyaId, 4);
		DrawUnit(stR, param.iGatyaId, 3);

		for(int i=0; i<_listBanner.Count; ++i)
		{
			GameObject go = _listBanner[i];
			RectTransform rt = go.GetComponent<RectTransform>();
			AppUI.SetPivot(rt, 0.5f, 1f);
			AppUI.SetAnchoredPos(rt, 0f, _fOffsetY);
			_fOffsetY -= rt.sizeDelta.y;
			// SetContents runs after each placement, so the final call sees the full height.
			SetContents();
		}

		Loading.HideSpin(false);
	}

	/// <summary>
	/// Adds nothing for a rank with no entries. Otherwise it adds a rank bar, then for each
	/// non-empty category a category bar followed by that category's cells, all in order into
	/// _listBanner.
	/// </summary>
	void DrawUnit(GatyaUnitByteData.Param stData, int iGatyaId, int iRank)
	{
		int iCnt = (stData.listPickup.Count + stData.listNew.Count + stData.listOnlyIcon.Count);
		if(0 < iCnt)
		{
			// Maps rank 5 to 0, rank 4 to 1 and rank 3 to 2, which selects the header sprite and
			// offsets the bar text ids.
			int iCountRank = (5 - iRank);

			DrawBar1(_goCellRecruitUnitBar1, iGatyaId, _asprDefault[iCountRank], iRank);

			int iPickupCount = stData.listPickup.Count;
			if(0 < iPickupCount)
			{
				// The text id is iGatyaId*100 + 3 + iCountRank*5. For example, id 12 at rank 4
				// gives 1208 for pickup, 1209 for new and 1210 for icon-only. Each rank steps by
				// 5.
				DrawBar2(_goCellRecruitUnitBar2, iGatyaId * 100 + 3 + iCountRank * 5, _asprDefault[3]);
				for(int i=0; i<iPickupCount; ++i)
				{
					GameObject go = (GameObject)(Instantiate(_goCellRecruitUnitDetail));
					go.name = "i"+i;
					go.transform.SetParent(_cell.transform, true);
					CellRecruitUnitDetail cell = go.GetComponent<CellRecruitUnitDetail>();
					cell.Set(stData.listPickup[i], ref _asprDefault);
					_listBanner.Add(go);
				}
			}

			int iNewCount = stData.listNew.Count;
			if(0 < iNewCount)
			{
				DrawBar2(_goCellRecruitUnitBar2, iGatyaId * 100 + 4 + iCountRank * 5, _asprDefault[3]);
				for(int i=0; i<iNewCount; ++i)
				{
					GameObject go = (GameObject)(Instantiate(_goCellRecruitUnitDetail));
					go.name = "i"+i;
					go.transform.SetParent(_cell.transform, true);
					CellRecruitUnitDetail cell = go.GetComponent<CellRecruitUnitDetail>();
					cell.Set(stData.listNew[i], ref _asprDefault);
					_listBanner.Add(go);
				}
			}

			int iOnlyIconCount = stData.listOnlyIcon.Count;
			if(0 < iOnlyIconCount)
			{
				DrawBar2(_goCellRecruitUnitBar2, iGatyaId * 100 + 5 + iCountRank * 5, _asprDefault[3]);
				int iCountMaxInLine = 6;
				// Rounds up to whole rows of six. For example, 13 icons give 2 + 1 = 3 rows. Each
				// row receives its index, the whole list and the per-row maximum.
				int iLineMax = (iOnlyIconCount)/iCountMaxInLine + (0 < (iOnlyIconCount)%iCountMaxInLine ? 1:0);
				for(int i=0; i<iLineMax; ++i)
				{
					GameObject go = (GameObject)(Instantiate(_goCellRecruitUnitOnlyIcon));
					go.name = "OnlyIcon"+i;
					go.transform.SetParent(_cell.transform, true);
					CellRecruitUnitOnlyIcon cell = go.GetComponent<CellRecruitUnitOnlyIcon>();
					cell.Set(i, stData.listOnlyIcon, iCountMaxInLine, _asprDefault[5]);
					_listBanner.Add(go);
				}
			}
		}
	}

	void DrawBar1(GameObject goCellRecruitUnitBar1, int iGatyaId, Sprite spr, int iRank)
	{
		GameObject go = (GameObject)(Instantiate(goCellRecruitUnitBar1));
		go.name = "bar1";
		go.transform.SetParent(_cell.transform, true);
		CellRecruitUnitBar1 cell = go.GetComponent<CellRecruitUnitBar1>();
		cell.Set(iGatyaId, spr, iRank);
		_listBanner.Add(go);
	}

	void DrawBar2(GameObject goCellRecruitUnitBar2, int iTextId, Sprite spr)
	{
		GameObject go = (GameObject)(Instantiate(goCellRecruitUnitBar2));
		go.name = "bar2";
		go.transform.SetParent(_cell.transform, true);
		CellRecruitUnitBar2 cell = go.GetComponent<CellRecruitUnitBar2>();
		cell.Set(iTextId, spr);
		_listBanner.Add(go);
	}

	void OnCompleteDefault(Sprite sprite, object obj)
	{
		// The key is the index string given to LoadSpriteByLocal, so callbacks can arrive in any
		// order.
		int iIndex = int.Parse(obj.ToString());
		_asprDefault[iIndex] = sprite;
		_iDefaultLoadedCnt++;
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		// Shows the spinner while leaving; OnPreDestroy hides it again.
		Loading.ShowSpin(false);
		App.sceneManager.BackScene();
	}

	#region Contents
	void SetContents()
	{
		RectTransform rt = _scrollRect.GetComponent<RectTransform>();
		float fContextHalf = rt.sizeDelta.y * 0.5f;


		float fOffsetY = _fOffsetY;
		// Sizes the content from the running offset and centres _cell in it, then aligns the list
		// top with the viewport top. When everything fits in the viewport, it resets the content
		// and raises _cell by half the viewport height.
		AppUI.SetSizeDelta(_scrollRect.content, float.NaN, fOffsetY);

		fOffsetY = -_scrollRect.content.sizeDelta.y * 0.5f;
		AppUI.SetAnchoredPos(_cell, float.NaN, fOffsetY);

		fOffsetY = rt.sizeDelta.y - fContextHalf - _cell.anchoredPosition.y;
		AppUI.SetAnchoredPos(_scrollRect.content, float.NaN, fOffsetY);

		if(rt.sizeDelta.y > Mathf.Abs(_scrollRect.content.sizeDelta.y))
		{
			AppUI.SetAnchoredPos(_scrollRect.content, float.NaN, 0);
			fOffsetY = rt.sizeDelta.y * 0.5f;
			AppUI.SetAnchoredPos(_cell, float.NaN, fOffsetY);
		}
	}
	#endregion Contents
}
