/*
 * Runs a vertical list that keeps a small pool of row views and reuses them as the content
 * scrolls, and also lets a sideways drag float a copy of a row's icon under the pointer.
 * NotifyDataSetChanged destroys the pool via Clear, sizes the content for all items, lays out up
 * to getShuttleCount rows and has the adapter fill each one. Update then tests every row against
 * _fLimitTop and _fLimitBottom each frame, moves rows that leave the band a full pool length to
 * the other end, and calls OutShuttle and EnterShuttle on the adapter. OnBeginDrag picks the axis
 * from the first pointer delta, OnDrag moves the icon it made, and OnEndDrag removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Mask), typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
public class NUIListViewItem : NUIBaseListView
{
    // Data Operation
    private bool _bVertical;
    /// <summary>
    /// Icon made in OnBeginDrag for a sideways drag and parented to the nearest Canvas; it is
    /// destroyed by OnEndDrag or by the next OnBeginDrag.
    /// </summary>
    [HideInInspector]
    public GameObject _DraggingIcon;
    
    /// <summary>
    /// Rect used to turn pointer screen points into world points; it starts as this list and then
    /// follows whatever rect the pointer is over.
    /// </summary>
    private RectTransform _DraggingPlane;
    
    
    // Update is called once per frame
    public override void Update()
    {        
        int iLength = _listShuttle.Count;
        
        for (int i=0; i < iLength; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            
            // A row's y as seen from the viewport, which is the content offset plus the row
            // offset. Example: content at 250 and a row at -200 give 50, which is then tested
            // against both limit lines.
            float fCurrent = _rtContent.localPosition.y + shuttle.rtShuttle.localPosition.y;
            
            bool bTop = (fCurrent >= _fLimitTop)? true: false;
            bool bBottom = (fCurrent <= _fLimitBottom)? true: false;
            
            if (bTop || bBottom)
            {
                if (bTop)
                {
                    // OutShuttle runs only on the first frame a row leaves. eSide stays DOWN while
                    // the row wraps, so later jumps of the same row don't repeat the call.
                    if (shuttle.eSide == E_MOVE.NONE)
                    {
                        shuttle.eSide = E_MOVE.DOWN;
                        StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                    }

                    // A row leaving past the top is moved a full pool length down and now stands
                    // for the item shuttle-count times seek-jump positions later. Example: 6 rows,
                    // jump 1, row at position 2 becomes position 8.
                    shuttle.iPosition += _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
                    // Length of one full pool, negative so the row moves below the others.
                    // Example: width 100, scale 1 and 6 rows give -600.
                    float fPos = -_Adapter.getShuttleWidth() * shuttle.rtShuttle.localScale.y * _Adapter.getShuttleCount();
                    shuttle.rtShuttle.localPosition += new Vector3(0f, fPos, 0f);
                }
                else if (bBottom)
                {
                    if (shuttle.eSide == E_MOVE.NONE)
                    {
                        shuttle.eSide = E_MOVE.UP;
                        StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                    }

                    // Mirror of the top case: the row jumps up a pool length and now stands for an
                    // earlier item, which can go below 0.
                    shuttle.iPosition -= _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
                    float fPos = _Adapter.getShuttleWidth() * shuttle.rtShuttle.localScale.y * _Adapter.getShuttleCount();
                    shuttle.rtShuttle.localPosition += new Vector3(0f, fPos, 0f);
                }
            }
            else
            {
                // 해당 셔틀의 경우 들어옴의 체크를 수행한다.
                if (shuttle.eSide != E_MOVE.NONE &&
                    0 <= shuttle.iPosition && shuttle.iPosition < _Adapter.getCount())
                {
                    // A row comes back in only when its position lies in 0..getCount()-1. Rows
                    // wrapped past either end of the data keep their side flag, so no EnterShuttle
                    // runs for them.
                    shuttle.eSide = E_MOVE.NONE;
                    StartCoroutine(_Adapter.EnterShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                }

            }
        }
    }

    public void OnBeginDrag(BaseEventData eventData)
    {
        PointerEventData data = (PointerEventData)eventData;

        // The first movement of the drag decides how the whole drag is handled: whichever axis
        // moved more wins, and a tie counts as vertical.
        float fDirX = Mathf.Abs(data.delta.x);
        float fDirY = Mathf.Abs(data.delta.y);

        ScrollRect scrollRect = GetComponent<ScrollRect>();

        if (fDirX > fDirY)
        {
            _bVertical = false;
            // Vertical scrolling is switched off for a sideways drag so the list stays still while
            // the icon moves; the else branch turns it back on.
            scrollRect.vertical = false;
            int cnt = _rtContent.childCount;
            for (int i = 0; i < cnt;++i )
            {
                NUIItemButton bt = _rtContent.GetChild(i).GetComponent<NUIItemButton>();
                // Loop runs over every child of the content, and each child with a transform
                // creates its own drag icon in place of the one before; the field holds the last.
                if (bt.GetThisTransform() != null)
                {
                    // The Canvas is searched for upward from this list. Without one, the method
                    // logs and returns and the drag has no icon.
                    Canvas canvas = DragMe.FindInParents<Canvas>(this.gameObject);
                    if (canvas == null)
                    {
                        Debug.LogError("canvas was null");
                        return;
                    }

                    // An icon left over from an earlier drag is destroyed first, so only one
                    // exists at a time.
                    if (null != _DraggingIcon)
                        Destroy(_DraggingIcon);
                    _DraggingIcon = new GameObject("frameicon");

                    _DraggingIcon.transform.SetParent(canvas.transform, false);
                    _DraggingIcon.transform.SetAsLastSibling();

                    var image = _DraggingIcon.AddComponent<Image>();
                    var group = _DraggingIcon.AddComponent<CanvasGroup>();
                    // The icon must not block raycasts, or pointerEnter in SetDraggedPosition
                    // would report the icon instead of what lies under it.
                    group.blocksRaycasts = false;

                    // The sprite comes from the row button's base icon, and SetNativeSize gives
                    // the icon that sprite's own pixel size.
                    image.sprite = bt.getBaseIcon().GetComponent<Image>().sprite;
                    image.SetNativeSize();

                    _DraggingPlane = this.transform as RectTransform;

                    // Places the icon at the pointer at once instead of waiting for the first
                    // OnDrag.
                    SetDraggedPosition(data);
                }
            }
        }
        else
        {
            scrollRect.vertical = true;
            _bVertical = true;
        }
    }

    public void OnDrag(BaseEventData eventData)
    {
        PointerEventData data = (PointerEventData)eventData;        
        SetDraggedPosition(data);
    }
    private void SetDraggedPosition(PointerEventData pt)
    {
        // For a drag judged vertical in OnBeginDrag this does nothing, so the ScrollRect alone
        // moves the list.
        if (!_bVertical)
        {
            if (pt.pointerEnter != null && pt.pointerEnter.transform as RectTransform != null)
                _DraggingPlane = pt.pointerEnter.transform as RectTransform;

            if (null == _DraggingIcon)
                return;

            var rt = _DraggingIcon.GetComponent<RectTransform>();
            Vector3 globalMousePos;

            // Returns false when the point can't be projected onto the plane; the icon then keeps
            // its last position.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_DraggingPlane, pt.position, pt.pressEventCamera, out globalMousePos))
            {
                rt.position = globalMousePos;
            }
        }
    }
    
    public void OnEndDrag(BaseEventData eventData)
    {        
        // Only the icon is removed; the axis flag and the ScrollRect's vertical setting keep the
        // values OnBeginDrag gave them.
        if (null != _DraggingIcon)
            Destroy(_DraggingIcon);
    }

    
    protected override void Clear()
    {
        int iLength = _listShuttle.Count;
        
        for (int i=0; i < iLength; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            // DestroyImmediate removes the rows at once, so NotifyDataSetChanged can build the new
            // pool within the same frame.
            Object.DestroyImmediate(shuttle.rtShuttle.gameObject);
        }
        
        _listShuttle.Clear();
    }
    
    public override void NotifyDataSetChanged(bool bUpdatePos = true)
    {
        // 보드를 날리고
        Debug.Log("NotifyDataSetChanged " + bUpdatePos);
        Clear();
        
        // 새로 갱신을 시도한다.
        
        // 셔틀을 몇개나 만들어야 하나?
        // 아이템의 총 갯수
        // 몇개나 만들지는 Content 의 높이로 계산함.
        Vector3 prePos = _rtContent.position;

        RectTransform shuttleParent = null;
        // The prefab is read here only for its scale; the rows themselves come from getShuttleView
        // below.
        RectTransform shuttle = _Adapter.getPrefab(ref shuttleParent);
        
        float fRawItemWidth = _Adapter.getShuttleWidth();
        float fShuttleWidth = fRawItemWidth * shuttle.localScale.y;
        int iShuttleCount = _Adapter.getShuttleCount();
        // Rows needed to cover the data, each standing for getShuttleSeekJump items. Example: 25
        // items with jump 2 give ceil(12.5) = 13; with a pool of 6 only 6 rows are built, but the
        // content is 13 row heights tall.
        int iCreateShuttle = (int) Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
        int iNumShuttle = Mathf.Min(iShuttleCount, iCreateShuttle);
        float fShuttleHeight = fShuttleWidth * iCreateShuttle;

        // The content is anchored to the top edge with its pivot at the bottom, and its
        // anchoredPosition is reset to 0, which scrolls back to the start before the rows are
        // placed.
        _rtContent.sizeDelta = new Vector2(_rtContent.sizeDelta.x, -fShuttleHeight);
        _rtContent.anchorMin = new Vector2(0f, 1f);
        _rtContent.anchorMax = Vector2.one;
        _rtContent.pivot = new Vector2(0.5f, 0f);
        _rtContent.anchoredPosition = new Vector2(_rtContent.anchoredPosition.x, 0f);

        // Scrolling is turned off when the rows can't fill the viewport. Example: a 500-high
        // viewport with 100-high rows needs 5, so with 4 rows the ScrollRect is disabled.
        bool bActiveScroll = true;
        // scrollberable
        if (iNumShuttle < Mathf.Ceil(GetComponent<RectTransform>().rect.height / fShuttleWidth))
        {
            bActiveScroll = false;
        }
        
        ScrollRect scroll = GetComponent<ScrollRect>();
        scroll.enabled = bActiveScroll;
        // StopMovement drops leftover inertia so the old velocity doesn't carry into the rebuilt
        // list.
        scroll.StopMovement();

        Vector2 pivot = new Vector2(0.5f, 1f);

        for (int i=0; i < iNumShuttle; i++)
        {
            shuttle = _Adapter.getShuttleView(ref shuttleParent, i);
            shuttle.pivot = pivot;
            shuttle.SetParent(_rtContent, false);

            Vector3 pos = shuttle.localPosition;
            pos.x = 0f;
            // Rows with a top pivot are stacked downward one height apart: 0, -100 and -200 for
            // rows 100 high.
            pos.y = -(fShuttleWidth * i);
            pos.z = 0f;
            shuttle.localPosition = pos;
            
            Shuttle _shuttle = new Shuttle();
            _shuttle.rtShuttle = shuttle;
            _shuttle.iIdx = i;
            // Row i starts at item i times the jump, the same value passed to EnterShuttle below.
            _shuttle.iPosition = _shuttle.iIdx * _Adapter.getShuttleSeekJump();
            
            _listShuttle.Add(_shuttle);

            if (bUpdatePos)
            {
                StartCoroutine(_Adapter.EnterShuttle(shuttle, _shuttle.iIdx, _shuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
            else
            {
                StartCoroutine(_Adapter.EnterShuttle(shuttle, _shuttle.iIdx, _shuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
        }
        
        // The limit lines are reset once the rows exist and before the next Update tests them.
        InitLimitLine();

        if (!bUpdatePos)
        {
            // With bUpdatePos false, the content goes back to the world position saved before the
            // rebuild, so the scroll stays where the user left it.
            _rtContent.position = prePos;
        }
        // The adapter is told only after the rows, limits and position are all set.
        _Adapter.OnCompleteDataSetChanged();
    }
}
