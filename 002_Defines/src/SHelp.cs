/*
 * Shows a help screen: a right-hand list of help entries and a left-hand scroll view that shows
 * the chosen entry's title and body. Once patching is complete, the first entry fills the left
 * side and the rest feed the recycled list through EfficientAdapter. Each list cell calls
 * OnClickCell through the static SHelp._this, so PreStart must set it before any cell is built.
 * OnClickCell splits the body into text and "<img" segments. ResetScroll then clones one object
 * per segment, waits for each image in turn through OnCompleteImage and the shared _bLoaded flag,
 * and stacks the pieces top to bottom.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Defines;
using UnityEngine.EventSystems;

/// <summary>
/// One recycled cell of the right list; the statics are shared by every cell, so the selection
/// survives cells being reused for other rows.
/// </summary>
public class CellHelp : MonoBehaviour
{
	/// <summary>
	/// Holds the cell last clicked, so that its button can be re-enabled when another cell is
	/// picked.
	/// </summary>
	public static CellHelp					_selected = null;
	public static int						_iSelectedId;
	public			UnityEngine.UI.Text				_textHelp = null;
	public			UnityEngine.UI.Button				_btnCell = null;
	public			TextManager.Data		_data = null;
	
	public void Enter(TextManager.Data param)
	{
		_data = param;
		AppUI.SetLocalPosition(transform, 0f);
		// Alternate rows tilt: an even iIdx gives 0 and an odd one gives -3 degrees.
		float z = -3 * (param.iIdx % 2);
		AppUI.SetLocalRotation(transform, z:z);
		AppUI.SetText(_textHelp, param.strText);
		// A recycled cell compares its new row with the stored id, so only the selected row's
		// button is disabled, whichever cell shows it.
		if (_iSelectedId == _data.iIdx)
		{
			_btnCell.interactable = false;
		}
		else
		{
			_btnCell.interactable = true;
		}
	}
	
	public void Out()
	{
	}
	/// <summary>
	/// The bool returned by func is dropped; the handler gets the cell's own RectTransform.
	/// </summary>
	public void AddListener(System.Func<RectTransform, bool> func)
	{
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => 
		                                                          {
			func(GetComponent<RectTransform>());
		});
	}
	/// <summary>
	/// Re-enables the previous cell's button before disabling this one, then records both the cell
	/// and its row id.
	/// </summary>
	public void RedrawSelected22()
	{
		if (null != _selected)
		{
			_selected._btnCell.interactable = true;
		}
		_btnCell.interactable = false;
		_selected = this;
		_iSelectedId = _data.iIdx;
	}
} /* CellHelp */

public class SHelp : NUIBaseScene
{
	public  static SHelp				_this		=null;
	public GameObject	_goLeft = null;
	public GameObject	_goRight = null;
	private GameObject	_goBG = null;	// 블러
	
	public Text			_textLeft = null;
	public Text			_textRight = null;
						
	public ScrollRect			_scrollRectLeft = null;
	public Text					_textContentLeft = null;
	public Image				_imgDentan = null;
	public Image				_imgPrefab = null;
	
	public RectTransform		_rtContentLeft = null;	// ScrollRect의 Content
	
	
	public BackFrameEx		_backFrame = null;
	public NUIListViewVertical	_lvRight = null;
	EfficientAdapter			_adapter = null;
	
	private float		_fOriginLeftX;
	private float		_fOriginRightY;

	private List<STHelpText> _listHelpText;
	private List<RectTransform> _listRT;
	private bool		_bLoaded;
	private Coroutine	_coResetScroll;
	
	/// <summary>
	/// Clears the shared selection so that a later help scene starts with no row marked.
	/// </summary>
	public override bool OnPreDestroy()
	{
		TweenOut();
		CellHelp._iSelectedId = 0;
		CellHelp._selected = null;
		
		return(false);
	} /* OnPreDestroy() */
	
	
	public class STHelpText
	{
		public bool bString;
		public string strData;

		public STHelpText(bool bString, string strData)
		{
			this.bString = bString;
			this.strData = strData;
		}
	} /* STHelpText */

	
	/// <summary>
	/// Feeds the right list view: 10 reused cells of width 106 are bound to rows of _listData as
	/// they scroll into view.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<TextManager.Data>	_listData = null;
		
		/// <summary>
		/// Must be called before notifyDataSetChanged, since getCount reads the list without a null
		/// check.
		/// </summary>
		public void SetData(List<TextManager.Data> listData)
		{
			_listData = listData;
		}
		
		public override int getCount()
		{
			return(_listData.Count);
		} /* getCount() */
		
		public override int getShuttleCount()
		{
			return(10);	// (390> (106> 3.68)
		} /* getShuttleCount() */
		
		public override float getShuttleWidth()
		{
			return(106f);
		} /* getShuttleWidth() */
		
		/// <summary>
		/// Loads the cell prefab only on the first call and keeps it in the caller's ref for later
		/// calls.
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SHelp/CellHelp")).GetComponent<RectTransform>();
			}
			return(rtProto);
		} /* getPrefab() */
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = Object.Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;
			CellHelp _cell = rt.GetComponent<CellHelp>();
			// Relies on SHelp._this being set in PreStart; each cell's click goes to OnClickCell.
			_cell.AddListener(SHelp._this.OnClickCell);
			
			return(rt);
		} /* getShuttleView() */
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellHelp cell = rtCell.GetComponent<CellHelp>();
			
			// iPosition indexes the list without the first help entry, which was removed before
			// SetData.
			cell.Enter(_listData[iPosition]);

			yield return(null);
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellHelp cell = rtCell.GetComponent<CellHelp>();
			
			cell.Out();
			
			yield return(null);
		}

		public override void OnCompleteDataSetChanged()
		{
			int key =24;
			bool bRet;
			
			// The spinner is hidden only when tutorial bit 24 is not set.
			bRet =TutorialManager.ReqTutorialBitCheck(key);
			if (false ==bRet)
			{
				Loading.HideSpin(false);
			} /* if */
		} /* OnCompleteDataSetChanged() */
	} /* class EfficienctAdapter */



	public override void PreStart(object[] aoParam)
	{
		// Set first, because the adapter wires cell clicks through this static.
		_this =this;
		
		base.PreStart(aoParam);
		_listHelpText = new List<STHelpText>();
		_listRT = new List<RectTransform>();
		_goBG = transform.FindChild("bg").gameObject;
		AppUI.SetBG(name, _goBG);

		_adapter = new EfficientAdapter();
		
		_adapter.SetScrollView(_lvRight);
		

		StartCoroutine(CoPreStart2(aoParam));
	} /* SHelp() */

	private IEnumerator CoPreStart2(object[] aoParam)
	{
		// Polls every 0.01 s until patching finishes, so help text is read only after that.
		while (false == GamePatchManager._bComplete) { yield return new WaitForSeconds(0.01f); }
		
		List<TextManager.Data> listHelp = TextManager.GetHelp();
		
		AppUI.SetText(_textRight, TextManager.Get(16001, TextManager.E_TYPE.TEXT));
		
		// Entry 0 shows on the left at once and is left out of the right list.
		TextManager.Data stText = listHelp[0];
		AppUI.SetText(_textLeft, stText.strText);
		AppUI.SetText(_textContentLeft, stText.strText2);
		
		// _listHelpText is still empty here, so no cells are built: only the content height is set
		// to the image's height and that image is shown, while the body stays in _textContentLeft.
		StartCoroutine(ResetScroll(true));
		
		listHelp.RemoveAt(0);
		_adapter.SetData(listHelp);
		_adapter.notifyDataSetChanged();


		TweenIn();
	} /* CoPreStart2() */

	private void TweenIn()
	{
		// The x and y returned by SetLocalPosition are kept as the targets that the panels tween
		// to.
		_fOriginLeftX = AppUI.SetLocalPosition(_goLeft.transform, -500f).x;
		_fOriginRightY = AppUI.SetLocalPosition(_goRight.transform, y:650f).y;

		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
		iTween.MoveTo(_goLeft, iTween.Hash("x", _fOriginLeftX, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME_08));
		iTween.MoveTo(_goRight, iTween.Hash("y", _fOriginRightY, "easeType", iTween.EaseType.easeOutBounce, "time", 1f));
	} /* TweenIn() */

	private void TweenOut()
	{
		iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", 0.5f));
		_backFrame.TweenOut();

		iTween.MoveTo(_goLeft, iTween.Hash("x", -500, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME_08));
		// When the right panel's bounce ends, iTween sends "OnDestroy" to this object.
		iTween.MoveTo(_goRight, iTween.Hash("y", 650, "easeType", iTween.EaseType.easeOutBounce, "time", 1f,
		                                    "oncompletetarget", gameObject, "oncomplete", "OnDestroy"));
	} /* TweenOut() */

	/// <summary>
	/// Shows the clicked entry and rebuilds the left content from its body, strText2.
	/// </summary>
	public bool OnClickCell(RectTransform rt)
	{
		CellHelp help = rt.GetComponent<CellHelp>();
		help.RedrawSelected22();
		TextManager.Data stText = help._data;
		AppUI.SetText(_textLeft, stText.strText);
		AppUI.SetText(_textContentLeft, stText.strText2);
		AppUI.SetLocalPosition(_textContentLeft.transform, -700f);

		// A rebuild still waiting for its image is stopped, so that only the new one fills the
		// lists and the flag.
		if (null != _coResetScroll)
		{
			StopCoroutine(_coResetScroll);
		}
		_bLoaded = false;
		
		// Removes the clones from the last rebuild; the template _textContentLeft is not in the
		// list and stays.
		for (int i = 0; i < _listRT.Count; ++i)
		{
			DestroyImmediate(_listRT[i].gameObject);
		} /* for */
		_listRT.Clear();
		_listHelpText.Clear();

		_scrollRectLeft.StopMovement();
		
		// 문자열 파싱
		string strHelp = stText.strText2;
		string strSub = string.Empty;
		
		// Splits the body at each "<img" tag. For example, "A<img src=\"x\">B" gives text "A",
		// image "x" and text "B". A tag at the very start or end adds an empty text segment.
		while (true)
		{
			int i = strHelp.IndexOf("<img", 0);
			
			if (-1 == i)
			{
				STHelpText stHelp = new STHelpText(true, strHelp);
				_listHelpText.Add(stHelp);
				break;
			}
			else
			{
				strSub = strHelp.Substring(0, i);
				STHelpText stHelp1 = new STHelpText(true, strSub);
				_listHelpText.Add(stHelp1);
				
				// The image name runs from just after src=" up to the next quote.
				int p = strHelp.IndexOf("src=\"", i) + 5;
				int p2 = strHelp.IndexOf("\"", p);
				
				// "img name" 구하기
				strSub = strHelp.Substring(p, p2 - p);
				
				STHelpText stHelp2 = new STHelpText(false, strSub);
				_listHelpText.Add(stHelp2);
				
				// ">" 검색
				int iEnd = strHelp.IndexOf(">", i) + 1;
				
				// Parsing goes on after the tag's first ">".
				strHelp = strHelp.Substring(iEnd);
			} /* if ~ else */
		} /* while */
		
		_coResetScroll = StartCoroutine(ResetScroll());

		// The button listener ignores this value.
		return false;
	} /* OnClickCell() */
	
	/// <summary>
	/// Moves the first active object named "Image" by the pointer's movement.
	/// </summary>
	public void OnDrag(BaseEventData eventData)
	{
		PointerEventData data = (PointerEventData)eventData;
        Debug.Log("OnDrag " + data.delta);
		
		RectTransform imgRT = GameObject.Find("Image").GetComponent<RectTransform>();
		Vector2 pos = imgRT.anchoredPosition;
		pos.x += data.delta.x;
		pos.y += data.delta.y;
		imgRT.anchoredPosition = pos;
    }

	/// <summary>
	/// Builds one clone per parsed segment under the scroll content, then lays them out. bDentan is
	/// true only on the first load, and it shows _imgDentan below the text.
	/// </summary>
	private IEnumerator ResetScroll(bool bDentan =false)
	{
		float fSize =0f;
		float fSumY;

		int iSize = _listHelpText.Count;
		for (int i = 0; i < iSize; ++i)
		{
			STHelpText stHelp = _listHelpText[i];
			if (stHelp.bString)
			{
				GameObject goPref = Object.Instantiate(_textContentLeft.gameObject);
				goPref.transform.SetParent(_rtContentLeft);
				goPref.name = "c" + i;
				// The y of 10000 keeps each clone apart until the layout loop below places it.
				AppUI.SetLocalPosition(goPref.transform, -7f, 10000f);
				
				Text text = goPref.GetComponent<Text>();
				AppUI.SetText(text, stHelp.strData);
				
				RectTransform rtCell = text.rectTransform;
				
				// preferredHeight가 정확하지 않은 것 같음.
				// 다음 프레임에 height가 change되는데, 이것을 보정
				float fHeight = text.preferredHeight;
				AppUI.SetSizeDelta(rtCell, y:fHeight);
				AppUI.SetPivot(rtCell, y:1f);
				
				fSize += text.preferredHeight;
				
				_listRT.Add(text.rectTransform);
			}
			else
			{
				// Images load one at a time: the loop waits until OnCompleteImage sets _bLoaded,
				// then clears it for the next image.
				GameObject goPref = Instantiate(_imgPrefab.gameObject);
				goPref.transform.SetParent(_rtContentLeft);
				goPref.gameObject.name = "c" + i;
				AppUI.SetLocalPosition(goPref.transform, 0f, 10000f);
				
				AppUI.SetImageByLocal(goPref, "img/" + stHelp.strData, true, OnCompleteImage);
				
				// Listed before the wait, so that a click meanwhile destroys it with the rest and
				// its load never calls OnCompleteImage.
				RectTransform rt1 = goPref.GetComponent<RectTransform>();
				_listRT.Add(rt1);

				while (false == _bLoaded) { yield return new WaitForEndOfFrame(); }
				_bLoaded = false;


				// The height is read only after the load finishes.
				fSize += rt1.sizeDelta.y;
				AppUI.SetPivot(rt1, y:1f);
				
			} /* if ~ else */
		} /* for */
		
		fSumY = 0f;
		iSize = _listRT.Count;
		for (int i = 0; i < iSize; ++i)
		{
			RectTransform rtCell = _listRT[i];
			
			// Cells have top pivots and are stacked downward from fSize/2. For example, heights
			// 100 and 50 give fSize 150, so the tops sit at 75 and -25, and the block spans 75 to
			// -75.
			float fHeight = fSize / 2f;
			AppUI.SetAnchoredPos(rtCell, y:fHeight + fSumY);
			fSumY += -rtCell.sizeDelta.y;
		} /* for */
		
		float fDentanHeight =0f;
		if (bDentan)
		{
			fDentanHeight =_imgDentan.rectTransform.sizeDelta.y;
		} /* if */

		RectTransform rt = _scrollRectLeft.GetComponent<RectTransform>();
		float fHalf = rt.sizeDelta.y * 0.5f;
		// The content's anchored y is set to half the scroll view's height.
		AppUI.SetAnchoredPos(_scrollRectLeft.content, y:fHalf);

		// The content height covers all cells plus the first-load image, so the scroll range fits
		// them.
		AppUI.SetSizeDelta(_scrollRectLeft.content, y:fDentanHeight + fSize);
		RectTransform rtText = _textContentLeft.rectTransform;
		AppUI.SetSizeDelta(rtText, y:fDentanHeight + fSize);
		
		_imgDentan.gameObject.SetActive(bDentan);
		if (bDentan)
		{
			// Puts the image half the template text's preferred height below the text's anchored
			// y.
			float fHeight =rtText.anchoredPosition.y - (_textContentLeft.preferredHeight * 0.5f);
			AppUI.SetAnchoredPos(_imgDentan.rectTransform, y:fHeight);
		} /* if */
		
		// With more than one cell the template's text is cleared, so only the clones show; with
		// zero or one cell it keeps its text.
		if (1 < _listRT.Count)
		{
			AppUI.SetText(_textContentLeft, string.Empty);
		} /* if */

		yield return(null);
	} /* ResetScroll() */
	
	/// <summary>
	/// Called back by SetImageByLocal; it releases the wait in ResetScroll.
	/// </summary>
	public void OnCompleteImage(GameObject go)
	{
		_bLoaded = true;
	}

} /* SHelp */
