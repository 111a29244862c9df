/*
 * Static holder for the paid bonus table, which Init loads; Get and GetText dereference it
 * directly, so Init must run first.
 */
using System.Collections.Generic;
using ga.util;

public class PaidTamahaganeBonusManager
{
    public static PaidTamahaganeBonusData paidTamahaganeBonusData; 

    public static void Init()
    {
        paidTamahaganeBonusData = new PaidTamahaganeBonusData();
    }

    public static PaidTamahaganeBonusData.Param Get(int iId)
    {
        // An id that is not present gives null.
        if (paidTamahaganeBonusData.param.GetDictionary().ContainsKey(iId))
        {
            return paidTamahaganeBonusData.param.Find(iId);
        }
        else
        {
            return null;
        }
    }

    public static string GetText(int iTotalBonus)
    {
        string strRetMsg = string.Empty;
        List<PaidTamahaganeBonusData.Param> paramList = paidTamahaganeBonusData.param.GetList();
        for (int i = 0; i < paramList.Count; i++)
        {
            // Picks the first row, in list order, whose iObjectCount exceeds the total. With
            // counts 10 and 30 and a total of 15, the second row's message is returned. If no row
            // qualifies, the result is an empty string.
            if(iTotalBonus < paramList[i].iObjectCount)
            {
                strRetMsg = paramList[i].strMessage;
                break;
            }
        }

        return strRetMsg;
    }
}
