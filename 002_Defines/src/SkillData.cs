/*
 * Loads the skill table from the preloaded "DataSkill" buffer into a table keyed by skill id. Each
 * row reads, in file order, header fields, trigger and target values, up to four effect entries,
 * seven effect strings with six node types, and six sound ids. A column-count mismatch or read
 * exception shows an error popup and leaves the table with whatever rows were stored before the
 * failure.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillData
{
    /// <summary>
    /// Filled once by the constructor. Rows are keyed by iId.
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();

    public class Param
    {
		public int iId;
        public Defines.E_SKILL_ICON eIcon;
        public int iDuplicate;
        public int iDelay;
        public Defines.E_SKILL_CATEGORY eCategory1;
        public Defines.E_SKILL_CATEGORY eCategory2;

        public int iWhenType;
        public int iWhenValue1;
        public int iWhenValue2;
        public int iWhom1;
        public int iWhom1Value;
        public int iWhom1Value2;
        /// <summary>
        /// Holds only the non-zero target values among the four read per row.
        /// </summary>
        public List<int> listWhom2 = new List<int>();

        /// <summary>
        /// Holds only the filled effect slots among the four read per row.
        /// </summary>
        public List<SkillWhat> listWhat = new List<SkillWhat>();

		public string strEffect0;
		public Tank.GameObjectNodeType effNode1;
		public string strEffect1;
		public Tank.GameObjectNodeType effNode2;
		public string strEffect2;
		public Tank.GameObjectNodeType effNode3;
		public string strEffect3;
		public Tank.GameObjectNodeType effNode4;
		public string strEffect4;
		public Tank.GameObjectNodeType effNode5;
		public string strEffect5;
		public Tank.GameObjectNodeType effNode6;
		public string strEffect6;
        public int iSe0;
        public int iSe1;
        public int iSe2;
        public int iSe3;
        public int iSe4;
        public int iSe5;
    }

    public class SkillWhat
    {
        public int iType;		
		public int iValue1;
		public int iValue2;
		public int iValue3;
		public int iValue4;
        public int iEffectTime;
    }
	
    public SkillData()
    {
        int temp = 0;
        try
        {
            string _strFilename = "DataSkill";
            // The buffer must already be in SharedData.dicDatas. A missing key throws and is
            // reported by the catch below.
            byte[] buffer = SharedData.dicDatas[_strFilename];
            CIn data = new CIn(buffer);

            // The header is the row count, the column count, and 2 bytes per column, which are
            // skipped.
            int iNumberOfRows = data.ReadInt();
            int iNumberOfCols = data.ReadInt();
            byte[] dummy = data.ReadBytes(2 * iNumberOfCols);

            // The fields read per row add up to 59 columns: 12 leading values, 4 targets, 4
            // effects of 6 values each, 13 effect strings and nodes, and 6 sounds.
            const int NumberOfColsSample = 59;
            if (iNumberOfCols != NumberOfColsSample)
            {
                string _str = _strFilename + "\n" + "number of columns is wrong" + "\n" + string.Format("old:{0} != new:{1}", iNumberOfCols, NumberOfColsSample);
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), _str, PopupError.E_ACTION.NONE);
                return;
            }

            // temp holds the current row so that the error message can report where reading
            // stopped.
            for (temp = 0; temp < iNumberOfRows; temp++)
            {			
                Param data_param = new Param();

				data_param.iId = data.ReadShort();
				// An id of -1 moves to the next row without building an entry.
				if(data_param.iId == -1)
					continue;
                data_param.eIcon = (Defines.E_SKILL_ICON)data.ReadByte();
                data_param.iDuplicate = data.ReadByte();
                data_param.iDelay = data.ReadShort();
                data_param.eCategory1 = (Defines.E_SKILL_CATEGORY)data.ReadByte();
                data_param.eCategory2 = (Defines.E_SKILL_CATEGORY)data.ReadByte();
                data_param.iWhenType = data.ReadShort();
                data_param.iWhenValue1 = data.ReadShort();
                data_param.iWhenValue2 = data.ReadShort();
                data_param.iWhom1 = data.ReadShort();
                data_param.iWhom1Value = data.ReadShort();
                data_param.iWhom1Value2 = data.ReadShort();
                for (int i = 0; i < 4; i++)
                {
                    // A value of 0 marks an empty target slot and is not stored.
                    int iWhom2 = data.ReadShort();
                    if(iWhom2 == 0)
                        continue;
                    data_param.listWhom2.Add(iWhom2);
                }

                for (int i = 0; i < 4; i++)
                {
                    int iWhat = data.ReadShort();
                    // A type of -1 marks an empty effect slot. The 18 skipped bytes match what a
                    // filled slot reads: four ints (16 bytes) plus one short (2 bytes).
                    if (iWhat == -1)
                    {
                        data.ReadBytes(18);
                        continue;
                    }
                    SkillWhat _param1 = new SkillWhat();
                    _param1.iType = iWhat;
                    _param1.iValue1 = data.ReadInt();
                    _param1.iValue2 = data.ReadInt();
                    _param1.iValue3 = data.ReadInt();
                    _param1.iValue4 = data.ReadInt();
                    _param1.iEffectTime = data.ReadShort();
                    data_param.listWhat.Add(_param1);
                }		

                // Effect strings and node bytes alternate, starting with strEffect0, which has no
                // node of its own.
                data_param.strEffect0 = data.ReadString();				
				data_param.effNode1 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect1 = data.ReadString();				
				data_param.effNode2 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect2 = data.ReadString();				
				data_param.effNode3 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect3 = data.ReadString();				
				data_param.effNode4 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect4 = data.ReadString();				
				data_param.effNode5 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect5 = data.ReadString();				
				data_param.effNode6 = (Tank.GameObjectNodeType)data.ReadByte();				
				data_param.strEffect6 = data.ReadString();                
                data_param.iSe0 = data.ReadInt();
                data_param.iSe1 = data.ReadInt();
                data_param.iSe2 = data.ReadInt();
                data_param.iSe3 = data.ReadInt();
                data_param.iSe4 = data.ReadInt();
                data_param.iSe5 = data.ReadInt();

                // Rows are stored only after every field has been read, so a row that throws
                // part-way is not added.
                param.Add(data_param.iId, data_param);
            }
        }
        catch (System.Exception e)
        {
            // The exception and the failing row index are shown in a popup and in the log, and
            // loading ends at that row.
            PopupError.InstantiatePopup(GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", temp), PopupError.E_ACTION.NONE);
            Debug.LogError(e.ToString() + string.Format("\nLine Is {0}", temp));			
        }
    }		
}
