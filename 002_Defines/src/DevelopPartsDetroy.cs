/*
 * Runs the parts-destruction screen shown over the production grade view. It borrows
 * Production_grade's list of part cells and rewires their listeners. It lets the player toggle
 * cells into a selection whose serial numbers and returned material are tallied. OnClickDestory
 * turns selection mode on, OnClickDestoryConfirm opens a yes/no PopupMetal, and OnClickConfirmYes
 * sends the selected serials to the server. ResPartsDestruction and ResPartsLock handle the server
 * replies by updating SharedData, the cell list and the material total. _IsDestroyActive decides
 * which panels TweenIn, TweenOut and OnClickBack move.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DevelopPartsDetroy : NUIGameScene
{
    /// <summary>
    /// Static handle to the instance that last ran Awake.
    /// </summary>
    public static DevelopPartsDetroy _this;

    public GameObject _goGetFrame;
    public GameObject _goImageDetroyFrame;
    public Button _btnDestroy;
    public Button _btnDestroyConfirm;
    public Image _imgBack;
    public Text _txtDesc;
    public Text _txtMaterial;
    public Text _txtDestoryTxt;

    /// <summary>
    /// Running sum of iMaterialBack over the selected cells; it is shown in _txtMaterial and
    /// decides whether _btnDestroyConfirm is enabled.
    /// </summary>
    int _iAddMaterial;
    /// <summary>
    /// Serials of the selected cells. The same list is sent with the destruction request and read
    /// again by ResPartsDestruction, so it must not change while a request is pending.
    /// </summary>
    List<long> _listDestorySns;
    static Sprite _sprBack = null;

    [HideInInspector]
    public bool _IsDestroyActive;

    /// <summary>
    /// Number of cells whose lPartsSn is zero or negative, counted in PreStart.
    /// </summary>
    int _iMailBoxCnt;


    /// <summary>
    /// Same list object as Production_grade._listCellDev_10, assigned by reference in PreStart.
    /// Removals made here also change that screen's list.
    /// </summary>
    List<CellDevelop_10> _listCellDev_10;

    GameObject _overlay;

    /// <summary>
    /// Creates the screen from a prefab, fixes its object name and parents it under goParent.
    /// </summary>
    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
    {
        GameObject go = GameObject.Instantiate<GameObject>(goPrefab);

        go.name = "DevelopPartsDetroy";
        go.transform.SetParent(goParent.transform);
        return go;
    }

	/// <summary>
	/// After a return from PopupMetal, closes the grade view when no cell with a positive serial is
	/// left. For example, 3 cells of which 3 were counted in _iMailBoxCnt gives 0, so the view
	/// closes. The screen then tweens back in in every case.
	/// </summary>
	public override void ReturnStart (string strLastScene, params object[] aParam)
	{
		base.ReturnStart (strLastScene, aParam);

        switch (strLastScene)
        {
            case "PopupMetal":
                if (_listCellDev_10.Count - _iMailBoxCnt <= 0)
                {
                    StartCoroutine(Production_grade._this.coDestroy(false));
                    _listCellDev_10.Clear();
                    SDevelop._this.TweenIn();
                }
                
                break;
        };
        
        TweenIn();
	}

    protected override void Awake()
    {
        // _this is set before base.Awake so that anything reached from the base class can already
        // use the static handle.
        _this = this;

        base.Awake();

        _listDestorySns = new List<long>();

        // Starts both frames at the hidden positions that TweenOut and OnClickBack also use (y
        // -364, x -665).
        AppUI.SetLocalPosition(_goGetFrame.transform, float.NaN, -364f, float.NaN);
        AppUI.SetLocalPosition(_goImageDetroyFrame.transform, -665f, float.NaN, float.NaN);

        // When ProductionCanvas exists, the overlay is moved under it as the last sibling, so it
        // draws above that canvas's other children.
        GameObject goC = GameObject.Find("ProductionCanvas");
        if (null != goC)
        {
            _overlay = GameObject.Find("overlay");
            _overlay.transform.SetParent(goC.transform);
            _overlay.transform.SetAsLastSibling();
        }

        // For LUXURY this adds 100 to the shared SDevelop._iSelectBase, so base 3 looks up
        // "dev_scene_103_root_ani". Because the field itself is changed, the next Awake builds on
        // the new value.
        if (SDevelop._this._eDevType == SDevelop.E_DEV_TYPE.LUXURY)
        {
            SDevelop._this._iSelectBase += 100;
        }

        _goProduction = GameObject.Find(string.Format("dev_scene_{0}_root_ani", SDevelop._this._iSelectBase));

        GameObject goMyRoom = _goProduction.transform.FindChild("70").gameObject;
        goMyRoom.SetActive(false);
    }

    private GameObject _goProduction;

    /// <summary>
    /// Loads the language-specific background sprite asynchronously, fills the labels, and rewires
    /// every cell for normal (non-destroy) mode.
    /// </summary>
    public override void PreStart(object[] aoParam)
	{
        string strLang = App.language.GetLowerText();
		AppUI.LoadSpriteByLocal ("back_" + strLang + ".png", OnCompleteSprite, null);

        AppUI.SetText(_txtDesc, TextManager.Get(1110, TextManager.E_TYPE.TEXT).strText);
        // The material label is text 23, a space, text 20, then the current total; the same format
        // is rebuilt everywhere the total changes.
        AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);
        AppUI.SetText(_txtDestoryTxt, TextManager.Get(112, TextManager.E_TYPE.TEXT));

        if (null != Production_grade._this)
        {
            _listCellDev_10 = Production_grade._this._listCellDev_10;

            int iCount2 = _listCellDev_10.Count;

            bool bToast = false;

            // Cells with a positive serial get detail and lock handlers. Every other cell adds to
            // _iMailBoxCnt, and a single toast is shown however many such cells there are.
            for(int i = 0; i < iCount2; ++i)
            {
                CellDevelop_10 cell = _listCellDev_10[i];
                cell.RemoveAllListner();
                if (0L < cell._stDevParts.lPartsSn)
                {
                    cell.AddListnerDetail(OnClickDetail);
                    cell.AddListnerLock(OnClickLock);
                }

                if (cell._stDevParts.lPartsSn <= 0L)
                {
                    ++_iMailBoxCnt;
                    if (!bToast)
                    {
                        AppUI.Toast(TextManager.Get(15101, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DARK);
                        bToast = true;
                    }
                }
            }
        }
	}

    /// <summary>
    /// Callback for the async sprite load; it keeps the sprite in the static field and applies it
    /// to _imgBack.
    /// </summary>
    void OnCompleteSprite(Sprite sprite, object obj)
    {
        _sprBack = sprite;
        AppUI.SetImage(_imgBack, _sprBack);
    }
    
    /// <summary>
    /// Slides the production root and the panels into view. In destroy mode the destroy frame and
    /// material frame come in; otherwise only the destroy button does.
    /// </summary>
    public void TweenIn()
    {
        if (null != _goProduction)
        {
            iTween.MoveTo(_goProduction, iTween.Hash("x", 0, "time", TWEEN_DELAY));
        }

        int iCount = _listCellDev_10.Count;
        for (int i = 0; i < iCount; ++i)
            _listCellDev_10[i].Appear();

        if (!_IsDestroyActive)
        {
            iTween.MoveTo(_btnDestroy.gameObject, iTween.Hash("x",  -502, "time", TWEEN_TIME));
        }
        else
        {
            iTween.MoveTo(_goImageDetroyFrame.gameObject, iTween.Hash("x", -494, "time", TWEEN_TIME));
            iTween.MoveTo(_goGetFrame, iTween.Hash("y", -273, "time", TWEEN_TIME));
        }
        iTween.MoveTo(_imgBack.transform.parent.gameObject, iTween.Hash("x", -503, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Mirror of TweenIn using the hidden coordinates, so a later TweenIn restores the same layout.
    /// </summary>
    public void TweenOut()
    {
        if (null != _goProduction)
        {
            iTween.MoveTo(_goProduction, iTween.Hash("x", -1158, "time", TWEEN_DELAY));
        }

        int iCount = _listCellDev_10.Count;
        for (int i = 0; i < iCount; ++i)
            _listCellDev_10[i].Disappear();

        if (!_IsDestroyActive)
        {
            iTween.MoveTo(_btnDestroy.gameObject, iTween.Hash("x", -663, "time", TWEEN_TIME));
        }
        else
        {
            iTween.MoveTo(_goImageDetroyFrame.gameObject, iTween.Hash("x", -672, "time", TWEEN_TIME));
            iTween.MoveTo(_goGetFrame, iTween.Hash("y", -364, "time", TWEEN_TIME));
        }
        iTween.MoveTo(_imgBack.transform.parent.gameObject, iTween.Hash("x", -686, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Toggles a cell in or out of the selection and keeps the serial list and material total in
    /// step with the toggle. For example, selecting parts worth 30 and 50 gives 80; deselecting the
    /// first leaves 50.
    /// </summary>
    public bool OnClickCell(RectTransform rt)
    {
        CellDevelop_10 cell = rt.GetComponent<CellDevelop_10>();
        cell._bClick = !cell._bClick;
        cell.CellClick();


        if (cell._bClick)
        {
            _listDestorySns.Add(cell._stDevParts.lPartsSn);
        }
        else
        {
            _listDestorySns.Remove(cell._stDevParts.lPartsSn);
        }

        _iAddMaterial += cell._bClick ? cell._stDevParts.iMaterialBack : -1 * cell._stDevParts.iMaterialBack;

        AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);

        // Confirm is only enabled while the selected parts return a positive amount.
        if (0 < _iAddMaterial)
            _btnDestroyConfirm.interactable = true;
        else
            _btnDestroyConfirm.interactable = false;

        return true;
    }

    /// <summary>
    /// A lock press first drops the cell from the selection if it was selected, so the part leaves
    /// the destruction list. It then flips bLock in the local table and asks the server to apply
    /// it; ResPartsLock later updates the cell's look.
    /// </summary>
    public bool OnClickLock(RectTransform rt)
    {
        CellDevelop_10 cell = rt.GetComponent<CellDevelop_10>();

        if (cell._bClick)
        {
            cell._bClick = false;
            cell.CellClick();
            _listDestorySns.Remove(cell._stDevParts.lPartsSn);

            _iAddMaterial -= cell._stDevParts.iMaterialBack;
            if (_iAddMaterial <= 0)
                _btnDestroyConfirm.interactable = false;

            AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);
        }

        Defines.STPartsData data = SharedData.tableMyParts.Find(cell._stDevParts.lPartsSn);
        data.bLock = !data.bLock;

        ProtoHandler._this.ReqPartsLock(data.lPartsSn, data.bLock);

        return true;
    }

    /// <summary>
    /// Hides this screen and opens the SPartsDetail subscene with the cell's part, type, texture id
    /// and serial. ReturnStart tweens the screen back in on return.
    /// </summary>
    public bool OnClickDetail(RectTransform rt)
    {
        CellDevelop_10 cell = rt.GetComponent<CellDevelop_10>();
        TweenOut();
        App.sceneManager.AddSubScene(gameObject, "SPartsDetail/SPartsDetail", true, false, cell._stDevParts.tankParts, cell._stDevParts.tankParts.ePartsType, cell._stDevParts.iTextureId, cell._stDevParts.lPartsSn);

        return true;
    }

    /// <summary>
    /// Scans the selection and stops at the first part whose rarity is UNIQUE or higher or whose
    /// grade is 4 or more; that choice selects text 3512 over 3513 for the warning. Serials missing
    /// from tableMyParts are skipped.
    /// </summary>
    public void OnClickDestoryConfirm()
    {
        bool isHighRarity = false;
        for (int loop = 0, count = _listDestorySns.Count; loop < count; ++loop)
        {
            long _sn = _listDestorySns[loop];

            Defines.STPartsData _partsData = SharedData.tableMyParts.Find(_sn);

            if (_partsData != null)
            {
                Defines.TankParts  tank_parts = TeamDatabase.tableParts.Find(_partsData.iPartsId);

                if (Defines.E_PARTS_RARITY.UNIQUE <= tank_parts.eRarity || 4 <= tank_parts.iGrade)
                {
                    isHighRarity = true;
                    break;
                }
            }
        }

        string strMsg = null;
        if (isHighRarity)
        {
            strMsg = TextManager.Get(3512, TextManager.E_TYPE.TEXT).strText;
        }
        else
        {
            strMsg = TextManager.Get(3513, TextManager.E_TYPE.TEXT).strText;
        }

        // Moves this screen to the top of its siblings so the popup, parented to it, draws above
        // the other panels.
        transform.SetAsLastSibling();
        PopupMetal popup = PopupMetal.InstantiatePopup(gameObject, strMsg, null, false, Defines.E_POPUP.YES_NO);
        popup.name = "popup1";

        // Replaces the popup's yes handler so a yes sends the destruction request.
        popup._btnYes.onClick.RemoveAllListeners();
        popup._btnYes.onClick.AddListener(()
            =>
        {
            OnClickConfirmYes();
        });
    }

    /// <summary>
    /// Shows the spinner and disables the back button until ResPartsDestruction turns it back on.
    /// </summary>
    public void OnClickConfirmYes()
    {
        Loading.ShowSpin();
        transform.FindChild("btnBack").GetComponent<Button>().interactable = false;
        ProtoHandler._this.ReqPartsDestruction(_listDestorySns);
    }

    /// <summary>
    /// Enters destroy mode. Cells with a positive serial swap their handlers for OnClickCell, and
    /// Lock is called with their current _IsLock. Confirm starts disabled because nothing is
    /// selected yet.
    /// </summary>
    public void OnClickDestory()
    {
        _IsDestroyActive = true;

        int iCount = _listCellDev_10.Count;

        for (int i = 0; i < iCount; ++i)
        {
            RectTransform rt = _listCellDev_10[i].GetComponent<RectTransform>();
            CellDevelop_10 cell = rt.GetComponent<CellDevelop_10>();
            if (0L < cell._stDevParts.lPartsSn)
            {
                cell.RemoveAllListner();
                cell.AddListner(OnClickCell);
                cell.Lock(cell._IsLock);
            }
        }

        _btnDestroyConfirm.interactable = false;
        iTween.MoveTo(_btnDestroy.gameObject, iTween.Hash("x", -640, "time", TWEEN_TIME));
        iTween.MoveTo(_goImageDetroyFrame, iTween.Hash("x", -494, "time", TWEEN_TIME));
        iTween.MoveTo(_goGetFrame, iTween.Hash("y", -273, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Outside destroy mode this closes the grade view and returns to SDevelop. In destroy mode it
    /// leaves destroy mode, clears every selection and the total, and slides the panels to their
    /// hidden positions.
    /// </summary>
    public void OnClickBack()
    {
        if (!_IsDestroyActive)
        {
            if (null != Production_grade._this)
            {
                if (null != SDevelop._this._listDevelop_l0)
                {
                    SDevelop._this._listDevelop_l0.Clear();
                }


                StartCoroutine(Production_grade._this.coDestroy(false));
                SDevelop._this.TweenIn();

                SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.DEVELOP);
            }
        }
        else
        {
            _IsDestroyActive = false;
            for (int i= 0, count = _listCellDev_10.Count; i < count; ++i)
            {
                // Clears the btnParts listeners and the selected look of every cell.
                _listCellDev_10[i].transform.FindChild("btnParts").GetComponent<Button>().onClick.RemoveAllListeners();
                _listCellDev_10[i]._bClick = false;
                _listCellDev_10[i].CellClick();
            }

            _listDestorySns.Clear();
            _iAddMaterial = 0;
            AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);

            iTween.MoveTo(_btnDestroy.gameObject, iTween.Hash("x", -502, "time", TWEEN_TIME));
            iTween.MoveTo(_goImageDetroyFrame, iTween.Hash("x", -665, "time", TWEEN_TIME));
            iTween.MoveTo(_goGetFrame, iTween.Hash("y", -364, "time", TWEEN_TIME));
        }
    }

    /// <summary>
    /// Applies a completed destruction. The parts are removed from tableMyParts, the total is
    /// reset, matching cells are hidden and dropped from the shared list, and only then is
    /// _listDestorySns cleared, because every earlier step reads it.
    /// </summary>
    public void ResPartsDestruction(PartsDestructionRes res)
    {
        //inven에서 없애기
        for(int i = 0, count = _listDestorySns.Count; i < count; ++i)
        {
            Defines.STPartsData data = SharedData.tableMyParts.Find(_listDestorySns[i]);
            if (data != null)
                SharedData.tableMyParts.Remove(data.lPartsSn, data);
        }

        _iAddMaterial = 0;
        AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);
        //girdview update
        int iCount = _listCellDev_10.Count;
        int iCount2 = _listDestorySns.Count;


        // Each cell is compared with each destroyed serial, and matching cells play their
        // Disappear animation.
        for (int j = 0; j < iCount; ++j)
        {        
           for (int k = 0; k < iCount2; ++k)
            {
                if (_listCellDev_10[j]._stDevParts.lPartsSn == _listDestorySns[k])
                {
                    _listCellDev_10[j].Disappear();
                }
            }
        }
        
        for (int i = 0; i < iCount2; ++i)
        {
            // Finds each destroyed serial's cell and removes it from the list shared with
            // Production_grade.
            CellDevelop_10 cell = _listCellDev_10.Find(item => item._stDevParts.lPartsSn == _listDestorySns[i]);
            _listCellDev_10.Remove(cell);
        }

        _listDestorySns.Clear();

        // The server's returned amount is added to the stored material. For example, 1,000 before
        // plus 250 returned gives 1,250, and both figures are formatted with "n0" in the message.
        int iMaterialPre = SharedData.stProperty.iMaterial;
        SharedData.stProperty.iMaterial = res.Material + iMaterialPre;

        string strMsg = string.Format(TextManager.Get(3514, TextManager.E_TYPE.TEXT).strText, res.Material, iMaterialPre.ToString("n0"), SharedData.stProperty.iMaterial.ToString("n0"));
        // When the new sum exceeds MATERIAL_LIMIT_MAX, text 3515 is appended to the result
        // message.
        if (Defines.Define.MATERIAL_LIMIT_MAX < res.Material + iMaterialPre)
        {
            strMsg += TextManager.Get(3515, TextManager.E_TYPE.TEXT).strText;            
        }
        
        PopupMetal.InstantiatePopup(gameObject, strMsg, null, false, Defines.E_POPUP.YES);

        _btnDestroyConfirm.interactable = false;
        transform.FindChild("btnBack").GetComponent<Button>().interactable = true;
        Loading.HideSpin();
    }

    /// <summary>
    /// Finds the cell by the serial in the server reply and applies the lock state the server
    /// returned.
    /// </summary>
    public void ResPartsLock(PartsLockRes res)
    {
        CellDevelop_10 cell  = _listCellDev_10.Find(item => item._stDevParts.lPartsSn == res.PartsSn);
        if (null != res)
            cell.Lock(res.Lock);
    }
}
