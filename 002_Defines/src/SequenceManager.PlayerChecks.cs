/*
 * Sequence-chart commands for SequenceManager that either test battle conditions or change tanks
 * and field objects. Each check follows the same pattern: it returns false without moving the
 * chart while the relevant side is inactive, advances `_listSequence[iIndex].iCurrentChart` and
 * returns true once its condition holds, and otherwise hands the result to `Goto_Label` with the
 * step's label pair. Most setters look up a tank or field object, return false when the target
 * exists but is inactive, and otherwise apply the change (or skip a missing target) and advance
 * the chart. Player tanks come from `BattleTankManager` lists or 1-based slot numbers, crew rarity
 * from `SharedData`, and defeat totals from `GameManager.BattleData`. `_bSetEnemyNow` and the
 * per-sequence saved defeat counts are state shared with the rest of SequenceManager.
 */
using UnityEngine;
using System.Collections.Generic;
using ga;
using ga.util;
public partial class SequenceManager : ga.util.Singleton<SequenceManager>
{
	//プレイヤー軍のいずれかの座標が設定したライン以上にある
	private bool CheckPlayer_InLineZ(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		// Counts player-controlled tanks that have appeared, are alive, and whose world Z is on
		// the requested side of iParam1. The step passes once i_Param3 of them are found. For
		// example, with iParam1 = 100, iParam2 = 0 and i_Param3 = 2, tanks at z = 120, 90 and 105
		// pass on the third tank, because that is where the count reaches 2.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false; 
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach( Tank tank in playerTank)
		{
			if (tank.IsNotAppearance || tank.IsDead)
			{
				continue;
			}

			// Tanks on the player side that are not player-controlled are NPC tanks, so they never
			// count toward the threshold.
			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			
			bool is_inline = false;
			// iParam2 picks the comparison: 0 means at or beyond the line and 1 means at or before
			// it. Any other value logs a warning and leaves is_inline false, so that tank never
			// counts.
			switch (iParam2)
			{
				case 0:		//以上
					is_inline = (tank.transform.position.z >= iParam1);
					break;
				case 1:		//以下
					is_inline = (tank.transform.position.z <= iParam1);
					break;
				default:
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckPlayer_InLineZ] Warning\nm_Param2:" + iParam2 + " is illegal value.");
					break;
			}

			if (is_inline)
			{
				acount++;
				
				// The method returns as soon as the threshold is reached, so later tanks are not
				// examined. If i_Param3 is 0 or less, the first in-line tank is enough; if no tank
				// is in line, the step still falls to Goto_Label.
				if (acount >= i_Param3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		// The threshold was not reached with the current positions, so branching is left to
		// Goto_Label for this step's label pair.
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車がラインZを超えた
	private bool CheckPlayer_InLineZUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		// Tests the single player tank in the 1-based slot i_Param3 against the Z line, using the
		// same iParam2 comparison codes as CheckPlayer_InLineZ.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i_Param3 - 1);
		// This uses the Unity object truth test. A tank in that slot that is not player-controlled
		// is treated as absent, so the step goes to Goto_Label.
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		// A missing, unappeared or dead tank skips the line test and falls straight to Goto_Label.
		if (playerTank != null && playerTank.IsNotAppearance == false && playerTank.IsDead == false)
		{
			bool is_inline = false;

			switch (iParam2)
			{
				case 0:		//以上
					is_inline = (playerTank.transform.position.z >= iParam1);
					break;
				case 1:		//以下
					is_inline = (playerTank.transform.position.z <= iParam1);
					break;
				default:
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckPlayer_InLineZUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");
					break;
			}

			if (is_inline)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}

		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}

	//プレイヤー軍に最大速度を出しているものがいる
	private bool CheckPlayer_MaxSpeed(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Counts player-controlled tanks for which CheckOverMaxSpeed is true and passes when
		// iParam1 of them are found. This loop has no appearance, death or activity filter, unlike
		// the line checks.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			if (tank.CheckOverMaxSpeed())
			{
				acount++;

				if (acount >= iParam1)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車が最大スピードを出している
	private bool CheckPlayer_MaxSpeedUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Same speed test as CheckPlayer_MaxSpeed, applied to the one player tank in the 1-based
		// slot iParam1.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		if (playerTank != null && playerTank.CheckOverMaxSpeed())
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//プレイヤー軍にm_Param1以上のレア度の有名キャラがm_Param2以上いる
	private bool CheckPlayer_RareCharacter(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Counts crew cards of rarity iParam1 or higher across all active player-controlled tanks
		// and passes at iParam2 cards. For example, with iParam1 = 3 and iParam2 = 2, one tank
		// whose commander is rarity 4 and driver is rarity 3 passes alone.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsActive)
			{
				continue;
			}

			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			// Each tank has three crew seats: commander, attacker and driver. Each seat is counted
			// separately, so one tank can add up to three to the count.
			Defines.STUnitData[] data = new Defines.STUnitData[3];
			data[0] = SharedData.GetRideCardData(tank._iTankId, Defines.E_UNIT_TYPE.COMMANDER);
			data[1] = SharedData.GetRideCardData(tank._iTankId, Defines.E_UNIT_TYPE.ATTACKER);
			data[2] = SharedData.GetRideCardData(tank._iTankId, Defines.E_UNIT_TYPE.DRIVER);

			foreach(Defines.STUnitData rarity in data)
			{
				// The rarity enum is compared by its integer value, so the order of its members
				// sets which rarities qualify.
				if ((int)rarity.eRarity < iParam1)
				{
					continue;
				}

				acount++;
				if (acount >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車のいずれかの搭乗者が、指定レア度以上
	private bool CheckPlayer_RareCharacterUnit(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		// Checks only the player tank in the 1-based slot iParam2. It passes when at least
		// i_Param3 of that tank's three crew seats hold a card of rarity iParam1 or higher. For
		// example, a requirement of i_Param3 = 1 is met by any single qualifying seat.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam2 - 1);
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		if (playerTank != null && playerTank.IsActive)
		{
			// The count is kept per call and never carries over between evaluations.
			int acount = 0;

			Defines.STUnitData[] data = new Defines.STUnitData[3];
			data[0] = SharedData.GetRideCardData(playerTank._iTankId, Defines.E_UNIT_TYPE.COMMANDER);
			data[1] = SharedData.GetRideCardData(playerTank._iTankId, Defines.E_UNIT_TYPE.ATTACKER);
			data[2] = SharedData.GetRideCardData(playerTank._iTankId, Defines.E_UNIT_TYPE.DRIVER);

			foreach (Defines.STUnitData rarity in data)
			{
				if ((int)rarity.eRarity < iParam1)
				{
					continue;
				}

				acount++;
				if (acount >= i_Param3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}

	//プレイヤー軍1両目の中央に指定IDのキャラが搭乗している
	private bool CheckPlayer_SpecialLeader(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// iParam1 - 1 goes straight to GetRideCardData as the tank id, with no tank lookup. The
		// step passes when that tank's commander card has the id iParam2; a null card falls to
		// Goto_Label.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		Defines.STUnitData data = SharedData.GetRideCardData(iParam1 - 1, Defines.E_UNIT_TYPE.COMMANDER);

		if (data != null && data.iId == iParam2)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//出撃させた戦車のコスト合計値
	private bool CheckPlayer_CostTotal(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//プレイヤー軍の出撃戦車数
	private bool CheckPlayer_NumberOfHagane(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Counts every player-controlled tank in the player list, whatever its state. The loop
		// never exits early, so the full count is compared with iParam1 only afterwards.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			acount++;
		}

		if (acount >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//プレイヤー軍に装備しているパーツがいずれか搭乗している戦車がある
	private bool CheckPlayer_PartsEquip(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		// Counts active player-controlled tanks whose part in slot iParam1 has the id iParam2, and
		// passes at i_Param3 matches.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsActive)
			{
				continue;
			}

			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			int data = 0;
			// iParam1 selects the part slot: 0 is the weapon, 1 the top and 2 the legs. Any other
			// value leaves data at 0.
			switch (iParam1)
			{
				case 0:
					data = tank._stWeaponData.iId;
					break;
				case 1:
					data = tank._stTopData.iId;
					break;
				case 2:
					data = tank._stLegData.iId;
					break;
				default:
					break;
			}

			// Each tank can add at most one to the count, because only one slot is compared per
			// call.
			if (data == iParam2)
			{
				acount++;
				if (acount >= i_Param3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車が、指定パーツIDを装備している
	private bool CheckPlayer_PartsEquipUnit(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		// Single-tank form of CheckPlayer_PartsEquip. The tank comes from the 1-based slot
		// i_Param3, and it passes when its part in slot iParam1 has the id iParam2.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i_Param3 - 1);
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		if (playerTank != null && playerTank.IsActive)
		{
			int data = 0;
			switch (iParam1)
			{
				case 0:		//武器
					data = playerTank._stWeaponData.iId;
					break;
				case 1:		//上物
					data = playerTank._stTopData.iId;
					break;
				case 2:		//足回り
					data = playerTank._stLegData.iId;
					break;
				default:
					break;
			}

			if (data == iParam2)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//プレイヤー軍に装備しているパーツがいずれか搭乗している戦車がある
	private bool CheckPlayer_PartsEquipCategory(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Same counting as CheckPlayer_PartsEquip, but compares the genre of the part, cast to
		// int, with iParam2 instead of its id. The step passes at iParam3 matching tanks.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsActive)
			{
				continue;
			}

			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			int data = 0;
			switch (iParam1)
			{
				case 0:
					data = (int)tank._eWeaponGenre;
					break;
				case 1:
					data = (int)tank._eTopGenre;
					break;
				case 2:
					data = (int)tank._eLegGenre;
					break;
				default:
					// An unknown slot code logs a warning and keeps data at 0. The comparison
					// below still runs with that value.
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckPlayer_PartsEquipCategory] Warning\nm_Param1:" + iParam1 + " is illegal value.");
					break;
			}

			if (data == iParam2)
			{
				acount++;
				if (acount >= iParam3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車が、指定パーツカテゴリを装備している
	private bool CheckPlayer_PartsEquipCategoryUnit(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Single-tank genre check: slot iParam3 is 1-based, iParam1 selects the part slot and
		// iParam2 is the genre value.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam3 - 1);
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		if (playerTank != null && playerTank.IsActive)
		{
			int data = 0;
			switch (iParam1)
			{
				case 0:		//武器
					data = (int)playerTank._eWeaponGenre;
					break;
				case 1:		//上物
					data = (int)playerTank._eTopGenre;
					break;
				case 2:		//足回り
					data = (int)playerTank._eLegGenre;
					break;
				default:
					break;
			}

			if (data == iParam2)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//プレイヤー軍にいずれか指定ウエイト以上の戦車がm_Param2以上いる
	private bool CheckPlayer_Weight(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Counts active player-controlled tanks whose weight is at least iParam1 and passes at
		// iParam2 such tanks.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsActive)
			{
				continue;
			}

			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			if (tank._weight.GetWeight() >= iParam1)
			{
				acount++;
				if (acount >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定した番号のプレイヤー戦車が、指定ウエイト以上
	private bool CheckPlayer_WeightUnit(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Passes when the active player tank in the 1-based slot iParam2 weighs at least iParam1.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		//とりあえず今はInspectorの番号で取得するようにしておく
		Tank playerTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam2 - 1);
		if (playerTank && false == playerTank.IsPlayerTank())
		{
			playerTank = null;
		}

		if (playerTank != null && playerTank.IsActive && playerTank._weight.GetWeight() >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//プレイヤー軍のウエイト合計がm_Param1以上
	private bool CheckPlayer_WeightTotal(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Sums the weight of all active player-controlled tanks and compares the total with
		// iParam1. For example, weights of 30 and 45 give 75, which passes for iParam1 = 70 and
		// fails for 80.
		if (false == SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
		{
			return false;
		}

		List<Tank> playerTank = new List<Tank>();
		playerTank = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

		int acount = 0;
		foreach (Tank tank in playerTank)
		{
			if (false == tank.IsActive)
			{
				continue;
			}

			if (false == tank.IsPlayerTank())
			{
				continue;	//NPC戦車
			}

			// Here acount is a running weight total, not a count of tanks.
			acount += tank._weight.GetWeight();
		}

		if (acount >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}


	//敵戦車の「作戦マップ常時表示フラグ」を設定する
	protected bool SetAlwaysEnemyTankIcon_Draw_InCommandMap(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		
		// iParam1 is used as a 0-based enemy index as given, with no - 1. iParam2 = 0 turns
		// always-show on, and any other value turns it off.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		if(tank != null)
		{
			tank._bIsAlwaysDrawInCommandMap = (iParam2 == 0) ? true : false;
		}
		
		// The chart advances whether or not a tank exists at that index.
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//敵戦車のAI設定
	protected bool SetEnemyAI(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Replaces the AI of the enemy tank at index iParam1 with plan number iParam2 from its
		// enemy data. An inactive tank returns false so the step is retried, while a missing tank
		// or missing plan still advances.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		if (tank != null)
		{
			if (false == tank.IsActive)
			{
				return false;
			}

			EnemyData.Param data = EnemyManager.Get(tank._iEnemyDataId);
			// Plan numbers in the sequence data start at 1, so iParam2 = 1 reads plan 0.
			Defines.STAiPlan plan = data.GetAIPlan(iParam2 - 1);	//0値開始なので-1する
			if (plan != null)
			{
				// Every argument comes from the plan except the third, which is replaced by
				// iParam3 from the sequence step.
				tank._AiController.ChangeAI(plan.moveType, plan.iMoveParam, iParam3, plan.attackType, plan.targetType, plan.iTargetParam);
			}
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//NPCを追加配置
	private bool SetNPC(int iIndex, SequenceData.Param data)
	{
		//今配置しているNPCの総数
		Singleton<GameManager>.instance.BattleData._iNPCCount++;
		if (data.iParam3 == 1)
		{
			Singleton<GameManager>.instance.BattleData._iMissionNPCCount++;
		}

		// 配置座標、角度を追加データから抽出
		SequenceAddData.STPosData PosData = _battleFlowMgr.GetPosData(data.iParam1);
		if (PosData != null)
		{
			CreateTank(
			 eCteateTankType.NPC_Tank,			// 戦車タイプ
			 Defines.E_TANK_SIDE.PLAYER,		// 陣営
			 data.iParam1,						// 配列Index ※1
			 data.iParam2,						// 戦車の敵ID
			 PosData.v3Pos,						// 戦車配置座標
			 PosData.v3Rot,						// 戦車配置角度
			 (data.iParam3 == 1) ? true : false,// ミッションカウントにするか
			 0,									// NPCの配置方法                     
			 0);									// ※1：優先度
		}
		else
		{
			// When no position entry exists, an error popup is shown on the RootCanvas object and
			// the step still advances, so the sequence does not stall.
			PopupError.InstantiatePopup(GameObject.Find("RootCanvas"),
										string.Format("There is not exist {0} in SequenceAdd data", data.iParam1),
										PopupError.E_ACTION.NONE);
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//NPCのAI設定
	protected bool SetNPCAI(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Same AI swap as SetEnemyAI, but the raw index iParam1 is looked up on the player side,
		// where NPC tanks live.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
		if (tank != null)
		{
			if (false == tank.IsActive)
			{
				return false;
			}

			EnemyData.Param data = EnemyManager.Get(tank._iEnemyDataId);
			Defines.STAiPlan plan = data.GetAIPlan(iParam2 - 1);	//0値開始なので-1する
			if (plan != null)
			{
				tank._AiController.ChangeAI(plan.moveType, plan.iMoveParam, iParam3, plan.attackType, plan.targetType, plan.iTargetParam);
			}
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//プレイヤー軍のフィールドオブジェクトを追加配置
	private bool SetPlayerFieldObject(int iIndex, SequenceData.Param data)
	{
		//配置座標、角度を追加データから抽出
		SequenceAddData.STPosData PosData = _battleFlowMgr.GetPosData(data.iParam1);
		if (PosData != null)
		{
			CreateFieldObject(
				eCteateFieldObjectType.Player_FieldObject,			//フィールドオブジェクトタイプ
				Defines.E_TANK_SIDE.PLAYER,							//陣営
				data.iParam1,										//配列Index ※1
				data.iParam2,										//フィールドオブジェクトの敵ID
				PosData.v3Pos,										//フィールドオブジェクト配置座標
				PosData.v3Rot,										//フィールドオブジェクト配置角度
				PosData.v3Scale,									//フィールドオブジェクト配置スケール
				false,												//ミッションカウントにするか
				0);//FieldObjectの配置方法                        //※1：優先度  
		}
		else
		{
			PopupError.InstantiatePopup(GameObject.Find("RootCanvas"),
										string.Format("There is not exist {0} in SequenceAdd data", data.iParam1),
										PopupError.E_ACTION.NONE);
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//敵軍のフィールドオブジェクトを追加配置
	private bool SetEnemyFieldObject(int iIndex, SequenceData.Param data)
	{
		//今配置している敵フィールドオブジェクトの総数
		Singleton<GameManager>.instance.BattleData._iEnemyFieldObjectCount++;
		if (data.iParam3 == 1)
		{
			Singleton<GameManager>.instance.BattleData._iMissionEnemyFieldObjectCount++;
		}

		//配置座標、角度を追加データから抽出
		SequenceAddData.STPosData PosData = _battleFlowMgr.GetPosData(data.iParam1);
		if (PosData != null)
		{
			CreateFieldObject(
				eCteateFieldObjectType.Enemy_FieldObject,			// フィールドオブジェクトタイプ
				Defines.E_TANK_SIDE.ENEMY,							// 陣営
				data.iParam1,										// 配列Index ※1
				data.iParam2,										// フィールドオブジェクトの敵ID
				PosData.v3Pos,										// フィールドオブジェクト配置座標
				PosData.v3Rot,										// フィールドオブジェクト配置角度
				PosData.v3Scale,									// フィールドオブジェクト配置スケール
				(data.iParam3 == 1) ? true : false,					// ミッションカウントにするか
				0);													// FieldObjectの配置方法            
			// ※1：優先度  
		}
		else
		{
			PopupError.InstantiatePopup(GameObject.Find("RootCanvas"),
										string.Format("There is not exist {0} in SequenceAdd data", data.iParam1),
										PopupError.E_ACTION.NONE);
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//敵の巡回ポイントを設定
	protected bool SetEnemyWayPoint(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Sends the enemy at index iParam1 to waypoint iParam2. An inactive tank returns false for
		// a retry, and a missing tank still advances.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		if (tank != null)
		{
			if (false == tank.IsActive)
			{
				return false;
			}

			// A tank that has appeared and is in its death sequence keeps its route; the step
			// advances without changing the waypoint.
			if (tank.IsNotAppearance == false && tank._bDeadSequence == true)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}

			tank._AiController.ChangeWayPoint(iParam2);
		}
		
		_listSequence[iIndex].iCurrentChart += 1;
		return true;
	}
	//敵戦車の残り数がm_Param1以下になったら
	protected bool CheckEnemy_CountBelow(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Passes when the mission enemy count is at or below iParam1. While `_bSetEnemyNow` is set
		// the condition is not met, so the step goes to Goto_Label instead.
		if(false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}

		if (false == _bSetEnemyNow &&
			 Singleton<GameManager>.instance.BattleData._iMissionEnemyCount <= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//(全方位在庫含む)敵戦車の残り数がm_Param1以下になったら
	protected bool CheckAllEnemy_CountBelow(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Same as CheckEnemy_CountBelow, but compares the overall `_iEnemyCount` rather than the
		// mission-only count.
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}


		if (false == _bSetEnemyNow &&
			 Singleton<GameManager>.instance.BattleData._iEnemyCount <= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//敵戦車総数のm_Param1%を倒したら
	protected bool CheckAllEnemy_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}


		// iParam1 is compared directly with the running defeat count `_iCurrentEnemyDefeat`. No
		// percentage is computed here.
		if(	false == _bSetEnemyNow &&
			 Singleton<GameManager>.instance.BattleData._iCurrentEnemyDefeat >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//敵戦車総数のm_Param1%を倒したら(倒された判定をした分は反映)
	private bool CheckAllEnemy_DefeatMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}


		// This check compares defeats made since the saved baseline. For example, with 7 defeats,
		// a baseline of 0 and iParam1 = 3, it passes and the baseline becomes 3. The next pass
		// needs 7 - 3 = 4 >= 3, so it passes again and the baseline becomes 6. Then 7 - 6 = 1
		// fails.
		if (false == _bSetEnemyNow &&
			Singleton<GameManager>.instance.BattleData._iCurrentEnemyDefeat - _listSequence[iIndex].iSaveAllEnemyDefeat >= iParam1)
		{
			// The baseline grows by iParam1 rather than jumping to the current count, so surplus
			// defeats carry over into the next interval.
			_listSequence[iIndex].iSaveAllEnemyDefeat += iParam1;
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}

	//アイコンの設定を変更カウント
	private bool SetTankIcon(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Sets the outline flag and command-map icon number for a tank chosen by iParam1.
		Tank tank = null;
		//戦車Index 1始まり
		if (iParam1 <= 5)
		{
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);
		}
		else
		{
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);	//NPC戦車

			if (tank == null)
			{
				tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);    //敵戦車
			}
		}
		
		// An inactive tank returns false so the step is retried. iParam2 = 1 turns the outline on,
		// any other value turns it off, and iParam3 becomes the icon number.
		if (tank != null)
		{
			if (false == tank.IsActive)
			{
				return false;
			}

			//アウトラインカウントか(0:カウントしない)
			tank._bIsOutLineIcon = (iParam2 == 1) ? true : false;
			//アイコンの番号
			tank._iCommandMapIconNum = iParam3;
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//アイコンの設定を変更カウント(フィールドオブジェクト)
	private bool SetFieldObjectIcon(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Same icon settings as SetTankIcon, but the field object is found by its id rather than
		// by a list index.
		FieldObject fieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if (fieldObject != null)
		{
			if (false == fieldObject.IsActive())
			{
				return false;
			}

			
			fieldObject._bIsOutLineIcon = (iParam2 == 1) ? true : false;		//アウトラインカウントか(0:カウントしない)
			fieldObject._iCommandMapIconNum = iParam3;							//アイコンの番号
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//ボーナス対象外カウント
	private bool SetTankNotAppearBonusEnemy(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{

		// Clears the appear-bonus flag on the enemy tank at raw index iParam1. An inactive tank
		// returns false for a retry, and a missing one just advances.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);	//対象は敵戦車
		if (tank != null)
		{
			if (false == tank.IsActive)
			{
				return false;
			}

			tank._bIsAppearBonusEnemy = false;
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//ボーナス対象外カウント
	private bool SetFieldObjectNotAppearBonusEnemy(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Field-object form of the bonus exclusion, looked up by id iParam1.
		FieldObject fieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if (fieldObject != null)
		{
			if (false == fieldObject.IsActive())
			{
				return false;
			}

			fieldObject._bIsAppearBonusEnemy = false;
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	//敵フィールドオブジェクトの「作戦マップ常時表示フラグ」を設定する
	protected bool SetAlwaysFieldObjectIcon_Draw_InCommandMap(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// As with tanks, iParam2 = 0 sets always-show on the command map and any other value
		// clears it.
		FieldObject fieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if (fieldObject != null)
		{
			fieldObject._bIsAlwaysDrawInCommandMap = (iParam2 == 0) ? true : false;
		}

		_listSequence[iIndex].iCurrentChart++;
		return true;
	}

	//フィールドオブジェクトが破壊されたら
	private bool CheckEnemyFieldObject_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}

		// Compares the mission field-object defeat count with iParam1. Unlike the tank defeat
		// checks, this one is not gated on `_bSetEnemyNow`.
		if (	Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyFieldObjectDefeat >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//フィールドオブジェクト全壊の(倒された判定をした分は反映)
	private bool CheckEnemyFieldObject_DefeatMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}


		// Interval form using the per-sequence baseline `iSaveEnemyDefeat_FieldObject`. It
		// advances the baseline by iParam1 on each pass, in the same way as
		// CheckAllEnemy_DefeatMiddle.
		if (	Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyFieldObjectDefeat - _listSequence[iIndex].iSaveEnemyDefeat_FieldObject >= iParam1)
		{
			_listSequence[iIndex].iSaveEnemyDefeat_FieldObject += iParam1;
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//指定フィールドオブジェクトIDの物が破壊されたか
	private bool CheckFieldObject_DefeatUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}

		// An id with no matching field object counts as not destroyed and goes to Goto_Label.
		FieldObject fieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if(fieldObject != null && fieldObject.IsDead())
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//フィールドオブジェクト全壊の
	private bool CheckEnemyFieldObject_Wipe(int iIndex, int iLabel, int iGotoLabel)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}


		if (false == _bSetEnemyNow)
		{
			// Starts as met and is cleared by the first enemy-side, mission-counted field object
			// that is still alive. An empty list, or one with no such objects, therefore passes.
			bool is_end = true;

			List<BattleTankManager.BattleFieldObjectInfo> FieldObjectList = SingletonMono<BattleTankManager>.instance.GetFieldObjectList();
			foreach (BattleTankManager.BattleFieldObjectInfo info in FieldObjectList)
			{
				if (info.fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
				{
					continue;
				}

				if (info.fieldObject._bIsMissionCount == false)
				{
					continue;
				}

				if(info.fieldObject.IsDead() == false)
				{
					is_end = false;
					break;
				}
			}

			if (is_end)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}


		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	//フィールドオブジェクトに対して、最大体力に対する現在体力の割合が指定％以下になる攻撃を受けた回数が指定回数
	private bool CheckEnemyFieldObject_Damage(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if (false == SingletonMono<BattleTankManager>.instance._bEnemySideActive)
		{
			return false;
		}

		// iParam1 is a percentage, so 30 becomes a threshold of 0.3. The step passes when iParam2
		// non-player field objects are at or below that share of their maximum HP. Objects that
		// are not mission-counted are included.
		float hp_rate = iParam1 / 100.0f;
		int acount = 0;
		float check_hp_rate = 0.0f;

		List<BattleTankManager.BattleFieldObjectInfo> FieldObjectList = SingletonMono<BattleTankManager>.instance.GetFieldObjectList();
		foreach (BattleTankManager.BattleFieldObjectInfo info in FieldObjectList)
		{
			if (info.fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
			{
				continue;
			}
			

			// An object with zero max HP counts as rate 0 and so meets any threshold of 0 or more.
			// The rate is then clamped to the range 0 to 1 before the comparison.
			check_hp_rate = (info.fieldObject.GetMaxHP() == 0) ? 0.0f : info.fieldObject.GetHPRate();
			check_hp_rate = Mathf.Max(0.0f, check_hp_rate);			//0.0fより下にはならない
			check_hp_rate = Mathf.Min(1.0f, check_hp_rate);			//1.0fより上にはならない

			//指定レート以下
			if (check_hp_rate <= hp_rate)
			{
				// This counts objects currently at or below the rate, not individual hits, and
				// stops at the first object that reaches iParam2.
				acount++;

				//指定の数を超えていたら達成判定
				if (acount >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}

		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
}
