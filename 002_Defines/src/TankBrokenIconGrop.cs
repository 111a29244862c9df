/*
 * Shows up to three part-broken icons on a tank's HP bar and slides them into a centered row as
 * they appear and disappear. Start binds the first three child transforms to icon records and
 * hides them. SetSelectTank moves the group under a tank's HP bar and lays out icons at once from
 * that tank's current broken time rates. AddBrokenIcon and DelBrokenIcon act only for the tank
 * last passed to SetSelectTank; they assign slot indexes and set start and target X values. Update
 * then runs each slide, refreshes each fill from the tank every frame, and removes an icon once
 * its fill reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TankBrokenIconGrop : MonoBehaviour
{
    /// <summary>
    /// Per-icon state: which part it stands for, its UI objects, and a slide from _fXPos_First to
    /// _fXPos driven by _fCurRate.
    /// </summary>
    public class TankBrokenIcon
    {
        public TankBuffGroup.eBuffType_NonSkillPerkEff _iBrokenPars; //영향받는 파츠
        public RectTransform _rtIcon; //아이콘 객체
        public Image _imgIcon; //아이콘 이므지
        public Image _imgIconColor; //아이콘 컬러 이미지
        public float _fXPos; //아이콘 이동할 날적 위치
        public float _fXPos_First; //아이콘 이동 시작 위치
        /// <summary>
        /// 0 means the icon sits at _fXPos_First and 1 means it has reached _fXPos; Update stops
        /// moving the icon once this reaches 1.
        /// </summary>
        public float _fCurRate; //이동 처리 값
        /// <summary>
        /// Slot in the row, 0 being leftmost; it is used to recompute X whenever the number of
        /// shown icons changes.
        /// </summary>
        public int _iIndex; //몇번째 아이콘인지
    }

    protected List<TankBrokenIcon> _brokenIconList;
    protected Tank _tank; //적용할 탱크

    // Use this for initialization
    void Start()
    {
        _brokenIconList = new List<TankBrokenIcon>();

        // Requires at least three children, each with a RectTransform and an Image, and each with
        // a first child that carries the colour Image.
        for (int i = 0; i < 3; ++i)
        {
            Transform child = transform.GetChild(i);
            TankBrokenIcon brokenIcon = new TankBrokenIcon();

            // The i-th child is tagged with eBroken_Leg + i, so the child order must follow the
            // enum's consecutive values starting at eBroken_Leg.
            brokenIcon._iBrokenPars = (TankBuffGroup.eBuffType_NonSkillPerkEff)((int)TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg + i);
            brokenIcon._rtIcon = child.GetComponent<RectTransform>();
            brokenIcon._imgIcon = child.GetComponent<Image>();

            Transform grandChild = child.GetChild(0);
            brokenIcon._imgIconColor = grandChild.GetComponent<Image>();

            // Icons start hidden; the rest of the class treats activeSelf as meaning "icon is
            // shown".
            child.gameObject.SetActive(false);
            _brokenIconList.Add(brokenIcon);
        }
    }

    /// <summary>
    /// Hides every icon without touching its position, index or slide state.
    /// </summary>
    protected void __resetIconList()
    {
        TankBrokenIcon brokenIcon = null;

        for (int i = 0; i < _brokenIconList.Count; i++)
        {
            brokenIcon = _brokenIconList[i];
            brokenIcon._rtIcon.gameObject.SetActive(false);
        }
    }

    //타입으로 깨진 아이콘 얻기
    protected TankBrokenIcon __getBrokenIcon_By_Type(TankBuffGroup.eBuffType_NonSkillPerkEff type)
    {
        // Uses the enum's integer value directly as the list index.
        return _brokenIconList[(int)type];
    }

    //타입으로 깨진 아이콘 활성화 여부
    protected bool __isActiveBrokenIcon_By_Type(TankBuffGroup.eBuffType_NonSkillPerkEff type)
    {
        TankBrokenIcon brokenIcon = __getBrokenIcon_By_Type(type);
        return brokenIcon._rtIcon.gameObject.activeSelf;
    }

    //깨진 아이콘 X 포스 값 얻기
    protected float __getBrokenIconXPos(int iIndex, int iCount)
    {
        // Centers the row on 0 using 50-wide icons with a 5 gap. With two icons the slots are
        // -27.5 and 27.5; with three they are -55, 0 and 55. Counts above 3 use the three-icon
        // layout, and any index above 1 goes to 55.
        float fX = 0.0f;
        float fSpace = 5.0f; //사이 간격
        float fWeidth = 50.0f; //아이콘 폭

        if (iCount <= 1)
        {
            return 0.0f;
        }
        else if (iCount == 2)
        {
            if (iIndex == 0)
            {
                fX = -fWeidth * 0.5f - fSpace * 0.5f;
            }
            else
            {
                fX = fWeidth * 0.5f + fSpace * 0.5f;
            }
        }
        else
        {
            if (iIndex == 0)
            {
                fX = -fWeidth - fSpace;
            }
            else if (iIndex == 1)
            {
                fX = 0.0f;
            }
            else
            {
                fX = fWeidth + fSpace;
            }
        }
        return fX;
    }

    //브로큰 아이콘 설정
    protected void __setBrokenIcon(int iIndex, int iCount, TankBuffGroup.eBuffType_NonSkillPerkEff type, float fTimeRate)
    {
        // Places the icon at its final X with _fCurRate already at 1, so it does not slide; the
        // fill shows the given time rate.
        TankBrokenIcon brokenIcon = __getBrokenIcon_By_Type(type);
        float fXPos = __getBrokenIconXPos(iIndex, iCount);

        brokenIcon._fXPos = fXPos;
        brokenIcon._fXPos_First = fXPos;
        brokenIcon._fCurRate = 1.0f;
        brokenIcon._iIndex = iIndex;
        Vector3 v3Pos = new Vector3(fXPos, brokenIcon._rtIcon.localPosition.y, brokenIcon._rtIcon.localPosition.z);
        brokenIcon._rtIcon.localPosition = v3Pos;
        brokenIcon._imgIconColor.fillAmount = fTimeRate;
        brokenIcon._rtIcon.gameObject.SetActive(true);
    }

    //브로큰 아이콘 추가 - 위치 이동형
    protected void __addBrokenIcon(int iIndex, int iCount, TankBuffGroup.eBuffType_NonSkillPerkEff type)
    {
        TankBrokenIcon brokenIcon = __getBrokenIcon_By_Type(type);
        float fXPos = __getBrokenIconXPos(iIndex, iCount);

        brokenIcon._fXPos = fXPos;
        // An icon in the only slot or the last slot starts at its target. Any other slot starts 30
        // units (half width 25 plus gap 5) to the right of its target and slides left.
        if (iCount == 1 || iIndex == (iCount - 1))
            brokenIcon._fXPos_First = fXPos;
        else
        {
            float fSpace = 5.0f; //사이 간격
            float fWeidth = 50.0f; //아이콘 폭
            brokenIcon._fXPos_First = fXPos + fWeidth * 0.5f + fSpace;
        }
        // A rate of 0 makes Update run the slide; the fill starts full and is overwritten with the
        // tank's rate on the next Update.
        brokenIcon._fCurRate = 0.0f;
        brokenIcon._iIndex = iIndex;
        Vector3 v3Pos = new Vector3(brokenIcon._fXPos_First, brokenIcon._rtIcon.localPosition.y, brokenIcon._rtIcon.localPosition.z);
        brokenIcon._rtIcon.localPosition = v3Pos;
        brokenIcon._imgIconColor.fillAmount = 1.0f;
        brokenIcon._rtIcon.gameObject.SetActive(true);
    }

    //탱크 선택
    public void SetSelectTank(Tank tank)
    {
        // Passing the same tank again does nothing, so the current layout and any running slides
        // are kept.
        if (_tank == tank)
        {
            return;
        }

        _tank = tank;
        
        // Passing false keeps the group's local layout relative to the new parent instead of
        // preserving its world position.
        transform.SetParent(tank._tankHP.transform, false);

        __resetIconList();

        float fLegTimeRate = tank.GetCurrentLgeBrokenTimeRate();
        float fTopTimeRate = tank.GetCurrentTopBrokenTimeRate();
        float fWeaponTimeRate = tank.GetCurrentWeaponBrokenTimeRate();
        List<float> fBrokenList = new List<float>();

        // Only parts whose rate is above zero are collected, so a rate of 0 means that part is not
        // broken.
        if (fLegTimeRate > 0.0f)
            fBrokenList.Add(fLegTimeRate);
        if (fTopTimeRate > 0.0f)
            fBrokenList.Add(fTopTimeRate);
        if (fWeaponTimeRate > 0.0f)
            fBrokenList.Add(fWeaponTimeRate);

        // An ascending sort puts the smallest remaining rate in the leftmost slot.
        fBrokenList.Sort();

        int iCount = fBrokenList.Count;

        for (int i = 0; i < iCount; i++)
        {
            // Each sorted value is matched back to a part by equality. The active check stops one
            // part from taking two slots when rates are equal: with leg and top both at 0.4, leg
            // takes slot 0, then top takes slot 1 because leg is already shown.
            if (fBrokenList[i] == fLegTimeRate && !__isActiveBrokenIcon_By_Type(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg))
            {
                __setBrokenIcon(i, iCount, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg, fBrokenList[i]);
            }
            else if (fBrokenList[i] == fTopTimeRate && !__isActiveBrokenIcon_By_Type(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top))
            {
                __setBrokenIcon(i, iCount, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top, fBrokenList[i]);
            }
            else if (fBrokenList[i] == fWeaponTimeRate && !__isActiveBrokenIcon_By_Type(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon))
            {
                __setBrokenIcon(i, iCount, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon, fBrokenList[i]);
            }
        }
    }

    public void AddBrokenIcon(Tank tank, TankBuffGroup.eBuffType_NonSkillPerkEff type)
    {
        // Events for any tank other than the selected one are ignored.
        if (_tank != tank)
        {
            return;
        }

        if(type == TankBuffGroup.eBuffType_NonSkillPerkEff.eNone)
        {
            return;
        }

        TankBrokenIcon brokenIcon = __getBrokenIcon_By_Type(type);
        bool bActive = brokenIcon._rtIcon.gameObject.activeSelf;
        int oldIdx = brokenIcon._iIndex;
        int iCount = 0;

        // Counts the icons currently shown; if the added icon was hidden, the count then grows by
        // one to include it.
        for (int i = 0; i < 3; i++)
        {
            if (_brokenIconList[i]._rtIcon.gameObject.activeSelf)
            {
                iCount++;
            }
        }

        if (!bActive)
        {
            iCount++;
        }

        for (int i = 0; i < 3; i++)
        {
            // The added icon always takes the last slot, even if it was already shown.
            if (brokenIcon == _brokenIconList[i])
            {
                //새로 붙는거
                __addBrokenIcon(iCount - 1, iCount, type);
            }
            else if (_brokenIconList[i]._rtIcon.gameObject.activeSelf)
            {
                //기존에 탑재되어 있던거
                int iNewIdx = bActive ? (oldIdx < _brokenIconList[i]._iIndex ? (_brokenIconList[i]._iIndex - 1) : _brokenIconList[i]._iIndex) : _brokenIconList[i]._iIndex;
                // If the added icon was already shown, icons to the right of its old slot shift
                // left by one to close the gap; otherwise every icon keeps its slot. For example,
                // re-adding slot 0 of three moves slots 1 and 2 to 0 and 1, while the added icon
                // takes slot 2. Mathf.Max keeps the index at 0 or above.
                iNewIdx = Mathf.Max(0, iNewIdx);

                _brokenIconList[i]._iIndex = iNewIdx;
                // The slide restarts from the icon's current X, so a move already in progress
                // continues smoothly toward the new target.
                _brokenIconList[i]._fXPos_First = _brokenIconList[i]._rtIcon.localPosition.x;
                _brokenIconList[i]._fXPos = __getBrokenIconXPos(iNewIdx, iCount);
                _brokenIconList[i]._fCurRate = 0.0f;
            }
        }
    }

    public void DelBrokenIcon(Tank tank, TankBuffGroup.eBuffType_NonSkillPerkEff type)
    {
        if (_tank != tank)
        {
            return;
        }

        if (type == TankBuffGroup.eBuffType_NonSkillPerkEff.eNone)
        {
            return;
        }

        TankBrokenIcon brokenIcon = __getBrokenIcon_By_Type(type);
        bool bActive = brokenIcon._rtIcon.gameObject.activeSelf;

        // Removing an icon that is not shown does nothing.
        if(!bActive)
        {
            return;
        }
        
        int oldIdx = brokenIcon._iIndex;
        int iCount = 0;
        for (int i = 0; i < 3; i++)
        {
            if (_brokenIconList[i]._rtIcon.gameObject.activeSelf)
            {
                iCount++;
            }
        }

        // This is the number of icons left after the removal, and it is used to lay out the
        // remaining icons.
        iCount--;

        for (int i = 0; i < 3; i++)
        {
            if (brokenIcon == _brokenIconList[i])
            {
                brokenIcon._rtIcon.gameObject.SetActive(false);
            }
            else if (_brokenIconList[i]._rtIcon.gameObject.activeSelf)
            {
                //기존에 탑재되어 있던거
                int iNewIdx = bActive ? (oldIdx < _brokenIconList[i]._iIndex ? (_brokenIconList[i]._iIndex - 1) : _brokenIconList[i]._iIndex) : _brokenIconList[i]._iIndex;
                // Icons to the right of the removed slot shift left by one. For example, removing
                // slot 1 of three moves slot 2 to slot 1 with a count of 2, giving a target X of
                // 27.5.
                iNewIdx = Mathf.Max(0, iNewIdx);

                _brokenIconList[i]._iIndex = iNewIdx;
                _brokenIconList[i]._fXPos_First = _brokenIconList[i]._rtIcon.localPosition.x;
                _brokenIconList[i]._fXPos = __getBrokenIconXPos(iNewIdx, iCount);
                _brokenIconList[i]._fCurRate = 0.0f;

            }
        }
    }

    void Update()
    {
        // While paused, no slide advances, no fill refreshes and no icon is removed.
        if (ga.util.Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause())
        {
            return;
        }

        for (int i = 0; i < _brokenIconList.Count; i++)
        {
            if (_brokenIconList[i]._rtIcon.gameObject.activeSelf)
            {
                if(_brokenIconList[i]._fCurRate < 1.0f)
                {
                    // Unscaled time multiplied by 10 completes a slide in about 0.1 seconds,
                    // regardless of the time scale.
                    _brokenIconList[i]._fCurRate += Time.unscaledDeltaTime * 10.0f;
                    if(_brokenIconList[i]._fCurRate >= 1.0f)
                    {
                        _brokenIconList[i]._fCurRate = 1.0f;
                    }
                    // Linear interpolation between the start and target X. For example, start 85,
                    // target 55 and rate 0.5 give 70.
                    float fNewX = _brokenIconList[i]._fXPos_First + _brokenIconList[i]._fCurRate * (_brokenIconList[i]._fXPos - _brokenIconList[i]._fXPos_First);
                    Vector3 v3Pos = new Vector3(fNewX, _brokenIconList[i]._rtIcon.localPosition.y, _brokenIconList[i]._rtIcon.localPosition.z);
                    _brokenIconList[i]._rtIcon.localPosition = v3Pos;
                }
                

                // The fill follows the selected tank's live rate for this icon's part.
                if (_brokenIconList[i]._iBrokenPars == TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg)
                {
                    _brokenIconList[i]._imgIconColor.fillAmount = _tank.GetCurrentLgeBrokenTimeRate();
                }
                else if (_brokenIconList[i]._iBrokenPars == TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top)
                {
                    _brokenIconList[i]._imgIconColor.fillAmount = _tank.GetCurrentTopBrokenTimeRate();
                }
                else if (_brokenIconList[i]._iBrokenPars == TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon)
                {
                    _brokenIconList[i]._imgIconColor.fillAmount = _tank.GetCurrentWeaponBrokenTimeRate();
                }

                if (_brokenIconList[i]._imgIconColor.fillAmount <= 0.0f)
                {
                    // Removal re-targets the other shown icons in the middle of the loop, so icons
                    // later in the list slide toward their new targets within this same frame.
                    DelBrokenIcon(_tank, _brokenIconList[i]._iBrokenPars);
                }
            }
        }
    }
}
