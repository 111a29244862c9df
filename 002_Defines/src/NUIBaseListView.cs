/*
 * Base for scroll lists that recycle a fixed set of cell objects (shuttles) filled by an adapter.
 * Awake caches the ScrollRect, its content, this list's rect and the content's starting position.
 * The move methods use that position as their origin, and InitLimitLine uses the content's
 * position to place the wrap limits that subclasses test in Update. Scrollbars are shown only
 * while the content is bigger than the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NUIBaseListView : MonoBehaviour
{
    protected enum E_MOVE
    {
        NONE,
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }

    /// <summary>
    /// One recycled cell. iIdx is its slot, iPosition is the data position it shows, and eSide is
    /// the edge it left through, which is NONE while the cell is visible and filled.
    /// </summary>
    protected class Shuttle
    {
        public int iIdx;
        public int iPosition;
        public E_MOVE eSide;
        public RectTransform rtShuttle;
    }

    /// <summary>
    /// Edges past which a cell counts as out of view, in the content parent's local space, set by
    /// InitLimitLine.
    /// </summary>
    protected float _fLimitTop;
    protected float _fLimitBottom;
    protected float _fLimitRight;
    protected float _fLimitLeft;

    public NUIShuttleAdapter _Adapter;
    [HideInInspector]
    public RectTransform _rtContent;    
    public ScrollRect _scrollRect;
    public Scrollbar _scrollBar;
    protected List<Shuttle> _listShuttle;
    protected Vector3 _v3ContentDefault;

    protected int _iNumber = 0;

    protected Rect _rect;

    protected Vector2 _v2LastContentsPos;   

    public virtual void Destroy()
    {
    }
        
    protected virtual void Awake()
    {
        _listShuttle = new List<Shuttle>();        
        _scrollRect = gameObject.GetComponent<ScrollRect>();
        _rtContent = _scrollRect.content;
        _rect = gameObject.GetComponent<RectTransform>().rect;
        _v3ContentDefault = _rtContent.position;
    }

    public virtual void SetAdapter(NUIShuttleAdapter adapter)
    {
        _Adapter = adapter;
    }

    public virtual void Update()
    {
    }

    protected virtual void RememberLastContentsPos(float x = float.NaN, float y = float.NaN)
    {
        // The NaN defaults mark an axis that has no remembered position.
        _v2LastContentsPos.x = x;
        _v2LastContentsPos.y = y;
    }

    public virtual Vector2 GetLastContentsPos()
    {
        return _v2LastContentsPos;
    }

    /// <summary>
    /// The limits are the content's current local position widened by one shuttle width on the top
    /// and left, and by the list's size on the bottom and right. For example, content x 0, width
    /// 100 and a list 300 wide give left -100 and right 300. With no adapter, the limits keep their
    /// previous values.
    /// </summary>
    protected virtual void InitLimitLine()
    {
        if (null == _Adapter)
        {
            return;
        }

        _fLimitTop = _rtContent.localPosition.y + _Adapter.getShuttleWidth();
        _fLimitBottom = _rtContent.localPosition.y - _rect.height;
        _fLimitLeft = _rtContent.localPosition.x - _Adapter.getShuttleWidth();
        _fLimitRight = _rtContent.localPosition.x + _rect.width;       
    }

    protected virtual void Clear()
    {
        foreach (Shuttle shuttle in _listShuttle)
        {
            DestroyImmediate(shuttle.rtShuttle.gameObject);
        }
        _listShuttle.Clear();
    }
    	
	public virtual void MoveToVertical(int iCell)
	{
        Debug.Log("MoveToVertical");

        _iNumber = iCell;

        // The target y is the default content y plus iCell shuttle widths, for example 0 + 100 × 3
        // = 300. It is clamped to fBottom only when fBottom is not negative. The positions here
        // are world positions, unlike in ScrollToVertical.
        float fIndex = _v3ContentDefault.y + (_Adapter.getShuttleWidth() * iCell);
        float fBottom = _v3ContentDefault.y - (_rtContent.rect.height + _rect.height);

        if (fIndex > fBottom && fBottom >= 0)
        {
            fIndex = fBottom;
        }

		Vector3 v3Pos = _rtContent.position;
        v3Pos.y = fIndex;
        _rtContent.position = v3Pos;
	}

    public virtual void MoveToHorizon(int iCell)
    {
        Debug.Log("MoveToHorizon");

        float fBottom = _v3ContentDefault.x - (_rtContent.rect.width + _rect.width);
        float fIndex = _v3ContentDefault.x + (_Adapter.getShuttleWidth() * iCell);

        if (fIndex > fBottom && fBottom >= 0)
        {
            fIndex = fBottom;
        }

        Vector3 v3Pos = _rtContent.position;
        v3Pos.x = fIndex;
        _rtContent.position = v3Pos;
        InitScrollBar();
    }

    public virtual bool ScrollToVertical(float fMove)
    {
        // Moves the content's anchored y by fMove, refreshes scrollbar visibility, and returns
        // whether the move was clamped to the bottom limit.
        bool bMin = false;

        Vector2 v2pos = _rtContent.anchoredPosition;
        float fBottom = -(_rtContent.rect.height + _rect.height);
        float fIndex = (float)(v2pos.y + fMove);
        if (fIndex > fBottom && fBottom >= 0)
        {
            fIndex = fBottom;
            bMin = true;
        }

        v2pos.y = fIndex;
        _rtContent.anchoredPosition = v2pos;

        InitScrollBar();

        return bMin;
    }
    public void InitScrollBar()
    {
        if (null != _scrollRect.verticalScrollbar)
        {
            _scrollRect.verticalScrollbar.gameObject.SetActive(IsScrollAbleVertical());
        }
        if (null != _scrollRect.horizontalScrollbar)
        {
            _scrollRect.horizontalScrollbar.gameObject.SetActive(IsScrollAbleHorizon());
        }
    }
    public virtual void NotifyDataSetChanged(bool bUpdatePos=true)
    {
        Debug.Log("NotifyDataSetChanged " + bUpdatePos);
    }

    public virtual bool IsScrollAbleVertical()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        // Compares absolute sizeDelta values, which with stretched anchors are size differences to
        // the parent rather than full sizes. For example, a list of 300 against content of 900
        // returns true.
        if (Mathf.Abs(rectTransform.sizeDelta.y) < Mathf.Abs(_rtContent.sizeDelta.y))
        {
            return true;
        }
        return false;
    }

    public virtual bool IsScrollAbleHorizon()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        if (Mathf.Abs(rectTransform.sizeDelta.x) < Mathf.Abs(_rtContent.sizeDelta.x))
        {
            return true;
        }
        return false;
    }
}
