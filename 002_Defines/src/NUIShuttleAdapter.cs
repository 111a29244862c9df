/*
 * Base adapter for a list view whose overrides supply counts, prefabs, views, sizes, angles and
 * enter/out coroutines; these defaults return zero, null, or one for the seek jump. SetScrollView
 * links adapter and view both ways, and notifyDataSetChanged forwards to that view, so
 * SetScrollView must come first.
 */
using UnityEngine;
using System.Collections;

public class NUIShuttleAdapter
{
    protected NUIBaseListView _listView;

    public NUIShuttleAdapter()
    {
    }

    public virtual void SetScrollView(NUIBaseListView scrollView)
    {
        _listView = scrollView;
        // Registers this adapter with the view so the view can call back into it.
        _listView.SetAdapter(this);
    }
    public virtual NUIBaseListView GetScrollView()
    {
        return _listView;
    }


    public virtual int getCount()
    {
        return 0;
    }


    public virtual int getShuttleCount()
    {
        return 0;
    }

    public virtual int getShuttleSeekJump()
    {
        return 1;
    }

    /// <summary>
    /// rtProto is passed by ref, so an override can replace the caller's prototype reference.
    /// </summary>
    public virtual RectTransform getPrefab(ref RectTransform rtProto)
    {
        return null;
    }

    public virtual RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
    {
        return null;
    }

    /// <summary>
    /// The default coroutine yields one frame and ends without changing rtCell.
    /// </summary>
    public virtual IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
    {
        yield return null;
    }

    public virtual IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
    {
        yield return null;
    }

    public virtual float getShuttleWidth()
    {
        return 0.0f;
    }
    
    public virtual float getHorizonWidth()
    {
        return 0.0f;
    }

    public virtual float getValueEx()
    {
        return 0.0f;
    }

    public virtual float getShuttleAngle()
    {
        return 0.0f;
    }

    public virtual void OnGetNumber(int iNumber)
    {
    }
    public virtual void notifyDataSetChanged(bool bUpdatePos = true)
    {
        // _listView is set only in SetScrollView, so calling this earlier throws a
        // NullReferenceException.
        _listView.NotifyDataSetChanged(bUpdatePos);
        _listView.InitScrollBar();
    }

    public virtual void OnCompleteDataSetChanged()
    {
    }

    public virtual void OnCompleteScroll()
    {
    }

    public virtual void OnMoveStart()
    {
    }

    public virtual void OnMoveEnd()
    {
    }
}
