/*
 * Shows a unit card (a frame sprite picked from rarity, the card illustration, name, rarity icon
 * and friendship gauge). When the unit detail screen exists, it also lets a tap zoom the card in
 * or out and a vertical swipe change the illustration. IntantiatePrefab creates the object and
 * hands on its parameters; PreStart reads them by array length and calls SetCard. A tap goes
 * through OnPointerDown and OnPointerUp to ZoomIn or ZoomOut, which only set flags. Update then
 * steps UpdateZoomIn or UpdateZoomOut each frame until all four bits of _check are set, and
 * _iTabCount decides which way the next tap goes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


using Defines;

public class CardFrameMgr : NUIBase
{
    /// <summary>
    /// Set in Awake, so it points at whichever card frame woke most recently; nothing here clears
    /// it.
    /// </summary>
    public static CardFrameMgr _this;

    public RectTransform _rt;
    public Image _imgFrame;
    public Image _imgCard;
    public Text _txtName;
    public Image _imgRarity;
    public Friendship _friendship;

    [HideInInspector] public STUnitData _stUnit;

    /// <summary>
    /// Zoom-in target for _rt: UpdateZoomIn drives x toward 185 and pins y at 23 every frame, while
    /// _v2OriginPos is where UpdateZoomOut returns x.
    /// </summary>
    Vector2 _v2DestPos = new Vector2(185f, 23f);
    Vector2 _v2OriginPos = new Vector2(0f, 0f);
    /// <summary>
    /// Holds degrees, not radians: it is compared directly with eulerAngles.z, so zoom-in ends at a
    /// 90 degree turn.
    /// </summary>
    float _fDestinationRadian = 90f;
    /// <summary>
    /// Multiplies every zoom rate: at 3, x moves 1050 units/s, z turns 450 degrees/s, scale grows
    /// 9/s on zoom-in and shrinks 6/s on zoom-out.
    /// </summary>
    float _fZoomSpeed = 3f;
    bool _bActiveAction = false;
    bool _IsZoomIn = false;
    /// <summary>
    /// Collects E_ACTIVE_CHECK bits during one zoom; when it equals eAll the zoom ends and it is
    /// reset to 0.
    /// </summary>
    byte _check = 0;
    /// <summary>
    /// 0 means the next tap zooms in, 1 means it zooms out.
    /// </summary>
    int _iTabCount = 0;

    /// <summary>
    /// Each member is a separate bit so the four goals can finish in any order; eAll is 1|2|4|8 =
    /// 15.
    /// </summary>
    enum E_ACTIVE_CHECK { eRotationComplete = 1, eScalingCompleteX = 2, eScalingCompleteY = 4, eMoveLocalPosition = 8, eAll = 15 }

    Vector2 _v2Pointer = new Vector2();
    bool _bPointerDown = false;
    /// <summary>
    /// Set by any Drag event and cleared in OnEndDrag; OnPointerUp refuses to toggle zoom while it
    /// is set, so a swipe is not also taken as a tap.
    /// </summary>
    bool _bUpdateDrag = false;
    public void DestroyCardFrame(Image image)
    {
        DestroyImmediate(image.gameObject);
    }

    /// <summary>
    /// The prefab must carry a CardFrameMgr, otherwise script is null and SetPreStartParams throws;
    /// aoParam follows the length layouts PreStart reads.
    /// </summary>
    public static CardFrameMgr IntantiatePrefab(GameObject goPrefab, GameObject goParent, params object[] aoParam)
    {
        GameObject goNew = Instantiate(goPrefab);
        goNew.name = "cardframe";
        goNew.transform.SetParent(goParent.transform);

        CardFrameMgr script = goNew.GetComponent<CardFrameMgr>();
        script.SetPreStartParams(aoParam);
        return script;
    }

    public override void Awake()
    {
        // Base setup runs first, then this instance becomes _this, and tap listeners are attached
        // only if the detail screen already exists at this moment.
        base.Awake();
        _this = this;
        // 유닛 상세에서 띄워질때만 AddListner를 해준다.
        if (null != SUnitDetail._this)
        {
            AddListenerTap();
        }
            
    }

    public override void Update()
    {
        // Nothing animates until ZoomIn or ZoomOut sets _bActiveAction; the direction stays what
        // _IsZoomIn was at that call.
        if (_bActiveAction)
        {
            if (_IsZoomIn)
                UpdateZoomIn();
            else
                UpdateZoomOut();
        }
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // The frame is recentred on its parent on every PreStart, whatever the parameters.
        transform.localPosition = Vector3.zero;

        if (aoParam != null)
        {
            // Length selects the layout: 2 = {STUnitData, bool grayscale} using the unit's own
            // rarity; 3 = {STUnitData, int rarity, bool grayscale}; 4 = only elements 2 and 3 are
            // read, as card position and scale. Null or any other length changes nothing more.
            switch (aoParam.Length)
            {
                case 2:
                    {
                        var stUnit = (STUnitData)aoParam[0];
                        bool bGrayScale = (bool)aoParam[1];
                        SetCard(stUnit, stUnit.eRarity, bGrayScale);
                        _friendship.Execute(stUnit, false);
                    }
                    break;
                case 3:
                    {
                        var stUnit = (STUnitData)aoParam[0];
                        var eRarity = (E_RARITY_CARD)(int)aoParam[1];
                        bool bGrayScale = (bool)aoParam[2];
                        SetCard(stUnit, eRarity, bGrayScale);
                        _friendship.Execute(stUnit, false);
                    }
                    break;
                case 4:
                    {
                        _imgCard.transform.localPosition = (Vector3)aoParam[2];
                        var v3Scale = (Vector3)aoParam[3];
                        // Uniform factor from the current x scale: with x at 2 and a parameter of
                        // (0.5, 0.5, 1) the result is (1, 1, 2).
                        _imgCard.transform.localScale = _imgCard.transform.localScale.x * v3Scale;
                    }
                    break;
            }
        }
    }

    public void SetAlphaAll()
    {
        AppUI.SetColorA(_imgCard, 0);
        AppUI.SetColorA(_imgRarity, 0);
        AppUI.SetColorA(_imgFrame, 0);
        AppUI.SetTextColor(_txtName, new Color32(255, 255, 255, 0));
    }

    public void ChangeCard(int iImgId)
    {
        AppUI.SetImageByLocal(_imgCard.gameObject, string.Format("img/u{0}c.jpg", iImgId), true);
    }

    /// <summary>
    /// Does nothing when ExtractionByRarity finds no frame for eRarity. The frame always follows
    /// eRarity, but with bUseProduction the rarity icon follows stUnit.eRarity instead, so the two
    /// can differ.
    /// </summary>
    public void SetCard(STUnitData stUnit, E_RARITY_CARD eRarity, bool bGrayScale, bool bUseProduction = false, float fProduceTime = 0.2f)
    {
        if (null != ExtractionByRarity(eRarity))
        {
            var strCardFrameSpr = ExtractionByRarity(eRarity);

            // The gray material is only ever applied here; passing false leaves whatever material
            // the images already have.
            if (bGrayScale)
            {
                AppUI.SetMaterial(_imgCard, "Shader/UI/GrayScale");
                AppUI.SetMaterial(_imgFrame, "Shader/UI/GrayScale");
            }

            if (!bUseProduction)
            {
                AppUI.SetText(_txtName, stUnit.GetName());
                AppUI.SetImageByAB(_imgFrame, SharedData.wwwCardFrame, strCardFrameSpr, true);
                AppUI.SetImageByLocal(_imgCard.gameObject, string.Format("img/u{0}c.jpg", stUnit.GetImgId()), true);
                // Turns the enum value v into an index as v - 6*(v/10) - 4 with integer division;
                // for example 23 gives 23 - 12 - 4 = 7.
                var rarity = ((int)eRarity - (6 * ((int)eRarity / 10)) - 4);
                AppUI.SetImage(_imgRarity, Define.strUnitRarity + Define.UNIT_RARITY_ARRAY(rarity), true);
                
            }
            else
            {
                AppUI.SetText(_txtName, stUnit.GetName());
                AppUI.SetImageByAB(_imgFrame, SharedData.wwwCardFrame, strCardFrameSpr, true);
                AppUI.SetImageByLocal(_imgCard.gameObject, string.Format("img/u{0}c.jpg", stUnit.GetImgId()), true);
                var rarity = ((int)stUnit.eRarity - (6 * ((int)stUnit.eRarity / 10)) - 4);
                AppUI.SetImage(_imgRarity, Define.strUnitRarity + Define.UNIT_RARITY_ARRAY(rarity), true);
            }

            _friendship.Execute(stUnit, false);
        }
    }

    public void SetInitFriendShipPnt(STUnitData stBaseUnit, STUnitData stAfterUnit, int iPrevState)
    {
        // Gives the gauge the old and new friendship points plus the previous state;
        // StartFriendShipProduction then forwards frame time to the gauge's FillProduction.
        _friendship.SetInitValue(stBaseUnit.iFriendshipPnt, stAfterUnit.iFriendshipPnt, iPrevState, stBaseUnit);
    }

    public void SetFriendShipPoint(STUnitData stAfterUnit, bool bUseSync = false, bool IsUseKey = false)
    {
        _friendship.Execute(stAfterUnit, bUseSync, IsUseKey);
    }

    public void StartFriendShipProduction(float fTimeDelta)
    {
        _friendship.FillProduction(fTimeDelta);
    }

    public void SetCardFramePosition(Vector3 vecPos)
    { 
        _imgCard.transform.localPosition = vecPos;
    }

    public void SetCardFrameSize(Vector3 vecSize)
    {
        // Multiplies the card's current scale, so calls compound: two calls with (2, 2) turn a
        // scale of 1 into 4; z becomes 0.
        _imgCard.transform.localScale = new Vector3(_imgCard.transform.localScale.x * vecSize.x, _imgCard.transform.localScale.y * vecSize.y, 0);
    }

    public void SetCardFrameRotation(Vector3 vecRotate)
    {
        _imgCard.transform.eulerAngles = vecRotate;
    }

    public void SetFrameText(string strName)
    {
        _txtName.text = strName;
    }

    public void SetTextSizePosition(Vector3 vec3Size, Vector3 vec3Position)
    { 
        // Multiplies the text's current scale by vec3Size and sets z to 0.
        _txtName.transform.localScale = new Vector3(_txtName.transform.localScale.x * vec3Size.x, _txtName.transform.localScale.y * vec3Size.y, 0);
    }

    public void SetTextSizePosition(Vector2 vec3Size)
    {
        // A Vector2 assigned to localScale leaves z at 0.
        _txtName.transform.localScale = new Vector2(_txtName.transform.localScale.x * vec3Size.x, _txtName.transform.localScale.y * vec3Size.y);
    }

    public void SetTextSizePosition(Vector3 vec3Position)
    {
        _txtName.transform.localPosition = new Vector3(vec3Position.x, vec3Position.y, vec3Position.z);
    }

    public void SetRarity(Vector3 vec3Position)
    {
        _imgRarity.transform.localPosition = new Vector3(vec3Position.x,vec3Position.y,vec3Position.z);
    }

    public void SetCardSize(Vector3 vec3Size, bool bUseTween = false)
    {
        if(!bUseTween)
        {
            // Without tween the card scale comes from the frame's scale times vec3Size, so
            // repeated calls do not compound; with tween iTween animates to the absolute x and y
            // over 0.2 s.
            _imgCard.transform.localScale = new Vector3(_imgFrame.transform.localScale.x * vec3Size.x, _imgFrame.transform.localScale.y * vec3Size.y, 0);
        }
        else
        {
            iTween.ScaleTo(_imgCard.gameObject, iTween.Hash("x", vec3Size.x,
                                                            "y", vec3Size.y,
                                                            "time", 0.2f));
        }
    }

    // 레어도에 따른 카드 테두리 추출
    string ExtractionByRarity(E_RARITY_CARD eRarity)
    {
        // Same index formula as SetCard. For each i in turn it returns "cf" + (2 + 2i) if the
        // index is 3 + 4i, else "cf" + (i/4 + i/4 + 1) if the index equals i. Examples: 7 hits the
        // first test at i = 1 giving "cf4"; 0 gives "cf1"; 4 matches at i = 4 giving 1 + 2, "cf3".
        // With too small a count it returns null.
        var iRarity = (int)eRarity - (6 * ((int)eRarity / 10)) - 4;
        for (int i = 0; i < Define.UNIT_RARITY_ARRAY_Count(); i++)
        {
            if(iRarity == 3 + (4 * i))
                return string.Format("cf{0}", 2 + (2 * i));
            else if(iRarity == i)
                return string.Format("cf{0}", (i / 4) + (i / 4 + 1));
        }
        return null;
    }

    public Image ExtarctImage()
    {
        return _imgFrame;
    }

    void UpdateZoomIn()
    {
        // Pins y to 23 each frame while x, rotation and scale are stepped.
        AppUI.SetLocalPosition(_rt, float.NaN, 23, float.NaN);
        #region 가로 및 회전

        if (_rt.localPosition.x < _v2DestPos.x)
        {
            Vector3 v3LocalPosition = _rt.localPosition;
            // Unscaled delta time keeps the zoom moving when Time.timeScale is 0. Each overshoot
            // is clamped to 185, and the completion bit is only set on a later frame, once x
            // already sits at the target.
            v3LocalPosition.x += 350.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            _rt.localPosition = v3LocalPosition;

            if(_rt.localPosition.x > _v2DestPos.x)
            {
                Vector3 v3Test = _rt.localPosition;
                v3Test.x = _v2DestPos.x;
                _rt.localPosition = (v3Test);
            }           
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eMoveLocalPosition));

        if (_rt.eulerAngles.z < _fDestinationRadian)
        {
            Vector3 v3EularAngles = _rt.eulerAngles;
            // eulerAngles.z reads back in the 0 to 360 range; the step is clamped to exactly 90.
            v3EularAngles.z += 150.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            _rt.eulerAngles = v3EularAngles;

            if(_rt.eulerAngles.z > _fDestinationRadian)
            {
                Vector3 v3Test = _rt.eulerAngles;
                v3Test.z = _fDestinationRadian;
                _rt.eulerAngles = v3Test;
            }
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eRotationComplete));

        #endregion

        #region 스케일링

        // Both axes grow by 3*dt*speed and clamp at 2.05, and the combined scale is written once
        // at the end.
        Vector3 v3Scale = _rt.localScale;
        if (_rt.localScale.x < 2.05f)
        {
            v3Scale.x += 3.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            if (v3Scale.x > 2.05f)
            {
                v3Scale.x = 2.05f;
            }

        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eScalingCompleteX));

        if (_rt.localScale.y < 2.05f)
        {
            v3Scale.y += 3.0f * Time.unscaledDeltaTime * _fZoomSpeed;

            if (v3Scale.y > 2.05f)
            {
                v3Scale.y = 2.05f;
            }
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eScalingCompleteY));

        // Once every bit is present the animation stops and _check clears for the next zoom.
        if (_check == (byte)E_ACTIVE_CHECK.eAll)
        {
            _bActiveAction = false;
            _check = (byte)0;
        }
        _rt.localScale = v3Scale;
        #endregion

    }

    void UpdateZoomOut()
    {
        // Mirrors UpdateZoomIn back toward the origin: y pinned to 0, x back to 0, rotation back
        // to 0, scale shrinking by 2*dt*speed down to 1.
        AppUI.SetLocalPosition(_rt, float.NaN, 0, float.NaN);
        #region 가로 및 회전

        if (_rt.localPosition.x > _v2OriginPos.x)
        {
            Vector3 v3LocalPosition = _rt.localPosition;
            v3LocalPosition.x -= 350.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            _rt.localPosition = v3LocalPosition;

            if (_rt.localPosition.x < _v2OriginPos.x)
            {
                Vector3 v3Test = _rt.localPosition;
                v3Test.x = _v2OriginPos.x;
                _rt.localPosition = (v3Test);
            }
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eMoveLocalPosition));

        if (_rt.eulerAngles.z > 0.0f)
        {
            Vector3 v3EularAngles = _rt.eulerAngles;
            v3EularAngles.z -= 150.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            _rt.eulerAngles = v3EularAngles;

            if (_rt.localRotation.z < 0.0f)
            {
                Vector3 v3Test = _rt.eulerAngles;
                v3Test.z = 0.0f;
                _rt.eulerAngles = v3Test;
            }
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eRotationComplete));

        #endregion

        #region 스케일링

        Vector3 v3Scale = _rt.localScale;
        if (_rt.localScale.x > 1.0f)
        {
            v3Scale.x -= 2.0f * Time.unscaledDeltaTime * _fZoomSpeed;
            if (v3Scale.x < 1.0f)
            {
                v3Scale.x = 1.0f;
            }

        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eScalingCompleteX));

        if (_rt.localScale.y > 1.0f)
        {
            v3Scale.y -= 2.0f * Time.unscaledDeltaTime * _fZoomSpeed;

            if (v3Scale.y < 1.0f)
            {
                v3Scale.y = 1.0f;
            }
        }
        else
            _check = (byte)((int)_check | ((int)E_ACTIVE_CHECK.eScalingCompleteY));

        // Same finish test as zoom-in; here it also calls DeleteAllListener.
        if (_check == (byte)E_ACTIVE_CHECK.eAll)
        {
            _bActiveAction = false;
            _check = (byte)0;
            DeleteAllListener();
        }
        _rt.localScale = v3Scale;
        
        #endregion
    }

    /// <summary>
    /// Hides the friendship gauge and sets the next tap to zoom out. It adds drag handlers so
    /// swipes work while zoomed.
    /// </summary>
    public void ZoomIn()
    {
        _bActiveAction = true;
        _IsZoomIn = true;
        _iTabCount = 1;
        _friendship.gameObject.SetActive(false);
        AddListenerSwipe();
    }

    /// <summary>
    /// Shows the gauge again and sets the next tap to zoom in.
    /// </summary>
    public void ZoomOut()
    {
        _bActiveAction = true;
        _IsZoomIn = false;
        _iTabCount = 0;
        _friendship.gameObject.SetActive(true);
        DeleteAllListener();
    }


    /// <summary>
    /// _imgCard must have an EventTrigger. A trigger type that already has an entry is skipped, so
    /// repeated ZoomIn calls do not stack duplicate drag handlers; func's bool result is discarded.
    /// </summary>
    private void SetEventTrigger(EventTriggerType triggerType, System.Func<BaseEventData, bool> func)
    {
        var eventTrigger = _imgCard.GetComponent<EventTrigger>();
        foreach (var item in eventTrigger.triggers)
        {
            //리스너가 있다면..
            if (item.eventID == triggerType)
            {
                return;
            }
        }

        EventTrigger.Entry _entry = new EventTrigger.Entry();
        _entry.eventID = triggerType;
        _entry.callback.AddListener((eventdata) => { func(eventdata); });
        eventTrigger.triggers.Add(_entry);
    }

    private void AddListenerSwipe()
    {
        SetEventTrigger(EventTriggerType.BeginDrag, OnBeginDrag);
        SetEventTrigger(EventTriggerType.EndDrag, OnEndDrag);
        SetEventTrigger(EventTriggerType.Drag, OnDrag);
    }

    private void AddListenerTap()
    {
        SetEventTrigger(EventTriggerType.PointerClick, OnPointerClick);
        SetEventTrigger(EventTriggerType.PointerDown, OnPointerDown);
        SetEventTrigger(EventTriggerType.PointerUp, OnPointerUp);
    }

    private void DeleteAllListener()
    {
    }

    public bool OnDrag(BaseEventData eventData)
    {
        _bUpdateDrag = true;
        return true;
    }
    public bool OnBeginDrag(BaseEventData eventData)
    {
        var _eventData = (PointerEventData)eventData;
        // Keeps the press position for the distance test in OnEndDrag.
        _v2Pointer.x = _eventData.pressPosition.x;
        _v2Pointer.y = _eventData.pressPosition.y;
        return true;
    }
    public bool OnEndDrag(BaseEventData eventData)
    {
        var _eventData = (PointerEventData)eventData;
        float fv2PointY = Mathf.Abs(_v2Pointer.y);
        float fEvPointY = Mathf.Abs(_eventData.position.y);
        float fv2PointX = Mathf.Abs(_v2Pointer.x);
        float fEvPointX = Mathf.Abs(_eventData.position.x);

        // Only vertical travel is compared. For example, press at y 400 and release at y 520 gives
        // 120 > 2, so the illustration changes if the detail screen's unit has bEvolutionFlag.
        if (Mathf.Abs(fv2PointY - fEvPointY) > 2.0f)
        {
            if (null != SUnitDetail._this && SUnitDetail._this._stUnit.bEvolutionFlag)
                SUnitDetail._this.SetChangeIllust(SUnitDetail._this._stUnit.iId);
        }
        _bUpdateDrag = false;
        return true;
    }
    public bool OnPointerClick(BaseEventData eventData)
    {
        return true;
    }
    public bool OnPointerDown(BaseEventData eventData)
    {
        _bPointerDown = true;
        return true;
    }
    public bool OnPointerUp(BaseEventData eventData)
    {
        var _eventData = (PointerEventData)eventData;
        // Toggles only when no drag is under way, the press started on this card and no zoom is
        // animating; taps during an animation are dropped.
        if (!_bUpdateDrag && _bPointerDown && !_bActiveAction)
        {
            if (_iTabCount == 0)
            {
                ZoomIn();
            }
            else
            {
                ZoomOut();
            }
        }
        // Cleared on every release, so a later release without a fresh press cannot toggle.
        _bPointerDown = false;
        return true;
    }
}
