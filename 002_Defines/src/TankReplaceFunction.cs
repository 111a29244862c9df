/*
 * Keeps the serial numbers currently selected for four part slots and three unit slots, indexed by
 * casting the slot enum to int. Start allocates both arrays and zeroes them through Reset_All, so
 * the setters and getters need Start to have run first; before that the arrays are null.
 */
using UnityEngine;

public class TankReplaceFunction : MonoBehaviour {

    //デフォルトで0を設定しています。使わないなら0でOK
    private long[] _lCurrentSelectSn_Parts;
    private long[] _lCurrentSelectSn_Units;

	// Use this for initialization
	void Start () {
        _lCurrentSelectSn_Parts = new long[4];
        _lCurrentSelectSn_Units = new long[3];
        Reset_All();
	}

    public void Reset_PartsSns() {
        int iLength = _lCurrentSelectSn_Parts.Length;
        for (int i = 0; i < iLength; i++) {
            _lCurrentSelectSn_Parts.SetValue(0L,i);
        }
    }
    public void Reset_UnitsSns() {
        int iLength = _lCurrentSelectSn_Units.Length;
        for (int i = 0; i < iLength; i++) {
            _lCurrentSelectSn_Units.SetValue(0L, i);
        }
    }
    public void Reset_All() {
        Reset_PartsSns();
        Reset_UnitsSns();
    }

    //パーツ用セットイン
    public void SetCurrentSn_Parts(Defines.eAccessories_Tank_parts eAccessories,long lSn) {
        // The enum value is the array index, so it must be 0 to 3 here and 0 to 2 for units; any
        // other value throws IndexOutOfRangeException.
        _lCurrentSelectSn_Parts[(int)eAccessories] = lSn;
    }

    //ユニット用セットイン
    public void SetCurrentSn_Units(Defines.eAccessories_Tank_Units eAccessories, long lSn) {
        _lCurrentSelectSn_Units[(int)eAccessories] = lSn;
    }

    //パーツ用セットアウト
    public long GetCurrentSn_Parts(Defines.eAccessories_Tank_parts eAccessories) {
        return _lCurrentSelectSn_Parts[(int)eAccessories];
    }

    //ユニット用セットアウト
    public long GetCurrentSn_Units(Defines.eAccessories_Tank_Units eAccessories) {
        return _lCurrentSelectSn_Units[(int)eAccessories];
    }
}
