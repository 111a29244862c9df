/// <summary>
/// Numbers buff kinds in groups by tens: drops 1 to 3, experience 11 and 12, material 21, fuel 31.
/// </summary>
public enum E_GM_BUFF_TYPE : int
{
    Drop_ClearRewardCount = 1,
    Drop_Rate = 2,
    Drop_Count = 3,
    Exp_Player = 11,
    Exp_Character = 12,
    MaterialRate = 21,
    Fuel = 31,
}
