/*
 * Loads enemy definitions from "EnemyData" into a table keyed by id and applies a row's stats to a
 * Tank, scaled by the tank's mission level. Each row is a long fixed record read in exactly this
 * order, so the reader must match the buffer field for field: an id, a search flag, four AI plans,
 * three skill entries, weapon, top and leg part data, combat stats, and reward values. The column
 * count must be 88. A missing buffer, a wrong count or an exception shows a popup on "overlay".
 * Set scales some values by level, derives their limits, and then lets skill tanks override weapon
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public class EnemyData
{
	public EnemyData()
	{
		string key = "EnemyData";
		// A missing buffer is reported outside the catch, and the table stays empty.
		if (!SharedData.dicDatas.ContainsKey(key))
		{
			string message = key + ".bytes is null";
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", message), PopupError.E_ACTION.NONE);
		}
		else
		{
			byte[] dataBuffer = SharedData.dicDatas[key];
			int i = 0;
			try
			{
				CIn t_ByteToStringArray = new CIn(dataBuffer);
				int num = t_ByteToStringArray.ReadInt();
				int num2 = t_ByteToStringArray.ReadInt();
				t_ByteToStringArray.ReadBytes(2 * num2);
				if (num2 != 88)
				{
					// Unlike the other loaders, this message carries only the count read, not the
					// expected 88.
					string message2 = key + "\nnumber of columns is wrong " + num2;
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", message2), PopupError.E_ACTION.NONE);
				}
				else
				{
					int num3 = 0;
					for (i = 0; i < num; i++)
					{
						// The id is the first field of each row, and it decides below whether the
						// row is kept.
						num3 = t_ByteToStringArray.ReadShort();
						// A row whose id is zero or less is still read in full, so the next row
						// starts at its own record, but it is not added to the table.
						{
							EnemyData.Param param = new EnemyData.Param();
							param.iId = num3;
							param.iOverSearch = (int)t_ByteToStringArray.ReadByte();
							// Exactly four AI plans are read per row, each tagged with its slot
							// index so GetAIPlan can check it.
							for (int j = 0; j < 4; j++)
							{
								Defines.STAiPlan stAiPlan = new Defines.STAiPlan();
								stAiPlan.iIndex = j;
								stAiPlan.moveType = (TankAIController.AIMoveType)t_ByteToStringArray.ReadByte();
								stAiPlan.iMoveParam = (int)t_ByteToStringArray.ReadShort();
								stAiPlan.attackType = (TankAIController.AIAttackType)t_ByteToStringArray.ReadByte();
								stAiPlan.targetType = (TankAIController.TargetingPattern)t_ByteToStringArray.ReadByte();
								stAiPlan.iTargetParam = (int)t_ByteToStringArray.ReadShort();
								param.listPlane.Add(stAiPlan);
							}
							// aSkillParam has three slots, so three skill entries are read per
							// row.
							for (int k = 0; k < param.aSkillParam.Length; k++)
							{
								param.aSkillParam[k] = new Defines.STSkillParam();
								// True only when the byte is 1.
								param.aSkillParam[k].bBossSkill = ((t_ByteToStringArray.ReadByte() != 1) ? false : true);
								param.aSkillParam[k].iId = (int)t_ByteToStringArray.ReadShort();
								param.aSkillParam[k].iCondition = (int)t_ByteToStringArray.ReadShort();
								param.aSkillParam[k].iParam1 = (int)t_ByteToStringArray.ReadShort();
								param.aSkillParam[k].iParam2 = (int)t_ByteToStringArray.ReadShort();
								param.aSkillParam[k].iParam3 = (int)t_ByteToStringArray.ReadShort();
								param.aSkillParam[k].iParam4 = (int)t_ByteToStringArray.ReadShort();
							}
							// The part data follow in weapon, top, leg order, each as an id, a
							// texture parameter and a scale.
							param.iWeaponId = t_ByteToStringArray.ReadInt();
							param.iWeaponTexParam = (int)t_ByteToStringArray.ReadByte();
							param.fWeaponScale = t_ByteToStringArray.ReadFloat();
							param.iTopId = t_ByteToStringArray.ReadInt();
							param.iTopTexParam = (int)t_ByteToStringArray.ReadByte();
							param.fTopScale = t_ByteToStringArray.ReadFloat();
							param.iLegId = t_ByteToStringArray.ReadInt();
							param.iLegTexParam = (int)t_ByteToStringArray.ReadByte();
							param.fLegScale = t_ByteToStringArray.ReadFloat();
							param.iPreliminary = (int)t_ByteToStringArray.ReadShort();
							param.iAttackMax = (int)t_ByteToStringArray.ReadShort();
							param.iAttackMin = (int)t_ByteToStringArray.ReadShort();
							param.iCritical = (int)t_ByteToStringArray.ReadShort();
							param.iReload = (int)t_ByteToStringArray.ReadShort();
							param.iAccuracy = (int)t_ByteToStringArray.ReadShort();
							param.iRangeMax = (int)t_ByteToStringArray.ReadShort();
							param.iRangeMin = (int)t_ByteToStringArray.ReadShort();
							param.iDamageArea = (int)t_ByteToStringArray.ReadShort();
							param.iRounds = (int)t_ByteToStringArray.ReadByte();
							// True when the byte is anything other than 1, which is the opposite
							// test from bBossSkill.
							param.bIsShotRapid = ((t_ByteToStringArray.ReadByte() != 1) ? true : false);
							param.iShotLoopCount = (int)t_ByteToStringArray.ReadByte();
							param.iTroubleproofWpn = (int)t_ByteToStringArray.ReadShort();
							param.iWeaponWeight = (int)t_ByteToStringArray.ReadShort();
							param.iBullType = (Defines.E_WEAPON_BULLETTYPE)t_ByteToStringArray.ReadByte();
							param.bBallstickCheck = t_ByteToStringArray.ReadBool();
							param.iHealth = t_ByteToStringArray.ReadInt();
							param.iSearch = t_ByteToStringArray.ReadInt();
							param.iReduction = (int)t_ByteToStringArray.ReadShort();
							param.iTroubleproofTop = (int)t_ByteToStringArray.ReadShort();
							param.iTopWeight = (int)t_ByteToStringArray.ReadShort();
							param.iResistNormal = (int)t_ByteToStringArray.ReadShort();
							param.iResistEnergy = (int)t_ByteToStringArray.ReadShort();
							param.iAccelerate = (int)t_ByteToStringArray.ReadShort();
							param.iSpeed = (int)t_ByteToStringArray.ReadShort();
							param.iRadius = (int)t_ByteToStringArray.ReadShort();
							param.iTroubleproofLeg = (int)t_ByteToStringArray.ReadShort();
							param.iLegWeight = (int)t_ByteToStringArray.ReadShort();
							param.iClass = (int)t_ByteToStringArray.ReadByte();
							param.iType = (int)t_ByteToStringArray.ReadByte();
							param.iSize = (int)t_ByteToStringArray.ReadByte();
							param.fEffectSize = t_ByteToStringArray.ReadFloat();
							param.iDropId = (int)t_ByteToStringArray.ReadShort();
							param.iCmdExp = (int)t_ByteToStringArray.ReadShort();
							param.iChrExp = (int)t_ByteToStringArray.ReadShort();
							param.iMaterial = (int)t_ByteToStringArray.ReadShort();
							if (num3 > 0)
							{
								this.param.Add(param.iId, param);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// i is the zero-based row being read. Rows before it with a positive id are
				// already in the table.
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
			}
		}
	}

	public Table<int, EnemyData.Param> param = new Table<int, EnemyData.Param>();

	public class Param
	{
		public Param()
		{
		}

		/// <summary>
		/// Scales a reward by 4% per mission level above 1 and truncates the result. For example,
		/// 100 at level 6 gives 100 × 1.2 = 120, and level 1 returns the value unchanged.
		/// </summary>
		public int CalcRewardValue_By_MissionLevel(int iValue, int iMissionLevel)
		{
			int result = (int)((float)iValue * (1f + (float)(iMissionLevel - 1) * 0.04f));
			return result;
		}

		/// <summary>
		/// Uses the same shape as the reward formula, but the per-level step comes from
		/// CoefficientDataMgr's Enemy_param_levelup. If the step were 0.1, an attack of 50 at level
		/// 3 would become 50 × 1.2 = 60.
		/// </summary>
		protected int CalcValue_By_MissionLevel(int iValue, int iMissionLevel)
		{
			int result = (int)((float)iValue * (1f + (float)(iMissionLevel - 1) * Singleton<CoefficientDataMgr>.instance.Enemy_param_levelup));
			return result;
		}

		/// <summary>
		/// Writes this row's stats into the tank's weapon, top and leg data. Attack max and min,
		/// health and the three troubleproof values are scaled by the tank's mission level. The
		/// rest are copied as stored.
		/// </summary>
		public void Set(Tank tank)
		{
			// The mission level is read once and used for every scaled value below.
			int num = tank.GetCurrentMissionLevel();
			// Any non-zero iOverSearch makes the tank ignore its search range.
			tank._bIsSearchRangeIgnore = ((this.iOverSearch != 0) ? true : false);
			tank._stWeaponData.iTextureNum = this.iWeaponTexParam;
			tank._stWeaponData.fSize = this.fWeaponScale;
			tank._stWeaponData.iPreliminary = this.iPreliminary;
			tank._stWeaponData.iAttackMax = this.CalcValue_By_MissionLevel(this.iAttackMax, num);
			tank._stWeaponData.iAttackMin = this.CalcValue_By_MissionLevel(this.iAttackMin, num);
			// The limit is one above the scaled maximum, so a scaled max of 60 gives 61.
			tank._stWeaponData.iAttackLimit = tank._stWeaponData.iAttackMax + 1;
			tank._stWeaponData.iCritical = this.iCritical;
			// Most limits are ten times the base value, so a critical of 5 gives 50.
			tank._stWeaponData.iCriticalLimit = this.iCritical * 10;
			tank._stWeaponData.iReload = this.iReload;
			tank._stWeaponData.iReloadLimit = this.iReload * 10;
			tank._stWeaponData.iAccuracy = this.iAccuracy;
			tank._stWeaponData.iAccuracyLimit = this.iAccuracy * 10;
			tank._stWeaponData.iRangeMax = this.iRangeMax;
			tank._stWeaponData.iRangeMin = this.iRangeMin;
			tank._stWeaponData.iRangeLimit = this.iRangeMax * 10;
			tank._stWeaponData.iDamageArea = this.iDamageArea;
			tank._stWeaponData.iDamageAreaLimit = this.iDamageArea * 10;
			tank._stWeaponData.iRounds = this.iRounds;
			tank._stWeaponData.bIsShotRapid = this.bIsShotRapid;
			tank._stWeaponData.iShotLoopCount = this.iShotLoopCount;
			tank._stWeaponData.iTroubleProof = this.CalcValue_By_MissionLevel(this.iTroubleproofWpn, num);
			tank._stWeaponData.iWeight = this.iWeaponWeight;
			tank._stWeaponData.bullType = this.iBullType;
			tank._stWeaponData.bBallStickCheck = this.bBallstickCheck;
			tank._stTopData.iTextureNum = this.iTopTexParam;
			tank._stTopData.fSize = this.fTopScale;
			tank._stTopData.iHealth = this.CalcValue_By_MissionLevel(this.iHealth, num);
			// As with attack, the health limit is the scaled health plus one.
			tank._stTopData.iHealthLimit = tank._stTopData.iHealth + 1;
			tank._stTopData.iSearch = this.iSearch;
			tank._stTopData.iSearchLimit = this.iSearch * 10;
			tank._stTopData.iReduction = this.iReduction;
			tank._stTopData.iReductionLimit = this.iReduction * 10;
			tank._stTopData.iTroubleProof = this.CalcValue_By_MissionLevel(this.iTroubleproofTop, num);
			tank._stTopData.iWeight = this.iTopWeight;
			tank._stTopData.iResistNormal = this.iResistNormal;
			tank._stTopData.iResistEnergy = this.iResistEnergy;
			tank._stLegData.iTextureNum = this.iLegTexParam;
			tank._stLegData.fSize = this.fLegScale;
			tank._stLegData.iAccel = this.iAccelerate;
			tank._stLegData.iAccelLimit = this.iAccelerate * 10;
			tank._stLegData.iSpeed = this.iSpeed;
			tank._stLegData.iSpeedLimit = this.iSpeed * 10;
			tank._stLegData.iRadius = this.iRadius;
			tank._stLegData.iRadiusLimit = this.iRadius * 10;
			tank._stLegData.iTroubleProof = this.CalcValue_By_MissionLevel(this.iTroubleproofLeg, num);
			tank._stLegData.iWeight = this.iLegWeight;
			// Skill tanks may carry preset values. Each preset is used only when it is zero or
			// more, so a negative setting keeps the table value. These overrides come after the
			// level scaling and are not scaled themselves.
			if (Singleton<SequenceManager>.instance.IsSkillTank(tank._iTankId))
			{
				// Overriding the minimum leaves iAttackLimit tied to the maximum.
				if (tank._iSettingAttackMin >= 0)
				{
					tank._stWeaponData.iAttackMin = tank._iSettingAttackMin;
				}
				if (tank._iSettingAttackMax >= 0)
				{
					// The limit is recomputed from the override, so it stays one above it.
					tank._stWeaponData.iAttackMax = tank._iSettingAttackMax;
					tank._stWeaponData.iAttackLimit = tank._stWeaponData.iAttackMax + 1;
				}
				if (tank._iSettingCriticalPercent >= 0)
				{
					tank._stWeaponData.iCritical = tank._iSettingCriticalPercent;
					tank._stWeaponData.iCriticalLimit = tank._iSettingCriticalPercent * 10;
				}
				if (tank._iSettingReload >= 0)
				{
					tank._stWeaponData.iReload = tank._iSettingReload;
					tank._stWeaponData.iReloadLimit = tank._iSettingReload * 10;
				}
			}
		}

		/// <summary>
		/// Returns null for an index outside the list, or for a slot whose stored index differs
		/// from its position. Rows built by the constructor hold four plans in slot order, so
		/// indices 0 to 3 resolve.
		/// </summary>
		public Defines.STAiPlan GetAIPlan(int iIndex)
		{
			if (iIndex < 0 || this.listPlane.Count <= iIndex)
			{
				return null;
			}
			if (this.listPlane[iIndex] == null || this.listPlane[iIndex].iIndex != iIndex)
			{
				return null;
			}
			return this.listPlane[iIndex];
		}

		public int iId;

		public int iOverSearch;

		/// <summary>
		/// Filled in slot order by the constructor. GetAIPlan relies on each plan's iIndex matching
		/// its position.
		/// </summary>
		public List<Defines.STAiPlan> listPlane = new List<Defines.STAiPlan>();

		/// <summary>
		/// Fixed at three entries. The constructor reads one skill record per slot.
		/// </summary>
		public Defines.STSkillParam[] aSkillParam = new Defines.STSkillParam[3];

		public int iWeaponId;

		public int iWeaponTexParam;

		public float fWeaponScale;

		public int iTopId;

		public int iTopTexParam;

		public float fTopScale;

		public int iLegId;

		public int iLegTexParam;

		public float fLegScale;

		public int iPreliminary;

		public int iAttackMax;

		public int iAttackMin;

		public int iCritical;

		public int iReload;

		public int iAccuracy;

		public int iRangeMax;

		public int iRangeMin;

		public int iDamageArea;

		public int iRounds;

		public bool bIsShotRapid;

		public int iShotLoopCount;

		public int iTroubleproofWpn;

		public int iWeaponWeight;

		public Defines.E_WEAPON_BULLETTYPE iBullType;

		public bool bBallstickCheck;

		public int iHealth;

		public int iSearch;

		public int iReduction;

		public int iTroubleproofTop;

		public int iTopWeight;

		public int iResistNormal;

		public int iResistEnergy;

		public int iAccelerate;

		public int iSpeed;

		public int iRadius;

		public int iTroubleproofLeg;

		public int iLegWeight;

		public int iClass;

		public int iType;

		public int iSize;

		public float fEffectSize;

		public int iDropId;

		public int iCmdExp;

		public int iChrExp;

		public int iMaterial;
	}
}
