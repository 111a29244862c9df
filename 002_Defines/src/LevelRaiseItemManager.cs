/*
 * Singleton that loads the level-raise item rows on Init. GetData wraps a found row in a new
 * STLevelRaiseItemData on each call and returns null for an unknown serial.
 */
using UnityEngine;

public class LevelRaiseItemManager : ga.util.Singleton<LevelRaiseItemManager>
{
    LevelRaiseItemData _stData;

    public override void Init()
    {
        base.Init();

        _stData = new LevelRaiseItemData();
    }

    public Defines.STLevelRaiseItemData GetData(int iSn)
    {
        LevelRaiseItemData.Param stParam = _stData.param.Find(iSn);
        if (stParam != null)
        {

            Defines.STLevelRaiseItemData stData = new Defines.STLevelRaiseItemData(stParam);
            return stData;
        }

        return null;
    }
}
