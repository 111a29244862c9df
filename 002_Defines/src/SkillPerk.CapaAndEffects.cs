using UnityEngine;
using System.Collections.Generic;

using Defines;

using ga.util;

// SkillPerk 파일들 SkillPerk.cs, SkillPerk_What.cs, SkillPerk_ETC, SkillPerk_Kind의 적용 될 때와 안되는 경우의 '문법'에 대해 서술함
// 조건문으로 잘못 체크하면 아예 적용이 안되거나 혹은 다른 skill perk와 충돌이 발생 할 수 있음


////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
// SkillPerk.cs, SkillPerk_What.cs, SkillPerk_ETC, SkillPerk_Kind의 공통 사항
// 1). eCategory2까지는 SkillPerk.cs에서 체크한다.
// 2). 적용시점, 수치갱신 주기는 eCategory3에서 체크한다.
// 3). 비밀번호 해제시 카운팅 갯수 유무에 반영에 대한 체크는 eCategory4에서 체크한다.
// 4). 식별값에 의한 추가 체크는 eZValue의 값을 참조한다.



public partial class SkillPerk
{
	#region // SkillPerk.cs

	public bool IsApply_What (List<SkillPerkEff> list, eSkillPerk_What what)	
	{
		for (int i = 0, iCount = list.Count; i < iCount; i++) {
			if (list[i].iSkillPerkIndex == (int)what) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The range check is done in the horizontal plane, comparing squared lengths to avoid a square
	/// root.
	/// </summary>
	protected bool IsTankInRange (Tank srcTank, Tank destTank, int iRange)		// srcTank를 기준으로 destTank가 입력된 범위에 포함되는지 여부
	{         
		Vector3 vSrc = destTank.transform.position - srcTank.transform.position;
		vSrc.y = 0f;

		if (vSrc.sqrMagnitude <= iRange * iRange)		// 범위 이내면 successful!!
			return true;

		return false;
	}

	/// <summary>
	/// Spawns 15 units in front of the owner, kept inside the terrain bounds and dropped onto the
	/// ground layer. If no ground is found, it spawns at the owner's position.
	/// </summary>
	protected FieldObject __appearObject (int iObjectID, float fLife, int iUnitIndex, int iSkillGroupID, bool bApplyMissionLevel, Tank ownerTank)
	{
		Vector2 vBGSize = SBattle._this.TerrainSize;

		Vector3 vPosition = (ownerTank.transform.position + (ownerTank.transform.forward * 15f));
		vPosition.x = Mathf.Max (-vBGSize.x * 0.5f, vPosition.x);
		vPosition.x = Mathf.Min (vBGSize.x * 0.5f, vPosition.x);
		vPosition.z = Mathf.Max (-vBGSize.y * 0.5f, vPosition.z);
		vPosition.z = Mathf.Min (vBGSize.y * 0.5f, vPosition.z);

		if (AppUtil.GetGroundPosition_By_SphereCast (vPosition + (Vector3.up * 1000f), 3f, out vPosition, 1 << Define.LAYER_BG) == false) {	// 바닥위치를 찾고
			vPosition = ownerTank.transform.position;
		}
				
		Vector3 vEuler = ownerTank.transform.localRotation.eulerAngles;
		vEuler.x = 0;
		vEuler.z = 0;

		int iMissionLevel = 0;		// 유저 월드에서 "아군"을 생성하는 스킬이라면, 생성된 아군에 적용 할 mission level을 지정함 (적용 대상이 아닌 것은 0대입)
		if (ownerTank.IsPlayerTank () == true && bApplyMissionLevel == true) {
			if (iUnitIndex == 1) {
				// Mission level is the crew member's level as a percent of iMaxLevelRaise, and
				// never less than 1. For example, 30/60 gives 50.
				iMissionLevel = (int)((float)ownerTank._stCommander.iLevel / (float)ownerTank._stCommander.iMaxLevelRaise * 100f);
			}
			else if (iUnitIndex == 2) {
				iMissionLevel = (int)((float)ownerTank._stAttacker.iLevel / (float)ownerTank._stAttacker.iMaxLevelRaise * 100f);
			}
			else if (iUnitIndex == 3) {
				iMissionLevel = (int)((float)ownerTank._stDriver.iLevel / (float)ownerTank._stDriver.iMaxLevelRaise * 100f);
			}

			iMissionLevel = Mathf.Max (iMissionLevel, 1);
		}
		
		FieldObject fo = SequenceManager.instance.CreateFieldObject (SequenceManager.eCteateFieldObjectType.Skill_FieldObject, ownerTank._eTankSide,
																	 0, iObjectID, vPosition, vEuler, Vector3.one, false, iMissionLevel);
		// A life of zero or below is stored as -1.
		fo._fCurLife = fLife > 0f ? fLife : -1f;
		fo._summonerTank = ownerTank;
		fo._iSummonerSkillGroupID = iSkillGroupID;

		return fo;
	}

	/// <summary>
	/// Weight is changed by the negative of iValue, so a positive value makes the tank lighter.
	/// Area damage is only changed for tanks whose base value is above zero.
	/// </summary>
	protected void __add_All_Capa (Defines.TankCapability.eValueType type, int iValue, bool bNoLimits)
	{
		_ownerTank._attack.AddMax (type, iValue, bNoLimits);
		_ownerTank._attack.AddMin (type, iValue, bNoLimits);
		_ownerTank._accuracy.Add (type, iValue, bNoLimits);
		_ownerTank._reload.Add (type, iValue, bNoLimits);
		_ownerTank._searchRange.Add (type, iValue, bNoLimits);

		_ownerTank._accel.Add (type, iValue, bNoLimits);
		_ownerTank._speed.Add (type, iValue, bNoLimits);
		_ownerTank._radius.Add (type, iValue, bNoLimits);
		_ownerTank._weight.Add (type, -iValue, bNoLimits);

		_ownerTank._tpLeg.Add (type, iValue, bNoLimits);
		_ownerTank._tpTop.Add (type, iValue, bNoLimits);
		_ownerTank._tpWeapon.Add (type, iValue, bNoLimits);

		if (_ownerTank._damageArea.GetOrigin () > 0f) {		// 방사형 공격이 가능한 기종인 경우
			_ownerTank._damageArea.Add (type, iValue, bNoLimits);
		}
			
		_ownerTank._attackRange.AddMax (type, iValue, bNoLimits);
		_ownerTank._criticalPercent.Add (type, iValue, bNoLimits);
		_ownerTank._reduction.Add (type, iValue, bNoLimits);
	}

	protected void __add_Capa (int iCapaType, Defines.TankCapability.eValueType type, int iValue, bool bNoLimits)
	{
		switch (iCapaType) {
		case 1: 							// 원거리 공격
			_ownerTank._attack.AddMax (type, iValue, bNoLimits);	// 민렙 + 맥렙에 수치 높임
			_ownerTank._attack.AddMin (type, iValue, bNoLimits);
			break;

		case 2: 							// 최대 원거리 공격
			_ownerTank._attack.AddMax (type, iValue, bNoLimits);	//  맥렙에 수치 높임
			break;

		case 3: 							// 최소 원거리 공격
			_ownerTank._attack.AddMin (type, iValue, bNoLimits);	// 민렙에 수치 높임
			break;

		case 4: 						// 크리확률
			_ownerTank._criticalPercent.Add (type, iValue, bNoLimits);
			break;

		case 5:			 				// 치명률
			_ownerTank._critical.Add (type, iValue, bNoLimits);
			break;

		case 6: 						// 명중률
			_ownerTank._accuracy.Add (type, iValue, bNoLimits);
			break;

		case 7: 						// 최고장갱신
			_ownerTank._reload.Add (type, iValue, bNoLimits);
			break;

		case 8:	 						// 사거리
			_ownerTank._attackRange.AddMax (type, iValue, bNoLimits);
			_ownerTank._attackRange.AddMin (type, iValue, bNoLimits);
			break;

		case 9:	 						// 최대 사거리
			_ownerTank._attackRange.AddMax (type, iValue, bNoLimits);
			break;

		case 10: 						// 최소 사거리
			_ownerTank._attackRange.AddMin (type, iValue, bNoLimits);
			break;

		case 11: 						// 방사형 공격
			if (_ownerTank._damageArea.GetOrigin () > 0f) {		// 방사형 공격이 가능한 기종인 경우
				_ownerTank._damageArea.Add (type, iValue, bNoLimits);
			}
			break;

		case 12:		 				// 상하체명중
			_ownerTank._tpLeg.Add (type, iValue, bNoLimits);
			_ownerTank._tpTop.Add (type, iValue, bNoLimits);
			_ownerTank._tpWeapon.Add (type, iValue, bNoLimits);
			break;

		case 13:		 				// 포명중
			_ownerTank._tpWeapon.Add (type, iValue, bNoLimits);
			break;

		case 14: 						// 차체명중
			_ownerTank._tpTop.Add (type, iValue, bNoLimits);
			break;

		case 15: 						// 각가지명중
			_ownerTank._tpLeg.Add (type, iValue, bNoLimits);
			break;

		case 16: 						// 무게
			_ownerTank._weight.Add (type, iValue, bNoLimits);
			break;

		case 17: 					// HP
			_ownerTank._HP.Add (type, iValue, bNoLimits);
			break;

		case 18: 					// 노말 저항
			_ownerTank._resist.Add (false, iValue, bNoLimits);
			break;

		case 19: 					// 에너지 저항
			_ownerTank._resist.Add (true, iValue, bNoLimits);
			break;

		case 20: 					// 탐색거리
			_ownerTank._searchRange.Add (type, iValue, bNoLimits);
			break;

		case 21: 					// 강건
			_ownerTank._reduction.Add (type, iValue, bNoLimits);
			break;

		case 22: 					// 가속도
			_ownerTank._accel.Add (type, iValue, bNoLimits);
			break;

		case 23: 					// 속도
			_ownerTank._speed.Add (type, iValue, bNoLimits);
			break;

		case 24: 					// 원 충돌 사이즈
			_ownerTank._radius.Add (type, iValue, bNoLimits);
			break;

		case 25: 					// 최고장전~제한없는 최고장전 증가
			_ownerTank._reload.AddTimeValue (iValue);
			break;
		}
	}

	/// <summary>
	/// Clears both outputs. The return value tells whether iCapa (true) or fCapa (false) holds the
	/// result. Type 25 and unknown types return true with 0.
	/// </summary>
	protected bool __get_Capa (ref int iCapa, ref float fCapa, int iCapaType, Tank tank)
	{
		iCapa = 0;
		fCapa = 0f;

		bool bIsInt = true;
		
		switch (iCapaType) {
		case 1: 						// 원거리 공격
			// Random.Range with ints excludes the upper bound, so the +1 lets the max attack be
			// rolled.
			iCapa = Random.Range (tank._attack.Get (), iCapa = tank._attack.GetMax () + 1);
			break;
			
		case 2: 						// 최대 원거리 공격
			iCapa = tank._attack.GetMax ();
			break;
			
		case 3: 						// 최소 원거리 공격
			iCapa = tank._attack.Get ();
			break;
			
		case 4:						 	// 크리확률
			iCapa = tank._criticalPercent.Get ();
			break;
			
		case 5:						 	// 치명률
			iCapa = tank._critical.Get ();
			break;
			
		case 6: 						// 명중률
			fCapa = tank._accuracy.Get ();
			bIsInt = false;
			break;
			
		case 7: 						// 최고장갱신
			iCapa = tank._reload.Get ();
			break;
			
		case 8:		 					// 사거리
			fCapa = Random.Range (tank._attackRange.GetRangeMin (), tank._attackRange.GetRangeMax ());
			bIsInt = false;
			break;
			
		case 9:		 					// 최대 사거리
			fCapa = tank._attackRange.GetRangeMax ();
			bIsInt = false;
			break;
			
		case 10:		 				// 최소 사거리
			fCapa = tank._attackRange.GetRangeMin ();
			bIsInt = false;
			break;
			
		case 11: 						// 방사형 공격
			fCapa = tank._damageArea.Get ();
			bIsInt = false;
			break;
			
		case 12:						// 상하체명중
			// Integer average of the three hit stats, rounded toward zero.
			iCapa = (tank._tpLeg.Get () + tank._tpTop.Get () + tank._tpWeapon.Get ()) / 3;
			break;
			
		case 13: 						// 포명중
			iCapa = tank._tpWeapon.Get ();
			break;
			
		case 14:						// 차체명중
			iCapa = tank._tpTop.Get ();
			break;
			
		case 15:						// 각가지명중
			iCapa = tank._tpLeg.Get ();
			break;
			
		case 16: 						// 무게			
			iCapa = tank._weight.GetWeight ();
			break;
			
		case 17:						// HP
			iCapa = tank._HP.GetMaxHP ();
			break;
			
		case 18:						// 노말 저항
			iCapa = tank._resist.GetNormal ();
			break;
			
		case 19:						// 에너지 저항
			iCapa = tank._resist.GetEnergy ();
			break;
			
		case 20:						// 탐색거리
			fCapa = tank._searchRange.GetRange ();
			bIsInt = false;
			break;
			
		case 21:						// 강건
			fCapa = tank._reduction.Get ();
			bIsInt = false;
			break;
			
		case 22:		 				// 가속도
			fCapa = tank._accel.Get ();
			bIsInt = false;
			break;
			
		case 23: 						// 속도
			fCapa = tank._speed.Get ();
			bIsInt = false;
			break;
			
		case 24: 						// 원 충돌 사이즈
			fCapa = tank._radius.Get ();
			bIsInt = false;
			break;

		case 25: 					// 최고장전~제한없는 최고장전 증가
			break;
		}

		return bIsInt;
	}

	protected int __getSizeCount (Tank playerTank, int iSize)			// 수량 체크..
	{
		int iCount = 0;

		if (playerTank._stLegData.iScale == iSize)					// 몸 크기가 iSize
			iCount++;
		
		if (playerTank._stTopData.iScale == iSize)					// 상체 크기가 iSize
			iCount++;
		
		if (playerTank._stWeaponData.iScale == iSize)				// 무장 크기가 iSize
			iCount++;

		return iCount;
	}

	protected int __getSexCount (Tank playerTank, int iSex)
	{
		int iCount = 0;

		if (playerTank._stCommander.iSex == iSex)					// 지휘관 성이 iSex
			iCount++;

		if (playerTank._stAttacker.iSex == iSex)					// 포수 성이 iSex
			iCount++;

		if (playerTank._stDriver.iSex == iSex)						// 조종사 성이 iSex
			iCount++;

		return iCount;
	}

	protected int __getAffiliationCount (Tank playerTank, int iAffiliation)
	{
		int iCount = 0;
		
		if (playerTank._stCommander.iAffiliation == iAffiliation)	// 지휘관 소속이 iAffiliation
			iCount++;
		
		if (playerTank._stAttacker.iAffiliation == iAffiliation)	// 포수 소속이 iAffiliation
			iCount++;
		
		if (playerTank._stDriver.iAffiliation == iAffiliation)		// 조종사 소속이 iAffiliation
			iCount++;
		
		return iCount;
	}

	/// <summary>
	/// Returns 0 for tanks that are not player tanks. Types 7–9 and unknown types count 0. Each
	/// count covers the three parts or the three crew members, so it ranges from 0 to 3.
	/// </summary>
	protected int __getValueTypeCount_PlayerTank (Tank playerTank, int iValueType)
	{
		if (playerTank.IsPlayerTank () == false) {
			return 0;
		}
		int iCount = 0;

		switch (iValueType) {
		case 1: 						// 몸 소형
			iCount = __getSizeCount (playerTank, 1);
			break;
			
		case 2: 						// 몸 중형
			iCount = __getSizeCount (playerTank, 2);
			break;
			
		case 3: 						// 몸 대형
			iCount = __getSizeCount (playerTank, 3);
			break;
			
		case 4:	 						// 지휘관 성 남
			iCount = __getSexCount (playerTank, 1);
			break;
			
		case 5: 						// 지휘관 성 여
			iCount = __getSexCount (playerTank, 2);
			break;

		case 6:
			iCount = __getSexCount (playerTank, 3);
			break;

		case 7: 						// 미확장
		case 8:
		case 9:
			break;

		case 10: 						// 소속이 우주 아군
			iCount = __getAffiliationCount (playerTank, 1);
			break;

		case 11: 						// 소속이 사막 아군
			iCount = __getAffiliationCount (playerTank, 2);
			break;

		case 12: 						// 소속이 설원 아군
			iCount = __getAffiliationCount (playerTank, 3);
			break;

		case 13: 						// 소속이 해저 아군
			iCount = __getAffiliationCount (playerTank, 4);
			break;

		case 14: 						// 소속이 잔해 아군
			iCount = __getAffiliationCount (playerTank, 5);
			break;

		case 15: 						// 소속이 삼림 아군
			iCount = __getAffiliationCount (playerTank, 6);
			break;
		}

		return iCount;
	}

	/// <summary>
	/// Sets fCurLife from fLife, so running it again does not stack. An effect that is both a buff
	/// and a debuff ends up with the debuff value, because that check comes second. For example,
	/// fLife 10 with an add rate of 0.2 gives 12, and with a subtract rate of 0.3 gives 7.
	/// </summary>
	public void Recalc_StartPerkLife ()
	{
		if (_ownerTank._fAddBuffTimeRate == 0f && _ownerTank._fSubtractDeBuffTimeRate == 0f) {
			return;
		}

		SkillPerkEff eff;
		List<SkillPerkEff> list = null;
		List<SkillPerkEff>[] listeArray = new List<SkillPerkEff>[] { _curConstSkillPerkEff,
																	 _curTempSkillPerkEff,
																	 _curIfSkillPerkEff,
																	 _curOnceSkillPerkEff};

		for (int i = 0; i < listeArray.Length; i++) {
			list = listeArray[i];

			for (int j = 0; j < list.Count; j++) {
				eff = list[j];

				if (eff.fLife > 0f) {
					if (eff.skillData.eCategory1 == E_SKILL_CATEGORY.BUFF || eff.skillData.eCategory1 == E_SKILL_CATEGORY.HEAL ||
						eff.skillData.eCategory2 == E_SKILL_CATEGORY.BUFF || eff.skillData.eCategory2 == E_SKILL_CATEGORY.HEAL) {	// Buff skill이라면
						eff.fCurLife = eff.fLife + (eff.fLife * _ownerTank._fAddBuffTimeRate);		// 최초 데이터에서 변경
					}
					if (eff.skillData.eCategory1 == E_SKILL_CATEGORY.DAMAGE || eff.skillData.eCategory1 == E_SKILL_CATEGORY.DEBUFF ||
						eff.skillData.eCategory2 == E_SKILL_CATEGORY.DAMAGE || eff.skillData.eCategory2 == E_SKILL_CATEGORY.DEBUFF) {	// DeBuff skill이라면
						eff.fCurLife = eff.fLife - (eff.fLife * _ownerTank._fSubtractDeBuffTimeRate);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// When types 1–3, 34, 36, 39 and 42 return the base fLife unscaled. Otherwise the same
	/// buff/debuff scaling as Recalc_StartPerkLife applies, without writing fCurLife.
	/// </summary>
	public float GetCurLife_Eff (SkillPerkEff eff)		// fCurLife를 반환하지 않고, 재계산된 값을 반환함
	{
		if (eff.skillData.iWhenType == 1 ||	// 0 ~ 100~100 의 조건체크 방식을 따르므로 fCurLife값을 변경 없이 계산해야 함
			eff.skillData.iWhenType == 2 ||
			eff.skillData.iWhenType == 3 ||

			eff.skillData.iWhenType == 34 ||
			eff.skillData.iWhenType == 36 ||
			eff.skillData.iWhenType == 39 ||
			eff.skillData.iWhenType == 42) {
			return eff.fLife;
		}

		
		float fBonus = eff.fLife;

		if (eff.fLife > 0f) {
			if (eff.skillData.eCategory1 == E_SKILL_CATEGORY.BUFF || eff.skillData.eCategory1 == E_SKILL_CATEGORY.HEAL ||
				eff.skillData.eCategory2 == E_SKILL_CATEGORY.BUFF || eff.skillData.eCategory2 == E_SKILL_CATEGORY.HEAL) {	// Buff skill이라면
				fBonus = eff.fLife + (eff.fLife * _ownerTank._fAddBuffTimeRate);		// 최초 데이터에서 변경
			}
			if (eff.skillData.eCategory1 == E_SKILL_CATEGORY.DAMAGE || eff.skillData.eCategory1 == E_SKILL_CATEGORY.DEBUFF ||
				eff.skillData.eCategory2 == E_SKILL_CATEGORY.DAMAGE || eff.skillData.eCategory2 == E_SKILL_CATEGORY.DEBUFF) {	// DeBuff skill이라면
				fBonus = eff.fLife - (eff.fLife * _ownerTank._fSubtractDeBuffTimeRate);
			}
		}

		return fBonus;
	}

	protected bool __isAbleToRemoveEff_By_Die (SkillPerkEff eff)		// extend // cate3, iWhenType이 60~100이라면 계속 작동하고 있어야하므로, 대상이 죽어도 스킬 퍼크 효과를 지우면 안됨
	{
		bool bIsAbleToRemove = true;

		if (eff.iSkillPerkIndex == 26 || eff.iSkillPerkIndex == 27 ||
			eff.iSkillPerkIndex == 28 || eff.iSkillPerkIndex == 29 ||

			eff.iSkillPerkIndex == 42 || eff.iSkillPerkIndex == 43 ||

			eff.iSkillPerkIndex == 507 ||
			eff.iSkillPerkIndex == 508 ||

			eff.iSkillPerkIndex == 630 || eff.iSkillPerkIndex == 631 ||
			eff.iSkillPerkIndex == 632 ||

			eff.iSkillPerkIndex == 415 || eff.iSkillPerkIndex == 416 ||
			eff.iSkillPerkIndex == 417 ||

			eff.iSkillPerkIndex == 221 || eff.iSkillPerkIndex == 222) {
			
			bIsAbleToRemove = false;
		}
				
		return bIsAbleToRemove;
	}

	/// <summary>
	/// Returns true when the effect's hold condition no longer holds. iWhenValue1 is a percent
	/// compared against the HP rate from 0 to 1, for example 30 becomes 0.3.
	/// </summary>
	protected bool __isToggleEff_Off (SkillPerkEff eff)
	{
		if (eff.skillData == null) {
			return false;
		}
		
		if (eff.skillData.iWhenType == 23) {		// 적용 중인 스킬퍼크 해제 조건체크 - 체력 iWhenType이상일 때
			if (eff.ownerTank._HP.GetRate () < eff.skillData.iWhenValue1 * 0.01f) {	// hp rate
				return true;
			}
		}
		else if (eff.skillData.iWhenType == 24) {		// 적용 중인 스킬퍼크 해제 조건체크 - 체력 iWhenType 미만일 때
			if (eff.ownerTank._HP.GetRate () > eff.skillData.iWhenValue1 * 0.01f) {	// hp rate
				return true;
			}
		}
		else if (eff.skillData.iWhenType == 25 || eff.skillData.iWhenType == 26) {	// 강제 Moving 상태로 스위칭
			if (eff.ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP) {
				return true;
			}
		}
		else if (eff.skillData.iWhenType == 27 || eff.skillData.iWhenType == 28) {			// 강제 Stop 상태로 스위칭
			if (eff.ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP) {
				return true;
			}
		}
		else if (eff.skillData.iWhenType == 29 || eff.skillData.iWhenType == 30) {			// 적 주변에 아군 존재 여부
			if (eff.ownerTank._AiController._listLocalSearchTarget_MySideTank.Count != 0) {
				return true;
			}
		}
		else if (eff.skillData.iWhenType == 31 || eff.skillData.iWhenType == 32) {			// 자신을 제외한 모든 같은 진영의 아군이 전멸했는지 여부
			if (eff.ownerTank.IsDead == true) {
				return true;
			}
			
			// Net tanks and this tank are skipped. Any other living tank on the same side ends the
			// effect.
			List<Tank> list = SingletonMono<BattleTankManager>.instance.GetTankList (eff.ownerTank._eTankSide);
			foreach (Tank tankIter in list) {
				if (tankIter.IsNetTank () == true) {
					continue;
				}
				if (_ownerTank == tankIter) {
					continue;
				}

				if (tankIter.IsDead == false) {		// 하나라도 생존한 같은 진영의 아군이 존재하면..
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Handles periodic effects. If fTimeInterval is zero or below, the effect returns at once and
	/// never ticks here, and bIsRemove is always reset to false first.
	/// </summary>
	protected void __apply_TimeIntervalEff (SkillPerkEff eff, float fDeltaTime, ref bool bIsRemove)		// fTimeInterval 주기에 맞게 적용되도록 하는 부분
	{
		bIsRemove = false;

		// OnTimeInterval ---------------------------------------
		if (eff.fTimeInterval <= 0f) {		// 실시간으로 적용 (fCurTimeInterval을 체크하지 않고 항시 적용함)
			return;
		}
		
		eff.fCurTimeInterval -= fDeltaTime;
		
		
		// Perk 552 does its own interval check and returns early, so it never reaches the shared
		// check at 637. Its damage is (attack + top weight + weapon weight) times the coefficient,
		// then times iValue1 / 100. For example, (200+50+30)*1*40/100 = 112.
		if (eff.iSkillPerkIndex == 552) {		// cate3, 552, 자폭병 skill perk
			if (eff.fCurTimeInterval <= 0f) {
				int iAttack = eff.ownerTank.GetAttack__For_SkillPerk (eff.ownerTank, true);		// 자신의 전차의 공격력
				int iCar = eff.ownerTank._stTopData.iWeight + eff.ownerTank._stWeaponData.iWeight;	// 자신의 전차의 차체, 무게의 합
				int iDamage = (int)((iAttack + iCar) * CoefficientDataMgr.instance.Attack);					// ICBM 피해량 공식
				iDamage = iDamage * eff.iValue1 / 100;		// 자폭병은 피해량이 굉장히 크기 때문에, 조금 감량한 채로 산출시킴
				
				_ownerTank.SetDamage (iDamage, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0);			// 최종 적 전차의 hp 감량
			
				eff.fCurTimeInterval = eff.fTimeInterval;
				
				__SetAddCounting_At_IfSkillPerkEff (eff.ownerTank);		// 조건 충족시 - 카운팅 수치 증가
			}
			return;
		}
		
		
		// Every branch below runs at most once per interval. Perk 400/401/410/411 with no caster
		// does not reset its timer, so it is tried again every tick.
		if (eff.fCurTimeInterval > 0f) {
			return;
		}
		
		// OnTimeInterval ---------------------------------------
		
		if (eff.iSkillPerkIndex == 300) {				// cate3, perk 200, 중수 회복 발생기
			// Heals iValue1 percent of max HP using integer math. For example, 1000 * 15 / 100 =
			// 150, and a max HP under 100 with 1% heals 0.
			int iHealHP = _ownerTank._HP.GetMaxHP () * eff.iValue1 / 100;		// 최대 hp의 n%

			_ownerTank.SetHeal (iHealHP, false);	// 체력 감소 분만큼 회복됨

			eff.fCurTimeInterval = eff.fTimeInterval;
		}
		else if (eff.iSkillPerkIndex == 301) {		// cate3, perk 201, 스킬 회복 발생기 //perk105 에너지 역충전
			_ownerTank.SetHeal (eff.iValue1, false);

			eff.fCurTimeInterval = eff.fTimeInterval;
		}
		else if (eff.iSkillPerkIndex == 400 || eff.iSkillPerkIndex == 401 ||		// cate3, perk300~311, 엠프 게이지 흡수 및 방출, 표시 흡수 및 방출
				 eff.iSkillPerkIndex == 410 || eff.iSkillPerkIndex == 411) {
			Tank caster = (Tank)eff.curTypeValue;

			if (caster != null) {
				Tank.DamageType damageType = (Tank.DamageType)eff.iCurValue2;
				caster.SetDamage (eff.iCurValue1, 1, false, 0f, _ownerTank, null, damageType, false, 0);

				eff.fCurTimeInterval = eff.fTimeInterval;
			}
		}
		else if (eff.iSkillPerkIndex == 509) {		// cate3, perk500, 최대 HP의 n%에 비례해 주기적으로 피해
			int iDamage = (int)(_ownerTank._HP.GetMaxHP () * eff.iValue1 / 100f);
			_ownerTank.SetDamage (iDamage, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.ETC, false, 0);

			eff.fCurTimeInterval = eff.fTimeInterval;
		}
		else if (eff.iSkillPerkIndex == 510) {		// cate3, perk501, 주기적으로 피해
			_ownerTank.SetDamage (eff.iValue1, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.ETC, false, 0);

			eff.fCurTimeInterval = eff.fTimeInterval;
		}
		else if (eff.iSkillPerkIndex == 500) {		// cate3, perk500, 주기적 피해
			_ownerTank.SetDamage (eff.iValue1, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0);

			eff.fCurTimeInterval = eff.fTimeInterval;

			// Removes the effect after the hit that takes iCurCount to zero or below. If it starts
			// at zero or below, it is removed after the first hit.
			eff.iCurCount--;		// 횟수 차감
			if (eff.iCurCount <= 0) {	// 0 이하 이거나 총 횟수가 0일 때 
				bIsRemove = true;
			}
		}
		else if (eff.iSkillPerkIndex == 501 || eff.iSkillPerkIndex == 502 ||		// cate3, perk505~514 : 주기적 고정 피해
				 eff.iSkillPerkIndex == 503 || eff.iSkillPerkIndex == 504 ||
				 eff.iSkillPerkIndex == 553) {		// 독충 skill perk
			_ownerTank.SetDamage (eff.iCurValue1, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0);

			eff.fCurTimeInterval = eff.fTimeInterval;

			eff.iCurCount--;		// 횟수 차감
			if (eff.iCurCount <= 0) {	// 0 이하 이거나 총 횟수가 0일 때 
				bIsRemove = true;
			}
		}
		else if (eff.iSkillPerkIndex == 511) {		// cate3, perk510, 지속적 피해
			// Perk 511 applies its damage call once and is removed on the same tick.
			_ownerTank.SetDamage (0, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, true, 0);

			bIsRemove = true;
		}
		else if (eff.iSkillPerkIndex == 554) {		// cate3, perk554, 조건용 값, 지속 피해
			Vector3 vec3Pos;
			vec3Pos = new Vector3();
			vec3Pos.x = eff.fCurValue1;
			vec3Pos.y = 0;
			vec3Pos.z = eff.fCurValue2;
			Vector3 distance = _ownerTank.transform.position - vec3Pos;
			distance.y = 0;
			float sqrMag = distance.sqrMagnitude;
			// iCurValue1 is the radius around the point (fCurValue1, fCurValue2), with height
			// ignored. Inside it, iCurCount separate hits of iCurValue2 are dealt. The timer
			// resets whether or not the tank is inside.
			if ( sqrMag <= eff.iCurValue1 * eff.iCurValue1)
			{
				for (int i = 0; i < eff.iCurCount; i++)		// 횟수 만큼
					_ownerTank.SetDamage (eff.iCurValue2, 1, false, 0f, eff.ownerTank, null , Tank.DamageType.Skill, false, 0);		// 최종 적 전차의 hp 감량
			}
			eff.fCurTimeInterval = eff.fTimeInterval;

		}
	}
	
	/// <summary>
	/// Undoes the side effects of a perk when it is removed. Rebuilds of morale and first-attack
	/// state are passed back through ref flags so they run once per tick.
	/// </summary>
	protected void __offSkillPerk_ByRemoved (SkillPerkEff eff, ref bool bRebuildMoraleGaugeSpeed, 		// skill perk을 off처리하는 경우에 대한 특별한 예외처리와 그에 따른 값을 disposal 시킴
													  		   ref bool bRebuild_MaxMoraleGauge,
												  	  		   ref bool bRebuild_FirstAttackTank)
	{
		if (eff.iSkillPerkIndex == 31) {		// 게이지 100% 소비당 해당 스킬의 모랄게이지를 recover 시킴
		}
		else if (eff.iSkillPerkIndex == 201 || eff.iSkillPerkIndex == 202 || eff.iSkillPerkIndex == 221) {		// 모랄 게이지 충전에 시간 증가 & 충전 정지 & 충전 허가
			bRebuildMoraleGaugeSpeed = true;
		}
		else if (eff.iSkillPerkIndex == 209 || eff.iSkillPerkIndex == 222) {		// 모랄 게이지 충전량 축소 & 제한
			bRebuild_MaxMoraleGauge = true;
		}
		else if (eff.iSkillPerkIndex == 622) {		// AI move type을 기본으로 되돌림
			_ownerTank._AiController.ReChangeAIMovingType_BySkillEnding (true);
		}
		else if (eff.iSkillPerkIndex == 623) {		// AI attack type을 기본으로 되돌림
			_ownerTank._AiController.ReChangeAIAttackType_BySkillEnding (true);
		}
		else if (eff.iSkillPerkIndex == 624 || eff.iSkillPerkIndex == 627) {		// first attack tank 확률 조작하여 되돌림
			bRebuild_FirstAttackTank = true;
		}
		else if (eff.iSkillPerkIndex == 629) {		// 적의 search perk 특성
			_uActionValue = 0;
		}
		else if (eff.iSkillPerkIndex == 630) {		// cate3, 630, 발키리 skill perk
			__rebuildBrokenCapaPercentage ();
		}
		else if (eff.iSkillPerkIndex == 631) {		// cate3, 631, 발키리 skill perk
			__rebuildDestroySearchRangeCapaPercentage ();
		}
		else if (eff.iSkillPerkIndex == 633 || eff.iSkillPerkIndex == 635) {		// cate3 for 633, 635, 발키리 & 닌자 idle state action skill perk
			eff.ownerTank._bIsNosearchToEnemy = false;
		}
		else if (eff.iSkillPerkIndex == 650) {		// cate3 for 650, 하울, 발키리, 발키리+ 전차에 적용되는 skill perk (보스)
			SBattle._this.PlayBackupBattleBGM ();	// 기본 bgm 재생
		}
		else if (eff.iSkillPerkIndex == 801) {		// 맹독 skill perk
			_uActionValue_Sleep = 0;
		}
	}

	/// <summary>
	/// Runs once per tick. The const list is checked for owner death and toggle-off only, while the
	/// temp and if lists also age out and apply periodic effects. Removing an entry steps the index
	/// back one so the next entry is not skipped, and stat rebuilds are collected in flags and
	/// applied once at the end.
	/// </summary>
	protected void __updateSkillPerkEff (float fDeltaTime)
	{
		bool bRebuildCapa = false;				// capa들을 rebuild 했는지 여부
		bool bRebuildMoraleGaugeSpeed = false;
		bool bRebuild_MaxMoraleGauge = false;
		bool bRebuild_FirstAttackTank = false;
		SkillPerkEff eff = null;
		
		for (int eff_i = 0; eff_i < _curConstSkillPerkEff.Count; eff_i++) {		// buff중인 effect 체크하여 제거함
			eff = _curConstSkillPerkEff[eff_i];

			if (eff == null) {
				continue;
			}

			// Effects listed in __isAbleToRemoveEff_By_Die stay on this list after their owner
			// dies. This check comes before the toggle check, so a dead owner's effect is removed
			// whatever its toggle state.
			if (eff.ownerTank.IsDead == true && __isAbleToRemoveEff_By_Die (eff) == true) {		// extend							
				__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

				__removeSkillPerk (_curConstSkillPerkEff, eff_i);
				eff_i--;

				bRebuildCapa = true;
				continue;
			}
			
			// 스킬 효과 종료 조건성립 체크 - 제자리에 정지인지, 주변에 아군이 있는지 등등
			if (__isToggleEff_Off (eff) == true) {		// 스위칭 해제 조건이 성립된 상태
				__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

				__removeSkillPerk (_curConstSkillPerkEff, eff_i);
				eff_i--;
				
				bRebuildCapa = true;
				continue;
			}
		}
		
		bool bIsRemove = false;
		List<SkillPerkEff> list = null;
		List<SkillPerkEff>[] listeArray_TempIf = new List<SkillPerkEff>[] { _curTempSkillPerkEff,
																			_curIfSkillPerkEff};	// 시간제와 조건적인 스킬만
		for (int i = 0; i < listeArray_TempIf.Length; i++) {
			list = listeArray_TempIf[i];

			for (int eff_i = 0; eff_i < list.Count; eff_i++) {		// buff중인 effect 체크하여 제거함
				eff = list[eff_i];

				if (eff == null) {
					continue;
				}

				// An effect with fCurLife of zero or below has no timer and only ends when its
				// owner dies, its toggle turns off or its interval logic removes it. For example,
				// fCurLife 10 and a 0.5 s tick remove it on the twentieth tick.
				if (eff.fCurLife > 0f) {			// life 타입의 스킬인 경우
					eff.fCurAge += fDeltaTime;

					if (eff.fCurAge >= eff.fCurLife) {
						__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

						__removeSkillPerk (list, eff_i);
						eff_i--;

						bRebuildCapa = true;
						continue;
					}
				}
				else {				// 무제한 스킬인 경우 - 주인 탱크에 따라감
					if (eff.ownerTank.IsDead == true && __isAbleToRemoveEff_By_Die (eff) == true) {		// extend							
						__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

						__removeSkillPerk (list, eff_i);
						eff_i--;

						bRebuildCapa = true;
						continue;
					}
				}
			
				// 스킬 효과 종료 조건성립 체크 - 제자리에 정지인지, 주변에 아군이 있는지 등등
				if (__isToggleEff_Off (eff) == true) {		// 스위칭 해제 조건이 성립된 상태
					__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

					__removeSkillPerk (list, eff_i);
					eff_i--;
					
					bRebuildCapa = true;
					continue;
				}
				
				// 스킬 효과 적용 시키고, 스킬 퍼크의 적용으로 인한 결과가 종료되었는지 체크
				__apply_TimeIntervalEff (eff, fDeltaTime, ref bIsRemove);		// fTimeInteral에 적용시키고, 스킬 퍼크를 지우는지 검색함
				
				// A removal through the interval path does not set bRebuildCapa, so stats are not
				// rebuilt just because a counted damage effect ran out.
				if (bIsRemove == true) {
					__offSkillPerk_ByRemoved (eff, ref bRebuildMoraleGaugeSpeed, ref bRebuild_MaxMoraleGauge, ref bRebuild_FirstAttackTank);

					__removeSkillPerk (list, eff_i);
					eff_i--;
				}
			}
		}
		
		// extend, 자기 자신의 이속이 0이 아닌 경우에만 적용시키며, 0이면 적용시키고, 다시 이속이 0이 아닌 경우(움직이는 경우)이 경우에는 적용시키지 않음
		if (__onSkillOwnerTankMoving_What () == true) {
			bRebuildCapa = true;
		}

		if (bRebuildCapa == true) {
			_ownerTank.ReBuildCapa (false);
		}

		// This must come after ReBuildCapa, otherwise the rebuild would wipe the percentage bonus
		// that perks 44 and 45 add while moving or stopped.
		__onSkillOwnerTankMoving_AfterRebuildcapa_What ();		// capa 갱신 후에 이동 관련 skill perk가 작동해야함

		if (bRebuildMoraleGaugeSpeed == true) {
			if (SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null) {
				SBattle._this._uiAttack._skillGauge.RebuildMoraleGaugeSpeed ();
			}
		}
		if (bRebuild_MaxMoraleGauge == true) {
			if (SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null) {
				SBattle._this._uiAttack._skillGauge.Rebuild_Max_MoraleGauge ();
			}
		}
		if (bRebuild_FirstAttackTank == true) {
			RebuildFirstAttackTank ();
		}
	}
	
	protected bool __isType_What (int iType, Tank tank)
	{
		if (tank == null) {
			return false;
		}

		if (iType == 1) {		// 1은 모든 경우에 대해 실행됨
			return true;
		}

		EnemyData.Param enemyData = EnemyManager.Get (tank._iEnemyDataId);
		
		if (enemyData == null) {
			return false;
		}

		bool bIsType = false;

		// Types 2–19 are compared directly with iType and 20–37 with iClass. Types 103–108 map to
		// sizes 1–6. Type 1 matches any non-null tank, even one with no enemy data.
		if (iType >= 2 && iType <= 19) {		// 타입
			if (enemyData.iType == iType) {
				bIsType = true;
			}
		}
		else if (iType >= 20 && iType <= 37) {		// 클래스
			if (enemyData.iClass == iType) {
				bIsType = true;
			}
		}
		else if (iType == 101) {		// 파괴상태
			if (tank.IsBroken () == true) {
				bIsType = true;
			}
		}
		else if (iType == 102) {		// 정상상태
			if (tank.IsBroken () == false) {
				bIsType = true;
			}
		}
		else if (iType >= 103 && iType <= 108) {
			int iSize = iType - 103 + 1;
			if (iSize == enemyData.iSize) {
				bIsType = true;
			}
		}
		else if (iType == 109) {			// 해킹 상태
			SkillPerk skillPerk = tank.GetSkillPerk ();
			if (skillPerk != null) {
				bIsType = skillPerk.IsMarking ();
			}
		}
		return bIsType;
	}

	/// <summary>
	/// Returns true when perk 44 or 45 has lost its condition, so the caller rebuilds stats.
	/// iCurValue1 is the flag for "bonus is applied": 1 means applied, 0 means not.
	/// </summary>
	protected bool __onSkillOwnerTankMoving_What ()		// 이동 상태에 따라 적용시키는 skill perk
	{
		if (_ownerTank == null) {
			return false;
		}

		bool bRebuildCapa = false;
		SkillPerkEff eff = null;

		for (int i = 0; i < _curIfSkillPerkEff.Count; i++) {
			eff = _curIfSkillPerkEff[i];
			
			// Perks 640 and 643 end their skill group as soon as the owner moves. 643 also gives
			// its summoned tanks and field objects 0.1 s to live.
			if (eff.ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP) {
				if (eff.iSkillPerkIndex == 640) {		// wh on move ...
					__releaseSkillGroup (eff);
				}
				else if (eff.iSkillPerkIndex == 643) {	// wh on move ...
					__releaseSkillGroup (eff);

					List<BattleTankManager.BattleTankInfo> listTankInfo = SingletonMono<BattleTankManager>.instance.GetTankList ();	// 전장에 있는 모든 전차 리스트들을 가져옴
					int iCountTank = listTankInfo.Count;

					for (int idx = 0; idx < iCountTank; idx++) {
						if (listTankInfo[idx].tank == null || listTankInfo[idx].tank._summonerTank == null) {
							continue;
						}
						if (listTankInfo[idx].tank.IsDead == true) {
							continue;
						}

						// A summon is matched by both the summoner's tank id and the skill group
						// id, so summons from other skills of the same tank are left alone.
						if (eff.ownerTank._iTankId == listTankInfo[idx].tank._summonerTank._iTankId &&
							eff.iSkillGroupID == listTankInfo[idx].tank._iSummonerSkillGroupID) {		// eff를 사욜한 전차와 자폭병을 생성한 전차의 icbm인 경우
							listTankInfo[idx].tank._fCurLife = 0.1f;	// icbm 전차를 0.1f시간 내에 죽여버리겠음~ (일종에 자폭 명령)
						}
					}

					List<BattleTankManager.BattleFieldObjectInfo> listFieldObjectInfo = SingletonMono<BattleTankManager>.instance.GetFieldObjectList ();	// 전장에 있는 모든 필드 오브젝트 리스트들을 가져옴
					iCountTank = listFieldObjectInfo.Count;
					
					for (int idx = 0; idx < iCountTank; idx++) {
						if (listFieldObjectInfo[idx].fieldObject == null || listFieldObjectInfo[idx].fieldObject._summonerTank == null) {
							continue;
						}
						if (listFieldObjectInfo[idx].fieldObject.IsDead () == true) {
							continue;
						}

						if (eff.ownerTank._iTankId == listFieldObjectInfo[idx].fieldObject._summonerTank._iTankId &&
							eff.iSkillGroupID == listFieldObjectInfo[idx].fieldObject._iSummonerSkillGroupID) {		// eff를 사욜한 전차가 생성한 오브젝트인 경우
							listFieldObjectInfo[idx].fieldObject._fCurLife = 0.1f;	// 0.1f시간 내에 제거
						}
					}
				}
			}
			

			// **** 터렛 발포 지연 퍼크 조건 충족 체크 용도 ****
			if (eff.iSkillPerkIndex == 44) {
				// Perk 44 holds while moving. Stopping with the bonus applied clears the flag and
				// asks for a rebuild, which removes the bonus.
				if (eff.ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP &&
					eff.iCurValue1 == 1) {
					bRebuildCapa = true;
					
					eff.iCurValue1 = 0;
				}
			}
			else if (eff.iSkillPerkIndex == 45) {
				if (eff.ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP &&
					eff.iCurValue1 == 1) {
					bRebuildCapa = true;

					eff.iCurValue1 = 0;
				}
			}
		}
		
		
		
		return bRebuildCapa;
	}

	/// <summary>
	/// Adds the perk 44 or 45 bonus again after stats are rebuilt and sets the flag to 1, so it is
	/// added only once until the next rebuild. The bNoLimits argument is true.
	/// </summary>
	protected void __onSkillOwnerTankMoving_AfterRebuildcapa_What ()		// extend
	{
		if (_ownerTank == null) {
			return;
		}

		SkillPerkEff eff = null;
		
		for (int i = 0; i < _curIfSkillPerkEff.Count; i++) {
			eff = _curIfSkillPerkEff[i];
		
			// **** 터렛 발포 지연 퍼크 조건 충족 체크 용도 ****
			if (eff.iSkillPerkIndex == 44) {
				if (eff.ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP &&
					eff.iCurValue1 == 0) {
			
					__add_Capa (eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
					
					eff.iCurValue1 = 1;
				}
			}
			else if (eff.iSkillPerkIndex == 45) {
				if (eff.ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP &&
					eff.iCurValue1 == 0) {
			
					__add_Capa (eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
					
					eff.iCurValue1 = 1;
				}
			}
		}
	}

	#endregion // SkillPerk.cs
}
