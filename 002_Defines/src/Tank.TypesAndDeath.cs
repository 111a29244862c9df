using UnityEngine;
using ga.util;

public partial class Tank : BaseMonoBehaviour 
{
	public enum E_ANIM_ACTION
	{
		INVALID = -1,	// no action chosen yet
		NONE,
		
		IDLE,
		
		MOVE, 
		
		DEAD,
		
		DAMAGE,
		
		SHOT,
		
		PRELIMINARY,
		
		SETUP,
		
		BOSSSKILL,
	};
	
	// Animatin Clip Id
	//	이게 원래는 D,S,P를 1,2,3씩으로 해둬서 하위 비트 1,2,3의 정보로 1~7까지의 공격을 표현하고 0은
	//	발사가 아님으로 일단 했었는데 다른 게임 오브젝트로 쓰는 방향으로 작업을 하다보니 
	//	애니메이션 사용 툴도 바뀌었으니 이런 방식을 버리고 발사를 다르게 나눠보는쪽으로 작업함
	public enum E_ANIME_ID
	{
		VIEW,

		IDLE,
		MOVE_START,		
		MOVE,		
		MOVE_STOP,		
		DAMAGE_FRONT,		
		DAMAGE_BACK,		
		DEAD_FRONT,		
		DEAD_BACK,		
		SHOT_RAPID,		
		SHOT_ONE,		
		PRELIMINARY,		
		SETUP,		
		ETC_ANI,		// 기타 애니메이션.. 꼴데는 예외적으로 존이들만 된다.
		MAX,
		
		NONE = 15,		// 모르는 놈.
		
		SHOT,			// 옛날 놈들 때문에..
	};

	public enum E_ANIME_PARTS
	{
		LEG,			// 다리만.
		
		TOP,			// 포신만.
		
		ALL,			// 둘다.		
	}
	
	public enum GameObjectNodeType
	{
		eLeg_AniJump 	= 1,
		eLeg_PosTop 	= 2,
		eLeg_EffL		= 3,
		eLeg_Effd		= 4,
		eTop_HP			= 5,
		eWeapon_Effe	= 6,
		ePos_W1			= 7,
		eRot_Top		= 8,
		eLast			= 9,
		eLeg_EffR		= 10,
		eWeaponR_Effe	= 11,
		eLeg_Effs		= 12,
	}
	
	public enum E_TANK_FLAG
	{
		NONE = 0,
		
		INVINCIBLE = 1,			// 무적. 100%회피의 의미와 다를 바가 없다. (ex : 사망은 없다.)
		// 이지스 쉴드가 여기에 해당.
		
		ALWAYS_VISIBLE = 2,
		
		PREVIEW = 4,
		
		// 1. 보스 (캐릭터 타입) : 해당 비트가 서있으면 보스 캐릭터 tank data를 산다.
		BOSS = 8,		// 0x8			
		
		FRIEND_TANK = 32,		// 우군.
	};	
	
	public class MaterialInfo
	{
		public Shader		_shaderDefMaterial;
		public Material		_matDefMaterial;
		public Material		_matOriginMaterial;
	}

	// 미사일 관리.
	public class BulletData
	{
		public float	fPlayTime			= -1;
		public float	fDeltaTime;
		public Vector3	vHitPos;
		public float	fDamageArea			= 1f;
		public Tank		targetTank;
		public FieldObject	targetFieldObject;
	}
	
	public class MissedAttackData
	{
		public bool		bCheckMissedAttack;
		public bool		bIsMissedAttack;
	}

	
	protected int __calcAttack_Critical(out bool bCritical, int iCurAttack, Tank attackTank, Tank targetTank)
	{	
		// 특성 체크.
		int iExtraCriticalPercent = _skillPerk.OnAttack_GetRealTimeCriticalPercentAddPercentage(targetTank);
		
		// 치명타 확율 계산.
		float fCritical = ( (float)attackTank._criticalPercent.GetValue_Add_RealTime(iExtraCriticalPercent) ) / CoefficientDataMgr.instance.Critical;
		// The first term is the stat scaled by the coefficient table's Critical divisor;
		// _iCriticalPercent_Add is a plain percent, so 25 adds 0.25 to the chance.
		fCritical += attackTank._iCriticalPercent_Add / 100f;
		// 치명타.
		bCritical = (fCritical >= UnityEngine.Random.Range(0,1f)) ? true : false;
		if ( bCritical ) 
		{
			int iCapaCritical = attackTank._critical.Get();
			// Returns only the extra critical part, not the full hit: base 200 at 150 critical
			// gives 300, and a miss returns 0, so the caller adds this to the base attack.
			iCurAttack = (int)( ((iCurAttack * iCapaCritical))/100);
		}
		else iCurAttack = 0;
		return iCurAttack;
	}
	
	protected int __calcAttack_Critical(out bool bCritical, int iApplyPercent, int iCurAttack, Tank attackTank)
	{	
		// 치명타 확율(기본값)에 iApplyPercent % 만큼 곱해서 확율을 높인다.
		int iCapaCriticalPercent = attackTank._criticalPercent.Get() * iApplyPercent / 100;
		// 치명타 확율 계산.
		float fCritical = ((float)(iCapaCriticalPercent)) / CoefficientDataMgr.instance.Critical;
		fCritical += attackTank._iCriticalPercent_Add / 100f;
		// 치명타.
		bCritical = (fCritical >= UnityEngine.Random.Range(0,1f)) ? true : false;
		if ( bCritical ) 
		{
			int iCapaCritical = attackTank._critical.Get();
			iCurAttack = (int)( ((iCurAttack * iCapaCritical))/100);
		}
		else iCurAttack = 0;
		return iCurAttack;
	}
	
	
	/// <summary>
	/// Bonus damage from current speed times the weapon genre's coefficient in hundredths of a
	/// percent: 100 attack at speed 2 with 5000 gives ceil(100*2*5000/10000)=100. A stopped tank
	/// adds 0.
	/// </summary>
	protected int __calcAttack_Speed(int iCurAttack, Tank attackTank)
	{	
		int iWeaponPertieTable = CoefficientDataMgr.instance.GetCoef_Dmgbonus_Weapon(attackTank._eWeaponGenre);
		iCurAttack = Mathf.CeilToInt(iCurAttack * attackTank._tankPhysics._fCurTankSpeed * iWeaponPertieTable / 10000f);
		return iCurAttack;
	}

	protected int __calcAttack_Total(Tank attackTank, Tank targetTank, int iBaseAttack, int iCriticalAttack, int iSkillPerkAttack, int iSpeedAttack)
	{
		// Sum of base, critical, perk and speed parts before resistance; the critical and speed
		// parts are additions, not multipliers.
		int iTotalAttack = iBaseAttack + iCriticalAttack + iSkillPerkAttack + iSpeedAttack;
		
		// 지상,공중에 대한 지상,공중 공격에 의한 데미지 %.
		if (targetTank != null)
		{
			if (attackTank._stWeaponData.bullType == Defines.E_WEAPON_BULLETTYPE.Ammunition)
			{
				// Resistance is stored at 100 times the percent, and the inner integer division
				// truncates: a resist of 2550 counts as 25%, so 400 damage loses 100. Bullet types
				// other than Ammunition and Beam are never reduced.
				iTotalAttack -= (iTotalAttack * (targetTank._resist.GetNormal()/100))/100;
			}
			else if (attackTank._stWeaponData.bullType == Defines.E_WEAPON_BULLETTYPE.Beam)
			{
				iTotalAttack -= (iTotalAttack * (targetTank._resist.GetEnergy()/100))/100;
			}
		}
		
		// 튜닝.
		iTotalAttack = (int)(iTotalAttack * CoefficientDataMgr.instance.Attack);

		return iTotalAttack;		
	}
	protected int __calcAttack_Broken(int iCurDamage, Tank attackTank)
	{			
		if(attackTank.IsWeaponBroken()) 
		{
			// A broken weapon keeps only GetWeaponBroken_Capa percent of the damage, with integer
			// division: 99 at 50 gives 49.
			iCurDamage = iCurDamage * attackTank.GetWeaponBroken_Capa() / 100;
		}		
		return iCurDamage;
	}
	
	public Tank Get_AttackerTank_Dead()
	{
		return _tankAttacker_Dead;
	}
	
	public int	CurDeadSearch_Capa {
		get { return _iCurDeadSearch_Capa; }
		set { _iCurDeadSearch_Capa = value; }
	}



	/// <summary>
	/// Clears bullets, UI targeting, weapon and broken-part effects and leg sounds. The slots are
	/// reset to -1 after stopping so a second call does not stop an effect slot that now belongs to
	/// something else.
	/// </summary>
	protected void __resetForDie()
	{
		_bulletList.Clear();
		
		// NGUI 정리~
		SBattle._this._uiCanvasHPMgr.SetTargeted();
		
		// 이펙트 날림.
		if(_subWeapon != null) 
			_subWeapon.StopEffect();

		if (_subWeaponR != null)
			_subWeaponR.StopEffect();
		
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_iLegBrokenEffectLSlot, true);
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_iLegBrokenEffectRSlot, true);
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_iTopBrokenEffectSlot, true);
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_iWeaponBrokenEffectLSlot, true);
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_iWeaponBrokenEffectRSlot, true);			
		
		_iLegBrokenEffectLSlot = -1;
		_iLegBrokenEffectRSlot = -1;
		_iTopBrokenEffectSlot = -1;
		_iWeaponBrokenEffectLSlot = -1;
		_iWeaponBrokenEffectRSlot = -1;

		// 리그 사운드 제거.
		_subLeg.StopSoundAll();

	}	

	/// <summary>
	/// Only player-side tanks run __resetForDie here. An enemy counts as killed only when a killer
	/// is recorded; the tank is always marked ended and reported to BattleTankManager, even with a
	/// null killer.
	/// </summary>
	protected virtual void OnDead_Destroyed()
	{
		if (( _eTankSide & Defines.E_TANK_SIDE.PLAYER) == Defines.E_TANK_SIDE.PLAYER)
		{
			// 플레이어 사이드.
			if (IsPlayerTank())
			{
				// ui - 캐릭터 아이콘 타입 관련, 플래그 설정합니다... (파괴됨)
				GameManager.instance.Battle_ChangeBalloonFlag(_iTankId, GameManager.eBalloonType.PLAYER_DEFEAT, GameManager.eBalloonFlag.STANDBY);
				
			}
			
			__resetForDie();
		}
		// Enemy 사이드.
		else if ((_eTankSide & Defines.E_TANK_SIDE.ENEMY) == Defines.E_TANK_SIDE.ENEMY && _tankAttacker_Dead != null)
		{
			if(_bIsBonusEnemy)
			{
				// 보너스 에너미다.. 해당시리얼서치
				GameManager.BonusEnemyData origin = GameManager.instance.GetBonusEnemyData_By_SelfSerial(_iTankId);
				if(origin != null)
				{
					// Marks the bonus enemy's data used so the same serial is not rewarded again.
					origin.bIsUsed = true;
				}
			}
			
			//땜빵 코드. (킬러가 존재하지 않을 경우가 생김)
			if (_tankAttacker_Dead != null)
			{
				// ui - 캐릭터 아이콘 타입 관련, 플래그 설정합니다... (파괴함)
				GameManager.instance.Battle_ChangeBalloonFlag(_tankAttacker_Dead._iTankId, GameManager.eBalloonType.ENEMY_DEFEAT, GameManager.eBalloonFlag.STANDBY);
				
				
			}
		}
		
		_bIsEndedTank = true;
		
		// 끝났다 보고하자.. (Destroy)
		BattleTankManager.instance.OnTank_Destroyed( _tankAttacker_Dead, this);
	}
	
	/// <summary>
	/// Runs once the death delay ends: stops movement and routes, updates battle counters by side,
	/// drops items, stops a running boss skill, then starts the death animation facing
	/// _bIsFront_Dead.
	/// </summary>
	protected void OnDead()
	{
		// 예약된 경로 제거
		if(_tankPhysics != null)
		{
			_tankPhysics.StopMovement();
			_tankPhysics.GetWayPointSystem.EndTrace();
			
			if(IsPlayerTank())
				SBattle._this._uiCommand.ClearUnitRoutePoint(_iTankId);
		}
		
		if( _wayPointRouteRenderer != null )
			_wayPointRouteRenderer.SetVertexCount(0);
		
		// 적일 경우.
		if( IsEnemyTank() )
		{	
			if(null != SBattle._this)
			{
				// 1. 미션 (미션 적개체수) 증가.
				
				GameManager.instance.BattleData._iEnemyCount--;
				// Enemy counters change only while SBattle._this exists, so deaths outside a
				// battle scene leave BattleData alone.
				GameManager.instance.BattleData._iCurrentEnemyDefeat++;
				
				if(_bIsMissionCount){
					GameManager.instance.BattleData._iMissionEnemyCount--;
					GameManager.instance.BattleData._iCurrentMissionEnemyDefeat++;
					GameManager.instance.BattleData._iCurrentMissionStepEnemyDefeat++;
					
					// UI 변경해줘.
					SBattle._this._uiHeader.SetTextTargetCount(GameManager.instance.BattleData._iMissionEnemyCount);
				}
				
				BattleFlowMgr.instance.SetEndDirectionTank(this);

				if(_bIsBonusEnemy)
				{
					GameManager.BonusEnemyData origin = GameManager.instance.GetBonusEnemyData_By_SelfSerial(_iTankId);
					if(null != origin)
					{
						SBattle._this._dropItemMgr.CreateBattleDropItem(origin.iItemGrade, origin.iItemCount, this);
					}		
				}
				else
				{
					GameManager.DropItemData origin = GameManager.instance.GetDropItemData( _iTankId );
					// bIsUsed keeps a drop from being created twice for the same tank id. Bonus
					// enemies skip this check and drop from their own data.
					if(null != origin && !origin.bIsUsed)
					{
						origin.bIsUsed = true;
						
						SBattle._this._dropItemMgr.CreateBattleDropItem(origin.iGrade, origin.iCount, this);
					}
				}
			}
		}
		else if (IsPlayerTank()==true)
		{
			GameManager.instance.BattleData._iCurrentPlayerDefeat++;
		}
		else if (IsNetTank()==false)
		{
			// Non-enemy, non-player, non-network tanks count as NPCs; network tanks change no
			// counters.
			GameManager.instance.BattleData._iNPCCount--;
			GameManager.instance.BattleData._iCurrentNPCDefeat++;
			if(_bIsMissionCount){
				GameManager.instance.BattleData._iMissionNPCCount--;
				GameManager.instance.BattleData._iCurrentMissionNPCDefeat++;
			}
		}

		_bDeadSequence = true;

		if(null != _bossSkillMgr && _bossSkillMgr.IsBossSkillAction() )
		{
			_bossSkillMgr.StopBossSkill();
		}

		ChangeAction(Tank.E_ANIM_ACTION.DEAD, _bIsFront_Dead);

	}
	
	// 죽을 때 폭파 딜레이 시간이 존재한다. - 업데이트.
	protected void UpdateDead_Damage()
	{
		// The tank stays in its damage state until the explosion delay runs out, then switches to
		// DEAD and runs OnDead in that order.
		_fDeadDelayTime -= Time.deltaTime;
		if(  _fDeadDelayTime <= 0 )
		{
			_eState = E_TANK_STATE.DEAD;
			OnDead();	
			_bIsRealDead = true;
		}		
	}
	
	/// <summary>
	/// Fades the tank out over the last half second: at 0.25s left Lerp(0,1,0.5) gives alpha 0.5.
	/// Once the timer hits zero it is pinned to -1 so later frames return early and the renderer is
	/// switched off only once.
	/// </summary>
	protected void UpdateDead()
	{
		// 보스 사망 직후 제거처리가 2번 실행.. 1번만 실행되게 처리
		if(_fCurDeadHideDelayTime < 0)
			return;
		_fCurDeadHideDelayTime -= Time.deltaTime;
		
		// 마지막.
		if( _fCurDeadHideDelayTime <= 0 ) 	_fCurDeadHideDelayTime = -1;
		
		// 사라지자.
		if(_fCurDeadHideDelayTime <= 0 ) 
		{
			IsEnableRenderer = false;		
		}
		else
		{
			float fPercentage = Mathf.Lerp(0,1,_fCurDeadHideDelayTime*2);
			ChangeAlpha( gameObject, fPercentage );			
		}
	}
	
	// 빌어먹을 SuperTank의 ForceDead를 위해...;
	public void Dead( bool bIsEnableRender = false, bool bAlphaDirection = false)
	{		
		// 파괴 되었으면 중복 처리 하지 말자
		if( !IsActive ) return;

		// Forced death skips the delay and OnDead, so mission and drop counters are not changed
		// here.
		_bIsRealDead = false;
		_bIsEndedTank = true;
		_eState = E_TANK_STATE.DEAD;
		
		_bDeadSequence = true;
		
		// Only a hidden-render call with alpha direction fades out over 0.5 seconds; otherwise the
		// renderer is set straight from bIsEnableRender.
		if(!bIsEnableRender && bAlphaDirection ) 
		{
			_fCurDeadHideDelayTime = 0.5f;
			
			ChangeAlphaShader( gameObject);
		}
		else IsEnableRenderer = bIsEnableRender;
		
		__resetForDie();
		
		if(null != _bossSkillMgr && _bossSkillMgr.IsBossSkillAction() )
		{
			_bossSkillMgr.StopBossSkill();
		}
		
		if(bIsEnableRender)
		{
			// 다른 탱크 타입과 달리 리턴을 직접호출하기 때문에 필요함.,
			// 여기서는 basectrl에서 애니메이션 처리를 하고 있지 않다.
			_eBaseAction = E_ANIM_ACTION.NONE;
			SetMaterialColor(new Color(_Define_Hitstop_Time,_Define_Hitstop_Time,_Define_Hitstop_Time,1));
		
			// 애니메이션 중간에서 죽는 탱크의 경우, 사망 애니메이션을 마지막 지점으로 바로 보낸다.
			if(_eAnimeLeg != E_ANIME_ID.DEAD_FRONT && _eAnimeLeg != E_ANIME_ID.DEAD_BACK)
			{
				AnimationClip ac = _goLegObject.GetComponent<Animation>().GetClip(ANIME_NAME[(int)E_ANIME_ID.DEAD_FRONT]);
				
				if(ac){
					_goLegObject.GetComponent<Animation>().wrapMode = WrapMode.Once;
					// Setting time to the clip length and crossfading in 0 seconds shows the last
					// frame of the front death pose at once.
					_goLegObject.GetComponent<Animation>()[ANIME_NAME[(int)E_ANIME_ID.DEAD_FRONT]].time = ac.length;
					
					// 다리 - 사망 앞.
					_goLegObject.GetComponent<Animation>().CrossFade(ANIME_NAME[(int)E_ANIME_ID.DEAD_FRONT], 0);	
				}
			}
		}
	}

	
	#region Attack 관련
	protected delegate void StartAttackSub();
	protected delegate void EndAttackSub();
	protected delegate void UpdateAttackSub(float fDeltaTime);

	public enum eAttackSubState
	{
		None,
		Preliminary,
		Fire,
		Fired,
	}

	public enum E_MOVE_STATE
	{
		STOP = 0,
		MOVING=1,
		BRAKING=2,
		BRAKING_TRACE_LAST = 3,
	}
	
	public enum E_ATTACK_STATE
	{
		NONE=0,
		ENEMY_FOUND=1,
		ATTACK=2,
		ATTACK_Wait=3,
		INTERVAL=NONE,
	}

	/// <summary>
	/// 데미지 타입을 구분하기 위한 ENUM.
	/// 	1. 일반 공격.
	/// 	2. 스킬 공격.
	/// 	3. 보스 스킬 공격.
	/// 	4. 기타 .. (화염)
	/// </summary>
	public enum DamageType
	{
		Common =0,
		
		Skill = 1,
		
		BossSkill = 2,
		
		ETC = 3,
		
		SequenceDamage = 4,
	}
	
	// 데미지 입음 정보.
	public delegate void DelegateDamage(Tank tank); 
	
	public delegate void DelegateOnCompleteLoad();
	
	#endregion
	
	
	public enum E_TANK_STATE
	{	
		NONE = 0,
		
		SEQUENCE_SET_ENEMY,
		
		APPEARANCE,
		
		LOADING ,
		
		INITIALIZE,
		
		ACTIVE,			// IsActive: the states after this one
		
		MAIN,
		
		CHANGE_PARTS,
		
		DEAD_DAMAGE, 
		
		DEAD,
	};
	
	// BattleTankManager.IsTankLoadCompleted's name for MAIN.
	public enum eState
	{
		BallonEnter = E_TANK_STATE.MAIN,
	};
	
	public enum E_ITEM_CHEST
	{
		NONE = 0,
		NORMAL,
		RARE,
		UNIQUE,
		LEGEND
	}
}
