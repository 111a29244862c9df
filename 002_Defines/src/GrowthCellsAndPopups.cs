/*
 * Builds the facility-growth UI pieces: facility cells with level text and an experience gauge,
 * selectable growth cells, the base info frame, a top bar of goods counters, and two popups that
 * choose how many goods to spend on an upgrade. Each gauge shows the fraction of experience
 * between the current level's start and the next level's start, taken from BaseExpByteManager, and
 * is drawn empty at SGrowth._this.FACILITY_MAX_LEVEL. While it is open, PopupGrowth moves one
 * top-bar cell through SGrowth._this._topbar, so SGrowth and its top bar must already exist. Both
 * popups send ProtoHandler._this.ReqGrowthObjectUpgrade with the chosen count when Yes is pressed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Shows one facility's icon, goods icon, name, level text and experience gauge. Awake caches the
/// child objects, so the prefab needs children named btnFac and Frame, with icon, Text1, Text2 and
/// gaugebg/gauge under Frame.
/// </summary>
public class CellFacility : MonoBehaviour 
{
	private GameObject goFacility = null;
	private GameObject goGoods = null;
	private Text text1 = null;
	private Text text2 = null;
	private Image imgGauge = null;



	/// <summary>
	/// Holds the last facility passed to Set. SGrowth reads it back after a click, and
	/// CoEffectGauge checks its level for the max-level case.
	/// </summary>
	public BaseByteData.STFacility _stFacility = null;


	void Awake() 
	{
		goFacility = transform.FindChild("btnFac").gameObject;
		Transform t = transform.FindChild("Frame");
		goGoods = t.FindChild("icon").gameObject;
		text1 = t.FindChild("Text1").GetComponent<Text>();
		text2 = t.FindChild("Text2").GetComponent<Text>();
		imgGauge = t.FindChild("gaugebg/gauge").GetComponent<Image>();
	}
	/// <summary>
	/// Stores the facility and redraws every part of the cell from it.
	/// </summary>
	public void Set(BaseByteData.STFacility stFacility)
	{
		this._stFacility = stFacility;
		
		AppUI.SetImageByLocal(goFacility, 
							  string.Format("img/fac{0}.png", stFacility.iId), false);
		AppUI.SetItemImage(goGoods.GetComponent<Image>(), 
						   Defines.E_OBJECT_KIND.UNVERIFIED_GOODS, stFacility.iUnverifiedGoodsId);
		
		AppUI.SetText(text1, TextManager.Get(stFacility.iId, TextManager.E_TYPE.BASEMENT));
		AppUI.SetText(text2, string.Format(TextManager.Get(14007, TextManager.E_TYPE.TEXT).strText, 
						 				stFacility.iLevel, SGrowth._this.FACILITY_MAX_LEVEL));
		
		// The gauge shows progress inside the current level. With iMinExp 1000, iMaxExp 2000 and
		// iExp 1500, the fill is 500 / 1000 = 0.5. When GetExpForNext fails, the gauge is full.
		int	iMinExp = 0, iMaxExp = 0;
		if(BaseExpByteManager.GetExpForNext(stFacility.iLevel, ref iMinExp, ref iMaxExp))
			imgGauge.fillAmount = (float)(stFacility.iExp - iMinExp) / (iMaxExp - iMinExp);
		// 해당레벨 exp가 테이블에 없으면 최대 레벨
		else
		{
			imgGauge.fillAmount = 1;
		}

		// This check runs after the branch above, so a facility at the cap shows an empty gauge
		// even when the table lookup failed and set it to full.
		if (this._stFacility.iLevel == SGrowth._this.FACILITY_MAX_LEVEL)
		{
			imgGauge.fillAmount = 0;
		}
	}


	public void EffectGauge(BaseByteData.STFacility stFacility, int iLvBefore, int iLvAfter, int iExpLast)
	{
		StartCoroutine(CoEffectGauge(stFacility, iLvBefore, iLvAfter, iExpLast));
	}
	/// <summary>
	/// Animates one full sweep for each gained level, then a partial sweep up to the final
	/// progress, and updates the level text each time the bar fills.
	/// </summary>
	IEnumerator CoEffectGauge(BaseByteData.STFacility stFacility, int iLvBefore, int iLvAfter, int iExpLast)
	{
		// iLoopSeq counts completed full sweeps. The final partial sweep begins once iLoopSeq
		// equals iLvGap, so with no level gain only the partial sweep runs.
		int	iLvGap		= iLvAfter - iLvBefore;
		int	iLoopSeq	= 0;
		
		while(true)
		{
			if(iLoopSeq == iLvGap)
			{
				int	iCurExp = 0, iNextExp = 0;
				if(BaseExpByteManager.GetExpForNext(iLvAfter, ref iCurExp, ref iNextExp))
				{
					// This is the target fill inside the final level. The bar grows by one unit
					// per second and is clamped so it stops exactly at fLast, which ends the loop.
					float	fLast = (float)(iExpLast - iCurExp) / (iNextExp - iCurExp);
					imgGauge.fillAmount	+= Time.deltaTime;
					imgGauge.fillAmount	= Mathf.Min(imgGauge.fillAmount, fLast);
					if(imgGauge.fillAmount == fLast)
					{
						if (this._stFacility.iLevel == SGrowth._this.FACILITY_MAX_LEVEL)
						{
							imgGauge.fillAmount = 0;
						}
						
						break;
					}
				}
			}
			else imgGauge.fillAmount	+= Time.deltaTime * iLvGap;
			
			// A full bar counts as one level. It is reset to 0 for the next sweep, and the text
			// shows iLvBefore plus the completed sweeps, so going from 4 to 6 shows 5 and then 6.
			if(1 <= imgGauge.fillAmount)
			{
				if(iLoopSeq < iLvGap) imgGauge.fillAmount = 0;
				++iLoopSeq;
				AppUI.SetText(text2, string.Format(TextManager.Get(14007, TextManager.E_TYPE.TEXT).strText,
								iLvBefore + iLoopSeq, SGrowth._this.FACILITY_MAX_LEVEL));
			}
			
			// Yields once per frame, so the fill advances by that frame's Time.deltaTime.
			yield return new WaitForEndOfFrame();
		}
	}
}


/// <summary>
/// A selectable facility cell in a list. Only the cell held in the static _selected is drawn with
/// the selected sprite.
/// </summary>
public class CellGrowth : MonoBehaviour 
{
	/// <summary>
	/// Shared by every CellGrowth. Holds the cell currently highlighted, or null before any
	/// selection.
	/// </summary>
	public static	CellGrowth		_selected		= null;
	public static	int				_iFacilityId	= 0;
	/// <summary>
	/// Holds the normal sprite at index 0 and the selected sprite at index 1. The first Awake loads
	/// them, and every later instance reuses them.
	/// </summary>
	static	private	Sprite[]		_asprCell		= null;
	
	public	Image		_imgCell	= null;
	public	Image		_imgIcon	= null;
	public	Text		_textLevel	= null;
	public	Text		_textName	= null;
	public	Text		_text1		= null;
	public	Image		_imgGoods	= null;
	public	Text		_textCnt	= null;
	
	public	BaseByteData.STFacility	_stFacility		= null;
	
	
	void Awake() 
	{
		_imgCell	= GetComponent<Image>();
		
		if(null == _asprCell)
		{
			_asprCell		= new Sprite[2];
			_asprCell[0]	= AppUI.LoadSprite("img/growth/cell_normal");
			_asprCell[1]	= AppUI.LoadSprite("img/growth/cell_select");
		}
	}
	/// <summary>
	/// Wires the cell's Button so that a click calls func with this cell's RectTransform. The bool
	/// that func returns is discarded.
	/// </summary>
	public void AddListener(Func<RectTransform, bool> func)
	{
		Button		button	= transform.GetComponent<Button>();
		button.onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}
	/// <summary>
	/// Fills the cell from a facility. The sprite depends on whether this cell is the static
	/// selection, so a cell refilled later keeps its highlight.
	/// </summary>
	public void Enter(BaseByteData.STFacility stFacility) 
	{
		_stFacility	= stFacility;
		
		if(_selected == this)
			AppUI.SetImage(_imgCell, _asprCell[1]);
		else
			AppUI.SetImage(_imgCell, _asprCell[0]);
		
		// 중앙 시설의 아이콘.
		AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/fac{0}.png", stFacility.iId), false);
		// 현재 레벨.
		AppUI.SetText(_textLevel, "Lv" + "." + stFacility.iLevel);
		// 업그레이드에 필요한 아이템의 아이콘.
		AppUI.SetItemImage(_imgGoods, Defines.E_OBJECT_KIND.UNVERIFIED_GOODS, stFacility.iUnverifiedGoodsId);
		// 시설의 이름.
		AppUI.SetText(_textName, TextManager.Get(stFacility.iId, TextManager.E_TYPE.BASEMENT));
		// 업그레이드 필요
		AppUI.SetText(_text1, TextManager.Get(14003, TextManager.E_TYPE.TEXT));
		
		// 소모 창조물량 1.
		TextManager.Data data	= TextManager.Get(20, TextManager.E_TYPE.TEXT);
		// The count line is the text entry followed by the literal 1, not a value taken from the
		// facility.
		AppUI.SetText(_textCnt,	data.strText + "1");
	}
	public void Out() 
	{
	}
	/// <summary>
	/// Moves the highlight. The previous selection goes back to the normal sprite before this cell
	/// takes the selected sprite and becomes _selected.
	/// </summary>
	public void RedrawSelected()
	{
		if(null != _selected) AppUI.SetImage(_selected._imgCell, _asprCell[0]);
		AppUI.SetImage(_imgCell, _asprCell[1]);
		
		_selected	= this;
	}
	/// <summary>
	/// Writes the new level into the facility object as well as the label, so later reads of
	/// _stFacility see it.
	/// </summary>
	public void RedrawCell(int iLevel)
	{
		_stFacility.iLevel = iLevel;
		AppUI.SetText(_textLevel, "Lv" + "." + iLevel);
	}
}


/// <summary>
/// Shows the player's current base picture and the base name formatted with its growth level.
/// </summary>
public class GrowthBaseFrame : MonoBehaviour 
{
	public Image	_imgFacility	= null;
	public Text		_text			= null;
	public Text		_textName		= null;
	


	public void Set()
	{
		BaseByteData.Param					stBaseData	= BasementManager.Get(SharedData.stPlayer.iBaseId);
		// The growth record is matched by the player's base id, and its iBaseLevel feeds the name
		// format. SGrowth updates iBaseLevel before calling Set again after an upgrade.
		Defines.STBaseGrowthData	stBaseGrowth	= SharedData.stBaseList.listBaseId.Find(stGrowth => stGrowth.iBaseId == SharedData.stPlayer.iBaseId);
		TextManager.Data			data			= TextManager.Get(stBaseGrowth.iBaseId, TextManager.E_TYPE.BASEMENT);
		
		AppUI.SetImageByLocal(_imgFacility.gameObject, string.Format("img/base{0}.png", stBaseData.iImgId), false);
		AppUI.SetText(_text, TextManager.Get(14008, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_textName, string.Format(TextManager.Get(14009, TextManager.E_TYPE.TEXT).strText, 
						   data.strText, stBaseGrowth.iBaseLevel));
	}
}


/// <summary>
/// A row of goods counters, one cell per facility of the current base, plus a clock. Init builds
/// the cells and must run before Set or ChangeParent.
/// </summary>
public class GrowthTopBar : MonoBehaviour 
{
	// 1 2 3 4 x 5 6 7
	private	int[]	POS_X	=
		new int[] {
			-477, -337, -187, -47, 93, 249, 389
		};	
	
	
	public	Text		_textTime		= null;
	
	private	Transform[]	_aCell			= null;
	private	Image[]		_aimgGoods		= null;
	private	Text[]		_aText			= null;
	
	private BaseByteData.Param	_stBaseData	= null;
	
	
	
	/// <summary>
	/// Refreshes the clock every frame as the hour and a zero-padded minute, for example 9:05.
	/// </summary>
	void Update()
	{
		DateTime dt = DateTime.Now; 
		AppUI.SetText(_textTime, string.Format("{0}:{1:d2}", dt.Hour, dt.Minute));
	}
	public void Init()
	{
		// cell을 GrowthTopBar 기준으로 만들기 위해 위치 찌부로..
		Transform	t	= transform.FindChild("cell");
		// The template child is renamed c1 and reused as the first cell. Later cells are clones
		// named c2, c3 and so on.
		t.name			= "c1";
		
		_stBaseData		= BasementManager.Get(SharedData.stPlayer.iBaseId);
		int			iCnt		= _stBaseData.listFacility.Count;
		
		// The arrays are sized by the facility count, and index i of each array matches
		// listFacility[i].
		_aCell = new Transform[iCnt];
		_aimgGoods = new Image[iCnt];
		_aText = new Text[iCnt];
		for(int i = 0; i < iCnt; ++i) 
		{
			Transform			child	= null;
		
			if(0 != i)
			{
				child			= (Transform)Instantiate(t);
				child.name 		= "c" + (i + 1);
				child.SetParent(transform);
			}
			else child			= t;
			
			// Each cell takes its x position from POS_X by index, and POS_X has seven entries.
			child.localPosition	= new Vector3(POS_X[i], 0);
			_aCell[i]			= child;
			_aimgGoods[i]		= child.FindChild("goods").GetComponent<Image>();
			_aText[i]			= child.FindChild("Text").GetComponent<Text>();
			
			// The goods record is looked up by the facility's iUnverifiedGoodsId, while the icon
			// path uses that record's iGoodsId.
			Defines.STUnverifiedGoodsData	stUnverifiedGoods	
				= SharedData.tableUnverifiedGoods.Find(_stBaseData.listFacility[i].iUnverifiedGoodsId);
			AppUI.SetImageByLocal(_aimgGoods[i].gameObject, 
						    string.Format("img/ug{0}.png", stUnverifiedGoods.iGoodsId), false);
			AppUI.SetText(_aText[i], stUnverifiedGoods.iGoodsCount.ToString());
		}
		
		
		RectTransform	rect		= gameObject.GetComponent<RectTransform>();
		// Starts the bar at y 350 and keeps its x. TweenIn later moves it to 299.
		AppUI.SetAnchoredPos(rect, AppUI.X_UNTOUCH, 350);
	}
	
	/// <summary>
	/// Redraws the icons and counts from the goods table, for example after an upgrade has lowered
	/// a count. It relies on the arrays that Init built.
	/// </summary>
	public void Set()
	{
		int			iCnt		= _stBaseData.listFacility.Count;
		
		for(int i = 0; i < iCnt; ++i) 
		{
			Defines.STUnverifiedGoodsData	stUnverifiedGoods	
				= SharedData.tableUnverifiedGoods.Find(_stBaseData.listFacility[i].iUnverifiedGoodsId);
			AppUI.SetImageByLocal(_aimgGoods[i].gameObject, 
						    string.Format("img/ug{0}.png", stUnverifiedGoods.iGoodsId), false);
			AppUI.SetText(_aText[i], stUnverifiedGoods.iGoodsCount.ToString());
		}
	}
	
	public void ChangeParent(bool bTop, int iId)
	{
		// Maps an id to a cell index, wrapping by the facility count. With 4 facilities, id 1
		// gives cell 0 and id 6 gives cell 1.
		int	iSeq = (iId - 1) % _stBaseData.listFacility.Count;
		// When bTop is true, the cell moves under the SGrowth scene transform; when false, it
		// returns to this bar.
		if(bTop) _aCell[iSeq].SetParent(SGrowth._this.transform);
		else	 _aCell[iSeq].SetParent(transform);
	}
	
	public void TweenIn()
	{
		// Slides the bar to y 299 over 0.5 seconds.
		iTween.MoveTo(gameObject, iTween.Hash("y", 299, "time", 0.5f));
	}
}


/// <summary>
/// A popup that picks how many goods to spend on one facility. Plus and minus repeat while held,
/// and the popup previews the resulting level and gauge.
/// </summary>
public class PopupGrowth : NUIPopupScene 
{
	/// <summary>
	/// The value _fClickLoop starts from on each press, so the first repeat waits one extra second
	/// beyond TWEEN_DELAY.
	/// </summary>
	private	const float		LONG_TAP_FIRST	= -1f;
	
	public	static	PopupGrowth	_this			= null;
	
	public	GameObject		_goFrame		= null;
	public	Text			_textFacilityName		= null;
	public	Text			_textFacilityLevel		= null;
	public	Image			_imgFacility			= null;	// 시설 아이콘.
	public	Image			_imgGauge		= null;	// 게이지.
	public	Text			_textWhite		= null;	// 화이트 몇줄 이상.
	public	Image			_imgGoods		= null;	// 창조물량 아이콘.
	public	Text			_textGoodsName		= null;	// 창조물량 명.
	public	Text			_textGoodsCount		= null;	// 창조물량 개수.
	public	Button			_btnPlus		= null;
	public	Button			_btnMinus		= null;
	public	Text			_textUse		= null;
	public	Text			_textUseCnt		= null;
	public	Text			_textExp		= null;
	public	Text			_textExpCnt		= null;
	public	Button			_btnYes			= null;
	
	/// <summary>
	/// _fClickPlus and _fClickMinus are 1 while their button is held and 0 otherwise. _fClickLoop
	/// is the repeat timer both of them share.
	/// </summary>
	private	float			_fClickPlus		= 0;
	private	float			_fClickMinus	= 0;
	private float			_fClickLoop		= 0;

	/// <summary>
	/// The number of goods to spend. A value of 0 makes Redraw disable the Yes button.
	/// </summary>
	private	int				_iCnt			= 0;
	private BaseByteData.STFacility	_stFacility		= null;
	
	
	/// <summary>
	/// Puts the top-bar cell back under the bar and starts the shrink animation, which calls
	/// OnDestroy when it ends.
	/// </summary>
	public override bool OnPreDestroy()
	{
		SGrowth._this._topbar.ChangeParent(false, _stFacility.iUnverifiedGoodsId);
		TweenOut();
		return false;
	}
	public override void PreStart(params object[] aoParam)
	{
		_this				= this;
		// 팝업 할 때 Growth.aosInstantiate에 넣어줌.
		// 팝업 할 때 Instantiate하면 문제가...
		// target.localScale = dest.localScale; 이 안됨.
		base.PreStart(aoParam);
		
		// aoParam[0] must be the BaseByteData.STFacility to upgrade.
		_stFacility			= (BaseByteData.STFacility)aoParam[0];
		
		// -1 처리
		Defines.STUnverifiedGoodsData stUnverifiedGoods = SharedData.tableUnverifiedGoods.Find(_stFacility.iUnverifiedGoodsId);
		if(null != stUnverifiedGoods)
		{
			// With no goods in stock, the count stays 0 and both buttons are disabled, so Redraw
			// also disables Yes.
			if(0 == stUnverifiedGoods.iGoodsCount)
			{
				_iCnt			= 0;
				_btnPlus.interactable	= false;
				_btnMinus.interactable	= false;
			}
			else
			{
				// Otherwise the count starts at 1, raised from the field's initial 0.
				_iCnt++;
				
				// Max Level exp 가져오기
				BaseExpByteData.Param	stExpData = BaseExpByteManager.Get(
					SGrowth._this.FACILITY_MAX_LEVEL);
					
				// This is the experience still needed to reach the max-level total. If one unit
				// already covers it, plus is disabled. With a total of 10000, iExp 9500 and
				// iGetExp 600, 500 <= 600 disables plus.
				int iRemnantExp	= stExpData.iTotalExp - _stFacility.iExp;
				if(iRemnantExp	<= (_iCnt * _stFacility.iGetExp))
				{
					_btnPlus.interactable	= false;
					_fClickPlus				= 0;
				}
			}
		}
		
		
		AppUI.SetText(_textFacilityName, TextManager.Get(_stFacility.iId, TextManager.E_TYPE.BASEMENT).strText);
		AppUI.SetText(_textFacilityLevel, string.Format(TextManager.Get(14012, TextManager.E_TYPE.TEXT).strText,
						_stFacility.iLevel, _stFacility.iLevel));
		AppUI.SetImageByLocal(_imgFacility.gameObject, 
						      string.Format("img/fac{0}.png", _stFacility.iId), false);
		
		int	iMinExp = 0, iMaxExp = 0;
		if(BaseExpByteManager.GetExpForNext(_stFacility.iLevel, ref iMinExp, ref iMaxExp))
			_imgGauge.fillAmount = (float)(_stFacility.iExp - iMinExp) / (iMaxExp - iMinExp);
		// 해당레벨 exp가 테이블에 없으면 최대 레벨
		else
		{
			_imgGauge.fillAmount = 1;
		}
		
		AppUI.SetText(_textWhite, TextManager.Get(15102, TextManager.E_TYPE.TEXT).strText);
		Defines.STUnverifiedGoodsData
			stAllGoods		= SharedData.tableUnverifiedGoods.GetList().Find(stGoods => stGoods.iGoodsId == _stFacility.iUnverifiedGoodsId);
		AppUI.SetItemImage(_imgGoods.GetComponent<Image>(), Defines.E_OBJECT_KIND.UNVERIFIED_GOODS, _stFacility.iUnverifiedGoodsId);
		AppUI.SetText(_textGoodsName, TextManager.Get(_stFacility.iUnverifiedGoodsId, TextManager.E_TYPE.UNVERIFIED_GOODS));
		AppUI.SetText(_textGoodsCount, 
					  TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stAllGoods.iGoodsCount);
		AppUI.SetText(_textUse, TextManager.Get(20005, TextManager.E_TYPE.TEXT).strText);
		AppUI.SetText(_textUseCnt, _iCnt.ToString());
		AppUI.SetText(_textExp, TextManager.Get(20004, TextManager.E_TYPE.TEXT).strText);
		AppUI.SetText(_textExpCnt, string.Empty);
		Redraw();
		
		
		// Lifts the matching top-bar counter under the scene while the popup is open. OnPreDestroy
		// puts it back.
		SGrowth._this._topbar.ChangeParent(true, _stFacility.iUnverifiedGoodsId);
		
		TextManager.Data		data1st = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(transform.FindChild("frame/btnYes/Text").GetComponent<Text>(), data1st);
		
		TextManager.Data		data2nd = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(transform.FindChild("frame/btnNo/Text").GetComponent<Text>(), data2nd);
		
		
		TweenIn();
		
		// Hides the spinner that SGrowth.OnClickFacility showed before opening this popup.
		Loading.HideSpin(false);
	}
	
	/// <summary>
	/// While a button is held, calls Inc or Dec every TWEEN_DELAY seconds after a longer first
	/// wait. Both branches share the _fClickLoop timer.
	/// </summary>
	public override void Update()
	{
		if(1 <= _fClickPlus)
		{
			_fClickLoop	+= Time.deltaTime;
			if(TWEEN_DELAY <= _fClickLoop)
			{
				_fClickLoop	= 0;
				Inc();
			}
		}
		if(1 <= _fClickMinus)
		{
			_fClickLoop	+= Time.deltaTime;
			if(TWEEN_DELAY <= _fClickLoop)
			{
				_fClickLoop	= 0;
				Dec();
			}
		}
	}
	
	void TweenIn()
	{
		// The frame starts at zero scale and grows to full size in 0.4 seconds.
		_goFrame.transform.localScale = Vector3.zero;
		iTween.ScaleTo(_goFrame, iTween.Hash("x", 1, "y", 1, "time", 0.4f));
	}
	void TweenOut()
	{
		// Shrinks the frame over 0.4 seconds, then sends OnDestroy to this object.
		iTween.ScaleTo(_goFrame, 
					   iTween.Hash("x", 0, "y", 0, "time", 0.4f, "oncompletetarget", gameObject, 
					   			   "oncomplete", "OnDestroy"));
	}
	
	public void OnClickYes()
	{
		Loading.ShowSpin(false);

		Debug.LogGreen("ReqGrowthObjectUpgrade " + SharedData.stPlayer.iBaseId + "  " + _stFacility.iId + "  " + _iCnt);
		// Sends the base id, the facility id and the chosen count, including any count set by the
		// wrap in Dec.
		ProtoHandler._this.ReqGrowthObjectUpgrade(SharedData.stPlayer.iBaseId, 
												  _stFacility.iId, _iCnt);
	}
	public void OnClickNo()
	{
		App.sceneManager.BackScene();
	}
	public void OnClickPlusDown()
	{
		// A hold starts only when the button is enabled. The single step for a tap comes from
		// OnClickPlus.
		if(false == _btnPlus.interactable) return;
		_fClickPlus	= 1;
		_fClickLoop	= LONG_TAP_FIRST;
	}
	public void OnClickPlus()
	{
		// Clears the hold state and performs one Inc step.
		_fClickPlus	= 0;
		Inc();
	}
	public void OnClickMinusDown()
	{
		if(false == _btnMinus.interactable) return;
		// Re-enables plus before Dec runs. Dec may disable it again when the count wraps.
		_btnPlus.interactable	= true;
		_fClickMinus			= 1;
		_fClickLoop				= LONG_TAP_FIRST;
	}
	public void OnClickMinus()
	{
		_fClickMinus	= 0;
		Dec();
	}
	public void OnPointerExit()
	{
		// Moving the pointer off a button stops any hold repeat.
		_fClickPlus		= 0;
		_fClickMinus	= 0;
	}
	
	/// <summary>
	/// Adds one unit, then clamps. Plus is disabled once the count's experience reaches what is
	/// left to the max level, or once the count reaches the goods owned; the count is also capped
	/// at the goods owned.
	/// </summary>
	private void Inc()
	{
		++_iCnt;

		// Max Level exp 가져오기
		BaseExpByteData.Param				stExpData	= BaseExpByteManager.Get(
				SGrowth._this.FACILITY_MAX_LEVEL);
				
		int iRemnantExp		= stExpData.iTotalExp - _stFacility.iExp;
		if(iRemnantExp <= (_iCnt * _stFacility.iGetExp))
		{
			_btnPlus.interactable	= false;
			_fClickPlus				= 0;
		}
		
		Defines.STUnverifiedGoodsData		stUnverifiedGoods	= 
			SharedData.tableUnverifiedGoods.Find(_stFacility.iUnverifiedGoodsId);
		
		if(null != stUnverifiedGoods)
		{
			if(stUnverifiedGoods.iGoodsCount <= _iCnt)
			{
				_btnPlus.interactable	= false;
				_iCnt				= stUnverifiedGoods.iGoodsCount;
			}
			
			// min
			if(2 <= _iCnt) _btnMinus.interactable = true;
		}
		
		Redraw();
	}
	/// <summary>
	/// Removes one unit. Going from 1 to 0 wraps to the largest useful count instead of leaving 0
	/// selected, unless no goods are owned.
	/// </summary>
	private void Dec()
	{
		--_iCnt;
		
		if(0 == _iCnt)
		{
			Defines.STUnverifiedGoodsData		stUnverifiedGoods	= 
				SharedData.tableUnverifiedGoods.Find(_stFacility.iUnverifiedGoodsId);
			if(null != stUnverifiedGoods)
			{
				if(0 == stUnverifiedGoods.iGoodsCount)	_btnMinus.interactable	= false;
				else
				{
					// Max Level exp 가져오기
					BaseExpByteData.Param				stExpData	= BaseExpByteManager.Get(
						SGrowth._this.FACILITY_MAX_LEVEL);
	
					int	iRemnantExp		= stExpData.iTotalExp - _stFacility.iExp;
					// Computes the units needed to reach the max level, rounded up. A remnant of
					// 1300 with iGetExp 600 gives 2 with remainder 100, so 3. The result is then
					// capped at the goods owned.
					_iCnt = iRemnantExp / _stFacility.iGetExp;
					if(0 < (iRemnantExp % _stFacility.iGetExp)) _iCnt++;
					
					if(stUnverifiedGoods.iGoodsCount <= _iCnt)
						_iCnt = stUnverifiedGoods.iGoodsCount;
				}
				
				// At the wrapped top count, plus is disabled.
				_btnPlus.interactable	= false;
			}
		}
		// 처음때문에 증가된 값으로 2보다 크면
		else _btnPlus.interactable = true;
		
		Redraw();
	}
	/// <summary>
	/// Updates the Yes button, the count, the experience gain, and a preview of the level and gauge
	/// the chosen count would produce.
	/// </summary>
	private void Redraw()
	{
		if(0 == _iCnt) _btnYes.interactable = false;
		else		   _btnYes.interactable = true;
		
		AppUI.SetText(_textUseCnt, _iCnt.ToString());
		
		int	iProcessedExp	= _iCnt * _stFacility.iGetExp;
		AppUI.SetText(_textExpCnt, iProcessedExp.ToString());
		
		// 실제 레벨 계산.
		BaseExpByteData.Param							stExpData		= null;
		// 소모 경험치를 더하여 iLevel를 계산.
		int												iProcessedTotalExp	= _stFacility.iExp + iProcessedExp;
		
		// Finds the level for the projected total: the first row whose next row's iTotalExp
		// exceeds it. With rows at 0, 1000 and 3000, a total of 1500 stops at i 1 and picks the
		// 1000 row. A total past every row keeps the last row.
		List<BaseExpByteData.Param>		listParam		= BaseExpByteManager.byteData.param.GetList();
		for(int i = 0, iCount = listParam.Count - 1; i < iCount; ++i)
		{
			stExpData = listParam[i + 1];
			if(iProcessedTotalExp < stExpData.iTotalExp)
			{
				stExpData = listParam[i];
				break;
			}
		}
		
		AppUI.SetText(_textFacilityLevel, string.Format(TextManager.Get(14012, TextManager.E_TYPE.TEXT).strText, 
			_stFacility.iLevel, stExpData.iLevel));
		
		// 게이지
		int	iMinExp = 0, iMaxExp = 0;
		if(BaseExpByteManager.GetExpForNext(stExpData.iLevel, ref iMinExp, ref iMaxExp))
		{
			_imgGauge.fillAmount = (float)(iProcessedTotalExp - iMinExp) / (iMaxExp - iMinExp);
			// The gauge is drawn empty when either the current level or the previewed level is the
			// cap.
			if (_stFacility.iLevel == SGrowth._this.FACILITY_MAX_LEVEL || 
				stExpData.iLevel == SGrowth._this.FACILITY_MAX_LEVEL)
			{
				_imgGauge.fillAmount = 0;
			}
		}
		// 해당레벨 exp가 테이블에 없으면 최대 레벨
		else
		{
			_imgGauge.fillAmount = 1;
		}
	}
}


/// <summary>
/// A simpler count picker. Plus caps the count at the goods owned, minus keeps it at least 1, and
/// Redraw shows the count and the count times iGetExp.
/// </summary>
public class PopupUpgrade : NUIBaseScene 
{
	public	static	PopupUpgrade	_this			= null;
	
	public	Text		_textCnt		= null;
	public	Text		_textPercent	= null;
	
	private	int			_iCnt			= 0;
	private	BaseByteData.STFacility	_stFacility		= null;
	
	
	public override void PreStart(params object[] aoParam)
	{
		_this			= this;
		// 팝업 할 때 Growth.aosInstantiate에 넣어줌.
		// 팝업 할 때 Instantiate하면 문제가...
		// target.localScale = dest.localScale; 이 안됨.
		base.PreStart(aoParam);

		// The count starts at 1 every time the popup opens.
		_iCnt			= 1;
		_stFacility		= (BaseByteData.STFacility)aoParam[0];
		
		Transform	t	= transform.FindChild("frame");
		AppUI.SetImageByLocal(t.FindChild("icon").gameObject, 
							  string.Format("img/ug{0}.png", _stFacility.iUnverifiedGoodsId), false);
		AppUI.SetText(t.FindChild("Text1").GetComponent<Text>(), TextManager.Get(14003, TextManager.E_TYPE.TEXT));
		AppUI.SetText(t.FindChild("Text2").GetComponent<Text>(), TextManager.Get(14004, TextManager.E_TYPE.TEXT));
		
		TextManager.Data	data = TextManager.Get(20, TextManager.E_TYPE.TEXT);
		AppUI.SetText(t.FindChild("Text3").GetComponent<Text>(), data.strText + "1");
		AppUI.SetText(t.FindChild("Text5").GetComponent<Text>(), TextManager.Get(14005, TextManager.E_TYPE.TEXT));
		
		Redraw();
		
		
		TextManager.Data		data1st = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(t.FindChild("btnYes/Text").GetComponent<Text>(), data1st);
		
		TextManager.Data		data2nd = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(t.FindChild("btnNo/Text").GetComponent<Text>(), data2nd);
	}
	
	
	public void OnClickYes()
	{
		ProtoHandler._this.ReqGrowthObjectUpgrade(SharedData.stPlayer.iBaseId, 
												  _stFacility.iId, _iCnt);
	}
	public void OnClickNo()
	{
		App.sceneManager.BackScene();
	}
	public void OnClickPlus()
	{
		++_iCnt;
		
		Defines.STUnverifiedGoodsData	stUnverifiedGoods	= SharedData.tableUnverifiedGoods.Find(_stFacility.iUnverifiedGoodsId);
		if(null != stUnverifiedGoods)
			_iCnt = Mathf.Min(stUnverifiedGoods.iGoodsCount, _iCnt);
		
		Redraw();
	}
	public void OnClickMinus()
	{
		--_iCnt;
		_iCnt = Mathf.Max(1, _iCnt);
		
		Redraw();
	}
	private void Redraw()
	{
		// The n0 format adds group separators, for example 1234 becomes 1,234 in cultures that use
		// commas.
		AppUI.SetText(_textCnt, _iCnt.ToString("n0"));
		// Experience is shown with two decimals and a percent sign, so a count of 3 with iGetExp 5
		// shows 15.00%.
		AppUI.SetText(_textPercent, (_iCnt * _stFacility.iGetExp).ToString(".00") + "%");
	}
}
