/*
 * Runs the same pooled vertical list without drag handling. Update wraps rows that pass the limit
 * lines and then reports the content position through RememberLastContentsPos, and
 * NotifyDataSetChanged rebuilds the pool. When a rebuild keeps the old position, the saved
 * anchored position is clamped so the list can't rest past its last row after the data shrinks.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
public class NUIListViewVertical : NUIBaseListView
{
    // Update is called once per frame
	public override void Update () 
	{		
		int iLength = _listShuttle.Count;
		
		for (int i=0; i < iLength; i++)
		{
			Shuttle shuttle = _listShuttle[i];
			
			// A row's offset in the viewport. Rows at or above _fLimitTop wrap to the bottom, and
			// rows at or below _fLimitBottom wrap to the top.
			float fCurrent = _rtContent.localPosition.y + shuttle.rtShuttle.localPosition.y;

			bool bTop = (fCurrent >= _fLimitTop)? true: false;
			bool bBottom = (fCurrent <= _fLimitBottom)? true: false;
			
			if (bTop || bBottom)
			{
				if (bTop)
				{
					if (shuttle.eSide == E_MOVE.NONE)
					{
						shuttle.eSide = E_MOVE.DOWN;
						StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
					}

					// Example: 6 rows, jump 1 and width 100 send a row at position 2 to position
					// 8, placed 600 units lower.
					shuttle.iPosition += _Adapter.getShuttleCount() * _Adapter.getShuttleSeekJump();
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
					// This runs only for positions inside 0..getCount()-1, so rows wrapped past
					// the data's ends stay out.
					shuttle.eSide = E_MOVE.NONE;
					StartCoroutine(_Adapter.EnterShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
				}
				
			}
		}

        // ContentsPos
        RememberLastContentsPos(_rtContent.localPosition.x, _rtContent.localPosition.y);
	}

    protected override void Clear()
    {
        int iLength = _listShuttle.Count;

        for (int i = 0; i < iLength; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            // DestroyImmediate makes sure the old rows are gone before new ones are made in the
            // same call.
            Object.DestroyImmediate(shuttle.rtShuttle.gameObject);
        }

        _listShuttle.Clear();
    }	

	public override void NotifyDataSetChanged(bool bUpdatePos = true)
	{
		// 보드를 날리고
		Clear();
		
		// The anchored position is saved before the layout reset below zeroes it, and it is put
		// back only when bUpdatePos is false.
		Vector3 vMoveDelta = _rtContent.anchoredPosition;

		// 새로 갱신을 시도한다.
		
		// 셔틀을 몇개나 만들어야 하나?
		// 아이템의 총 갯수
		// 몇개나 만들지는 Content 의 높이로 계산함.
        RectTransform shuttleParent = null;
        RectTransform shuttle = _Adapter.getPrefab(ref shuttleParent);

		float fRawItemWidth = _Adapter.getShuttleWidth();
        float fShuttleWidth = fRawItemWidth * shuttle.localScale.y;
        int iShuttleCount = _Adapter.getShuttleCount();
        // Example: 25 items with jump 2 need 13 rows, so the content is 13 row heights tall even
        // if the pool holds fewer.
        int iCreateShuttle = (int)Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
		int iNumShuttle = Mathf.Min(iShuttleCount, iCreateShuttle);
		float fShuttleHeight = fShuttleWidth * iCreateShuttle;
		
		_rtContent.sizeDelta = new Vector2(_rtContent.sizeDelta.x, -fShuttleHeight);
		_rtContent.anchorMin = new Vector2(0f, 1f);
		_rtContent.anchorMax = Vector2.one;
		_rtContent.pivot = new Vector2(0.5f, 0f);
		_rtContent.anchoredPosition = new Vector2(_rtContent.anchoredPosition.x, 0f);

		// Check the scroll is activable
        RectTransform rect = GetComponent<RectTransform> ();

		// Scrolling stays on only if the rows built can fill the viewport height: a 500-high view
		// with 100-high rows needs at least 5.
		bool bActiveScroll = true;
		// scrollberable
        if (iNumShuttle < Mathf.Ceil(rect.rect.height / fShuttleWidth))
        {
			bActiveScroll = false;
		}
		
		// Uses the stored _scrollRect instead of looking the component up.
		ScrollRect scroll = _scrollRect;
		scroll.enabled = bActiveScroll;
		scroll.StopMovement();

        Vector2 pivot = new Vector2(0.5f, 1f);
		for (int i=0; i < iNumShuttle; i++)
		{
			Shuttle _shuttle = new Shuttle();
			_shuttle.eSide = E_MOVE.NONE;
			_shuttle.iIdx = i;
            _shuttle.iPosition = _shuttle.iIdx * _Adapter.getShuttleSeekJump();
			
			shuttle = _Adapter.getShuttleView(ref shuttleParent, _shuttle.iIdx);
			shuttle.pivot = pivot;
			shuttle.SetParent(_rtContent, false);

			Vector3 pos = shuttle.localPosition;
			pos.x = 0f;
			pos.y = -(fShuttleWidth * i);
			pos.z = 0f;
			shuttle.localPosition = pos;
			
			_shuttle.rtShuttle = shuttle;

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
		
		InitLimitLine();
		if (!bUpdatePos)
		{
            // 끝부분 때문인데
            float sizeY = Mathf.Abs(_rtContent.sizeDelta.y);
            float rectY = Mathf.Abs(rect.sizeDelta.y);
            if (sizeY > rectY)
            {
                // The furthest scroll for the rebuilt content is its height minus the viewport's.
                // Example: content 1300 and viewport 500 give 800, so a saved y of 950 is pulled
                // back to 800. When the content is no taller than the viewport, the saved value is
                // restored unchanged.
                float rightMove = -_rtContent.sizeDelta.y - rect.sizeDelta.y;
                if (rightMove < vMoveDelta.y)
                {
                    vMoveDelta.y = rightMove;
                }
            }
			_rtContent.anchoredPosition = vMoveDelta;
		}
		// The adapter is notified last, once layout and position are final.
		_Adapter.OnCompleteDataSetChanged();
	}
}
