/*
 * Reads the top part rows from DataTankTop into param and into TeamDatabase.tableParts. From a
 * row, Tank.ReBuildCapa builds the tank's HP, search range and search type, damage reduction and
 * resistances. The crew's HP and reduction bonuses are added to the base values, and each is
 * paired with its limit. A missing file, a wrong column count or a failed read shows an error
 * popup, keeping any rows added so far.
 */
using System;
using System.Collections.Generic;
using Defines;

/// <summary>
/// The top (body) parts table (DataTankTop), keyed by part id.
/// </summary>
public class TankTopData
{
	public class Param : TankParts
	{
		public string strMaterialName;
		public int iHealth;
		public int iHealthLimit;
		public int iReduction;
		public int iReductionLimit;
		public int iResistNormal;
		public int iResistEnergy;
		public int iSearch;
		public int iSearchLimit;
		public int iSearchType;		// 1..4
		public int[] aiAddSkills = new int[3];		// -1: none

		public Param()
		{
			ePartsType = E_PARTS_TYPE.TOP;
		}

		public Param DeepCopy()
		{
			// The skill array is copied separately because MemberwiseClone alone would leave the
			// copy and the table row sharing it.
			Param p = (Param)MemberwiseClone();
			p.aiAddSkills = (int[])aiAddSkills.Clone();
			return p;
		}

		public override string GetName()
		{
			// The name is cached on first use, with its reading; an empty text is fetched again
			// next time.
			if (string.IsNullOrEmpty(strName))
			{
				TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.TOP);
				strName = stData.strText;
				strReading = stData.strText2;
			}
			return strName;
		}

		/// <summary>
		/// Texture 0 is the model's own; texture n is strTextureName_n. Empty when the part has no
		/// other textures.
		/// </summary>
		public string GetTextureName(int iTexture)
		{
			// Texture 0 or below, or a part without a texture name, gives an empty string. Texture
			// 2 of "t" gives "t_2".
			if (iTexture <= 0 || string.IsNullOrEmpty(strTextureName))
				return string.Empty;
			return string.Format("{0}_{1}", strTextureName, iTexture);
		}

		public string GetMaterialName(int iTexture)
		{
			if (iTexture <= 0 || string.IsNullOrEmpty(strMaterialName))
				return string.Empty;
			return string.Format("{0}_{1}", strMaterialName, iTexture);
		}

		public E_SORT_TOP_SEARCH GetSearchType()
		{
			// The raw column value is cast without a range check, so a number outside the enum's
			// members passes through as an unnamed value.
			return (E_SORT_TOP_SEARCH)iSearchType;
		}
	}

	public Table<int, Param> param = new Table<int, Param>();

	public TankTopData()
	{
		string strFileName = "DataTankTop";
		if (SharedData.dicDatas.ContainsKey(strFileName) == false)
		{
			string strErrMsg = strFileName + ".bytes is null";
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE);
			return;
		}

		int i = 0;
		try
		{
			CIn cin = new CIn(SharedData.dicDatas[strFileName]);

			int rowCnt = cin.ReadInt();
			int colCnt = cin.ReadInt();
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// As in the leg table, 16 common part columns plus 9 top columns and 3 skill ids make
			// 28 reads per row.
			if (colCnt != 28)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 28);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iId = cin.ReadInt();
				p.iLibId = cin.ReadInt();
				p.strIconId = cin.ReadString();
				p.iGenre = cin.ReadInt();
				p.strFileName = cin.ReadString();
				p.strTextureName = cin.ReadString();
				p.strMaterialName = cin.ReadString();
				p.iDevelopLevel = cin.ReadInt();
				p.eRarity = (Defines.E_PARTS_RARITY)cin.ReadByte();
				p.iScale = cin.ReadInt();
				p.fSize = cin.ReadFloat();
				p.iGrade = cin.ReadInt();
				p.iMaterialBack = cin.ReadInt();
				p.iTextureNum = cin.ReadInt();
				p.iWeight = cin.ReadInt();
				p.iTroubleProof = cin.ReadInt();
				// From here the columns differ from the leg table. Every value is read by
				// position, so this order must match the data file exactly.
				p.iHealth = cin.ReadInt();
				p.iHealthLimit = cin.ReadInt();
				p.iReduction = cin.ReadInt();
				p.iReductionLimit = cin.ReadInt();
				p.iResistNormal = cin.ReadInt();
				p.iResistEnergy = cin.ReadInt();
				p.iSearch = cin.ReadInt();
				p.iSearchLimit = cin.ReadInt();
				p.iSearchType = cin.ReadInt();
				p.aiAddSkills[0] = cin.ReadInt();
				p.aiAddSkills[1] = cin.ReadInt();
				p.aiAddSkills[2] = cin.ReadInt();
				param.Add(p.iId, p);
				TeamDatabase.tableParts.Add(p.iId, p);	// every part by id, for the screens that list or find parts of any kind
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
