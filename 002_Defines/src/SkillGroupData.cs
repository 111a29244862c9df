/*
 * Loads the skill group table from the preloaded "DataSkillGroup" buffer, keyed by group index.
 * Each row carries group settings, a lot type, six skill-index and value pairs, a prefab name and
 * a cut-in sound id. A duplicate index or a read exception shows an error popup and stops loading
 * at that row.
 */
using UnityEngine;

public class SkillGroupData
{
    /// <summary>
    /// Read from a single byte per row. Values outside 1-3 are still cast and stored.
    /// </summary>
    public enum LotType
    {
        eIndividual = 1,    // 고정 발동
        eByTurn = 2,        // 교번 발동
        eRandom = 3,        // 우선 발동
    }

    public Table<int, Param> param = new Table<int, Param>();

    public class Param
    {
        public int iIndex;
        public int iGroup;
        public int iSuccession;
        public int iCost;
        public float fMonitoringTime;
        public int iCoolTime;
        public int iCast;
        public LotType lotType;
        public int iCount;
        public bool bSkillType;
        public int iHitNum;
        /// <summary>
        /// Six paired slots. Entry j of iSkillIndex goes with entry j of iValue.
        /// </summary>
        public int[] iSkillIndex = new int[6];
        public int[] iValue = new int[6];
        public string strPrefab;
        public int iCutInSoundID;
    }
			
    public SkillGroupData()
    {
        string _strFilename = "DataSkillGroup";
        // Unlike SkillData, the header reads happen outside the try block, so a missing buffer
        // throws to the caller.
        byte[] buffer = SharedData.dicDatas[_strFilename];
        CIn data = new CIn(buffer);

        int iNumberOfRows = data.ReadInt();
        int iNumberOfCols = data.ReadInt();
        // Skips the 2-byte-per-column header block after the row and column counts.
        byte[] dummy = data.ReadBytes(2 * iNumberOfCols);

        // Per row: 11 settings, 12 shorts for the six pairs, then the prefab, the sound id and an
        // option byte, giving 26 columns.
        const int NumberOfColsSample = 26;
        if (iNumberOfCols != NumberOfColsSample)
        {
            string _str = _strFilename + "\n" + "number of columns is wrong" + "\n" + string.Format("old:{0} != new:{1}", iNumberOfCols, NumberOfColsSample);
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), _str, PopupError.E_ACTION.NONE);
            return;
        }
        
        int i = 0;
        try
        {
            for (i = 0; i < iNumberOfRows; i++)
            {			
                Param data_param = new Param();

				data_param.iIndex = data.ReadShort();
                data_param.iGroup = data.ReadShort();
                data_param.iSuccession = data.ReadByte();
                data_param.iCost = data.ReadShort();
                data_param.fMonitoringTime = data.ReadFloat();
                data_param.iCoolTime = data.ReadShort();
                data_param.iCast = data.ReadShort();
                data_param.iCount = data.ReadByte();
                data_param.bSkillType = data.ReadBool();
				data_param.iHitNum = data.ReadByte();
				// The lot type is read after iHitNum, so the read order follows the file, not the
				// field order.
				data_param.lotType = (SkillGroupData.LotType)(data.ReadByte());
                for (int j = 0; j < 6; j++)
                {
                    data_param.iSkillIndex[j] = data.ReadShort();
                    data_param.iValue[j] = data.ReadShort();
                }
                data_param.strPrefab = data.ReadString();
                data_param.iCutInSoundID = data.ReadInt();
                // The option byte is read only to keep the stream aligned and is not stored.
                byte bOption = data.ReadByte();

                // Add reports a duplicate index by returning false. Loading then stops, and later
                // rows are not read.
                if (!param.Add(data_param.iIndex, data_param))
                {
                    Debug.LogError(string.Format("Same Id\nArray Is {0}", i));
                    PopupError.InstantiatePopup(GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", "Same Id") + string.Format("\n<color=#ffff00>Array Is {0}</color>", i), PopupError.E_ACTION.NONE);
                    break;
                }
            }
        }
        catch (System.Exception e)
        {
            // Read failures report the row index reached and end loading, keeping the rows already
            // added.
            PopupError.InstantiatePopup(GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
            Debug.LogError(e.ToString() + string.Format("\nLine Is {0}", i));
        }
    }		
}
