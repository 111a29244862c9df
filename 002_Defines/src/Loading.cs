/*
 * A single loading overlay driven through static calls on the instance kept by Awake, so
 * InstantiatePrefab must run before any Show or Hide call. ShowTip puts up a tip screen with a
 * bobbing, blinking mascot and cycling dots. ShowSpin puts up only the indicator and is ignored
 * while a tip is showing. The Hide calls do not close at once: they arm a countdown that Update
 * runs down before it turns the object off and calls any pending callback, and the optional 60 s
 * auto-hide arms the same countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loading : NUIBaseScene
{
    public delegate void OnCompleteLoading();
    
    private const float TIME_AUTO_HIDE = 60.0f;

    private enum E_TYPE
    {
        NONE,
        TIP,
        SPIN,
    }

    private static Loading _this;
    public RectTransform _rtDentan;

    public Text _text;
    public RectTransform _rtRotate;


    public GameObject _goIndicator;
    public GameObject _goDot1;
    public GameObject _goDot2;
    public GameObject _goDot3;
    public GameObject _goTips;

    public GameObject _goLock;

    public Animator _IndicatorAnimator;

    private Image _imgDentan;
    /// <summary>
    /// Shared by all instances and loaded once, on the first Awake.
    /// </summary>
    private static Sprite[] _sprDentan;
    private float _fTimeDot;
    private float _fTimeDentan;
    private float _fTimeDentanPos;
    private int iDentanImgIdx;

    private E_TYPE _eType;
    private OnCompleteLoading _deleComplete;

    private bool _bTimeClose;
    private float _fTimeClose;

    private float _fTimeAutoHide;
    private bool _bAutoHide;
    

    public static void InstantiatePrefab(GameObject goParent, Canvas canvas)
    {
        GameObject go = (GameObject)Resources.Load("Prefab/Tool/Loading");
        GameObject goInstance = (GameObject)GameObject.Instantiate(go);
        goInstance.transform.SetParent(goParent.transform);

        _canvas = canvas;
    }

    protected override void Awake()
    {
        _this = this;
        name = "loading";
        _imgDentan = _rtDentan.GetComponent<Image>();

        if(_sprDentan == null)
        {
            _sprDentan = new Sprite[2];

            _sprDentan[0] = AppUI.LoadSprite("img/tutorial/dentan1");
            _sprDentan[1] = AppUI.LoadSprite("img/tutorial/dentan2");
        }

        _this._goTips.SetActive(false);
        // Starting inactive means Update does not run until a Show call turns the object on.
        _this.gameObject.SetActive(false);
        _fTimeClose = 0f;
    }

    public override void Update()
    {
        if (_bAutoHide)
        {
            _fTimeAutoHide += Time.deltaTime;

            // After 60 s the overlay is closed on the next check and the timer reset.
            if (TIME_AUTO_HIDE < _fTimeAutoHide)
            {
                _bAutoHide = false;
                _fTimeAutoHide = 0f;
                _bTimeClose = true;
                _fTimeClose = 0f;
            }
        }

        if(_eType == E_TYPE.TIP)
        {
            _fTimeDentan += Time.deltaTime;

            // The mascot swaps between its two sprites every 0.5 s. It bobs between y 45 and 105
            // at 3 radians per second, a cycle of about 2.1 s.
            if(0.5f < _fTimeDentan)
            {
                _fTimeDentan -= 0.5f;

                iDentanImgIdx = ( iDentanImgIdx == 0 ) ? 1 : 0;
                AppUI.SetImage(_imgDentan, _sprDentan[iDentanImgIdx]);
                    
            }

            Vector2 vPos = _rtDentan.anchoredPosition;
            _fTimeDentanPos += Time.deltaTime * 3;
            vPos.y = 75 + ( 30 * Mathf.Sin( _fTimeDentanPos ) );
            _rtDentan.anchoredPosition = vPos;


            _fTimeDot += Time.deltaTime;

            // The dots cycle over 2 s: none up to 0.5 s, one to 1 s, two to 1.5 s and three to 2
            // s, then 2 s is subtracted and the cycle restarts.
            if(1.5f < _fTimeDot)
            {
                _goDot1.SetActive(true);
                _goDot2.SetActive(true);
                _goDot3.SetActive(true);

                if(2f < _fTimeDot)
                {
                    _fTimeDot -= 2f;
                }
            }
            else if(1f < _fTimeDot)
            {
                _goDot1.SetActive(true);
                _goDot2.SetActive(true);
                _goDot3.SetActive(false);
            }
            else if(0.5f < _fTimeDot)
            {
                _goDot1.SetActive(true);
                _goDot2.SetActive(false);
                _goDot3.SetActive(false);
            }
            else
            {
                _goDot1.SetActive(false);
                _goDot2.SetActive(false);
                _goDot3.SetActive(false);
            }
        }

        if(_bTimeClose)
        {
            _fTimeClose -= Time.deltaTime;
        
            if(0f >= _fTimeClose)
            {
				// During tutorial steps 2 and 13 the close is held back and rechecked each frame
				// until the sound manager reports its preload done.
				switch (SharedData.iTutorialSequence)
				{
                    case 2:
                    case 13:
                        if (null != ga.util.SingletonMono<SoundManager>.instance && 
                            !ga.util.SingletonMono<SoundManager>.instance.IsPreLoaded())
                        {
                            return;
                        }
					break;
				}
				

                _eType = E_TYPE.NONE;
                _bTimeClose = false;
                _fTimeClose = 0f;
                _goTips.SetActive(false);
                gameObject.SetActive( false );

                // The callback runs after the overlay is off and is then cleared, so it fires
                // once.
                if(_deleComplete != null)
                {
                    _deleComplete();
                    _deleComplete = null;
                }

                _IndicatorAnimator.Play("NoAnim");
            }
        }
    }
    
    public static bool IsActive()
    {
        return _this.gameObject.activeSelf;
    }

    public static void ShowTip(bool bAutoHide = false)
    {
        // An auto-hide already running keeps its timer; otherwise the new flag is taken and the
        // timer starts at 0. ShowSpin does the same.
        if (!_this._bAutoHide)
        {
            _this._bAutoHide = bAutoHide;
            _this._fTimeAutoHide = 0f;
        }

        _this.gameObject.SetActive(true);
        _this._goTips.SetActive(true);

        _this._IndicatorAnimator.Play("indicator_ani");
        Vector3 vPos = _this._goIndicator.transform.localPosition;
        vPos.x = -166f;
        vPos.y = -237f;
        _this._goIndicator.transform.localPosition = vPos;

        Vector3 vScale = _this._goIndicator.transform.localScale;
        vScale.x = 0.5f;
        vScale.y = 0.5f;
        _this._goIndicator.transform.localScale = vScale;

        List<int> lTip = TextManager.GetTip();

        int iRandom = Random.Range(0, lTip.Count);
        AppUI.SetText( _this._text ,TextManager.Get( lTip[iRandom], TextManager.E_TYPE.TIP ));

        // Showing again cancels any close countdown in progress, but a pending HideTip callback is
        // kept.
        _this._bTimeClose = false;
        _this._fTimeClose = 0f;
        _this._eType = E_TYPE.TIP;
    }

    public static void ShowSpin(bool bAutoHide = false)
    {
        // The tip screen takes precedence, so a spin request during it changes nothing.
        if (_this._eType == E_TYPE.TIP)
            return;

        _this.gameObject.SetActive( true );
        _this._goTips.SetActive(false);

        if (!_this._bAutoHide)
        {
            _this._bAutoHide = bAutoHide;
            _this._fTimeAutoHide = 0f;
        }

        _this._IndicatorAnimator.Play("indicator_ani");
        Vector3 vPos = _this._goIndicator.transform.localPosition;
        vPos.x = 0f;
        vPos.y = 0f;
        _this._goIndicator.transform.localPosition = vPos;

        Vector3 vScale = _this._goIndicator.transform.localScale;
        vScale.x = 1f;
        vScale.y = 1f;
        vScale.z = 1f;
        _this._goIndicator.transform.localScale = vScale;

        _this._bTimeClose = false;
        _this._fTimeClose = 0f;
        _this._eType = E_TYPE.SPIN;
    }

    public static void HideSpin(bool bAutoHide = false)
    {
        switch (_this._eType)
        {
            // Only a spinner is closed, on the next frame; a tip screen is left as it is.
            case E_TYPE.SPIN:
                _this._bTimeClose = true;
                _this._fTimeClose = 0;
                break;
        }
    }

    public static void HideTip(bool bAutoHide = false, float fTimeClose = 2, OnCompleteLoading dele = null)
    {
        switch (_this._eType)
        {
            case E_TYPE.TIP:
                // While a close callback is pending, further HideTip calls are ignored, so the
                // first delay and callback win. Once ShowTip has called the close off, HideTip
                // starts it again and the earlier callback still runs, before this one.
                if(_this._deleComplete == null || !_this._bTimeClose)
                {
                    _this._bTimeClose = true;
                    _this._deleComplete += dele;
                    _this._fTimeClose = fTimeClose;
                }
                break;
        }
    }

    /// <summary>
    /// Closes whichever screen is up on the next frame and drops any pending callback, so that
    /// callback never runs.
    /// </summary>
    public static void HideAbsolute()
    {
        _this._bTimeClose = true;
        _this._fTimeClose = 0f;
        _this._deleComplete = null;
    }
}
