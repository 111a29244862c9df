/*
 * Extends the Unity Button with a long-press event and a shared progress image. A press starts a
 * timer that Update advances each frame while the press is held. Once the timer passes
 * CoefficientDataMgr's Coef_LongTab plus 0.1, Update invokes onLongPress; until then it shows
 * SRoot's long-tap image filled to the progress. Releasing or leaving the button stops tracking
 * and hides the image, and OnPointerClick forwards a click only while the timer is still short.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using ga.util;

public class NUIButton : Button
{

    /// <summary>
    /// A press starts the timer at minus this value, and a finished long press parks it at plus
    /// this value so the click that follows is dropped.
    /// </summary>
    const float DELAY_LONG_TAP = 0.2f;

    public int iTag = 0;
    public object objTag;

    private bool bInit = false;

    private float _fPressedTime = 0;
    private bool _bLongpressed = false;

    /// <summary>
    /// Static, so it is shared by every NUIButton: while one button tracks a press, OnPointerDown
    /// on any other returns early.
    /// </summary>
    private static bool _IsAlreadyLongTabUse = false;

    public bool bUseLongtapEffect = true;

    [System.Serializable]
    public class ButtonLongPressedEvent : UnityEngine.Events.UnityEvent { }

    public ButtonLongPressedEvent onLongPress = new ButtonLongPressedEvent();

    protected override void OnDestroy()
    {
        if(onLongPress != null)
        {
            onLongPress.RemoveAllListeners();
        }

        // Clears the shared flag only if this button held it, so destroying an idle button leaves
        // another button's press running.
        if (_bLongpressed)
        {
            _bLongpressed = false;
            _IsAlreadyLongTabUse = false;
        }

        if (bUseLongtapEffect)
        {
            SRoot._this._imgLongTapEffect.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Applies the serialized bUseLongtapEffect once, on the first frame.
        if(!bInit)
        {
            bInit = true;
            SetUseLongtapEffect( bUseLongtapEffect );
        }

        if ( _IsAlreadyLongTabUse && _bLongpressed)
        {
            _fPressedTime += Time.deltaTime;
            // With Coef_LongTab at 1 and the timer starting at -0.2, the event fires after about
            // 1.3 seconds of holding.
            if(Singleton<CoefficientDataMgr>.instance.Coef_LongTab + 0.1f <= _fPressedTime)
            {
                onLongPress.Invoke();

                _IsAlreadyLongTabUse = false;
                _bLongpressed = false;
                _fPressedTime = DELAY_LONG_TAP;
                if (bUseLongtapEffect)
                {
                    SRoot._this._imgLongTapEffect.gameObject.SetActive(false);
                }
            }
            else
            {
                if (bUseLongtapEffect)
                {
                    SRoot._this._imgLongTapEffect.gameObject.SetActive(true);
                    SRoot._this._imgLongTapEffect.fillAmount = _fPressedTime / Singleton<CoefficientDataMgr>.instance.Coef_LongTab;
                }
            }
        }
    }

    public void SetUseLongtapEffect(bool bUse)
    {
        bUseLongtapEffect = bUse;
    }

    public override void OnMove(AxisEventData eventData) { base.OnMove(eventData); 
    }
    public override void OnPointerDown(PointerEventData eventData){
        // No press is taken while SPartsManage reports its DESTRUCTION state; with no SPartsManage
        // instance the check is skipped.
        if ( null != SPartsManage._this )
        {
            if ( Defines.E_PARTSMANAGE_SCENE_STATE.DESTRUCTION == SPartsManage._this._eState ) {
                return;
            }
        }
        // Already Wait for long intersection! 
        if (_IsAlreadyLongTabUse)
        {
            return;
        }

        base.OnPointerDown(eventData);
        

        _fPressedTime = -DELAY_LONG_TAP;
        _bLongpressed = true;

        _IsAlreadyLongTabUse = true;

        // 스킬처럼 뒤에 Overlay된 UI들에 마우스를 갖다 대면 마스킹 처리되는 루틴이 있어서 UI 카메라에서 마우스가 벗어나는 것을 방지하기 위해 Overlay부모 빼줌.
        RectTransform rtrLongtap = SRoot._this._imgLongTapEffect.rectTransform;
        {
            // Parenting to the button and zeroing the anchored position centres the image on it,
            // and reparenting with worldPositionStays true keeps that spot under the overlay.
            rtrLongtap.SetParent(transform);
            AppUI.SetAnchoredPos( rtrLongtap, 0f, 0f );
            rtrLongtap.SetParent(SRoot._this._goOverlay.transform, true);
        }
    }
    public override void OnPointerEnter(PointerEventData eventData) { base.OnPointerEnter(eventData);
    }
    public override void OnPointerExit(PointerEventData eventData){ base.OnPointerExit(eventData);
        _bLongpressed = false;
        _IsAlreadyLongTabUse = false;
        if (bUseLongtapEffect)
        {
            SRoot._this._imgLongTapEffect.gameObject.SetActive(false);
        }
        
    }
    public override void OnPointerUp(PointerEventData eventData) { base.OnPointerUp(eventData);
        _bLongpressed = false;
        _IsAlreadyLongTabUse = false;
        if (bUseLongtapEffect)
        {
            SRoot._this._imgLongTapEffect.gameObject.SetActive(false);
        }
    }
    public override void OnPointerClick(PointerEventData eventData) {
        // OnPointerUp has already stopped the timer. A release 0.3 seconds after the press leaves
        // 0.1 and the click goes through; after a long press the timer sits at 0.2 and the click
        // is dropped.
        if (DELAY_LONG_TAP > _fPressedTime)
        {
            base.OnPointerClick(eventData);
        }

      
    }
    public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); 
    }

}
