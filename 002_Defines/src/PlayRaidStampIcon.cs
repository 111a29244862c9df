/*
 * Drives one stamp icon along its local x axis through a slide-in, a hold and a slide-out.
 * ChangeStampIconState is the only place the state changes. It runs the old state's end delegate,
 * swaps in the new state's start, update and end delegates, then runs the new start. Update calls
 * the current update delegate each frame except in None. Start must run before Ready or Play
 * because it caches the RectTransform and Image, and IsMade reports when it has. A normal run is
 * Ready, Play (In), Show, Out, then None, and leaving Out deactivates the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayRaidStampIcon : MonoBehaviour
{
    public enum eState
    {
        None = 0,
        Ready = 1,
        In = 2,
        Show = 3,
        Show2In = 4,
        Show2 = 5,
        Out = 6
    }

    protected delegate void EndStampIconState();
    protected delegate void StartStampIconState();
    protected delegate void UpdateStampIconState(float fDeltaTime);

    protected StartStampIconState _startStampIcon;
    protected UpdateStampIconState _updateStampIcon;
    protected EndStampIconState _endStampIcon;

    public Text _playerName;
    protected RectTransform _rt;
    protected Image _imgStampIcon;
    /// <summary>
    /// Hold time in seconds for Show and Show2, counted with scaled delta time; Play resets it to
    /// 3.
    /// </summary>
    protected float _fShowTime = 3f;

    protected bool _bIsMade;

    protected eState _curState;
    protected float fSpeed;
    protected float fCurShowTime;
    /// <summary>
    /// Set by Stop so __startOut picks quarter speed; Play clears it again.
    /// </summary>
    protected bool _bIsStop;

    /// <summary>
    /// Start x for Show2In, already offset by -144 in PlayShow2.
    /// </summary>
    protected float _fShow2StartPosX;

    public bool IsMade()
    {
        return _bIsMade;
    }

    public eState GetCurState()
    {
        return _curState;
    }

	void Start () 
    {
        _curState = eState.None;
        _startStampIcon = __startDefault;
        _updateStampIcon = __updateDefault;
        _endStampIcon = __endDefault;
        _rt = gameObject.GetComponent<RectTransform>();
        _imgStampIcon = gameObject.GetComponent<Image>();
        _bIsMade = true;
	}
	
	void Update () 
    {
        if (_curState != eState.None)
        { 
            _updateStampIcon(Time.deltaTime);
        }
	}

    public void ChangeStampIconState(eState newState)
    {
        // Asking for the current state does nothing, so neither delegate runs again; Stop during
        // Out does not restart the slide-out.
        if (_curState == newState)
            return;

        // Must run before the delegates are swapped: only Out's end hides the object, and it fires
        // only when leaving Out.
        _endStampIcon();

        _curState = newState;

        switch (newState)
        {
            // None and Ready share the no-op delegates, so an icon in Ready stays put until Play.
            case eState.None:
            case eState.Ready:
                _startStampIcon = __startDefault;
                _updateStampIcon = __updateDefault;
                _endStampIcon = __endDefault;
                break;

            case eState.In:
                _startStampIcon = __startIn;
                _updateStampIcon = __updateIn;
                _endStampIcon = __endDefault;
                break;

            case eState.Show:
                _startStampIcon = __startShow;
                _updateStampIcon = __updateShow;
                _endStampIcon = __endDefault;
                break;

            case eState.Show2In:
                _startStampIcon = __startShow2In;
                _updateStampIcon = __updateShow2In;
                _endStampIcon = __endDefault;
                break;

            case eState.Show2:
                    _startStampIcon = __startShow2;
                    _updateStampIcon = __updateShow2;
                    _endStampIcon = __endDefault;
                break;

            case eState.Out:
                _startStampIcon = __startOut;
                _updateStampIcon = __updateOut;
                _endStampIcon = __endOut;
                break;
        }

        // When this is reached from inside an update delegate, that update carries on after this
        // returns.
        _startStampIcon();
    }

    public bool IsArrived_PushPos(ref float fXPos)
    {
        fXPos = _rt.localPosition.x;
        // The In slide passes x = 144 on its way from 640 to 0, so this turns true part-way
        // through the slide; the current x comes back through fXPos.
        return _rt.localPosition.x <= 144f ? true : false;
    }

    public void PlayShow2(float fStartPosX)
    {
        // Show2In stops at -144, so the slide covers the same distance as one from fStartPosX to
        // 0.
        _fShow2StartPosX = fStartPosX - 144f;
        ChangeStampIconState(eState.Show2In);
    }

    public void Ready(Sprite image, string strName)
    {
        _imgStampIcon.sprite = image;

        // A null or empty name clears the label instead of leaving the previous name.
        if (strName != null &&
            strName.Length > 0)
        {
            _playerName.text = strName;
        }
        else
        {
            _playerName.text = string.Empty;
        }

        ChangeStampIconState(eState.Ready);
    }

    public void Play()
    {
        gameObject.SetActive(true);
        _bIsStop = false;
        _fShowTime = 3f;
        ChangeStampIconState(eState.In);
    }

    public void Stop()
    {
        // Only from Show onward; in Ready or In the call does nothing, so an icon still sliding in
        // is not cut short.
        if (_curState >= eState.Show)
        {
            _bIsStop = true;
            ChangeStampIconState(eState.Out);
        }
    }
    
    #region Process by StampIcon State

    protected void __startDefault()
    {
        return;
    }

    protected void __updateDefault(float fDeltaTime)
    {
        return;
    }

    protected void __endDefault()
    {
        return;
    }

    protected void __startIn()
    {
        // A new vector also zeroes y and z; at 2560 units per second the slide from 640 to 0 takes
        // 0.25 s.
        Vector3 v3Pos = new Vector3();
        v3Pos.x = 640f;
        _rt.localPosition = v3Pos;
        fSpeed = 640f * 4f;
    }

    protected void __updateIn(float fDeltaTime)
    {
        Vector3 v3Pos = _rt.localPosition;
        // Uses unscaled time, so the slide continues at time scale 0, unlike the Show hold, which
        // counts fDeltaTime.
        v3Pos.x += -fSpeed * Time.unscaledDeltaTime;
        if (v3Pos.x <= 0f)
        {
            // Clamped to 0; the state changes before the position is written, so the icon lands
            // exactly on 0.
            v3Pos.x = 0f;
            ChangeStampIconState(eState.Show);
        }

        _rt.localPosition = v3Pos;
    }

    protected void __startShow()
    {
        fCurShowTime = 0f;
    }

    protected void __updateShow(float fDeltaTime)
    {
        // fDeltaTime is Time.deltaTime, so a time scale of 0 freezes the hold.
        fCurShowTime += fDeltaTime;
        if (fCurShowTime >= _fShowTime)
        {
            ChangeStampIconState(eState.Out);
        }
    }

    protected void __startShow2In()
    {
        fSpeed = 640f * 4f;
        Vector3 v3Pos = _rt.localPosition;
        v3Pos.x = _fShow2StartPosX;
        _rt.localPosition = v3Pos;
    }

    protected void __updateShow2In(float fDeltaTime)
    {
        Vector3 v3Pos = _rt.localPosition;
        v3Pos.x += -fSpeed * Time.unscaledDeltaTime;
        if (v3Pos.x <= -144f)
        {
            v3Pos.x = -144f;
            ChangeStampIconState(eState.Show2);
        }

        _rt.localPosition = v3Pos;
    }

    /// <summary>
    /// fCurShowTime is not reset here, so Show2 only waits out whatever is left of the hold counted
    /// so far.
    /// </summary>
    protected void __startShow2()
    {
    }

    protected void __updateShow2(float fDeltaTime)
    {
        fCurShowTime += fDeltaTime;
        if (fCurShowTime >= _fShowTime)
        {
            ChangeStampIconState(eState.Out);
        }
    }

    protected void __startOut()
    {
        // After Stop the slide from 0 to -640 takes 1 s instead of 0.25 s.
        float fRate = _bIsStop ? 0.25f : 1f;
        fSpeed = 640f * 4f * fRate;
    }

    protected void __updateOut(float fDeltaTime)
    {
        Vector3 v3Pos = _rt.localPosition;
        v3Pos.x += -fSpeed * Time.unscaledDeltaTime;
        if (v3Pos.x <= -640f)
        {
            v3Pos.x = -640f;
            // Entering None runs __endOut and deactivates the object; the clamped position is
            // still written afterwards, so the icon stays at -640 for reuse.
            ChangeStampIconState(eState.None);
        }

        _rt.localPosition = v3Pos;
    }

    protected void __endOut()
    {
        gameObject.SetActive(false);
        return;
    }

    #endregion
}
