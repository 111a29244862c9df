/*
 * Shows a list of bases to pick from and slides itself away when dragged sideways. Start creates
 * the adapter with an empty list and then starts a coroutine that fills that same list from
 * SharedData.stBaseList. Only when STitle._bDebugMode is false is the list filled. The coroutine
 * then asks the adapter to redraw. Clicking a cell in the nested adapter toggles that entry's
 * bChecked flag and stores its base id in SDevelop._this._iSelectBase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BaseChange : MonoBehaviour
{
    public NUIListViewVertical _listView;

    private EfficientAdapter _adapter;
    private List<EfficientAdapter.STData> _listData;

    public void Start()
    {
        // The adapter keeps a reference to this list rather than a copy, so entries added later in
        // coChangeBase appear once the list is redrawn.
        _listData = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listView);
        _adapter.SetData(_listData);

        StartCoroutine(coChangeBase());
    }

    private IEnumerator coChangeBase()
    {
        // The child must be named exactly "text" and carry a Text component, or GetComponent fails
        // here.
        Text txtBaseChange = transform.FindChild("text").GetComponent<Text>();
        AppUI.SetText(txtBaseChange, TextManager.Get(11001, TextManager.E_TYPE.TEXT));

        if (!STitle._bDebugMode)
        {
            for (int i = 0; i < SharedData.stBaseList.listBaseId.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.stBase = SharedData.stBaseList.listBaseId[i];
                _listData.Add(stData);
            }
        }

        // The same list is handed over again before notifyDataSetChanged so that getCount sees the
        // filled entries.
        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        yield return null;
    }


    public void OnDrag(BaseEventData eventData)
    {
        PointerEventData pointer_eventData = (PointerEventData)eventData;
        Vector3 vec = transform.localPosition;
        vec.x += pointer_eventData.delta.x;
        vec.y += pointer_eventData.delta.y;

        // Only a drag moving rightwards with no vertical movement dismisses the panel. For
        // example, a delta of (12, 0) starts the slide-out, while (12, 1) or (-12, 0) do nothing.
        if(pointer_eventData.delta.x > 0f)
        {
            if(pointer_eventData.delta.y == 0f)
            {
                StartCoroutine(coDisapear(pointer_eventData.delta.x, pointer_eventData.delta.y));
            }
        }
    }

    private IEnumerator coDisapear(float x, float y)
    {
        // The 0.3 second tween time matches the wait below, so the object is deactivated only
        // after it has finished sliding to x = 777.
        iTween.MoveTo(gameObject, iTween.Hash("x", 777, "time", 0.3f));

        yield return new WaitForSeconds(0.3f);

        gameObject.SetActive(false);

        yield return null;
    }

    //==================================================================================================
    public class EfficientAdapter : NUIShuttleAdapter
    {
        public class STData
        {
            public bool bChecked;
            public Defines.STBaseGrowthData stBase;
        }

        /// <summary>
        /// SetData replaces this field with the caller's list, so the empty list created here only
        /// serves until SetData is called.
        /// </summary>
        private List<STData> _listData = new List<STData>();
        /// <summary>
        /// Remembers the entry clicked last, so the next click can clear its check mark.
        /// </summary>
        private STData _stLastCellData;

        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        private void OnClickCell(RectTransform rt)
        {
            // Clearing the previous entry first makes the selection single-choice. If the same
            // cell is clicked again, its flag is first set to false and then toggled back to true,
            // so it stays checked.
            if (_stLastCellData != null)
            {
                _stLastCellData.bChecked = false;
            }

            // Walks the live cell views and redraws whichever one currently shows the previously
            // selected entry, so its character appears unchecked.
            for (int i = 0; i < _listView._rtContent.transform.childCount; i++)
            {
                var cell = _listView._rtContent.transform.GetChild(i);
                var curCell = cell.GetComponent<cell_changebase>();

                if (curCell._stData == _stLastCellData)
                {
                    curCell.AppearCharacter(curCell._stData.bChecked);
                }
            }
            var rtCell = rt.GetComponent<cell_changebase>();
            rtCell._stData.bChecked = !rtCell._stData.bChecked;
            rtCell.AppearCharacter(rtCell._stData.bChecked);
            _stLastCellData = rtCell._stData;
            // Publishes the clicked base id to the develop scene, whether the click checked the
            // entry or not.
            SDevelop._this._iSelectBase = rtCell._stData.stBase.iBaseId;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            // Six cell views are created and reused for all entries, regardless of how many bases
            // are in the list.
            return 6;
        }

        public override float getShuttleWidth()
        {
            return 100f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // Loads the cell prefab from Resources only the first time. Later calls return the
            // prototype cached through the ref parameter.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SDevelop/cell_changebase")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtCell = (RectTransform)Instantiate(rtProto);
            rtCell.name = "c" + iShuttleIdx;
            
            // The lambda captures this particular rtCell, so each reused view reports itself when
            // clicked.
            rtCell.GetComponent<Button>().onClick.AddListener(() => OnClickCell(rtCell));

            return rtCell;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            var cell = rtCell.GetComponent<cell_changebase>();
            // iPosition indexes into _listData, so it must be less than getCount().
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
}
