/*
 * Shows a vertical list of localized recruit banners loaded from local image files and stacks them
 * in a scroll view once every load has reported back. PreStart starts a coroutine that waits one
 * frame and then creates a hidden RawImage for each banner. Each load callback increments a
 * counter. When the counter reaches the total, the banners are placed top-down, made visible, and
 * the scroll content is resized. Back shows the loading spinner before leaving, and OnPreDestroy
 * hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupRecruitPeruse : NUIPopupScene
{
	public Text _textTitle;
	public ScrollRect _scrollRect;
	public RectTransform _cell;

	/// <summary>
	/// Running y position for the next banner. It starts at 0 and drops by each banner's height,
	/// and SetContents uses it as the content height.
	/// </summary>
	float _fOffsetY;
	int _iLoadedCnt;
	List<GameObject> _listBanner;
	int _iBannerTotalCount;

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
		int iId = (int)aoParam[0];
		_iBannerTotalCount = (int)aoParam[1];

		for(int i=0; i<_iBannerTotalCount; ++i)
		{
			// For example, id 7, index 0 and strLang "en" give "recruit_7_unitlist1_en.jpg".
			string str = string.Format("recruit_{0}_unitlist{1}_{2}.jpg", iId, i+1, strLang);
			Debug.LogCyan(str);
			if(string.IsNullOrEmpty(str))
			{
				_iLoadedCnt++;
			}
			else
			{
				GameObject go = new GameObject();
				go.name = "i" + i;
				RawImage img = go.AddComponent<RawImage>();
				img.transform.SetParent(_cell.transform);
				_listBanner.Add(go);
				// The banner stays hidden until every image has loaded and the banner has been
				// placed.
				img.enabled = false;
				AppUI.SetImageByLocal(go, "img/" + str, true, OnCompletePeruse);
			}
		}
	}

	void OnCompletePeruse(GameObject go)
	{
		_iLoadedCnt++;
		// Layout waits for the last callback, so no banner is positioned before all of them have
		// loaded.
		if(_iLoadedCnt == _iBannerTotalCount)
		{
			for(int i=0; i<_listBanner.Count; ++i)
			{
				GameObject go2 = _listBanner[i];
				RectTransform rt = go2.GetComponent<RectTransform>();
				AppUI.SetPivot(rt, 0.5f, 1f);
				// With the pivot at the top centre, heights of 400 and 300 put the banners at y 0
				// and -400 and leave the offset at -700.
				AppUI.SetAnchoredPos(rt, 0f, _fOffsetY);
				_fOffsetY -= rt.sizeDelta.y;
				go2.GetComponent<RawImage>().enabled = true;
				SetContents();
			}
			Loading.HideSpin(false);
		}
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		Loading.ShowSpin(false);
		App.sceneManager.BackScene();
	}

	#region Contents
	void SetContents()
	{
		RectTransform rt = _scrollRect.GetComponent<RectTransform>();
		float fContextHalf = rt.sizeDelta.y * 0.5f;


		float fOffsetY = _fOffsetY;
		// Sets the content height from the offset and centres _cell in it, then shifts the content
		// so the top of the list meets the top of the viewport. When the viewport is taller than
		// the list, the content goes back to 0 and _cell moves up half the viewport height.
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
