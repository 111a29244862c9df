/*
 * Drives the slide-in radial menu: InstantiatePrefab loads it under a parent, then PreStart waits
 * for patching, collects the menu cells from tween/Menu and gives the wheel scroll view a
 * WheelAdapter. When the adapter finishes its data set the panel tweens in. A click on a cell,
 * Back or Base tweens it out, after which OnCompleteOut changes scene or hides the spinner and
 * destroys the menu. Every frame, Update copies the wheel's total angle onto the wheel and gear
 * images and saves it in the static _fWheelAngle, which the next instance restores.
 */
using UnityEngine;
using System.Collections;

public class WheelMenu : NUIBaseScene 
{
	public UnityEngine.UI.Image			_imgInGear1;
	public UnityEngine.UI.Image			_imgInGear2;
	public UnityEngine.UI.Image			_imgInGear3;
	public UnityEngine.UI.Image			_imgInGear4;
	public UnityEngine.UI.Image			_imgInGear5;
	public UnityEngine.UI.Image			_imgWheel;

	public GameObject					_goTween;
	public UnityEngine.UI.Image			_imgDark;

	public NUIWheelShuttleView			_lvWheel;
	WheelAdapter						_adapterWheel;

	public UnityEngine.UI.Toggle		_toggleGuide;

	[HideInInspector]
	public int					_iCellCur;
	CellMenuScene[]				_agoMenu;
	[HideInInspector]
	public CellMenuScene		_cellLobi;
	
	[HideInInspector]
	public static float			_fWheelAngle = 270f;
	public static WheelMenu		_this { get; private set; }
	//=================================================================================
	//	함수
	//=================================================================================
	public static void InstantiatePrefab(GameObject goParent)
	{
		GameObject goWMenu = (GameObject)Resources.Load("Prefab/Scene/WheelMenu");
		GameObject goInstance = Instantiate<GameObject>(goWMenu);
		goInstance.transform.SetParent(goParent.transform);
		goInstance.name = "WheelMenu";
	}

	protected override void Awake()
	{
		_this = this;

		base.Awake();
	}

	public override void PreStart(object[] aoParam)
    {
		StartCoroutine(CoPreStart2(aoParam));
    }

	/// <summary>
	/// Polls once per frame until patching is done. Each child of tween/Menu must carry
	/// CellMenuScene and is initialised with its child index. The saved angle is applied before
	/// notifyDataSetChanged, whose completion callback triggers TweenIn.
	/// </summary>
	IEnumerator CoPreStart2(object[] aoParam)
    {
        while (!GamePatchManager._bComplete)
        {
            yield return null;
        }

        bool bGuide = IniManager.Instance.GetBool("menuguide", true);

        Transform trMenu = transform.FindChild("tween/Menu");
        int iSize = trMenu.childCount;
        _agoMenu = new CellMenuScene[iSize];
        for (int i = 0; i < iSize; ++i)
        {
            _agoMenu[i] = trMenu.GetChild(i).GetComponent<CellMenuScene>();
            _agoMenu[i].Init(i);

            _agoMenu[i].AddListener(OnClickMenu);
        }

        _toggleGuide.isOn = bGuide;

        _lvWheel._cameraUI = GameObject.Find("UI Camera").GetComponent<Camera>();

        _iCellCur = -1;
        _adapterWheel = new WheelAdapter();
        _adapterWheel.SetScrollView(_lvWheel);

        _lvWheel.SetRemember(_fWheelAngle);
        _adapterWheel.notifyDataSetChanged(true);
    }

	public override void Update()
	{
		// q1 turns with the wheel and q2 turns the opposite way, so gears 1 and 5 counter-rotate
		// against the other images.
		Quaternion q1 = Quaternion.AngleAxis(_lvWheel._fTotalAngle, Vector3.forward);
		Quaternion q2 = Quaternion.AngleAxis(-_lvWheel._fTotalAngle, Vector3.forward);

		_imgWheel.transform.localRotation = q1;

		_imgInGear1.transform.localRotation = q2;
		_imgInGear4.transform.localRotation = q1;
		_imgInGear5.transform.localRotation = q2;
		_imgInGear3.transform.localRotation = q1;
		_imgInGear2.transform.localRotation = q1;

		_fWheelAngle = _lvWheel._fTotalAngle;
	}

	void TweenIn()
	{
		// The panel starts 450 units to the right with the overlay fully transparent. It then
		// slides to x 0 while the dark overlay fades to 0.4 alpha over TWEEN_TIME.
		AppUI.SetLocalPosition( _goTween.transform, 450, float.NaN, float.NaN );
		AppUI.SetColor( _imgDark, float.NaN, float.NaN, float.NaN, 0 );

		iTween.MoveTo(_goTween, iTween.Hash("x", 0, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME));
		iTween.ColorTo(_imgDark.gameObject, iTween.Hash("a", 0.4f, "time", TWEEN_TIME));
	}
	
	// 0 : back, 1 : Base, 11+ : other scene
	void TweenOut( params object[] obj )
	{
		// The params array is passed whole to OnCompleteOut as [button id] or [button id, clicked
		// RectTransform].
		Loading.ShowSpin(false);

		AppUI.SetLocalPosition( _goTween.transform, 0, float.NaN, float.NaN );

		iTween.MoveTo(_goTween, iTween.Hash("x", 450, "easeType", iTween.EaseType.easeOutQuart, "time", TWEEN_TIME,
			"oncompletetarget", gameObject, "oncomplete", "OnCompleteOut", "oncompleteparams", obj));
		iTween.ColorTo(_imgDark.gameObject, iTween.Hash("a", 0f, "time", TWEEN_TIME));
	}

	void OnCompleteOut( object[] obj )
	{
		// A positive id changes scene, while 0 only hides the spinner; the menu destroys itself in
		// both cases.
		int iBtnId = (int)obj[0];
		RectTransform rt = null;
		if (1 < obj.Length)
		{
			rt = (RectTransform)obj[1];
		}

		if( 0 < iBtnId )
		{
			GotoScene(iBtnId, rt);
		}
		else
		{
			Loading.HideSpin();
		}

		DestroyImmediate(gameObject);
	}

	//=================================================
	//	event
	//=================================================
	public void OnMoveStart()
	{
		for( int i=0; i < _agoMenu.Length; ++i )
		{
			_agoMenu[i].TweenOut2();
		}
	}

	public void OnClickBack()
	{
		TweenOut(0);
	}

	public void OnClickBase()
	{
		TweenOut(1);
	}

	public void OnCellNumber( int iNum )
	{
		_iCellCur = iNum;

		if (_agoMenu != null) {
			for (int i = 0, iSize = _agoMenu.Length; i < iSize; ++i) {
				// Every cell is told the new position plus one.
				_agoMenu [i].TweenIn2 (iNum + 1);
			}
		}
	}

	public void OnToggleGuide( UnityEngine.UI.Toggle toggle )
	{
		// Saved under menuguide, the key PreStart reads with a default of true.
		IniManager.Instance.SetBool("menuguide", toggle.isOn);

		for( int i=0; i < _agoMenu.Length; ++i )
		{
			_agoMenu[i].OnGuide(toggle.isOn);
		}
	}

	public bool OnClickMenu( RectTransform rt )
	{
		// A click while the wheel is still turning only stops the wheel and returns false instead
		// of navigating.
		if (_lvWheel.IsMove()) {
			_lvWheel.Break ();
			return false;
		}

		Debug.LogGreen("OnClickMenu  " + rt.name);

		// The id is the digits taken from the object name; for example, menu21 becomes 21.
		int iBtnId = int.Parse(System.Text.RegularExpressions.Regex.Replace(rt.name, "[^0-9.]",string.Empty));

		TweenOut(iBtnId, rt);

		return true;
	}

	public void GotoScene(int iBtnId, RectTransform rt = null)
	{
		string strScene = string.Empty;
		
		// Ids map to scene names. UnitRecruit alone passes the back-key flag and returns early.
		switch( iBtnId )
		{
		case (int)Defines.E_MENUID.MENUID_Base:
			strScene = "SBase";
			break;

// 기지
		case (int)Defines.E_MENUID.MENUID_Growth:
			strScene = "SGrowth";
			break;
		case (int)Defines.E_MENUID.MENUID_Quest:
			strScene = "SQuest";
			break;
		case (int)Defines.E_MENUID.MENUID_Friend:
			strScene = "SFriend";
			break;

// 장비
		case (int)Defines.E_MENUID.MENUID_Organize:
			strScene = "SOrganize";
			break;
		case (int)Defines.E_MENUID.MENUID_PartsManage:
			strScene = "SPartsManage";
			break;
		case (int)Defines.E_MENUID.MENUID_UnitManage:
			strScene = "SUnitManage";
			break;
		case (int)Defines.E_MENUID.MENUID_Training:
			strScene = "STraining";;
			break;

// 보급
		case (int)Defines.E_MENUID.MENUID_Shop:
			strScene = "SShop";
			break;
		case (int)Defines.E_MENUID.MENUID_UnitRecruit:
		{
			strScene = "SUnitRecruit";
			bool bBackKey = true;
			App.sceneManager.ChangeScene(strScene, false, bBackKey);
			return;
		}
		case (int)Defines.E_MENUID.MENUID_Develop:
			strScene = "SDevelop";
			break;

// 설정
		case (int)Defines.E_MENUID.MENUID_Config:
			strScene = "SConfig";
			break;
		case (int)Defines.E_MENUID.MENUID_Gallery:
			strScene = "SGallery";
			break;
		}

		App.sceneManager.ChangeScene(strScene, false);
	}

	public class WheelAdapter : NUIShuttleAdapter
	{
		System.Collections.Generic.List<CellWheelMenu> _listCell;
		CellWheelMenu _lastMenu;
		public WheelAdapter()
		{
			_listCell = new System.Collections.Generic.List<CellWheelMenu>();
		}
		public override int getCount ()
		{
			// A fixed 4 items on 4 shuttles spaced 90 degrees apart fill a full 360-degree turn.
			return 4;
		}
		public override int getShuttleCount ()
		{
			return 4;
		}
		public override float getShuttleWidth ()
		{
			return 121.0f;
		}
		public override float getShuttleAngle ()
		{
			return 90f;
		}
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// The prototype is loaded once and cached through the ref parameter.
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SBase/CellWheelMenu")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView( ref RectTransform rtProto, int iShuttleIdx )
		{
			// Each shuttle is named c plus its index and kept in _listCell so OnGetNumber can find
			// it by iTag. It starts with its text collapsed.
			RectTransform rtShuttle = Instantiate<RectTransform>(rtProto);
			rtShuttle.name = "c" + iShuttleIdx;
			CellWheelMenu cell = rtShuttle.GetComponent<CellWheelMenu>();
			_listCell.Add(cell);
			
			cell.TextExpand( false );
			
			return rtShuttle;
		}

		public override System.Collections.IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellWheelMenu cell = rtCell.GetComponent<CellWheelMenu>();
			
			cell.SetCell( iPosition );
			yield return null;
			
		}
		
		public override System.Collections.IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			yield return null;
		}
		
		public override void OnGetNumber( int iNumber )
		{
			// Compared against the menu's _iCellCur, which OnCellNumber updates only afterwards.
			// So only a change of position collapses the previous cell and expands the cell whose
			// iTag matches.
			if ( WheelMenu._this._iCellCur != iNumber)
			{
				if (null != _lastMenu)
				{
					_lastMenu.TextExpand(false);
				}
				for (int i = 0; i < _listCell.Count; ++i)
				{
					if (_listCell[i].iTag == iNumber)
					{
						_listCell[i].TextExpand(true);
						_lastMenu = _listCell[i];
						break;
					}
				}
				WheelMenu._this.OnCellNumber(iNumber);
			}
		}

		public override void OnMoveStart()
		{
			WheelMenu._this.OnMoveStart();
		}

		public override void OnMoveEnd()
		{
		}
		public override void OnCompleteDataSetChanged()
		{
			Debug.LogCyan("OnCompleteDataSetChanged");
			// The panel slides in only after the wheel has built its cells.
			WheelMenu._this.TweenIn();
		}
	}
}//end of class WheelMenu
