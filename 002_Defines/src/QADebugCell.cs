/*
 * Renders one stats entry as text by choosing the tank stat that matches its category and writing
 * its current value and limit on two lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class QADebugCell : NUIObject
{
    public Text _txt;
    /// <summary>
    /// Labels and fields don't always share names: CHARGE reads _reload and REDUCTION is labelled
    /// HitStop.
    /// </summary>
    public void Enter(QADebug.EfficientAdapter.STData data)
    {
        // Stays empty for any category without a case, so such a cell shows blank text.
        string str = string.Empty;
        switch(data.eCategory)
        {
            case Defines.E_STATS_CATEGORIES.ACCELERATION:
                str = "Accel : " + data.tank._accel.Get() + "\nMax : " + data.tank._accel.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.ACCURACY:
                str = "Accuracy : " + data.tank._accuracy.Get() + "\nMax : " + data.tank._accuracy.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.ATTACKAVERAGE:
                str = "Attack : " + data.tank._attack.Get() + "\nMax : " + data.tank._attack.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.CHARGE:
                str = "Charge : " + data.tank._reload.Get() + "\nMax : " + data.tank._reload.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.CRITICAL:
                str = "Critical : " + data.tank._criticalPercent.Get() + "\nMax : " + data.tank._criticalPercent.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.HEALTH:
                str = "Health  : " + data.tank._HP.Get() + "\nMax : " + data.tank._HP.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.RADIUS:
                str = "Radius : " + data.tank._radius.Get() + "\nMax : " + data.tank._radius.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.RANGE:
                // RANGE is the only case that reads GetRangeMax instead of Get for the current
                // value.
                str = "Range : " + data.tank._attackRange.GetRangeMax() + "\nMax : " + data.tank._attackRange.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.REDUCTION:
                str = "HitStop : " + data.tank._reduction.Get() + "\nMax : " + data.tank._reduction.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.SEARCH:
                str = "Search : " + data.tank._searchRange.Get() + "\nMax : " + data.tank._searchRange.GetLimit();
            break;
            case Defines.E_STATS_CATEGORIES.SPEED:
                str = "Speed : " + data.tank._speed.Get() + "\nMax : " + data.tank._speed.GetLimit();
            break;

        }
        
        // Every handled case dereferences data.tank, so a null tank fails before this line for
        // those categories.
        AppUI.SetText(_txt, str);
    }
}
