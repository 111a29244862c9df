/*
 * Drives two arc gauges, reload progress and remaining HP, for the tank given to SetTarget. Each
 * frame Update computes a target fraction from 0 to 1 and eases the stored fraction toward it
 * without overshooting. Only when the stored fraction changes does it rotate the gauge around z
 * and rewrite the percent text; the HP gauge is also recoloured. Nothing updates while no tank is
 * set or while SBattle reports a skill scene for that tank.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadGuage : MonoBehaviour {

    protected Tank _curTank;

    public RectTransform _rtReloadParent;
    public Text _reloadText;
    
    protected float _fStartReloadAngle = 62f;
    protected float _fEndReloadAngle;
    protected float _fCurReloadRate;
    protected bool _bIsCharging;

	// HP gauge
	public RectTransform _rtHPParent;
    public Text _hpText;
	public Image _hpImage;

	protected float _fStartHPAngle = -62f;
	protected float _fEndHPAngle;
	protected float _fCurHPRate;

    public float GetCurReloadRate()
    {
        return _fCurReloadRate;
    }

    public bool IsCharging()
    {
        return _bIsCharging;
    }

    public void SetTarget(Tank curTank)
    {
        _curTank = curTank;
    }

	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (_curTank == null || SBattle._this.IsSkillSceneingTank(_curTank._iTankId))
            return;

        float curReloadTime = _curTank._fCurReloadTime;
        curReloadTime = Mathf.Min(curReloadTime, _curTank._fCurReloadTimeMax);
        curReloadTime = Mathf.Max(curReloadTime, 0f);
        // Fraction of reload time elapsed; a maximum of 0 gives 0 instead of dividing.
        float fEndRate = _curTank._fCurReloadTimeMax == 0f ? 0f : (_curTank._fCurReloadTimeMax - curReloadTime) / _curTank._fCurReloadTimeMax;
        if (_fCurReloadRate <= fEndRate)
        {
            // Also true when the shown fraction already equals the target.
            _bIsCharging = true;
            // The step grows with the gap: going from 0.2 toward 1 with a 0.1 s frame, the step is
            // 0.1 × (1 + 0.8 × 3) = 0.34, giving 0.54. If the step would pass the target, the
            // target is used.
            float fValue = _fCurReloadRate + Time.unscaledDeltaTime * (1f + ((fEndRate - _fCurReloadRate) * 3f));
            if (fValue < fEndRate)
            {
                fEndRate = fValue;
            }
        }
        else
        {
            _bIsCharging = false;
            float fValue = _fCurReloadRate - (Time.unscaledDeltaTime * (1f + ((_fCurReloadRate - fEndRate) * 3f)));
            if (fValue > fEndRate)
            {
                fEndRate = fValue;
            }
        }

        if (_fCurReloadRate != fEndRate)
        {
            // Interpolates from _fStartReloadAngle at 0 to _fEndReloadAngle at 1.
            float fEulerZ = _fStartReloadAngle + (fEndRate * (_fEndReloadAngle - _fStartReloadAngle));
            Vector3 v3Rotation = _rtReloadParent.localRotation.eulerAngles;
            v3Rotation.z = fEulerZ;
            _rtReloadParent.localRotation = Quaternion.Euler(v3Rotation);

            // Truncates, so 0.999 shows as 99 %.
            int iPercent = (int)(fEndRate * 100f);
            _reloadText.text = iPercent.ToString() + " %";

            _fCurReloadRate = fEndRate;
        }

		// for Hp
		float maxHp = _curTank._HP.GetMaxHP();
		float curHp = _curTank._HP.GetCurHP();
		curHp = Mathf.Min(curHp, maxHp);
		curHp = Mathf.Max(curHp, 0f);
		// Same easing as the reload gauge, applied to current HP over max HP.
		float fullHP = curHp / maxHp;

		if (_fCurHPRate <= fullHP) {
			float hp = _fCurHPRate + Time.unscaledDeltaTime * (1f + ((fullHP - _fCurHPRate) * 3f));
			if (hp < fullHP) {
				fullHP = hp;
			}
		} else {
			float hp = _fCurHPRate - (Time.unscaledDeltaTime * (1f + ((_fCurHPRate - fullHP) * 3f)));
			if (hp > fullHP) {
				fullHP = hp;
			}
		}
		
		if (_fCurHPRate != fullHP)
		{
			float fEulerZ = _fStartHPAngle + (fullHP * (_fEndHPAngle - _fStartHPAngle));
			Vector3 v3Rotation = _rtHPParent.localRotation.eulerAngles;
			v3Rotation.z = fEulerZ;
			_rtHPParent.localRotation = Quaternion.Euler(v3Rotation);

			// Red falls and green rises with HP: full gives (75, 230, 30), half gives (165, 115,
			// 0) and empty gives (255, 0, 30).
			Color color = new Color32((byte)(255 - 180 * fullHP), (byte)(230 * fullHP), (byte)(30f * Mathf.Abs((0.5f - fullHP) * 2f)),255);
			// The bar keeps its current alpha, so only the hue follows HP.
			color.a = _hpImage.color.a;
			AppUI.SetColor(_hpImage, color);

			int iPercent = (int)(fullHP * 100f);
			_hpText.text = iPercent.ToString() + " %";

			_fCurHPRate = fullHP;
		}
	}
}
