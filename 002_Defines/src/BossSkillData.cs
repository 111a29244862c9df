/*
 * Loads one boss skill definition from a binary record stream and keeps it as public fields, plus
 * lists for conditions, target positions, bullets and numbered action blocks. GetBossSkillData
 * looks up the bytes by the skill index as a string key and reads a header. It then walks a flat
 * sequence of records whose keyword codes come from BossSkillMgr.KeyWord. Start and end keywords
 * switch which group is being read, and each record inside a group either becomes an ActionValue
 * or sets fields through a switch. GetActionValueList and GetBulletData only return what that load
 * stored, so both give null before it has run.
 */
using UnityEngine;
using System.Collections.Generic;
using Defines;

public class BossSkillData
{
	public enum eBulletAttackDamageType
	{
		None,
		Self_Attack_Percentage,
	}

	public enum eCMSignPosType
	{
		None, // 회로 사용.

		TargetPos_Type, // TargetPos에, 무기 좌표는 보스의 흉장 머신건이므로 회로가 필요 없다.

		BossSelf, // 보스 기준, 0,0 세팅 후 처리. CM사인에서 BossSelf_SearchRange 타겟 타입에서 사용된다.

		TargetPos1_TargetPos2_Center, // 타겟포스1 + 타겟포스2를 센터.

		BossSelf_TargetPos_Center, // 아델의 유도 미사일 마인드 컨트롤1 사인.
		BossSelf_CMHeightSize_Center, // 보스를 중심으로 가운데.
	}

	public enum eCMSignRotType
	{
		None, // 회전값 안쓰는 타입.

		TargetPos_Type, // 타겟 위치에 의한 로테이션.

		TargetPos1_RotTo_TargetPos2, // 포지션1에서 포지션2를 바라보도록.
		BossSelf_RotTo_TargetPos, // 보스 기준으로, 타겟포스를 바라보도록.
	}

	public enum eCMSignSizeType
	{
		None,

		Boss_To_TargetPos_Plus, // 보스에서 타겟지점까지의 사이즈에서 특정 피벗 위쪽으로 남은 pixel를 더해준다.
								// 외곽선을 포함하기 위해서
		Value,
	}

	public enum eCMSignSize_Width_Type
	{
		None,
		/// <summary>
		/// Default is an alias of None, both 0, so a zero parameter reads as either name; the
		/// height type below does the same.
		/// </summary>
		Default = None,

		Size,
	}

	public enum eCMSignSize_Height_Type
	{
		None,
		Default = None,

		Size,
		TargetPos1_To_TargetPos2,
	}

	/// <summary>
	/// Chosen by a Define_Skill_Type record; BossSkillMgr.IsBuffTypeBossSkill compares the running
	/// skill against eBuffSkill.
	/// </summary>
	public enum eSkillType
	{
		eDefault,
		eBuffSkill, // 버프 스킬. 기존 MonoBehaviour 보스 매카닉이 아닌 것은 eDefault로 구현해야 한다..)
	}

	public enum eTargetPosConditionType
	{
		None,
		Range,
		Using_TargetPosList,
	}

	public enum eTargetPosType
	{
		None,
		Default = None,
		Random,
		ShortDistance,
		Random_Distance_Pos,
		TargetPosList_Count,
	}

	public enum eTargetType
	{
		None,
		Default = None,
	}

	public enum eTargetType_For_Target
	{
		None,
		AttackerTank,
	}

	/// <summary>
	/// Values are cast straight from the first record parameter, so the data must use these
	/// numbers: PosID is pinned to 4, leaving 3 unused, which makes BossSelf 5 and
	/// BossSelf_SearchRange 6.
	/// </summary>
	public enum eTargetType_For_TargetPos
	{
		None,

		ConditionTarget, // + 추가 조건 있음.

		AttackTarget_Tank,

		PosID = 4,

		BossSelf,
		BossSelf_SearchRange, // 브레이팅 번들의 earthquakeEvent 이벤트의 경우, 보스 좌우에 시작해서 멀어지는 미사일로 보스의 탱크를 맞추면 된다.
	}

	/// <summary>
	/// Set to the index passed to GetBossSkillData before any bytes are read;
	/// BossSkillMgr.GetBossSkillBase searches skills by it.
	/// </summary>
	public int _iIndex;

	public eSkillType _skillType;

	public eTargetType_For_TargetPos _targetType_For_TargetPos;

	public eTargetPosConditionType _targetPosCondi;
	/// <summary>
	/// Written by both Target_For_TargetPos_Type and TargetPos_Condition records, so whichever
	/// comes later in the data keeps its second and third parameters here.
	/// </summary>
	public int _iTargetPosCondiValue2;
	public int _iTargetPosCondiValue3;

	public eTargetPosType _targetPosType;
	public eTargetType_For_Target _targetType_For_Target;
	public eTargetType _targetType;

	public eBulletAttackDamageType _bulletAttackType;
	/// <summary>
	/// Taken from a Bullet_Attack_Damage record, in order from its second and third parameters,
	/// after the type in the first.
	/// </summary>
	public int _iBulletAttackDamage;
	public int _iBulletDamageType;

    // 실시간 Damage.
    public float _fBulletSpeed;

    public string _strRTHitEffectName;
    public float _fRTHitEffectScale;
    public int _iRTHitEffectNodeType;
    public int _iRTHitSound;

	/// <summary>
	/// True when a Define_RealTime_Hit_Damage record has a nonzero first parameter; BulletCollider
	/// calls OnRealTimeHit only when it is set.
	/// </summary>
	public bool _bIsRealTimeHit;
    /// <summary>
    /// Turns true only when a RealTime_Terrain_Hit_Effect record carries a non-empty name; nothing
    /// in the loader sets it back to false.
    /// </summary>
    public bool _bRTTerrainRayHit;
    public string _strRTTerrainRayHitEffectName;
    public float _fRTTerrainRayHitEffectScale;

    /// <summary>
    /// Keyed by zero-based bullet index; stays null until the first Bullet_Dir_TargetPosType
    /// record, which is why GetBulletData checks for null.
    /// </summary>
    public Dictionary<int, BulletData> _bulletDataList;

	/// <summary>
	/// _iCMSizeX and _iCMSizeY are first set by CM_Sign_Size and can then be replaced by width or
	/// height records whose type is Size, so record order decides the final size.
	/// </summary>
	public string _strCMTexture;
	public int _iCMSizeX;
	public int _iCMSizeY;
	public eCMSignSizeType _cmSizeType;
	public eCMSignPosType _cmPosType;
	public eCMSignRotType _cmRotType;
	public eCMSignSize_Width_Type _cmWidthSizeType;
	public eCMSignSize_Height_Type _cmHeightSizeType;
	
	/// <summary>
	/// Action blocks are numbered from 1 in the order their Start_Define_Action records appear, so
	/// 1 is the first block; a number with no block, including 0, returns null.
	/// </summary>
	public List<ActionValue> GetActionValueList (int iNumber) {
		if (_actionValueListData.ContainsKey (iNumber)) {
			return _actionValueListData [iNumber];
		} else {
			return null;
		}
	}

	public List<ConditionValue> _conditionValueList = new List<ConditionValue> ();
	public List<TargetPosData> _targetPosDataList = new List<TargetPosData> ();

	/// <summary>
	/// Stays -1 unless a TargetPos_Count record is read.
	/// </summary>
	public int _iTargetPosCount = -1;
	public int _iTargetPosValue1 = -1; // 타겟 포스 구할때 최소 거리.
	/// <summary>
	/// Stays -1 unless a Target_Count record supplies its second parameter.
	/// </summary>
	public int _iTargetCount = -1;

	/// <summary>
	/// Fills this instance from SharedData.dicDatasBossSkill. Any exception, such as a missing key
	/// or a stream that ends early, is caught and shown as an error popup instead of being
	/// rethrown, so fields already read stay set and the rest keep their defaults.
	/// </summary>
	public void GetBossSkillData (int iSkillIndex) {
		int iLine = 0;

		try {
			_iIndex = iSkillIndex;

			// The key is the decimal text of the index; skill 12 is looked up as "12".
			byte[] data = SharedData.dicDatasBossSkill [iSkillIndex.ToString ()];
			
			CIn dataIn = new CIn (data);
			// Number of records after the header; the loop reads each one once.
			int count = dataIn.ReadInt ();
			int iFirstParamCount = dataIn.ReadInt ();
			// The first parameter block is 2 bytes per entry and is read only to move past it; its
			// bytes are not used.
			byte[] byFirstParam = dataIn.ReadBytes (2 * iFirstParamCount);
			
			int iCmdUnitNumber = 0; // 현재 읽고 있는 명령어단위의 이름을 저장한다.
			// Holds the Start_ keyword of the group being read, or 0 between groups; it decides
			// how each later record is handled.
			int iCmdUnitState = 0; // 현재 읽고 있는정보의 명령어 그룹.
			int iCmd = 0; // CDM.
			// True only on the record that opens a group, so that marker record is not stored as
			// data.
			bool bIsCheckCmd = false;

			string strParam = "";
			int iParam1 = 0;
			int iParam2 = 0;
			int iParam3 = 0;
			int iParam4 = 0;
			int iParam5 = 0;
			
			int iActionNumber = 0;
			List<ActionValue> actionValueList = null;

			for (iLine = 0; iLine < count; iLine++)
			{
				bIsCheckCmd = false;
				// Every record, group markers included, is laid out as an int keyword, a string
				// and five ints; each branch below reads all of them so the stream stays aligned
				// for the next record.
				iCmd = dataIn.ReadInt ();
				
				if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_Action)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_Action;
					bIsCheckCmd         = true;
					
					// Numbering starts at 1 because the counter is incremented before the list is
					// registered.
					iActionNumber++;
					actionValueList = new List<ActionValue> ();
					_actionValueListData.Add (iActionNumber, actionValueList);
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_Condition)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_Condition;
					bIsCheckCmd         = true;
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_Skill)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_Skill;
					bIsCheckCmd         = true;
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_TargetPos)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_TargetPos;
					bIsCheckCmd         = true;
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_Bullet)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_Bullet;
					bIsCheckCmd         = true;
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.Start_Define_CM_Sign)
				{
					iCmdUnitState       = (int)BossSkillMgr.KeyWord.Start_Define_CM_Sign;
					bIsCheckCmd         = true;
				}
				else if (iCmd == (int)BossSkillMgr.KeyWord.End_Define_Action || iCmd == (int)BossSkillMgr.KeyWord.End_Define_Condition ||
				         iCmd == (int)BossSkillMgr.KeyWord.End_Define_Skill || iCmd == (int)BossSkillMgr.KeyWord.End_Define_TargetPos ||
				         iCmd == (int)BossSkillMgr.KeyWord.End_Define_Bullet || iCmd == (int)BossSkillMgr.KeyWord.End_Define_CM_Sign)
				{
					// Any end keyword closes whatever group is open; it does not have to match the
					// start keyword.
					iCmdUnitState       = 0;
					bIsCheckCmd         = false;
				}
				
				// Inside an action block every non-marker record is stored raw with its keyword,
				// whatever that keyword is; other groups decode their records in the switch below.
				if ( bIsCheckCmd == false && iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_Action )
				{
					ActionValue actionValue = new ActionValue ();
					
					actionValue.iKeyWord = iCmd;
					actionValue.strName = dataIn.ReadString ();
					actionValue.iValue1 = dataIn.ReadInt ();
					actionValue.iValue2 = dataIn.ReadInt ();
					actionValue.iValue3 = dataIn.ReadInt ();
					actionValue.iValue4 = dataIn.ReadInt ();
					actionValue.iValue5 = dataIn.ReadInt ();
					actionValueList.Add (actionValue);
				}
				else
				{
					if (bIsCheckCmd == false &&
						( iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_Condition ||
						  iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_Skill ||
						  iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_TargetPos ||
						  iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_Bullet ||
						  iCmdUnitState == (int)BossSkillMgr.KeyWord.Start_Define_CM_Sign ))
					{
						// Parameters are read before the switch, so keywords the switch does not
						// list are still consumed and then ignored.
						strParam = dataIn.ReadString (); iParam1 = dataIn.ReadInt (); iParam2 = dataIn.ReadInt (); iParam3 = dataIn.ReadInt (); iParam4 = dataIn.ReadInt (); iParam5 = dataIn.ReadInt ();
		                BossSkillMgr.KeyWord key = (BossSkillMgr.KeyWord)iCmd;
        				switch (key)
        				{
                            // Only the first two int parameters are kept.
                            case BossSkillMgr.KeyWord.Check_PosID_Condition:
                            {
		                        ConditionValue condition = new ConditionValue ();
		                        
		                        condition.iKeyWord = iCmd;
		                        condition.iValue1  = iParam1;
		                        condition.iValue2  = iParam2;
		                        
		                        _conditionValueList.Add (condition);
                            } break;
        					case BossSkillMgr.KeyWord.Define_Skill_Type :
        					{
		                        _skillType = (eSkillType)iParam1;
        					} break;
                            case BossSkillMgr.KeyWord.Target_For_TargetPos_Type:
                            {
                                _targetType_For_TargetPos = (eTargetType_For_TargetPos)iParam1;
                                _iTargetPosCondiValue2 = iParam2; _iTargetPosCondiValue3 = iParam3;
                            } break;
                            case BossSkillMgr.KeyWord.TargetPos_Condition:
                            {
                                _targetPosCondi = (eTargetPosConditionType)iParam1;
                                _iTargetPosCondiValue2 = iParam2; _iTargetPosCondiValue3 = iParam3;
                            } break;
							case BossSkillMgr.KeyWord.TargetPos_Count:
							{
								_targetPosType      = (eTargetPosType)iParam1;

								// Reset to 0 first, so a type that sets nothing, such as
								// TargetPosList_Count, leaves 0. Example: Random with iParam2 3
								// gives a count of 3; Random_Distance_Pos with iParam2 500 stores
								// 500 as the minimum distance and fixes the count at 2.
								_iTargetPosCount = 0;

								if (_targetPosType == eTargetPosType.None)
								{
									_iTargetPosCount    = iParam2;
								}
								else if (_targetPosType == eTargetPosType.Random)
								{
									_iTargetPosCount    = iParam2;
								}
								else if (_targetPosType == eTargetPosType.ShortDistance)
								{
									_iTargetPosCount    = 1;
								}
								else if (_targetPosType == eTargetPosType.Random_Distance_Pos)
								{
									_iTargetPosValue1   = iParam2;
									_iTargetPosCount    = 2;
								}
								else if (_targetPosType == eTargetPosType.TargetPosList_Count)
								{
								}
							} break;
							case BossSkillMgr.KeyWord.Add_TargetPos_1:
							{
                                TargetPosData data1 = new TargetPosData ();
								data1.iAngle = iParam1;
								data1.iDistance = iParam2;

                                // Pivot codes 0 to 3 map in order; any other code falls back to
                                // BossSelf. Points are appended, so their order is the order of
                                // the records.
                                if (iParam3 == 0) data1.pivot         = TargetPosData.ePivot.BossSelf;
                                else if (iParam3 == 1) data1.pivot    = TargetPosData.ePivot.WorldCoordinate;
                                else if (iParam3 == 2) data1.pivot    = TargetPosData.ePivot.TargetTank_Self;
                                else if (iParam3 == 3) data1.pivot    = TargetPosData.ePivot.TargetTank_WorldCoordinate;
                                else data1.pivot               = TargetPosData.ePivot.BossSelf;

								_targetPosDataList.Add (data1);
							} break;
							case BossSkillMgr.KeyWord.Target_Type:
							{
                                _targetType_For_Target = (eTargetType_For_Target)iParam1;
							} break;
							case BossSkillMgr.KeyWord.Target_Count:
							{
								_targetType = (eTargetType)iParam1;
								_iTargetCount = iParam2;
							} break;

							case BossSkillMgr.KeyWord.Bullet_Attack_Damage:
							{
								_bulletAttackType = (eBulletAttackDamageType)iParam1;
								_iBulletAttackDamage = iParam2;
								_iBulletDamageType = iParam3;
							} break;
							case BossSkillMgr.KeyWord.Bullet_Dir_TargetPosType:
							{
								BulletData data1 = new BulletData ();
								
								data1._type = BulletData.Type.eTargetPos_Type;
								// The data numbers bullets and target positions from 1, and both
								// are stored from 0. Example: parameters 1, 2, 5 store key 0 with
								// _iValue1 1 and _iValue2 5. A repeated bullet number makes
								// Dictionary.Add throw, which ends the load through the catch.
								data1._iValue1 = iParam2 - 1;
								data1._iValue2 = iParam3;
								__addBulletData (iParam1 - 1, data1);
							} break;

							case BossSkillMgr.KeyWord.Bullet_Speed:
							{
								// Speed comes from an integer parameter, so it has no fractional
								// part.
								_fBulletSpeed = (float)iParam1;
							} break;

							case BossSkillMgr.KeyWord.RealTime_Hit_Effect:
							{
                                _strRTHitEffectName = strParam;
                                // The integer first parameter becomes the effect scale as a float.
                                _fRTHitEffectScale = iParam1;
                                _iRTHitEffectNodeType = iParam2;
							} break;
							case BossSkillMgr.KeyWord.RealTime_Hit_Sound:
							{
								_iRTHitSound = iParam1;
							} break;

							case BossSkillMgr.KeyWord.Define_RealTime_Hit_Damage:
							{
								_bIsRealTimeHit = iParam1 != 0 ? true : false;
							} break;
							case BossSkillMgr.KeyWord.RealTime_Terrain_Hit_Effect:
							{
								_strRTTerrainRayHitEffectName = strParam;
								_fRTTerrainRayHitEffectScale = iParam1;
								
								if (_strRTTerrainRayHitEffectName.Length > 0)
								{
									_bRTTerrainRayHit = true;
								}
							} break;

							case BossSkillMgr.KeyWord.CM_Sign_Texture:
							{
								_strCMTexture = strParam;
							} break;

							case BossSkillMgr.KeyWord.CM_Sign_Size:
							{
								// Sets both sizes at once, so a later CM_Sign_Size record replaces
								// sizes from earlier width or height records, and a later
								// Size-type width or height record replaces one of these.
								_cmSizeType = (eCMSignSizeType)iParam1;
								_iCMSizeX = iParam2;
								_iCMSizeY = iParam3;
							} break;

							case BossSkillMgr.KeyWord.CM_Sign_Pos_Type:
							{
								_cmPosType = (eCMSignPosType)iParam1;
								_cmRotType = (eCMSignRotType)iParam2;
							} break;

							case BossSkillMgr.KeyWord.CM_Sign_Width_Size:
							{
								// Only the Size type replaces _iCMSizeX. Example: CM_Sign_Size
								// with 0, 64, 32 and then CM_Sign_Width_Size with Size, 128 leaves
								// 128 by 32; with Default the width stays 64.
								_cmWidthSizeType = (eCMSignSize_Width_Type)iParam1;

								if (_cmWidthSizeType == eCMSignSize_Width_Type.Size)
								{
									_iCMSizeX = iParam2;
								}
							} break;

							case BossSkillMgr.KeyWord.CM_Sign_Height_Size:
							{
								// TargetPos1_To_TargetPos2 records the type but keeps _iCMSizeY
								// from CM_Sign_Size, as only Size replaces it.
								_cmHeightSizeType = (eCMSignSize_Height_Type)iParam1;
								
								if (_cmHeightSizeType == eCMSignSize_Height_Type.Size)
								{
									_iCMSizeY = iParam2;
								}
							} break;

	                    }
					}
					else
					{
						// Reached for group markers, end markers and records outside any group;
						// the values are read only to skip past them.
						strParam = dataIn.ReadString ();
						iParam1 = dataIn.ReadInt ();
						iParam2 = dataIn.ReadInt ();
						iParam3 = dataIn.ReadInt ();
						iParam4 = dataIn.ReadInt ();
						iParam5 = dataIn.ReadInt ();
					}
				}
			}
		} catch (System.Exception except_) {
			
			// The popup text is this object's ToString, the exception in red and, in yellow, the
			// index of the record being read when it failed.
			PopupError.InstantiatePopupWithLog (GameObject.Find ("overlay"), (ToString ())
			                                    + "\n" + string.Format ("<color=#ff0000>{0}</color>", except_) + string.Format ("\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
		}
	}

	/// <summary>
	/// Creates the dictionary on first use.
	/// </summary>
	protected void __addBulletData (int iBulletIndex, BulletData data) {
		if (_bulletDataList == null) {
			_bulletDataList = new Dictionary<int, BulletData> ();
		}

		_bulletDataList.Add (iBulletIndex, data);
	}


	/// <summary>
	/// Returns null when no bullet was defined at all or when the index, counted from 0, has no
	/// entry.
	/// </summary>
	public BulletData GetBulletData (int iBulletIndex) {
		if (_bulletDataList == null || _bulletDataList.ContainsKey (iBulletIndex) == false)
			return null;
		return _bulletDataList [iBulletIndex];
	}

	/// <summary>
	/// Action lists keyed by block number from 1, filled by GetBossSkillData and read through
	/// GetActionValueList.
	/// </summary>
	protected Dictionary<int, List<ActionValue>> _actionValueListData = new Dictionary<int, List<ActionValue>> ();

    /// <summary>
    /// Built by the loader from each Check_PosID_Condition record, with that keyword's code in
    /// iKeyWord.
    /// </summary>
    public class ConditionValue
    {
        public int iKeyWord;
        public int iValue1;
        public int iValue2;
    }

	/// <summary>
	/// One point from an Add_TargetPos_1 record: angle and distance from the first two parameters,
	/// pivot from the third.
	/// </summary>
	public class TargetPosData 
	{
        public enum ePivot
        {
            BossSelf,
            WorldCoordinate,
            TargetTank_Self,
            TargetTank_WorldCoordinate,
        }

        public ePivot pivot;
		public int iAngle;
		public int iDistance;
	}

	/// <summary>
	/// When built by the loader, the type is eTargetPos_Type, _iValue1 is the record's second
	/// parameter minus one and _iValue2 its third.
	/// </summary>
	public class BulletData
	{
		public enum Type
		{
			eNone,
			eTargetPos_Type,
		}

		public Type _type;
		public int _iValue1;
		public int _iValue2;
	}

	/// <summary>
	/// Raw action record: keyword, string and the five int parameters, unchanged from the stream.
	/// </summary>
	public class ActionValue 
	{
		public int iKeyWord;
		public string strName;
		public int iValue1;
		public int iValue2;
		public int iValue3;
		public int iValue4;
		public int iValue5;
	}
}
