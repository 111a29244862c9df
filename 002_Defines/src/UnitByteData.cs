/*
 * Loads a table of unit records from a byte buffer already held in SharedData.dicDatas under the
 * given name, and keeps them in param keyed by each record's iId. The constructor reads a record
 * count and a column count, then skips a header of two bytes per column. It parses rows only when
 * there are exactly 50 columns, reading each row in a fixed field order and handing the twenty
 * min/max stats to Param.SetParamMinMax partway through the row. A missing buffer, a wrong column
 * count or any exception while parsing shows an error popup under the overlay object instead of
 * throwing. Param also offers lookups for the rarity path, the display text by iLibId, and the
 * raise type.
 */
using System;
using Defines;
using UnityEngine;

public class UnitByteData
{
	[Serializable]
	public class Param
	{
		public string _strDesc;
		public int iId;
		public int iGroup;
		public int iNextLevelExp;
		public int iCurrentMinExp;
		public int iLibId;
		public int iImgId;
		public int iArtistId;
		public int iVoiceActorId;
		public int iSex;
		/// <summary>
		/// Read from a short; when the value is above 100, GetRarityPath lowers it by 100 and
		/// writes the result back to this field.
		/// </summary>
		public Defines.E_RARITY_CARD eRarity;
		public int iAffiliation;
		public int iRaiseType;
		public int iDataFriendshipType1;
		public int iDataFriendshipType2;
		public int iBreakFame;
		public int iBreakFP;
		public int iEvoLibId;
		public int iBaseUnitId;
		public int iEvolutionUnitId;
		public int iEvolutionCurrentCount;
		public int iEvoAmount;
		public int iLevelRaise;

        /// <summary>
        /// These are protected, so the only ways in and out are the two SetParamMinMax overloads.
        /// </summary>
        protected int iMinHealth;
        protected int iMinVisibility;
        protected int iMinHitstopReduction;
        protected int iMinSpeed;
        protected int iMinAcceleration;
        protected int iMinRotation;
        protected int iMinAttack;
        protected int iMinAccuracy;
        protected int iMinCharge;
        protected int iMinPierce;

        protected int iMaxHealth;
        protected int iMaxVisibility;
        protected int iMaxHitstopReduction;
        protected int iMaxSpeed;
        protected int iMaxAcceleration;
        protected int iMaxRotation;
        protected int iMaxAttack;
        protected int iMaxAccuracy;
        protected int iMaxCharge;
        protected int iMaxPierce;

		/// <summary>
		/// Each array has three slots; in the file the skill levels and IDs are stored as
		/// interleaved level/ID pairs.
		/// </summary>
		public int[] aiSkillLevel = new int[3];
		public int[] aiSkillID = new int[3];
		public int iCutin;
		public int[] aiPerkId = new int[3];
		public int iGallerySort;

		public bool bHave;

		public Param()
		{
		}

        /// <summary>
        /// Consumes exactly 20 shorts, all ten minimums and then all ten maximums; the order must
        /// match the row layout because the constructor keeps reading the same stream right after
        /// this call.
        /// </summary>
        public void SetParamMinMax(CIn cIn)
        {
                iMinHealth = cIn.ReadShort();
                iMinVisibility = cIn.ReadShort();
                iMinHitstopReduction = cIn.ReadShort();
                iMinSpeed = cIn.ReadShort();
                iMinAcceleration = cIn.ReadShort();
                iMinRotation = cIn.ReadShort();
                iMinAttack = cIn.ReadShort();
                iMinAccuracy = cIn.ReadShort();
                iMinCharge = cIn.ReadShort();
                iMinPierce = cIn.ReadShort();

                iMaxHealth = cIn.ReadShort();
                iMaxVisibility = cIn.ReadShort();
                iMaxHitstopReduction = cIn.ReadShort();
                iMaxSpeed = cIn.ReadShort();
                iMaxAcceleration = cIn.ReadShort();
                iMaxRotation = cIn.ReadShort();
                iMaxAttack = cIn.ReadShort();
                iMaxAccuracy = cIn.ReadShort();
                iMaxCharge = cIn.ReadShort();
                iMaxPierce = cIn.ReadShort();
        }

        /// <summary>
        /// Copies from stUnitByte onto stUnit and does not touch this instance; because the min/max
        /// fields are protected, this is how they are exported.
        /// </summary>
        public void SetParamMinMax(Defines.STUnitData stUnit, UnitByteData.Param stUnitByte) 
        {
            stUnit.iMinHealth = stUnitByte.iMinHealth;
            stUnit.iMinVisibility = stUnitByte.iMinVisibility;
            stUnit.iMinHitstopReduction = stUnitByte.iMinHitstopReduction;
            stUnit.iMinSpeed = stUnitByte.iMinSpeed;
            stUnit.iMinAcceleration = stUnitByte.iMinAcceleration;
            stUnit.iMinRotation = stUnitByte.iMinRotation;
            stUnit.iMinAttack = stUnitByte.iMinAttack;
            stUnit.iMinAccuracy = stUnitByte.iMinAccuracy;
            stUnit.iMinCharge = stUnitByte.iMinCharge;
            stUnit.iMinPierce = stUnitByte.iMinPierce;

            stUnit.iMaxHealth = stUnitByte.iMaxHealth;
            stUnit.iMaxVisibility = stUnitByte.iMaxVisibility;
            stUnit.iMaxHitstopReduction = stUnitByte.iMaxHitstopReduction;
            stUnit.iMaxSpeed = stUnitByte.iMaxSpeed;
            stUnit.iMaxAcceleration = stUnitByte.iMaxAcceleration;
            stUnit.iMaxRotation = stUnitByte.iMaxRotation;
            stUnit.iMaxAttack = stUnitByte.iMaxAttack;
            stUnit.iMaxAccuracy = stUnitByte.iMaxAccuracy;
            stUnit.iMaxCharge = stUnitByte.iMaxCharge;
            stUnit.iMaxPierce = stUnitByte.iMaxPierce;
        }

		public string GetRarityPath()
		{
			// The subtraction is written back and done once per call, so a stored 115 stays 15 for
			// every later call.
			if ((int)this.eRarity > 100)
			{
				this.eRarity -= 100;
			}
			// Integer division, so for 15 the index is 15 - 1*6 - 4 = 5, and for 25 it is 25 - 2*6
			// - 4 = 9.
			int index = (int)this.eRarity - (int)this.eRarity / 10 * 6 - 4;
			return Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY(index);
		}

		public string GetName()
		{
			return TextManager.Get(this.iLibId, TextManager.E_TYPE.UNIT).strText;
		}

		public int GetLevelRaiseType()
		{
			return this.iRaiseType;
		}
	}
    /// <summary>
    /// Filled by the constructor, one entry per row, keyed by iId.
    /// </summary>
    public Table<int, UnitByteData.Param> param = new Table<int, UnitByteData.Param>();

    public UnitByteData(string strFN)
    {
        if (!SharedData.dicDatas.ContainsKey(strFN))
        {
            string strError = strFN + ".bytes is null";
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strError), PopupError.E_ACTION.NONE);
        }
        else
        {
			// Declared outside the try so that the catch can report which row was being read.
			int i = 0;
            try{
                byte[] data = SharedData.dicDatas[strFN];

                    CIn cIn = new CIn(data);
                    // Number of rows that follow the header.
                    int man = cIn.ReadInt();

                    int coms = cIn.ReadInt();
                    // Skips the column header, two bytes per column, before the column count is
                    // checked.
                    cIn.ReadBytes(2 * coms);

                    // Each row below reads exactly 50 values (19 leading fields, 20 min/max stats,
                    // then 11 skill, cutin, perk and sort values), so any other count means the
                    // layout doesn't match and no rows are loaded.
                    if (coms != 50)
                    {
                        string strError = strFN + "\nnumber of columns is wrong " + coms;
                        PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strError), PopupError.E_ACTION.NONE);
                    }
                    else
                    {
                        for (i = 0; i < man; i++)
                        {
                            Param p = new Param();
                            p.iId = cIn.ReadInt();
                            p.iGroup = cIn.ReadShort();
                            p.iLibId = cIn.ReadShort();
                            p.iImgId = cIn.ReadShort();
                            p.iArtistId = cIn.ReadShort();
                            p.iVoiceActorId = cIn.ReadShort();
                            p.iSex = cIn.ReadByte();
                            p.eRarity = (Defines.E_RARITY_CARD)cIn.ReadShort();
                            p.iAffiliation = cIn.ReadShort();
                            p.iRaiseType = cIn.ReadShort();

                            p.iDataFriendshipType1 = cIn.ReadShort();
                            p.iDataFriendshipType2 = cIn.ReadShort();
                            p.iBreakFame = cIn.ReadShort();
                            p.iBreakFP = cIn.ReadShort();
                            p.iEvoLibId = cIn.ReadShort();
                            p.iBaseUnitId = cIn.ReadInt();
                            p.iEvolutionUnitId = cIn.ReadInt();
                            p.iEvoAmount = cIn.ReadShort();
                            p.iLevelRaise = cIn.ReadByte();

                            // The 20 stats sit in the middle of the row, and the skill fields are
                            // read right after them.
                            p.SetParamMinMax(cIn);

                            p.aiSkillLevel[0] = cIn.ReadShort();
                            p.aiSkillID[0] = cIn.ReadShort();
                            p.aiSkillLevel[1] = cIn.ReadShort();
                            p.aiSkillID[1] = cIn.ReadShort();
                            p.aiSkillLevel[2] = cIn.ReadShort();
                            p.aiSkillID[2] = cIn.ReadShort();
                            p.iCutin = cIn.ReadByte();
                            p.aiPerkId[0] = cIn.ReadShort();
                            p.aiPerkId[1] = cIn.ReadShort();
                            p.aiPerkId[2] = cIn.ReadShort();
                            p.iGallerySort = cIn.ReadShort();

                            this.param.Add(p.iId, p);
                        }
                    }
                

            }catch(Exception e){
                // Rows added before the failure stay in param; the popup shows the exception and
                // the row index i.
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), this.ToString()+"\n" + string.Format("<color=#ff0000>{0}</color>",e) + string.Format ("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
            }
        }


    }
}
