/*
 * Drives the shop NPC: blinking, a talking mouth and a speech balloon, plus reactions to taps and
 * drags. Update counts down a random blink timer of 1 to 4 whole seconds and, while a speech timer
 * runs, flaps the mouth; when that timer ends it hides the balloon and re-enables the button.
 * StartText picks the line from the shop text table by index or the current bonus message, and
 * after SetNpcEvent the next call uses the bonus message once. OnClickNpc allows one tap per 0.2
 * s, keeps a tap count stored under the KAEDE_TOUCH ini key, asks the sound manager for the voice
 * and its length, then speaks and shakes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopNpc : MonoBehaviour
{
    public enum E_TEXT_TYPE
    {
        DEFAULT,
        BONUS,
    }

    public Button _btnKaede;
    public GameObject _goKaede;
    public GameObject _goEye;
    public GameObject _goMouth;
    public GameObject _goFlower;
    public GameObject _goBalloon;
    public Text _textNpc;

    private float _fTimeEye;
    private float _fTimeMouth;
    private float _fClickDelay;

    private bool _bMouth;
    private bool _bNpcEvent;
    private bool _bTouch;
    private int _iKaedeTouchCnt;

    private List<Defines.STInventory> _listItem;

    private bool _bDrag;

	// Use this for initialization
	void Awake ()
    {
        _bNpcEvent = false;
        _fTimeEye = UnityEngine.Random.Range(1, 5);
        _goEye.SetActive(false);
        _goBalloon.SetActive(false);

        _listItem = new List<Defines.STInventory>();
	}

    void Start ()
    {
        _iKaedeTouchCnt = IniManager.Instance.GetInt("KAEDE_TOUCH", 0);

        AppUI.SetImageByLocal(_goFlower, "img/shop_d.png");
    }

    public void SetNpcEvent(List<Defines.STInventory> listItem,int iBonusId,int iTotalBonus)
    {
        _listItem = listItem;

        _bNpcEvent = true;
    }

	// Update is called once per frame
	void Update ()
    {
        // A negative mouth timer stops the whole update, blinking included; the timer is reset to
        // 0 rather than below, so only a negative play time passed to StartText does this.
        if (0f > _fTimeMouth) { return; }
        _fTimeEye -= Time.deltaTime;
        if (0f >= _fTimeEye)
        {
            _goEye.SetActive(true);
            // The eye object stays visible until the timer passes -0.2, about 0.2 s, then a new
            // wait is drawn.
            if (-0.2f > _fTimeEye)
            {
                _goEye.SetActive(false);
                _fTimeEye = UnityEngine.Random.Range(1, 5);
            }
        }

        // 口
        if (true == _bMouth)
        {
            _fTimeMouth -= Time.deltaTime;
            // The mouth runs in a 0.2 s cycle: hidden when the remainder is 0.1 or less and shown
            // above that, e.g. 0.75 leaves 0.15 (shown) and 0.65 leaves 0.05 (hidden).
            float fAmari = _fTimeMouth % 0.2f;
            if (0.1f >= fAmari)
            {
                _goMouth.SetActive(false);
            }
            else
            {
                _goMouth.SetActive(true);
            }

            if (0f >= _fTimeMouth)
            {
                _bMouth = false;
                _fTimeMouth = 0f;

                _goBalloon.SetActive(false);
                _btnKaede.enabled = true;
                _bTouch = false;
            }
        }
    }

    /// <summary>
    /// しゃべらせる
    /// </summary>
    public void StartText(int iTextIdx, float fPlayTime = 0 ,E_TEXT_TYPE eTextType = E_TEXT_TYPE.DEFAULT, bool bDontTouch = false)
    {
        string sz = string.Empty;
        _bMouth = true;
        _fTimeMouth = fPlayTime;
        if (false == _bNpcEvent)
        {
            switch (eTextType)
            {
                case E_TEXT_TYPE.DEFAULT:
                    {
                        sz = UnitTextManager.GetShop(iTextIdx).strText;
                    }
                    break;

                case E_TEXT_TYPE.BONUS:
                    {
                        sz = PaidTamahaganeBonusManager.Get(SShop._this._iCurrentBonusId).strMessage;
                    }
                    break;
            }
        }
        else
        {
            // Any exception from the bonus lookup is swallowed and leaves the text empty; the
            // event flag is cleared either way.
            try
            {
                sz = PaidTamahaganeBonusManager.Get(SShop._this._iCurrentBonusId).strMessage;
            }
            catch
            { }
            _bNpcEvent = false;
        }

        _goBalloon.SetActive(true);
        // The button is disabled only when the speech came from a tap and the voice asked for it;
        // Update turns it back on when the speech ends.
        if (true == _bTouch && true == bDontTouch)
        {
            _btnKaede.enabled = false;
        }
        AppUI.SetText(_textNpc, sz);

        RectTransform rt = _goBalloon.GetComponent<RectTransform>();
        // The balloon fits the text plus padding within limits: width 190 to 400 and height 90 to
        // 234, e.g. text 100 wide still gives width 190.
        rt.sizeDelta = new Vector2(Mathf.Clamp(_textNpc.preferredWidth + 40, 190, 400), Mathf.Clamp(_textNpc.preferredHeight + 64, 90, 234));
    }

    //=============================================
    // イベント
    //=============================================
    public void OnClickNpc()
    {
        if (_fClickDelay > Time.realtimeSinceStartup) { return; }
        _fClickDelay = Time.realtimeSinceStartup + 0.2f;
        _bTouch = true;

        int iVoice;
        float fPlayTime;
        bool bDontTouch = false;
        _iKaedeTouchCnt++;
        SoundOutputManager.PlayShopVoice(SoundOutputManager.E_SHOP_VOICE.PLAY_TOUCH, out iVoice, out fPlayTime, ref bDontTouch, SShop._this._iTotalUsedTamahagane, _iKaedeTouchCnt);
        // The count wraps back to 0 on reaching 500 before it is saved.
        if (500 == _iKaedeTouchCnt)
        {
            _iKaedeTouchCnt = 0;
        }
        IniManager.Instance.SetInt("KAEDE_TOUCH", _iKaedeTouchCnt);
        StartText(iVoice, fPlayTime, E_TEXT_TYPE.DEFAULT, bDontTouch);

        Shake(10);
    }

    public void OnClickBonusEventLock()
    {
        PopupChargeBonus.InstantiatePopup(SShop._this.gameObject, "PopupChargeBonus", string.Empty, _listItem[0], false, Defines.E_POPUP.YES_NO);
    }

    /// <summary>
    /// D&D
    /// </summary>
    public void OnBeginDrag(BaseEventData eventData)
    {
        _bDrag = true;
    }

    public void OnEngDrag()
    {
        _bDrag = false;
    }

    public void OnDrag(BaseEventData eventData)
    {
        if (true == _bDrag)
        {
            PointerEventData pointerEventData = (PointerEventData)eventData;
            // The sum of the drag deltas picks the direction: a positive sum plays the left
            // motion, zero or negative the right.
            Shake(pointerEventData.delta.x + pointerEventData.delta.y);
        }
    }

    private void Shake(float fMove)
    {
        // The animator sits on a child named root; both motions are started directly with Play.
        Animator ani = transform.FindChild("root").GetComponent<Animator>();
        if (0 < fMove)
        {
            ani.SetInteger("Left", 1);
            ani.Play("Adjutant_Motion_Left");
        }
        else
        {
            ani.SetInteger("Right", 1);
            ani.Play("Adjutant_Motion_Right");
        }
    }
}
