/*
 * Pull-down sort selector. At start it loads a toggle prefab chosen by _eKinds, creates the
 * toggles under _rtToggleGroup, turns on the one at _iDefaultSort and writes the label. Setting
 * _bLoadingComplete releases the coroutines queued by AddListener and SetEachPartsToggle, which
 * wait on that flag. OnClickPullDown flips _bDown and runs an iTween value from 0 to a per-kind
 * offset, or back again. UpdateValue applies each tweened value to the pull-down, the background
 * height and UV, and the toggle group position. When SSortie._this is null, Update copies the
 * current toggle's text into the label every 0.3 seconds while the list is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SortFrame : MonoBehaviour {

	/// <summary>
	/// Index of the toggle turned on at startup; STANDARD and FRIEND also format it plus one into
	/// the label, and LONG adds it to the text id.
	/// </summary>
	public int _iDefaultSort = 0;
	/// <summary>
	/// Only UNITS is handled by the LONG branch of coStart; any other value creates no toggles
	/// there.
	/// </summary>
	public Defines.E_PARAMETER_TYPE _eUnitOrParts = Defines.E_PARAMETER_TYPE.UNITS;
	public enum E_SortKinds{STANDARD, LONG, FRIEND,}

	public E_SortKinds _eKinds = E_SortKinds.STANDARD;
	public RectTransform _rtPullUp;
	public RectTransform _rtPullDown;
	public RectTransform _rtPattern;
	public RectTransform _rtToggleGroup;
	public Text _txtSortName;
	public Button _btnLock;
	RawImage _rimgPattern;
	public Text _txtArrow;
	/// <summary>
	/// Set at the end of coStart; the AddListener and SetEachPartsToggle coroutines spin on it so
	/// they see the created toggles.
	/// </summary>
	[HideInInspector]public bool _bLoadingComplete	= false;
	[HideInInspector]public UnityAction _Action;
	GameObject _goLongToggle;
	/// <summary>
	/// Toggle whose "Text" child SetSortText copies into the label; set at creation and whenever
	/// OnClickPullDown receives a toggle that is on.
	/// </summary>
	[HideInInspector]public Toggle _toggleCur;

	#region PullDown
	/// <summary>
	/// True while the list is open; picks the tween direction in OnClickPullDown and the lock
	/// button's visibility.
	/// </summary>
	bool _bDown	= false;
	#endregion

	RectTransform _rtThis2;
	RectTransform _rtPulldown2;
	RectTransform _rtPullUp2;
	RectTransform _rtPattern2;
	/// <summary>
	/// While true, Update holds its countdown at 0.3; SetSortText clears it.
	/// </summary>
	bool _IsWorkPullDown;

	/// <summary>
	/// Countdown in seconds that Update uses to refresh the label.
	/// </summary>
	float fTest	= 0.3f;

	void Start()
	{
		// The lock button stays hidden until OnClickPullDown shows it together with _bDown.
		_btnLock.gameObject.SetActive(false);

		if(null == SSortie._this)
		{
			// The button is visible only while the list is open, so this click always closes it.
			_btnLock.onClick.AddListener(()=>
				{
					OnClickPullDown(null);
				});
		}

		// coStart does all its work before its single yield, so the toggles exist and
		// _bLoadingComplete is true as soon as this call returns.
		StartCoroutine(coStart());
	}

	IEnumerator coStart()
	{
		// UpdateValue resizes this RawImage on every tween step.
		_rimgPattern	= _rtPattern.GetComponent<RawImage>();
		// Saved here and restored after the toggles are built, so the frame ends at the position
		// it started from.
		Vector3 vec3ThisPos	= transform.localPosition;
		Button btnPattern = _rimgPattern.GetComponent<Button>();

		//
		switch(_eKinds)
		{
		case E_SortKinds.STANDARD:
			{
				// 프리팹 로드
				GameObject goStandardToggle = (GameObject)Resources.Load("Prefab/Scene/SOrganize/StandardToggle");

				// type 적용
				if(null == SSortie._this)
				{
					btnPattern.onClick.AddListener(()=>
						{
							OnClickPullDown(null);
						});
				}

				// One toggle per entry in SharedData.listMyParty; if _iDefaultSort is not below
				// that count, no toggle is turned on and _toggleCur stays null.
				int iPartyCount	= SharedData.listMyParty.Count;
				for(int i = 0; i < iPartyCount; i++)
				{
					// 프리팹 생성
					GameObject goStandard = StandardToggle.InstantiatePrefab(goStandardToggle , _rtToggleGroup.gameObject, i);
					Toggle toggle = goStandard.GetComponent<Toggle>();

					// 생성 toggle
					if(i == _iDefaultSort)
					{
						toggle.isOn = true;
						_toggleCur	= toggle;
					}
				}
				
				AppUI.SetLocalPosition(_rtToggleGroup, float.NaN, 457f, float.NaN);
				// With _iDefaultSort 0, the number 1 is formatted into the text.
				AppUI.SetText(_txtSortName,  string.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, _iDefaultSort + 1));
			}
			break;

		case E_SortKinds.FRIEND:
			{
				GameObject goFriendToggle = (GameObject)Resources.Load("Prefab/Scene/SOrganize/FriendToggle");

				// type 적용
					btnPattern.onClick.AddListener(()=>
						{
							OnClickPullDown(null);
						});

				// Exactly two friend toggles, indices 0 and 1.
				for(int i = 0; i < 2; i++)
				{
					GameObject goFriend = FriendToggle.InstantiatePrefab(goFriendToggle , _rtToggleGroup.gameObject, i);
					Toggle toggle = goFriend.GetComponent<Toggle>();

					// 생성 toggle
					if(i == _iDefaultSort)
					{
						toggle.isOn = true;
						_toggleCur	= toggle;
					}
				}

				AppUI.SetText(_txtSortName,  string.Format(TextManager.Get(12012, TextManager.E_TYPE.TEXT).strText, _iDefaultSort + 1));

			}
			break;

		case E_SortKinds.LONG:
			{
				// 프리팹 로드
				_goLongToggle = (GameObject)Resources.Load("Prefab/Scene/SOrganize/LongToggle");

				switch(_eUnitOrParts)
				{
				case Defines.E_PARAMETER_TYPE.UNITS:
					// Eleven unit toggles, indices 0 through 10.
					for(int i= 0; i < 11; i++)
					{
						// 프리팹 생성
						GameObject goLong = LongToggle.InstantiatePrefab(_goLongToggle , _rtToggleGroup.gameObject, i, Defines.E_PARAMETER_TYPE.UNITS);
						Toggle toggle = goLong.GetComponent<Toggle>();

						// 생성 toggle
						if(i == _iDefaultSort)
						{
							toggle.isOn = true;
							_toggleCur	= toggle;
						}
					}
					break;
				}

				// The text id is offset by the default index; for example, a default of 2 reads id
				// 3102.
				AppUI.SetText(_txtSortName,  TextManager.Get(3100 + _iDefaultSort, TextManager.E_TYPE.TEXT));
				// Clears earlier listeners first, so a click opens or closes the list exactly
				// once.
				btnPattern.onClick.RemoveAllListeners();
				btnPattern.onClick.AddListener(()=>{ OnClickPullDown(); });
			}
			break;
		}


		// ArrowText
		if(null == SSortie._this)
			AppUI.SetText(_txtArrow, "▼");
		
		transform.localPosition = vec3ThisPos;

		_bLoadingComplete		= true;

		yield return null;
	}

	void Update()
	{
		if(null == SSortie._this)
		{
			// While the list is open the timer is held at 0.3; once closed it counts down and
			// refreshes the label each time it reaches zero.
			if(true == _IsWorkPullDown)
				fTest	= 0.3f;
			else
			{
				fTest	-= Time.deltaTime;
				if(fTest <= 0)
				{
					SetSortText();
					fTest	= 0.3f;
				}
			}
		}
	}

	/// <summary>
	/// Attaches func to every toggle once loading is done; with bUseTween each change also opens or
	/// closes the list.
	/// </summary>
	public void AddListener(System.Func<Toggle, bool> func , bool bUseTween = true)
	{
		StartCoroutine(CoAddListener(func , bUseTween));
	}

	IEnumerator CoAddListener(System.Func<Toggle, bool> func , bool bUseTween)
	{
		while(!_bLoadingComplete)
			yield return null;

		int iToggleCount	= _rtToggleGroup.childCount;

		for(int i = 0; i < iToggleCount; i++)
		{
			Toggle toggle = _rtToggleGroup.GetChild(i).GetComponent<Toggle>();

			// func runs on every value change, including a toggle switching off; its return value
			// is discarded.
			AddListener(toggle , func);

			if(bUseTween)
			{
				// When one toggle turns off and another turns on, only the one now on gets past
				// OnClickPullDown's early return.
				AddListener(toggle , OnClickPullDown);
			}

		}
	}

	void AddListener(Toggle toggle , System.Func<Toggle, bool> func)
	{
		toggle.onValueChanged.AddListener((d)=>
			{
				func(toggle);
			});
	}
		
	public void SetEachPartsToggle(Defines.E_PARTS_TYPE eType, int iSortCategory, System.Func<Toggle, bool> func)
	{
		StartCoroutine(CoSetEachPartsToggle(eType, iSortCategory, func));
	}

	/// <summary>
	/// Rebuilds the list with part-specific LongToggle items, using the prefab loaded by the LONG
	/// branch of coStart.
	/// </summary>
	IEnumerator CoSetEachPartsToggle(Defines.E_PARTS_TYPE eType, int iSortCategory, System.Func<Toggle, bool> func)
	{
		while(!_bLoadingComplete)
			yield return null;

		int iToggleCount	= 0;

		int iChildCount		= _rtToggleGroup.transform.childCount;
		if(0 != iChildCount)
		{
			for(int i = 0; i < iChildCount; i++)
			{
				Toggle toggle = _rtToggleGroup.transform.GetChild(i).GetComponent<Toggle>();
				// Destroy takes effect at the end of the frame, so the old toggles remain children
				// while the new ones are added.
				Destroy(toggle.gameObject);
			}
		}

		//
		switch(eType)
		{
		// WEAPON gets 12 toggles and TOP or LEG get 10; any other part type leaves the list empty.
		case Defines.E_PARTS_TYPE.WEAPON:
			iToggleCount	= 12;
			break;

		case Defines.E_PARTS_TYPE.TOP:
		case Defines.E_PARTS_TYPE.LEG:
			iToggleCount	= 10;
			break;
		}
			
		for(int i = 0; i < iToggleCount; i++)
		{
			// Opens or closes the list only when the toggle becomes on.
			UnityAction<bool> action = (b)=>
				{
					if(b)
						OnClickPullDown();
				};

			GameObject goLong = LongToggle.InstantiatePrefab(_goLongToggle , _rtToggleGroup.gameObject, i, Defines.E_PARAMETER_TYPE.PARTS , eType, iSortCategory, func, action);
			Toggle toggle = goLong.GetComponent<Toggle>();

			// 생성 toggle
			if(toggle.isOn)
			{
				AppUI.SetText(_txtSortName,  goLong.GetComponent<LongToggle>()._text.text);
				_toggleCur	= toggle;
			}
		}
	}

	/// <summary>
	/// Drops every click listener on the three frame buttons, including the open and close handlers
	/// added earlier.
	/// </summary>
	public void RemoveAllListener()
	{
		Transform eleFrame	= transform.FindChild("frame");
		Button btnPullUp	= eleFrame.FindChild("pullup").GetComponent<Button>();
		Button btnPullDown	= eleFrame.FindChild("pulldown").GetComponent<Button>();
		Button btnPattern	= eleFrame.FindChild("pattern").GetComponent<Button>();

		btnPullUp.onClick.RemoveAllListeners();
		btnPullDown.onClick.RemoveAllListeners();
		btnPattern.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// Always returns true so it fits Func&lt;Toggle, bool&gt;; a null toggle just flips the open
	/// state.
	/// </summary>
	public bool OnClickPullDown(Toggle toggle = null)
	{
		_txtSortName.gameObject.SetActive(false);
		if(null != toggle)
		{
			if (!toggle.isOn)
				return true;
			_toggleCur = toggle;
		}

		// Party mode: the first loop disables every toggle and shows its unlock button, and the
		// second re-enables the first iParty toggles. For example, with five toggles and three
		// parties, toggles 3 and 4 stay locked.
		if(null != SOrganize._this)
		{
			// LockIcon 된 것만 락을 끈다.
			int iParty	= SharedData.listMyParty.Count;
			int iToggle	= _rtToggleGroup.childCount;

			for(int i = 0; i < iToggle; i++)
			{
				Toggle toggles = _rtToggleGroup.GetChild(i).GetComponent<Toggle>();
				GameObject goUnlock = toggles.transform.FindChild("btnUnLockParty1").gameObject;
				goUnlock.SetActive(true);
				toggles.GetComponent<StandardToggle>().AddListnerLock(OnClickUnLockParty);
				toggles.interactable = false;
			}

			for(int i = 0; i < iParty; i++)
			{
				Toggle toggles = _rtToggleGroup.GetChild(i).GetComponent<Toggle>();
				GameObject goUnlock = toggles.transform.FindChild("btnUnLockParty1").gameObject;
				Button btn = toggles.transform.FindChild("Text").GetComponent<Button>();
				toggles.GetComponent<StandardToggle>().AddListnerButton(SOrganize._this.OnToggleParty);
				btn.onClick.AddListener(()=>
					{
						OnClickText(toggles);
					});
				goUnlock.SetActive(false);

				toggles.interactable = true;
			}
		}

		// Tween distances are 270 for STANDARD, 540 for LONG and 103 for FRIEND, each over 0.3 s;
		// closing runs the same range in reverse.
		if(!_bDown)
		{
			_IsWorkPullDown = true;
			_bDown	= true;
			switch(_eKinds)
			{
			case E_SortKinds.STANDARD:
				// iTween calls UpdateValue on this object with each intermediate value.
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", 0, "to", -270, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;

			case E_SortKinds.LONG:
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", 0, "to", -540, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;

			case E_SortKinds.FRIEND:
				// FRIEND toggles accept input only while open, through the group's CanvasGroup.
				CanvasGroup cgOpen = _rtToggleGroup.GetComponent<CanvasGroup>();
				cgOpen.interactable = true;
				cgOpen.blocksRaycasts = true;
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", 0, "to", -103, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;
			}

			AppUI.SetText(_txtArrow, "▲");

			_txtSortName.gameObject.SetActive(false);
		}
		else
		{
			_IsWorkPullDown = false;
			_bDown = false;
			
			switch(_eKinds)
			{
			case E_SortKinds.STANDARD:
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", -270, "to", 0, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;

			case E_SortKinds.LONG:
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", -540, "to", 0, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;

			case E_SortKinds.FRIEND:
				CanvasGroup cgClose = _rtToggleGroup.GetComponent<CanvasGroup>();
				cgClose.interactable = false;
				cgClose.blocksRaycasts = false;
				iTween.ValueTo(_rtPullDown.gameObject, iTween.Hash("from", -103, "to", 0, "time", 0.3f
					,"onupdatetarget", gameObject, "onupdate", "UpdateValue"));
				break;
			}

			AppUI.SetText(_txtArrow, "▼");

			_txtSortName.gameObject.SetActive(false);
			// In SSortie mode Update does not refresh the label, so it is restored once after the
			// 0.3 s close tween.
			if(null != SSortie._this)
				Invoke("SetSortText", 0.3f);
		}

		// lock button
		_btnLock.gameObject.SetActive(_bDown);

		return true;
	}
		
	/// <summary>
	/// Used by the party-mode Text buttons to select their toggle.
	/// </summary>
	public void OnClickText(Toggle toggle)
	{
		toggle.isOn = true;
	}

	public bool OnClickUnLockParty(RectTransform rt)
	{
		// The party index is the last character of the object's name; a name ending in "4" gives
		// 4, and a non-digit makes int.Parse throw.
		int iIndex = int.Parse(rt.name.Substring(rt.name.Length - 1));

		Loading.ShowSpin(false);

		// Only indices 3 and 4 open the popup; 4 falls back to 3 when there are fewer than four
		// parties.
		switch(iIndex)
		{
		case 3:
			PopupTraining.ShowPopup(SOrganize._this.gameObject, false, iIndex);
			break;
		case 4:
			if(SharedData.listMyParty.Count < 4)
			{
				iIndex = 3;
			}
			PopupTraining.ShowPopup(SOrganize._this.gameObject, false, iIndex);
			break;
		}

		return true;
	}

	/// <summary>
	/// fVal runs between 0 when closed and the negative per-kind offset when open.
	/// </summary>
	void UpdateValue(float fVal)
	{
		#region PullDown

			float fT;
			Rect rt;

			// -----Pull Down Size------
			fT			= fVal;
			AppUI.SetAnchoredPos(_rtPullDown, float.NaN, fT);

			// ------Frame Back Hieght-------
			fT			= -fVal + 33f;
			AppUI.SetSizeDelta(_rimgPattern.rectTransform, float.NaN, fT);

			// ------Frame Back UV ------------
			rt					= _rimgPattern.uvRect;
			// UV height tracks the frame height at one unit per three; 303 gives 101.
			rt.height			= fT / 3f;
			_rimgPattern.uvRect	= rt;

			// ------Toggle Group Pos ------------
			if(_eKinds != E_SortKinds.FRIEND)
			{
				// The group sits at 280 when closed and moves with the tween; -540 puts it at
				// -260.
				fT					= 280 + fVal;
				AppUI.SetAnchoredPos(_rtToggleGroup, float.NaN, fT);
			}

		#endregion
	}

	void SetSortText()
	{
		_txtSortName.gameObject.SetActive(true);
		if(null != _toggleCur)
		{
			Text txt = _toggleCur.transform.FindChild("Text").GetComponent<Text>();
			AppUI.SetText(_txtSortName,  txt.text);
		}
		// Clearing this lets Update resume its countdown.
		_IsWorkPullDown = false;
	}
}
