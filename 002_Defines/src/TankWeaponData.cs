/*
 * Reads the weapon part rows from DataTankWeapon into param and TeamDatabase.tableParts, and gives
 * the hit delay for each weapon genre. From a row, Tank.ReBuildCapa takes attack, critical chance,
 * reload, accuracy, range and damage area, each with its limit, and adds the crew's attack,
 * accuracy and critical bonuses. The weapon's weight joins the top's and the leg's in a total set
 * against the leg's weight capacity. Load failures show a popup and keep the rows already added.
 */
using System;
using System.Collections.Generic;
using Defines;

/// <summary>
/// The weapon parts table (DataTankWeapon), keyed by part id.
/// </summary>
public class TankWeaponData
{
	public class Param : TankParts
	{
		public string strMaterialName;
		/// <summary>
		/// Passed to the reload capability in ReBuildCapa together with the reload time and its
		/// limit.
		/// </summary>
		public int iPreliminary;
		public int iAttackMin;
		public int iAttackMax;
		public int iAttackLimit;
		public int iCritical;
		public int iCriticalLimit;
		public int iReload;
		public int iReloadLimit;
		public int iAccuracy;
		public int iAccuracyLimit;
		public int iRangeMin;
		public int iRangeMax;
		public int iRangeLimit;
		public int iDamageArea;
		public int iDamageAreaLimit;
		public int iRounds;
		public bool bIsShotRapid;
		public int iShotLoopCount;
		public E_WEAPON_BULLETTYPE bullType;
		public bool bBallStickCheck;
		public int iSndEffWpnIndex;
		public int[] aiAddSkills = new int[3];		// -1: none

		public Param()
		{
			ePartsType = E_PARTS_TYPE.WEAPON;
		}

		public Param DeepCopy()
		{
			// The skill array is cloned because MemberwiseClone alone would leave the copy sharing
			// it with the loaded row.
			Param p = (Param)MemberwiseClone();
			p.aiAddSkills = (int[])aiAddSkills.Clone();
			return p;
		}

		public override string GetName()
		{
			// The name and reading come from TextManager's weapon texts on first use and are then
			// cached; an empty name is fetched again.
			if (string.IsNullOrEmpty(strName))
			{
				TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.WEAPON);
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
	}

	public Table<int, Param> param = new Table<int, Param>();

	public TankWeaponData()
	{
		string strFileName = "DataTankWeapon";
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

			// 40 reads per row: 16 common part columns, 21 weapon columns and 3 skill ids. Any
			// other count stops the load before a row is added.
			if (colCnt != 40)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 40);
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
				p.iPreliminary = cin.ReadInt();
				p.iAttackMin = cin.ReadInt();
				p.iAttackMax = cin.ReadInt();
				p.iAttackLimit = cin.ReadInt();
				p.iCritical = cin.ReadInt();
				p.iCriticalLimit = cin.ReadInt();
				p.iReload = cin.ReadInt();
				p.iReloadLimit = cin.ReadInt();
				p.iAccuracy = cin.ReadInt();
				p.iAccuracyLimit = cin.ReadInt();
				p.iRangeMin = cin.ReadInt();
				p.iRangeMax = cin.ReadInt();
				p.iRangeLimit = cin.ReadInt();
				p.iDamageArea = cin.ReadInt();
				p.iDamageAreaLimit = cin.ReadInt();
				p.iRounds = cin.ReadInt();
				// These columns use ReadBool and ReadByte rather than ReadInt. The reader for each
				// column must match the file, or every later value in the row is misread.
				p.bIsShotRapid = cin.ReadBool();
				p.iShotLoopCount = cin.ReadInt();
				p.bullType = (E_WEAPON_BULLETTYPE)cin.ReadByte();
				p.bBallStickCheck = cin.ReadBool();
				p.iSndEffWpnIndex = cin.ReadInt();
				p.aiAddSkills[0] = cin.ReadInt();
				p.aiAddSkills[1] = cin.ReadInt();
				p.aiAddSkills[2] = cin.ReadInt();
				param.Add(p.iId, p);
				TeamDatabase.tableParts.Add(p.iId, p);	// every part by id, for the screens that list or find parts of any kind
			}
		}
		catch (Exception e)
		{
			// The message carries the row index i of the failed row. Rows before it are already in
			// both param and TeamDatabase.tableParts.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}

	/// <summary>
	/// Frames (at 30 per second) from the shot to the hit, by weapon genre: shells fly longer than
	/// bullets, and close combat hits at once.
	/// </summary>
	public static float GetHitDelayFrame(int iGenre)
	{
		// Example: SNIPER gives 5 frames, about 0.17 seconds at 30 frames per second. A genre not
		// listed, including an out-of-range number, falls through to the default of 3.
		switch ((E_WEAPON_GENRE)iGenre)
		{
		case E_WEAPON_GENRE.CLOSE:		return 0f;
		case E_WEAPON_GENRE.HAND_GUN:
		case E_WEAPON_GENRE.SHOT_GUN:
		case E_WEAPON_GENRE.ASSULT:		return 3f;
		case E_WEAPON_GENRE.SNIPER:		return 5f;
		case E_WEAPON_GENRE.BUSTER:
		case E_WEAPON_GENRE.ROCKET:		return 10f;
		case E_WEAPON_GENRE.MISSILE:	return 15f;
		}
		return 3f;
	}
}
