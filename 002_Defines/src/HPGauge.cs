/*
 * Draws an HP bar for one tank or field object, with animated chunks for changes. _imgGauge is the
 * real fill, _imgGauge_Back a trailing chunk for lost HP and _imgGauge_Front a chunk for gained
 * HP. InitHPGauge binds the target and SetHP arms one chunk for each change. After a one-second
 * delay, Update drains the armed chunk at two fill units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPGauge : MonoBehaviour
{
    public Image _imgGauge;
    public Image _imgGauge_Back;
    public Image _imgGauge_Front;
    public Image _imgGauge_Frame;

    protected Tank _tank;
    protected FieldObject _object;
    protected bool _bIsFrontGaugeBarEmpty;            // 빈 게이지바 드러낼 것인지 여부
    protected bool _bIsBackGaugeBarEmpty;           // 빈   게이지바 드러낼 것인지 여부
    /// <summary>
    /// Shared by both drains; each arming resets it to one second, and Update counts it down before
    /// any fill moves.
    /// </summary>
    protected float _fCurEmptyDelayTime = 1.0f;       // 전체 감소 후 빈 게이지바 드러내기 위한 딜레이 시간

    /// <summary>
    /// 현재 체력정보 Rate 반환
    /// </summary>
    /// <returns></returns>
    public float GetRealGaugeRate()
    {
        return _imgGauge.fillAmount;
    }

    public void SetRealGaugeRate(float fRate)
    {
        _imgGauge.fillAmount = fRate;
    }

    protected float __getCurHPRate()
    {
        float fRealHP = 0.0f;

        if (_tank != null)
            fRealHP = _tank._HP.GetRate();
        else if (_object != null)
            fRealHP = _object.GetHPRate();

        return fRealHP;
    }

    /// <summary>
    /// 게이지 바 초기 맥스값 설정 
    /// </summary>
    public void InitHPGauge(Tank tank, FieldObject fieldObject)
    {
        _tank = tank;
        _object = fieldObject;
    }

    /// <summary>
    /// 게이지바 이미지를 사용할 것인지 여부
    /// </summary>
    public void SetActiveHPGauge(bool bActive)
    {
        _imgGauge.enabled = bActive;
        _imgGauge_Back.enabled = bActive;
        _imgGauge_Front.enabled = bActive;
        _imgGauge_Frame.enabled = bActive;
    }

    /// <summary>
    /// 체력바 색깔 변경
    /// </summary>
    /// <param name="col"></param>
    public void ChangeHPGaugeColor(Color col)
    {
        _imgGauge.color = col;
    }

    private void Start()
    {
    }

    private void Update()
    {
        // Nothing animates until InitHPGauge has bound a tank or object.
        if (_tank == null && _object == null)
            return;

        // The back drain is checked first; arming either drain clears the other's flag.
        if (_bIsBackGaugeBarEmpty)
        {   // 백그라운드바 Fill 감소

            if (_fCurEmptyDelayTime > 0.0f)
                _fCurEmptyDelayTime -= Time.deltaTime;

            if (_fCurEmptyDelayTime <= 0.0f)
            {
                _fCurEmptyDelayTime = 0.0f;

                float fFillAmount = _imgGauge_Back.fillAmount;
                fFillAmount -= Time.deltaTime * 2.0f;

                float fCurHPRate = __getCurHPRate();

                // The back chunk shrinks until it meets the HP rate read from the target at that
                // moment.
                if (fFillAmount <= fCurHPRate)
                {
                    _bIsBackGaugeBarEmpty = false;
                    fFillAmount = fCurHPRate;
                }

                _imgGauge_Back.fillAmount = fFillAmount;
            }
        }
        else if (_bIsFrontGaugeBarEmpty)
        {   // 프런트바 Fill 감소

            if (_fCurEmptyDelayTime > 0.0f)
                _fCurEmptyDelayTime -= Time.deltaTime;

            if (_fCurEmptyDelayTime <= 0.0f)
            {
                _fCurEmptyDelayTime = 0.0f;

                float fFillAmount = _imgGauge_Front.fillAmount;
                fFillAmount -= Time.deltaTime * 2.0f;

                if (fFillAmount <= 0.0f)
                {
                    _bIsFrontGaugeBarEmpty = false;
                    fFillAmount = 0.0f;
                }

                // Whatever leaves the front chunk is added to the real fill, so a gain slides from
                // the front chunk into the bar.
                _imgGauge.fillAmount += _imgGauge_Front.fillAmount - fFillAmount;
                _imgGauge_Front.fillAmount = fFillAmount;
            }
        }
    }

    /// <summary>
    /// Center체력바의 Gauge 설정
    /// </summary>
    /// <param name="iDamage"></param>
    public void SetHP(Tank tank, FieldObject fieldObj, int iDamage)
    {
        // Routes to an overload only when the argument and the bound target are both tanks or both
        // field objects; the specific object is not compared.
        if (tank != null && _tank != null)
            __setHP(tank, iDamage);
        else if (fieldObj != null && _object != null)
            __setHP(fieldObj, iDamage);
    }

    protected void __setHP(Tank tank, int iDamage)
    {
        // A positive delta is a gain; zero or negative goes to the damage branch.
        if (iDamage > 0.0f)
        {   // 데미지 입었을 경우 HP바(life) 추가
            // Only the first gain arms the drain and resets the delay; later gains while it runs
            // just reposition the chunk.
            if (_bIsFrontGaugeBarEmpty == false)
            {
                _bIsFrontGaugeBarEmpty = true;
                _fCurEmptyDelayTime = 1.0f;
                _bIsBackGaugeBarEmpty = false;
                _imgGauge_Back.fillAmount = 0.0f;
            }

            // HP값 설정
            float fCurRate = tank._HP.GetRate();
            float fDestHP = (float)tank._HP.GetCurHP() + iDamage;
            float fDestRate = Mathf.Clamp(fDestHP / tank._HP.GetMaxHP(), 0.0f, 1.0f);

            // The front chunk is placed by the destination rate along a 102-unit span: rate 0.5
            // puts it at -51, full at 0.
            float fPos = -102.0f + (fDestRate * 102.0f);
            Vector3 v3Pos = _imgGauge_Front.gameObject.transform.localPosition;
            v3Pos.x = fPos;
            _imgGauge_Front.gameObject.transform.localPosition = v3Pos;

            // Expects HP not yet updated. Example: max 200, current 100, gain 40: current rate
            // 0.5, destination 0.7, front fill 0.2, real fill 0.5.
            _imgGauge_Front.fillAmount = fDestRate - fCurRate;
            _imgGauge.fillAmount = fDestRate - _imgGauge_Front.fillAmount;
        }
        else
        {   // 데미지 입었을 경우 HP바(empty) 감소
            // The back chunk is set to the pre-hit rate only on the first hit; further hits during
            // the drain keep the earlier back fill and timer.
            if (_bIsBackGaugeBarEmpty == false)
            {
                _bIsBackGaugeBarEmpty = true;
                _fCurEmptyDelayTime = 1.0f;
                float fRate = tank._HP.GetRate();
                _imgGauge_Back.fillAmount = fRate;
                _bIsFrontGaugeBarEmpty = false;
                _imgGauge_Front.fillAmount = 0.0f;
            }

            // HP값 설정
            float fDestHP = (float)tank._HP.GetCurHP() + iDamage;
            float fDestRate = Mathf.Clamp(fDestHP / tank._HP.GetMaxHP(), 0.0f, 1.0f);
            // The real fill drops at once. Example: max 200, current 100, delta -40: back fill
            // 0.5, real fill 0.3, and the back chunk later drains toward the rate read from the
            // target.
            _imgGauge.fillAmount = fDestRate;
        }
    }

    protected void __setHP(FieldObject fieldObj, int iDamage)
    {
        // For field objects, a gain arms the front drain and places the heal chunk as for tanks.
        if (iDamage > 0.0f)
        {   // 데미지 입었을 경우 HP바(life) 추가
            if (_bIsFrontGaugeBarEmpty == false)
            {
                _bIsFrontGaugeBarEmpty = true;
                _fCurEmptyDelayTime = 1.0f;
                _bIsBackGaugeBarEmpty = false;
                _imgGauge_Back.fillAmount = 0.0f;
            }

            // HP값 설정
            float fCurRate = fieldObj.GetHPRate();
            // Same arithmetic as the tank overload, using the field object's _iCurHP and GetMaxHP.
            float fDestHP = (float)fieldObj._iCurHP + iDamage;
            float fDestRate = Mathf.Clamp(fDestHP / fieldObj.GetMaxHP(), 0.0f, 1.0f);

            float fPos = -102.0f + (fDestRate * 102.0f);
            Vector3 v3Pos = _imgGauge_Front.gameObject.transform.localPosition;
            v3Pos.x = fPos;
            _imgGauge_Front.gameObject.transform.localPosition = v3Pos;

            _imgGauge_Front.fillAmount = fDestRate - fCurRate;
            _imgGauge.fillAmount = fDestRate - _imgGauge_Front.fillAmount;
        }
        else
        {   // 데미지 입었을 경우 HP바(empty) 감소
            if (_bIsBackGaugeBarEmpty == false)
            {
                _bIsBackGaugeBarEmpty = true;
                _fCurEmptyDelayTime = 1.0f;

                float fRate = fieldObj.GetHPRate();
                _imgGauge_Back.fillAmount = fRate;
                _bIsFrontGaugeBarEmpty = false;
                _imgGauge_Front.fillAmount = 0.0f;
            }

            // HP값 설정
            float fDestHP = (float)fieldObj._iCurHP + iDamage;
            float fDestRate = Mathf.Clamp(fDestHP / fieldObj.GetMaxHP(), 0.0f, 1.0f);
            _imgGauge.fillAmount = fDestRate;
        }
    }



}
