/*
 * Shows one floating damage or heal number over a tank or field object, and applies the HP loss
 * when the number appears. InstatiatePrefab spawns a random number prefab on the HP canvas and
 * hands its arguments over as an object array, which PreStart reads back to pick a color and hide
 * the text. Update then counts down the delay, applies the HP loss once and may wait two more
 * seconds. It then plays the animation, keeps the number on the target's screen position, and
 * destroys the object when the animation stops.
 */
using UnityEngine.UI;
using UnityEngine;
using ga.util;

public class DamageNum : NUIBase
{
    public enum DamageNumType
    {
        Normal_Damage,
        Critical_Damage,
        Heal
    }

    [HideInInspector]
    private GameObject _goParent;
    private NUIBMFont _bmFont;
    private RectTransform _rt;
    private Animation _anim;
    private Camera _cameraHP;
    private Camera _camera3D;
    protected float _fDelay;
    protected bool _bIsAniPlay;
    protected bool _bIsFieldObject;
    protected int _iDamage;
    protected bool _bIsAniPlayTimeDelay;
    protected float _fCurAniPlayDelayTime;
    protected Vector3 vPosDelta = Vector3.zero;
    protected bool _bIsFront;
    protected Tank _tankAttacker;
    protected bool _bOnlyUIFont;

    #region Static
    /// <summary>
    /// Any prefab in agoAni may be chosen, since the integer Random.Range excludes its upper bound.
    /// PreStart unpacks the parameter array by index, so its order must match those casts.
    /// </summary>
    public static DamageNum InstatiatePrefab(GameObject[] agoAni, GameObject goCanvas, GameObject goObject, int iDamage, float fDelay, DamageNumType type, bool bIsFieldObject, bool bTimeDelay, bool bIsFront, Tank tankAttacker, bool bOnlyUIFont)
    {
        int iValue = Random.Range(0, agoAni.Length);
        GameObject goPrefab = Instantiate(agoAni[iValue]);
        goPrefab.name = "dmgNum";
        goPrefab.transform.SetParent(goCanvas.transform);
        goPrefab.transform.localPosition = Vector3.zero;
        goPrefab.transform.localScale = new Vector3(1, 1, 1);

        DamageNum com = goPrefab.GetComponent<DamageNum>();
        com.SetPreStartParams(new object[] { goObject, iDamage, fDelay, type, bIsFieldObject, bTimeDelay, bIsFront, tankAttacker, bOnlyUIFont });

        return com;
    }
    #endregion

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // Random screen offset, -20..19 on x and -10..9 on y, so numbers from several hits on one
        // target don't stack exactly.
        vPosDelta.x = Random.Range(-20, 20);
        vPosDelta.y = Random.Range(-10, 10);

        Transform sub = transform.FindChild("sub");

        _bmFont = sub.GetComponent<NUIBMFont>();
        _rt = GetComponent<RectTransform>();
        _anim = sub.GetComponent<Animation>();
        _cameraHP = SBattle._this._cameraHP.GetComponent<Camera>();
        _camera3D = SBattle._this._camera3D.GetComponent<Camera>();

        _goParent = (GameObject)aoParam[0];
        _iDamage = (int)aoParam[1];
        float fDelay = (float)aoParam[2];
        DamageNumType type = (DamageNumType)(int)aoParam[3];
        _bIsFieldObject = (bool)aoParam[4];
        _bIsAniPlayTimeDelay = (bool)aoParam[5];
        _bIsFront = (bool)aoParam[6];
        _tankAttacker = (Tank)aoParam[7];
        _bOnlyUIFont = (bool)aoParam[8];
        
        // With the time delay flag, the animation starts two seconds after the HP change rather
        // than at once.
        if (_bIsAniPlayTimeDelay == true)
            _fCurAniPlayDelayTime = 2.0f;

        // The text is set before a heal flips _iDamage negative, so heals still display a positive
        // number.
        SetText(_iDamage, fDelay);

        Color colNum = Color.white;

        if (type == DamageNumType.Critical_Damage)
        {
            colNum.r = 200.0f / 255.0f;
            colNum.g = 0.0f;
            colNum.b = 0.0f;
        }
        else if (type == DamageNumType.Heal)
        {
            colNum.r = 0.0f;
            colNum.g = 200.0f / 255.0f;
            colNum.b = 0.0f;
            // A negative _iDamage fails the greater-than-zero checks in Update, so a heal number
            // subtracts no HP there.
            _iDamage *= -1;
        }

        _bmFont.color = colNum;
        _bmFont._curColor = colNum;
    }

    public void SetText(int iNum, float fDelay)
    {
        _fDelay = fDelay;
        _bmFont.text = iNum.ToString();
        _bmFont.enabled = false;
    }

    public override void Update()
    {
        if (_bIsAniPlay == false)
        {
            _fDelay -= Time.deltaTime;
            _fDelay = Mathf.Max(0.0f, _fDelay);

            // The clamp above makes this exact comparison reachable, and setting _bIsAniPlay below
            // keeps the HP change to a single run.
            if (_fDelay == 0.0f)
            {
                if (_bIsFieldObject == false)
                {
                    Tank tank = _goParent.GetComponent<Tank>();

                    if (tank != null)
                    {
                        if (_iDamage > 0.0f && _bOnlyUIFont == false)
                        {   // 오브젝트의 HP감소 처리
                            // The gauges get the negative delta before AddCurHP lowers the HP;
                            // HPGauge.__setHP, for example, adds the delta to the current HP, so
                            // it needs the pre-hit value.
                            tank._tankHP.SetHP(-_iDamage);
                            SBattle._this._centerHPUIMgr.SetHP(tank, null, -_iDamage);
                            tank._HP.AddCurHP(-_iDamage);
                        }

                        // Runs even when no HP was taken here; a tank already in DEAD_DAMAGE is
                        // skipped.
                        if(tank._HP.GetCurHP() <= 0 && tank._eState != Tank.E_TANK_STATE.DEAD_DAMAGE)
                            tank.SetDestroyed_By_Damage(_bIsFront, _tankAttacker);
                    }
                }
                else
                {
                    FieldObject field = _goParent.GetComponent<FieldObject>();

                    if (field != null)
                    {
                        if (_iDamage > 0.0f && _bOnlyUIFont == false)
                        {   // 오브젝트의 HP감소 처리
                            field._objectHP.SetHP(-_iDamage);
                            SBattle._this._centerHPUIMgr.SetHP(null, field, -_iDamage);
                            field._iCurHP -= _iDamage;
                            if (field._iCurHP < 0)
                                field._iCurHP = 0;
                        }

                        if (field._iCurHP <= 0)
                            field.SetDestroyed_By_Damage(_bIsFront, _tankAttacker);
                    }
                }

                _bIsAniPlay = true;

                if (_bIsAniPlayTimeDelay == false)
                    _anim.Play();
            }
        }
        else
        {
            _bmFont.SetAllDirty();

            if (_bIsAniPlayTimeDelay == true)
            {
                _fCurAniPlayDelayTime -= Time.deltaTime;
                _fCurAniPlayDelayTime = Mathf.Max(0.0f, _fCurAniPlayDelayTime);

                if (_fCurAniPlayDelayTime <= 0.0f)
                {
                    _bIsAniPlayTimeDelay = false;
                    _anim.Play();
                }
            }
            else
            {
                {   // 뒤에 보이지 않게
                    Vector3 v3Pos2 = _goParent.transform.position;
                    v3Pos2 = _camera3D.WorldToScreenPoint(v3Pos2);

                  // Text shows only while the animation plays and the target is in front of the 3D
                  // camera; a negative screen z means it is behind.
                  _bmFont.enabled = _anim.isPlaying == true && v3Pos2.z >= 0.0f ? true : false;
                }

                {   // 위치 조정

                    // Maps the target's world position through the 3D camera to screen space, then
                    // into the HP camera's world space, and places the number there plus its
                    // offset.
                    Vector3 v3Pos = _goParent.transform.position;
                    v3Pos = _camera3D.WorldToScreenPoint(v3Pos);
                    v3Pos = _cameraHP.ScreenToWorldPoint(v3Pos);

                    Vector2 v2 = _rt.anchoredPosition;
                    v2.x = v3Pos.x + vPosDelta.x;
                    v2.y = v3Pos.y + vPosDelta.y;
                    _rt.anchoredPosition = v2;
                }

                // With the time delay, this is reached only after the two-second wait has started
                // the animation.
                if (_anim.isPlaying == false)
                    Destroy(this.gameObject);
            }
        }
    }
}
