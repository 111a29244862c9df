/*
 * Horizontal recycling list. NotifyDataSetChanged lays out up to the adapter's shuttle count of
 * cells side by side in the content. Each frame, Update moves any cell that has scrolled past a
 * limit to the opposite end and changes the data position it shows. A leaving cell triggers the
 * adapter's OutShuttle once, and it gets EnterShuttle when it is back inside with a position
 * within the data count, so cells beyond the data stay unfilled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(ScrollRect))]
public class NUIListViewHorizon : NUIBaseListView
{
    public override void Update()
    {
        foreach (Shuttle scrollShuttle in _listShuttle)
        {
            // The cell's x relative to the content's parent, compared with the limits from
            // InitLimitLine.
            float fPosX = _rtContent.localPosition.x + scrollShuttle.rtShuttle.localPosition.x;
            bool bTopLimit = fPosX >= _fLimitRight ? true : false;
            bool bLowLimit = fPosX <= _fLimitLeft ? true : false;

            // A cell past an edge jumps by count × width to the opposite end, and its data index
            // shifts by count × jump. With 5 cells 100 wide, it moves 500 units.
            if (bTopLimit || bLowLimit)
            {
                if (bTopLimit)
                {
                    // OutShuttle fires only on the first crossing. While eSide stays set, further
                    // wraps just shift the position.
                    if (E_MOVE.NONE == scrollShuttle.eSide)
                    {
                        scrollShuttle.eSide = E_MOVE.RIGHT;
                        StartCoroutine(_Adapter.OutShuttle(scrollShuttle.rtShuttle, scrollShuttle.iIdx, scrollShuttle.iPosition));
                    }
                                        
                    scrollShuttle.iPosition -= _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
                    float fPosEyr = -_Adapter.getShuttleWidth() * scrollShuttle.rtShuttle.localScale.x * _Adapter.getShuttleCount();

                    scrollShuttle.rtShuttle.localPosition += new Vector3(fPosEyr, 0, 0);
                }
                else if (bLowLimit)
                {
                    if (E_MOVE.NONE == scrollShuttle.eSide)
                    {
                        scrollShuttle.eSide = E_MOVE.LEFT;
                        StartCoroutine(_Adapter.OutShuttle(scrollShuttle.rtShuttle, scrollShuttle.iIdx, scrollShuttle.iPosition));
                    }                    
                    scrollShuttle.iPosition += _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
                    float fPosEyr = _Adapter.getShuttleWidth() * scrollShuttle.rtShuttle.localScale.x * _Adapter.getShuttleCount();

                    scrollShuttle.rtShuttle.localPosition += new Vector3(fPosEyr, 0, 0);
                }
            }
            else
            {
                if (E_MOVE.NONE != scrollShuttle.eSide)
                {
                    // Positions below 0, or at or past getCount, stay unfilled until scrolling
                    // brings them back into range.
                    if ((0 <= scrollShuttle.iPosition) && (scrollShuttle.iPosition < _Adapter.getCount()))
                    {
                        scrollShuttle.eSide = E_MOVE.NONE;
                        StartCoroutine(_Adapter.EnterShuttle(scrollShuttle.rtShuttle, scrollShuttle.iIdx, scrollShuttle.iPosition));
                    }
                }
            }
        }
    }
    protected override void Clear()
    {
        foreach (Shuttle shuttle in _listShuttle)
        {
           DestroyImmediate(shuttle.rtShuttle.gameObject);
        }
        _listShuttle.Clear();
    }

    public override void NotifyDataSetChanged(bool bRefresh=true)
    {
        // Rebuilds every cell from scratch, destroying the old ones first.
        Clear();

        float fWidth = gameObject.GetComponent<RectTransform>().sizeDelta.x;
        
        RectTransform rtConvertView = null;
        RectTransform rtCell = _Adapter.getPrefab(ref rtConvertView);

        float fBoxWidth = _Adapter.getShuttleWidth();
        float fItemWidth = _Adapter.getShuttleWidth() * rtCell.localScale.x;
        int iShuttleCount= _Adapter.getShuttleCount();
        // 로우 나눴을떄 필요한 칸의 갯수
        int iCount = (int)Mathf.Ceil(((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump()));
        int iBoxCount = Mathf.Min(iShuttleCount, iCount );    // NUIShuttleAdapter. 의 개수와 동일해야함. 아닐시 생성버그 있음

        // Content width is columns × item width minus the list width, for example 6 × 100 − 300 =
        // 300. With the anchors set below stretching across the parent, sizeDelta.x is added to
        // the parent's width.
        float fVirtualWidth = fItemWidth * iCount - fWidth;
        Debug.LogYellow(fVirtualWidth + " "+ fItemWidth + "   " + iCount);

        _rtContent.sizeDelta = new Vector2(fVirtualWidth, _rtContent.sizeDelta.y);   // 리스트 사이즈 지정
        _rtContent.anchorMin = new Vector2(0.0f, 1.0f);
        _rtContent.anchorMax = new Vector2(1.0f, 1.0f);
        _rtContent.pivot = new Vector2(0.0f, 0.0f);

        bool bScrollAble = true;

        // fBoxWidth / fItemWidth equals 1 / the cell's x scale. At scale 0.5 the list scrolls only
        // with 2 or more cells, and at scale 1 only with at least one.
        if (iBoxCount < Mathf.Ceil(fBoxWidth / fItemWidth))
        {
            bScrollAble = false;
        }
            
        ScrollRect scrollRect = GetComponent<ScrollRect>();
        scrollRect.enabled = bScrollAble;
        // Stops leftover inertia from the previous layout.
        scrollRect.StopMovement();
                        
        Vector2 v2Pivot = new Vector2(0, 1);
        for (int i = 0; i < iBoxCount; i++)
        {
            rtCell = _Adapter.getShuttleView(ref rtConvertView, i);
            rtCell.pivot = v2Pivot;
            rtCell.SetParent(_rtContent, false);
            // Cells go left to right from x 0 with a top-left pivot. Cell i shows data position i
            // × seek jump, for example 0, 4, 8 with jump 4.
            rtCell.localPosition = new Vector3(fItemWidth * i, 0, 0);

            Shuttle shuttle = new Shuttle();
            shuttle.rtShuttle = rtCell;
            shuttle.iIdx = i;
            shuttle.iPosition = shuttle.iIdx * _Adapter.getShuttleSeekJump();
            _listShuttle.Add(shuttle);

            if (true == bRefresh)
            {
                StartCoroutine(_Adapter.EnterShuttle(rtCell, shuttle.iIdx, shuttle.iIdx * _Adapter.getShuttleSeekJump()));    
            }
            else
            {
                StartCoroutine(_Adapter.EnterShuttle(rtCell, shuttle.iIdx, shuttle.iIdx * _Adapter.getShuttleSeekJump()));               
            }            
        }

        // The limits are taken after the content is resized, from its current position.
        InitLimitLine();
        _Adapter.OnCompleteDataSetChanged();
    }
}
