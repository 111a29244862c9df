/*
 * Runs the mailbox screen. It waits for patching to finish, asks the server for the mail list and
 * shows the list in a recycled vertical view through the nested adapter. The mail data lives in
 * _dicMail, keyed by lMailBoxSn. The list response fills it, and the receive-all, receive-resource
 * and receive-selected responses shrink it. After each receive, the handler rebuilds the shown
 * list from what is left, applies the received objects through SharedData, lowers the notice
 * popup's mail count, refreshes the top bars and opens a result popup. Awake pushes the side
 * panels aside, TweenIn slides them back once the first list arrives, and TweenOut reverses this
 * when the scene closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class SMailBox : NUIBaseScene
{
    /// <summary>
    /// Static handle to the live instance, set in both Awake and PreStart. The adapter reads it to
    /// hook cell clicks to OnClickCell.
    /// </summary>
    public static SMailBox _this;

    public NUIListViewVertical _listview;
    /// <summary>
    /// Created in PreStart and given a fresh list after every server response.
    /// </summary>
    EfficientAdapter _adapter { get; set; }

    /// <summary>
    /// Current mail keyed by lMailBoxSn. It is replaced only when a list response has a non-null
    /// MailBoxList, and entries are removed by each receive response. Its count is passed to
    /// BackScene when leaving.
    /// </summary>
    Dictionary<long, Defines.STMailBoxData> _dicMail;

    public Button _btnLeftGetUnitPart;
    public Button _btnLeftGetAll;

    public BackFrameEx _backFrame;
    public BaseTopbar _topbar;

    GameObject _goBG;

    GameObject _goLeftGetUnitPart;
    GameObject _goLeftGetAll;
    GameObject _goRight;

    /// <summary>
    /// Rest x positions of the panels, recorded in Awake so TweenIn can slide the panels back to
    /// them.
    /// </summary>
    float _fOriginLeftGetUnitPartX;
    float _fOriginLeftGetAllX;
    float _fOriginRightX;

    /// <summary>
    /// Plays the exit animation. TweenOut's last tween sends OnDestroy to this object when its 0.9
    /// second move ends.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();

        return false;
    }

    protected override void Awake()
    {
        _this = this;

        base.Awake();

        _goLeftGetUnitPart = transform.FindChild("Left/btnGetUnitParts").gameObject;
        _goLeftGetAll = transform.FindChild("Left/btnGetAll").gameObject;
        _goRight = transform.FindChild("Right").gameObject;

        // The returned x is kept as the rest position for TweenIn, while the left buttons start at
        // x -720 and the right panel at x 600, the same spots TweenOut moves them to.
        _fOriginLeftGetUnitPartX = AppUI.SetLocalPosition(_goLeftGetUnitPart.transform, -720, float.NaN, float.NaN).x;
        _fOriginLeftGetAllX = AppUI.SetLocalPosition(_goLeftGetAll.transform, -720, float.NaN, float.NaN).x;
        _fOriginRightX = AppUI.SetLocalPosition(_goRight.transform, 600, float.NaN, float.NaN).x;
    }

    public override void PreStart(object[] aoParam)
    {
        _this = this;

        base.PreStart(aoParam);

        _goBG = transform.FindChild("bg").gameObject;
        AppUI.SetBG(name, _goBG, null);

        // The spinner shown here is hidden either by the adapter's OnCompleteDataSetChanged after
        // the list is drawn, or by the response handlers on their early returns.
        Loading.ShowSpin(false);

        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listview);

        // Continues in a coroutine because the texts and the list request must wait until patching
        // is done.
        StartCoroutine(CoPreStart2(aoParam));
    }

    IEnumerator CoPreStart2(object[] aoParam)
    {
        // Polls every 0.01 seconds until GamePatchManager reports completion. The TextManager
        // lookups below run only after that.
        while (GamePatchManager._bComplete == false)
        {
            yield return new WaitForSeconds(0.01f);
        }


        var trLeft = transform.FindChild("Left");

        AppUI.SetText(trLeft.FindChild("btnGetUnitParts/btn/Text").GetComponent<Text>(), TextManager.Get(1301));
        AppUI.SetText(trLeft.FindChild("btnGetAll/btn/Text").GetComponent<Text>(), TextManager.Get(1302));

        if(null != SBase._this)
        {
            _topbar.SetProperty();
        }

        // Requests the mail for the current language; the reply is handled by ResMailBoxList.
        ProtoHandler._this.ReqMailBoxList(App.language.GetLowerText());
    }

    /// <summary>
    /// Sets the buttons from the kinds in listMail. Any mail at all enables Get All. Get Unit Parts
    /// is enabled only if some mail has a kind other than UNIT or PARTS, so a list of two UNIT
    /// mails leaves it disabled. An empty list disables both and puts text 1307 in the list label;
    /// otherwise the label is cleared.
    /// </summary>
    void CheckButtonState(List<Defines.STMailBoxData> listMail)
    {
        bool bGetAll = false;
        bool bGetUnitParts = false;

        int iC = listMail.Count;
        for (int i = 0; i < iC; ++i)
        {
            Defines.STMailBoxData st = listMail[i];

            switch (st.eObjectKind)
            {
                case Defines.E_OBJECT_KIND.UNIT:
                case Defines.E_OBJECT_KIND.PARTS:
                    bGetAll = true;
                    break;
                default:
                    bGetAll = true;
                    bGetUnitParts = true;
                    break;
            }
        }

        var uiText = GameObject.Find("ListView/Text").GetComponent<Text>();
        if (listMail.Count != 0)
        {
            AppUI.SetText(uiText, "");
        }
        else
        {
            AppUI.SetText(uiText, TextManager.Get(1307));
        }

        _btnLeftGetAll.interactable = bGetAll;
        _btnLeftGetUnitPart.interactable = bGetUnitParts;
    }

    /// <summary>
    /// Passes the number of remaining mails to BackScene, or 0 if no list response has arrived yet.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        int iCount = 0;
        if (null != _dicMail)
        {
            iCount = _dicMail.Count;
        }

        App.sceneManager.BackScene(iCount);
    }

    public void OnClickGetUnitParts()
    {
        Debug.Log("OnClickGetUnitParts");

        Loading.ShowSpin(false);
        // Asks the server to claim resource mail; the reply is handled by
        // ResMailBoxReceiveResource.
        ProtoHandler._this.ReqMailBoxReceiveResource();
    }

    public void OnClickGetAll()
    {
        Debug.Log("OnClickGetAll");

        Loading.ShowSpin(false);
        ProtoHandler._this.ReqMailBoxReceiveAll();
    }

    /// <summary>
    /// Click callback that the adapter registers on every cell. It claims only that cell's mail by
    /// its serial, and the reply is handled by ResMailBoxReceiveSelected.
    /// </summary>
    public bool OnClickCell(RectTransform rt)
    {
        Loading.ShowSpin(false);

        CellMailBox cell = rt.GetComponent<CellMailBox>();
        Debug.Log(rt.name + "  " + cell._stMail.lMailBoxSn);

        ProtoHandler._this.ReqMailBoxReceiveSelected(cell._stMail.lMailBoxSn);
        return false;
    }

    /// <summary>
    /// Builds the shown list from the response, then slides the panels in. A null MailBoxList
    /// leaves _dicMail as it was but shows an empty list and disables both buttons.
    /// </summary>
    public void ResMailBoxList(MailBoxListRes res)
    {
        List<Defines.STMailBoxData> listMail = new List<Defines.STMailBoxData>();

        if (null != res.MailBoxList)
        {
            _dicMail = new Dictionary<long, Defines.STMailBoxData>();

            int iC = res.MailBoxList.Count;
            for (int i = 0; i < iC; ++i)
            {
                Defines.STMailBoxData st = new Defines.STMailBoxData(res.MailBoxList[i]);
                listMail.Add(st);

                // Dictionary.Add throws on a repeated key, so the serials in one response must all
                // be different.
                _dicMail.Add(st.lMailBoxSn, st);
            }
        }

        CheckButtonState(listMail);

        _adapter.SetData(listMail);
        _adapter.notifyDataSetChanged(true);

        TweenIn();
    }

    public void ResMailBoxReceiveAll(MailBoxReceiveAllRes res)
    {
        Debug.LogGreen("ResMailBoxReceiveAll");

        // When ResultReceiveAll is false, text 1308 is toasted and the spinner hidden, but any
        // returned serials are still processed below.
        if (res.ResultReceiveAll == false)
        {
            string str = TextManager.Get(1308).strText;
            AppUI.Toast(str, 3f);

            Loading.HideSpin(false);
        }

        if (null == res.ReceivedMailBoxSns)
        {
            Loading.HideSpin(false);
            return;
        }

        // ReceiveObjects is read with the same index as ReceivedMailBoxSns, so the two lists must
        // be in matching order. Serials not in _dicMail are skipped and their objects are not
        // applied.
        int iC = res.ReceivedMailBoxSns.Count;
        for (int i = 0; i < iC; ++i)
        {
            long lIdx = res.ReceivedMailBoxSns[i];
            if (_dicMail.ContainsKey(lIdx) == false)
            {
                continue;
            }

            _dicMail.Remove(lIdx);
            SharedData.SetProperty(res.ReceiveObjects[i]);

            if(null != PopupNotice._this)
            {
                PopupNotice._this._iMailBoxCount--;
                // Lowered once per claimed mail and clamped so it never drops below zero.
                PopupNotice._this._iMailBoxCount = Mathf.Max(0, PopupNotice._this._iMailBoxCount);
            }
        }

        if(null != PopupNotice._this)
        {
            PopupNotice._this.RedrawList();
        }

        // The shown list is rebuilt from the remaining mail in the dictionary's enumeration order.
        List<Defines.STMailBoxData> list = new List<Defines.STMailBoxData>();
        list.AddRange(_dicMail.Values.ToList());

        _adapter.SetData(list);
        _adapter.notifyDataSetChanged(true);

        CheckButtonState(list);

        {
            if (null != SBase._this)
            {
                SBase._this._topBar.SetProperty();
            }
            
            _topbar.SetProperty();
    
            if (null != SBase._this)
            {
                _topbar.SetProperty();
            }
        }

        // The popup reports the number of serials the server returned, which includes any skipped
        // as unknown.
        string str2 = string.Format(TextManager.Get(1305).strText, res.ReceivedMailBoxSns.Count);

        PopupBoard.InstantiatePopup(gameObject, (str2), null, false, Defines.E_POPUP.YES);
    }

    /// <summary>
    /// Follows the same steps as ResMailBoxReceiveAll but has no result-flag check, and applies
    /// each object before removing its entry.
    /// </summary>
    public void ResMailBoxReceiveResource(MailBoxReceiveResourceRes res)
    {
        Debug.Log("ResMailBoxReceiveResource");

        if (null == res.ReceivedMailBoxSns)
        {
            Loading.HideSpin(false);
            return;
        }

        int iC = res.ReceivedMailBoxSns.Count;
        for (int i = 0; i < iC; ++i)
        {
            long lIdx = res.ReceivedMailBoxSns[i];
            if (_dicMail.ContainsKey(lIdx) == false)
            {
                continue;
            }

            SharedData.SetProperty(res.ReceiveObjects[i]);
            _dicMail.Remove(lIdx);

            if (null != PopupNotice._this)
            {
                PopupNotice._this._iMailBoxCount--;
                PopupNotice._this._iMailBoxCount = Mathf.Max(0, PopupNotice._this._iMailBoxCount);
            }
        }

        if (null != PopupNotice._this)
        {
            PopupNotice._this.RedrawList();
        }

        List<Defines.STMailBoxData> list = new List<Defines.STMailBoxData>();
        list.AddRange(_dicMail.Values.ToList());

        _adapter.SetData(list);
        _adapter.notifyDataSetChanged(true);

        CheckButtonState(list);

        {
            if (null != SBase._this)
            {
                SBase._this._topBar.SetProperty();
            }

            _topbar.SetProperty();

            if (null != SBase._this)
            {
                _topbar.SetProperty();
            }
        }

        string str = string.Format(TextManager.Get(1306).strText, res.ReceivedMailBoxSns.Count);

        PopupBoard.InstantiatePopup(gameObject, (str), null, false, Defines.E_POPUP.YES);
    }

    /// <summary>
    /// Handles one claimed mail. An unknown serial hides toasts and the spinner, then stops.
    /// Otherwise the entry is removed, its object is applied, and a popup shows the object's name
    /// from GetObjectName together with its count.
    /// </summary>
    public void ResMailBoxReceiveSelected(MailBoxReceiveSelectedRes res)
    {
        long lIdx = res.ReceivedMailBoxSn;
        if (_dicMail.ContainsKey(lIdx) == false)
        {
            AppUI.ToastHideAll();
            Loading.HideSpin(false);
            return;
        }
        _dicMail.Remove(lIdx);

        SharedData.SetProperty(res.ReceiveObject);

        {
            if (null != SBase._this)
            {
                SBase._this._topBar.SetProperty();
            }

            string strName;
            SharedData.GetObjectName((Defines.E_OBJECT_KIND)res.ReceiveObject.ObjectKind, res.ReceiveObject.ObjectId, out strName);

            _topbar.SetProperty();

            if (null != SBase._this)
            {
                _topbar.SetProperty();
            }

            List<Defines.STMailBoxData> list = new List<Defines.STMailBoxData>();
            list.AddRange(_dicMail.Values.ToList());
            _adapter.SetData(list);
            // With fewer than 5 remaining mails, notifyDataSetChanged gets true, otherwise false.
            // For example, 4 left passes true and 5 left passes false.
            if (5 > list.Count)
            {
                _adapter.notifyDataSetChanged(true);
            }
            else
            {
                _adapter.notifyDataSetChanged(false);
            }

            string str = string.Format(TextManager.Get(1304).strText, strName, res.ReceiveObject.ObjectCount);
            PopupBoard.InstantiatePopup(gameObject, (str), null, false, Defines.E_POPUP.YES);
        }

        // The notice count is lowered once here and the notice list is redrawn.
        if(null != PopupNotice._this)
        {
            PopupNotice._this._iMailBoxCount--;
            PopupNotice._this._iMailBoxCount = Mathf.Max(0, PopupNotice._this._iMailBoxCount);
            PopupNotice._this.RedrawList();
        }
    }

    /// <summary>
    /// Fades the background to white over 1 second and slides the panels back to their recorded x.
    /// The Get Unit Parts button moves over 0.5 seconds, the Get All button does the same after
    /// TWEEN_DELAY, and the right panel moves over TWEEN_TIME_08.
    /// </summary>
    void TweenIn()
    {
        _backFrame.TweenIn();
        _topbar.TweenIn();

        iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));

        iTween.MoveTo(_goLeftGetUnitPart, iTween.Hash(
            "x", _fOriginLeftGetUnitPartX, 
            "easeType", iTween.EaseType.linear, "time", 0.5f));
        iTween.MoveTo(_goLeftGetAll, iTween.Hash(
            "x", _fOriginLeftGetAllX, 
            "easeType", iTween.EaseType.linear, "time", 0.5f, "delay", TWEEN_DELAY));

        iTween.MoveTo(_goRight, iTween.Hash(
            "x", _fOriginRightX, 
            "easeType", iTween.EaseType.linear, "time", TWEEN_TIME_08));
    }

    /// <summary>
    /// Fades the background's alpha to 0 and moves the panels back to x -720 and 600. The right
    /// panel's 0.9 second move is the longest of these moves and calls OnDestroy on this object
    /// when it completes.
    /// </summary>
    void TweenOut()
    {
        iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", 0.5f));

        _backFrame.TweenOut();
        _topbar.TweenOut();

        iTween.MoveTo(_goLeftGetUnitPart, iTween.Hash(
            "x", -720,
            "easeType", iTween.EaseType.linear, "time", 0.5f));
        iTween.MoveTo(_goLeftGetAll, iTween.Hash(
            "x", -720, 
            "easeType", iTween.EaseType.linear, "time", 0.5f, "delay", TWEEN_DELAY));

        iTween.MoveTo(_goRight, iTween.Hash(
            "x", 600, 
            "easeType", iTween.EaseType.linear, "time", 0.9f, "oncompletetarget", gameObject, "oncomplete", "OnDestroy"));
    }

    /// <summary>
    /// Feeds the list view from a fixed pool of 8 reusable cells of width 115, all made from one
    /// prefab. EnterShuttle binds a pooled cell to the mail at a list position, and OutShuttle
    /// releases it.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        List<Defines.STMailBoxData> _listData;

        public EfficientAdapter()
        {
        }

        public void SetData(List<Defines.STMailBoxData> listData)
        {
            _listData = listData;
        }

        /// <summary>
        /// Holds the list reference passed to SetData, so calling this before SetData throws on the
        /// null list.
        /// </summary>
        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return 8;
        }

        public override float getShuttleWidth()
        {
            return 115f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prefab is loaded once and cached through the ref parameter for later calls.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SBase/CellMailBox")).GetComponent<RectTransform>();
            }

            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            var rt = GameObject.Instantiate(rtProto);
            rt.name = "c" + iShuttleIdx;

            var cell = rt.GetComponent<CellMailBox>();
            // Every pooled cell routes its clicks to the current SMailBox through _this.
            cell.AddListener(SMailBox._this.OnClickCell);

            return rt;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            var cell = rtCell.GetComponent<CellMailBox>();
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            var cell = rtCell.GetComponent<CellMailBox>();
            cell.Out();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
            Debug.Log("OnCompleteDataSetChanged");

            // Hides the spinner shown before each request once the redraw has finished.
            Loading.HideSpin(false);
        }
    }
}
