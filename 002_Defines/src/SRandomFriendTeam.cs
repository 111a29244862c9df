/*
 * Lets the player choose which search types a random friend search uses, kept as bit flags in
 * _iWeaponType and seeded from SSortie's current value. PreStart copies that mask, sets the
 * labels, slides the frames in and builds ten list entries, one per bit from 2 up to 1024, each
 * checked if its bit is set. Clicking a cell toggles its bit in the local copy. Confirming sends
 * the mask through ProtoHandler, and only the response writes it back to SSortie and closes the
 * scene. The nested adapter feeds the entries to a recycling list whose cell clicks reach this
 * scene through the static _this.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine;

public class SRandomFriendTeam : NUIGameScene
{
    /// <summary>
    /// Set in Awake so that adapter-created cells can route clicks to OnClickCell.
    /// </summary>
    public static SRandomFriendTeam _this;
    public NUIListViewVertical _listView;
    public GameObject _goMoveFrame;
    public GameObject _goLeftFrame;
    public BackFrameEx _backFrame;

    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<STData> _listData = new List<STData>();
        public class STData
        {
            public Defines.eRandomFriendSearchType eRandomFriendSearchType;
            public bool IsCheck;
            public int iIdx;
        }

        public EfficientAdapter()
            : base()
        {

        }

        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }
        public override int getCount()
        {
            return _listData.Count;
        }
        public override int getShuttleCount()
        {
            // Seven cell views are created and reused across list positions, regardless of how
            // many entries getCount reports.
            return 7;
        }
        public override float getShuttleWidth()
        {
            return 100.0f;
        }
        /// <summary>
        /// The prefab is loaded only on the first call; later calls return the cached rtProto
        /// passed by ref.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SSortie/CellRandomFriendTeam")).GetComponent<RectTransform>();
            }
            return rtProto;
        }
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = Instantiate<RectTransform>(rtProto);
            rt.name = "c" + iShuttleIdx;
            CellRandomFriendTeam cell = rt.GetComponent<CellRandomFriendTeam>();
            // This relies on _this, so Awake must run before any shuttle view is built.
            cell.AddListener(SRandomFriendTeam._this.OnClickCell);
            return rt;
        }
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellRandomFriendTeam cell = rtCell.GetComponent<CellRandomFriendTeam>();
            // A reused cell is refilled with whichever entry sits at its current list position.
            cell.Enter(_listData[iPosition]);
            yield return null;
        }
        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }
        public override void OnCompleteDataSetChanged()
        {

        }
    }

    EfficientAdapter _adapter;
    List<EfficientAdapter.STData> _listData;
    int _iWeaponType;

    public override bool OnPreDestroy()
    {
        return base.OnPreDestroy();
    }

    protected override void Awake()
    {
        Loading.ShowSpin(false);
        _this = this;
        base.Awake();

        _adapter = new EfficientAdapter();
        _listData = new List<EfficientAdapter.STData>();
        _adapter.SetScrollView(_listView);

        // These off-screen x values equal TweenOut's targets, so TweenIn slides the frames from
        // here to 0 and -489.
        AppUI.SetLocalPosition(_goMoveFrame.transform, 522, float.NaN, float.NaN);
        AppUI.SetLocalPosition(_goLeftFrame.transform, -722, float.NaN, float.NaN);
    }

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // The scene edits a local copy; SSortie keeps its old mask until the server answers.
        _iWeaponType = SSortie._this._iWeaponType;

        Text txt1 = _goMoveFrame.transform.FindChild("imgTopFrame/Text").GetComponent<Text>();
        Text txt2 = transform.FindChild("imgConfirmFrame/btnConfirm/Text").GetComponent<Text>();

        AppUI.SetText(txt1, TextManager.Get(6024, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txt2, TextManager.Get(6016, TextManager.E_TYPE.TEXT));

        TweenIn();
        SetList();
    }

    public void SetList()
    {
        // The bit doubles on each pass, so entry 0 gets flag 2 and entry 9 gets 1024. With a mask
        // of 6, entries 0 and 1 start checked.
        int count = 10;
        int iBit = 2;
        for (int i = 0; i < count; i++)
        {
            EfficientAdapter.STData data = new EfficientAdapter.STData();
            data.eRandomFriendSearchType = (Defines.eRandomFriendSearchType)iBit;

            if ((_iWeaponType & (int)data.eRandomFriendSearchType) > 0)
                data.IsCheck = true;

            data.iIdx = i;

            _listData.Add(data);
            iBit *= 2;
        }

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);
        Loading.HideSpin(false);
    }

    public bool OnClickCell(RectTransform rt)
    {

        CellRandomFriendTeam cell = rt.GetComponent<CellRandomFriendTeam>();
        cell._stData.IsCheck = !cell._stData.IsCheck;
        cell.SetCheckBox(cell._stData.IsCheck);

        if (cell._stData.IsCheck)
        {
            _iWeaponType |= (int)cell._stData.eRandomFriendSearchType;
        }
        else
        {
            // Unchecking clears the bit. If what remains is at most 2048, the bit is put back, the
            // box is rechecked and a popup is shown. For example, with a mask of 12, unchecking 8
            // leaves 4, so the mask returns to 12.
            _iWeaponType &= ~(int)cell._stData.eRandomFriendSearchType;

            if (_iWeaponType <= 2048)
            {
                PopupBoard.InstantiatePopup(gameObject, TextManager.Get(6025, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES);

                _iWeaponType |= (int)cell._stData.eRandomFriendSearchType;
                cell._stData.IsCheck = true;
                cell.SetCheckBox(cell._stData.IsCheck);
                return true;
            }
        }
        Debug.LogYellow("Type Check : " + _iWeaponType);
        return true;
    }

    public void OnClickConfirm()
    {
        // The spinner stays up until ResUpdateFriendWeaponType hides it.
        Loading.ShowSpin(false);
        ProtoHandler._this.ReqUpdateFriendWeaponType(_iWeaponType);
    }

    public void ResUpdateFriendWeaponType(UpdateFriendWeaponTypeRes res)
    {
        // The mask is committed only after a successful response, then the scene closes.
        SSortie._this._iWeaponType = _iWeaponType;
        OnClickBack();
        Loading.HideSpin(false);
    }

    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Loading.ShowSpin(false);
        // The slide-out starts before the base back handling runs.
        TweenOut();
        base.OnClickBack(bHardwareBackButton);
    }

    private void TweenIn()
    {
        iTween.MoveTo(_goMoveFrame, iTween.Hash("x", 0, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeftFrame, iTween.Hash("x", -489, "time", TWEEN_TIME));
    }

    private void TweenOut()
    {
        // Hides the background and returns both frames to the off-screen positions set in Awake.
        transform.FindChild("imgTransBG").gameObject.SetActive(false);
        _backFrame.TweenOut();
        iTween.MoveTo(_goMoveFrame, iTween.Hash("x", 522, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeftFrame, iTween.Hash("x", -722f, "time", TWEEN_TIME));
    }
}
