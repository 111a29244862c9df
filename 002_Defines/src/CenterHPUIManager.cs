using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 핵심포인트의 체력위의 체력바를 통합관관하는 클래스
/// </summary>
public class CenterHPUIManager : MonoBehaviour
{
    // Editor 오브젝트 연결
    public CenterHPUI _leftHP;
    public CenterHPUI _rightHP;

    /// <summary>
    /// Answers for the bar on the opposite side: a CUR_TANK_HP type asks the right bar, every other
    /// type asks the left bar.
    /// </summary>
    public bool IsOtherHPUI_ActiveHPUI(CenterHPUI.CenterHPUIType type)
    {
        if (type == CenterHPUI.CenterHPUIType.CUR_TANK_HP)
            return _rightHP.IsActiveHPUI();
        else
            return _leftHP.IsActiveHPUI();
    }

    /// <summary>
    /// Same side mapping as IsOtherHPUI_ActiveHPUI: CUR_TANK_HP queries the right bar, anything
    /// else the left.
    /// </summary>
    public bool IsOtherHPUI_ShowingHideing(CenterHPUI.CenterHPUIType type)
    {
        if (type == CenterHPUI.CenterHPUIType.CUR_TANK_HP)
            return _rightHP.IsShowingHideing();
        else
            return _leftHP.IsShowingHideing();
    }

    /// <summary>
    /// 체력바를 다른 뷰에서 줌인, 줌아웃할 때 게이지바를 변경하기 위하여 외부에서 호출
    /// </summary>
    /// <param name="type"></param>
    public void ChangeGaugeBar_OtherHPUI(CenterHPUI.CenterHPUIType type)
    {
        // Switches the opposite bar's gauge into eChange, using the same CUR_TANK_HP-to-right
        // mapping.
        if (type == CenterHPUI.CenterHPUIType.CUR_TANK_HP)
            _rightHP.ChangeGaugeBarState(CenterHPUI.eGaugeBarState.eChange);
        else
            _leftHP.ChangeGaugeBarState(CenterHPUI.eGaugeBarState.eChange);
    }

    /// <summary>
    /// CenterHP 보여주기/숨기기
    /// </summary>
    /// <param name="bShow"></param>
    public void SetShowHide(bool bShow)
    {
        // Each side is null-checked here only; the other methods assume both bars are assigned in
        // the editor.
        if (_leftHP != null)
            _leftHP.SetShowHide(bShow);

        if (_rightHP != null)
            _rightHP.SetShowHide(bShow);
    }

    /// <summary>
    /// 전차가 선택되었을때 HP 체크 
    /// </summary>
    public void ChangedSelectedTank()
    {
        // leftTank( 적 상태보기), rightTank( 자기 상태보기)
        _leftHP.ChangeOtherCenterHP();
        _rightHP.ChangeOtherCenterHP();
    }

    /// <summary>
    /// 타켓이 변경되었을때 HP 체크
    /// </summary>
    public void ChangedTarget(Defines.E_TANK_SIDE side)
    {
        // Sides other than ENEMY and PLAYER change neither bar.
        if (side == Defines.E_TANK_SIDE.ENEMY)
            _leftHP.ChangedTarget();
        else if (side == Defines.E_TANK_SIDE.PLAYER)
            _rightHP.ChangedTarget();
    }

    /// <summary>
    /// Center체력바 Gauge 설정
    /// </summary>
    /// <param name="tank"></param>
    /// <param name="fieldObj"></param>
    /// <param name="iDamage"></param>
    public void SetHP(Tank tank, FieldObject fieldObj, int iDamage)
    {
        // A tank takes precedence over fieldObj; when both are null nothing is updated.
        if (tank != null)
        {
            // Enemy units always go to the left bar and everything else to the right, matching
            // ShowCenterHP.
            if (tank.IsEnemyTank())
                _leftHP.SetHP(tank, iDamage);
            else
                _rightHP.SetHP(tank, iDamage);
        }
        else if (fieldObj != null)
        {
            if (fieldObj._eSide == Defines.E_TANK_SIDE.ENEMY)
                _leftHP.SetHP(fieldObj, iDamage);
            else
                _rightHP.SetHP(fieldObj, iDamage);
        }
    }

    /// <summary>
    /// 체력바 생성
    /// </summary>
    public void ShowCenterHP(Tank tank, FieldObject fieldObj, float fStartRate, Color colReal)
    {
        if (tank != null)
        {
            // Routing must match SetHP so later damage lands on the bar that was created here.
            if (tank.IsEnemyTank())
                _leftHP.AddCenterHP(tank, fieldObj, fStartRate, colReal);
            else
                _rightHP.AddCenterHP(tank, fieldObj, fStartRate, colReal);
        }
        else if (fieldObj != null)
        {
            // fieldObj is routed by its _eSide field; the null tank is passed through unchanged.
            if (fieldObj._eSide == Defines.E_TANK_SIDE.ENEMY)
                _leftHP.AddCenterHP(tank, fieldObj, fStartRate, colReal);
            else
                _rightHP.AddCenterHP(tank, fieldObj, fStartRate, colReal);
        }
    }

    /// <summary>
    /// 적의 체력이 변경 되는 경우 체력바를 교체 변경해주는 함수 
    /// </summary>
    public void SuccessionCenterHP(Tank srcTank, Tank destTank)
    {
        // Only an enemy source is handed over on the left bar; a non-enemy srcTank is ignored, and
        // srcTank must not be null.
        if (srcTank.IsEnemyTank())
            _leftHP.SuccessionCenterHP(srcTank, destTank);
    }
}
