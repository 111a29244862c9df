/*
 * Horizontal recycling list view that lays its cells out in two rows: even pool indexes on the top
 * row, odd ones below. NotifyDataSetChanged destroys the old cells and sizes the scroll content
 * from the item count. It then creates up to getShuttleCount cells and binds each to its first
 * data position. Each frame, Update measures every cell against the content offset. A cell past a
 * limit line is released through OutShuttle and jumped one pool width to the other side, its data
 * position shifted by pool size times seek jump. Once back between the limits with a valid
 * position, it is bound again through EnterShuttle.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Mask))]
[RequireComponent(typeof(UnityEngine.UI.ScrollRect))]
[RequireComponent(typeof(UnityEngine.UI.Image))]
public class NUIListViewGallery : NUIBaseListView
{
    public bool _bRightArray;

    public override void Update()
    {
        float fContentWidth = 0.0f;
        if (_bRightArray)
        {
            // Column layout, where each pair of cells shares one x: pool 10 and width 70 give 10 *
            // 0.5 * 70 = 350, the span of five columns.
            fContentWidth = (_Adapter.getShuttleCount() * 0.5f) * _Adapter.getShuttleWidth();
        }
        else
        {
            float fHalfShuttleWidth = _Adapter.getShuttleWidth() * 0.5f;
            // Staggered layout, each cell offset by half a width: 35 + 9 * 35 = 350, the same span
            // for the same pool.
            fContentWidth = fHalfShuttleWidth + ((_Adapter.getShuttleCount() - 1) * fHalfShuttleWidth);
        }

        // 보이는 셔틀들의 갯수(현재 셔틀갯수만큼 반복문을 돌린다)
        for (int i = 0; i < _listShuttle.Count; ++i)
        {
            Shuttle stShuttle = _listShuttle[i];

            // 컨텐츠 + 자기자신 더하기
            float fDiff = _rtContent.localPosition.x + stShuttle.rtShuttle.localPosition.x;

            // The limits come from InitLimitLine, which runs at the end of NotifyDataSetChanged.
            bool bRight = fDiff >= _fLimitRight;
            bool bLeft = fDiff <= _fLimitLeft;

            if (bRight || bLeft)
            {
                if (bRight)
                {
                    // OutShuttle runs only on the first crossing. A cell still past a limit after
                    // the jump keeps jumping in later frames without being released again.
                    if (E_MOVE.NONE == stShuttle.eSide)
                    {
                        stShuttle.eSide = E_MOVE.RIGHT;
                        StartCoroutine(_Adapter.OutShuttle(stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition));
                    }

                    // Moving right shows earlier data: with pool 10 and seek jump 1, position 12
                    // becomes 2.
                    stShuttle.iPosition -= _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump(); // 현재 셔틀의 개수만큼 줄임
                    // Scaled by the cell's x scale so the jump matches the scaled spacing used in
                    // NotifyDataSetChanged.
                    float fMovePos = -fContentWidth * stShuttle.rtShuttle.localScale.x;
                    stShuttle.rtShuttle.localPosition += new Vector3(fMovePos, 0, 0);
                }
                else if (bLeft)
                {
                    if (E_MOVE.NONE == stShuttle.eSide)
                    {
                        stShuttle.eSide = E_MOVE.LEFT;
                        StartCoroutine(_Adapter.OutShuttle(stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition));
                    }

                    stShuttle.iPosition += _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
                    float fMovePos = fContentWidth * stShuttle.rtShuttle.localScale.x;
                    stShuttle.rtShuttle.localPosition += new Vector3(fMovePos, 0, 0);
                }
            }
            else
            {
                // A cell whose position is below 0 or at or past getCount stays released, so the
                // ends of the list show nothing there.
                if (E_MOVE.NONE != stShuttle.eSide && 0 <= stShuttle.iPosition && stShuttle.iPosition < _Adapter.getCount())
                {
                    stShuttle.eSide = E_MOVE.NONE;
                    StartCoroutine(_Adapter.EnterShuttle(stShuttle.rtShuttle, stShuttle.iIdx, stShuttle.iPosition));
                }
            }
        }
    }

    protected override void Clear()
    {
        for (int i = 0; i < _listShuttle.Count; ++i)
        {
            Shuttle stShuttle = _listShuttle[i];
            // Destroyed immediately so that old cells are gone before new ones are created later
            // in the same call.
            GameObject.DestroyImmediate(stShuttle.rtShuttle.gameObject);
        }
        _listShuttle.Clear();
    }

    public override void NotifyDataSetChanged(bool bRefresh = true)
    {
        Clear();

        RectTransform rtScrollViewSize = GetComponent<RectTransform>();
        float fScrollViewWidthSize = rtScrollViewSize.sizeDelta.x;

        RectTransform rtProto = null;
        RectTransform rtView = _Adapter.getPrefab(ref rtProto);

        float fShuttleWidthSize = _Adapter.getShuttleWidth();
        float fPrototypeWidthSize = _Adapter.getShuttleWidth() * rtView.localScale.x;
        float fPrototypeHeightSize = rtView.rect.height * rtView.localScale.y;

        int iPositionMAX = _Adapter.getShuttleCount();
        // Seek steps, rounded up: 25 items with seek jump 2 give ceil(12.5) = 13.
        int iSeekIdxMAX = (int)Mathf.Ceil(((float)_Adapter.getCount() / _Adapter.getShuttleSeekJump()));

        float fHalfShuttleWidth = fPrototypeWidthSize * 0.5f;
        float fContentWidthSize = 0.0f;
        int iRemainInt = iSeekIdxMAX % 2 != 0 ? 1 : 0;
        // Half the steps, rounded up, is the column count: 13 steps give 7 columns.
        int iSeekHalfMAXSize = (iSeekIdxMAX / 2) + iRemainInt;

        if (_bRightArray)
        {
            // The anchors set below stretch horizontally, so sizeDelta is added to the parent's
            // width; that is why the view width is subtracted. For example, 7 * 70 - 400 = 90.
            fContentWidthSize = (iSeekHalfMAXSize * fPrototypeWidthSize) - fScrollViewWidthSize;
        }
        else
        {
            // Staggered span: 70 + 12 * 35 = 490 for 13 steps, the same as 7 full columns.
            fContentWidthSize = fPrototypeWidthSize + ((iSeekIdxMAX - 1) * fHalfShuttleWidth) - fScrollViewWidthSize;
        }

        _rtContent.sizeDelta = new Vector2(fContentWidthSize, _rtContent.sizeDelta.y);
        _rtContent.anchorMin = new Vector2(0.0f, 1.0f);
        _rtContent.anchorMax = new Vector2(1.0f, 1.0f);
        _rtContent.pivot = new Vector2(0.0f, 0.0f);

        Vector2 vAnchorPosition = _rtContent.anchoredPosition;
        vAnchorPosition.x = (0);
        vAnchorPosition.y = _rtContent.anchoredPosition.y;
        // Resets x to 0 so the list starts at its left end, keeping the current y.
        _rtContent.anchoredPosition = vAnchorPosition;

        bool bScroll = true;
        // The ratio is 1 / x scale. At scale 1, scrolling turns off only with zero columns; at
        // scale 0.5, it turns off with fewer than two.
        if (iSeekHalfMAXSize < Mathf.Ceil(fShuttleWidthSize / fPrototypeWidthSize))
            bScroll = false;

        var sr = GetComponent<UnityEngine.UI.ScrollRect>();
        sr.enabled = bScroll;
        sr.StopMovement();

        Vector2 vecPivot = new Vector2(0, 1); // left top
        // Never creates more cells than steps: 13 steps with pool 10 give 10 cells, 4 steps give
        // 4.
        int iCreateCount = Mathf.Min(iPositionMAX, iSeekIdxMAX);
        for (int i = 0; i < iCreateCount; ++i)
        {
            rtView = _Adapter.getShuttleView(ref rtProto, i);
            rtView.pivot = vecPivot;
            rtView.SetParent(_rtContent, false);

            float fY = 0.0f;
            if(i%2 == 1)
            {
                // Odd indexes sit one scaled cell height plus getValueEx below the top row.
                fY = -(fPrototypeHeightSize + _Adapter.getValueEx());
            }
            if (_bRightArray)
            {
                // Column layout: indexes 4 and 5 both sit at x = 2 * 70 = 140.
                rtView.localPosition = new Vector3((i/2) * fPrototypeWidthSize, fY);
            }
            else
            {
                // Staggered layout: index 0 at x 0, index 1 at 35, index 2 at 70.
                rtView.localPosition = new Vector3(fHalfShuttleWidth + ((i-1) * fHalfShuttleWidth), fY);
            }

            Shuttle stShuttle = new Shuttle();
            stShuttle.rtShuttle = rtView;
            stShuttle.iIdx = i;
            // A cell's first data position is its pool index times the seek jump; Update later
            // shifts it.
            stShuttle.iPosition = stShuttle.iIdx * _Adapter.getShuttleSeekJump();
            _listShuttle.Add(stShuttle);

            if (bRefresh)
            {
                StartCoroutine(_Adapter.EnterShuttle(rtView, stShuttle.iIdx, stShuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
            else
            {
                StartCoroutine(_Adapter.EnterShuttle(rtView, stShuttle.iIdx, stShuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
        }

        InitLimitLine();

        // Runs after all cells are created, though their EnterShuttle coroutines may still be
        // pending.
        _Adapter.OnCompleteDataSetChanged();
    }
}
