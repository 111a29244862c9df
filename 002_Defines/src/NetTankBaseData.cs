/*
 * Message types for tank events, each turning its fields into a sequential stream through COut and
 * back through CIn. Every subclass writes the base time first and then its own fields, and its
 * reader must consume the same fields in the same order and types, because the stream carries no
 * names or tags. Constructors and readers both set _type, so an instance decoded from bytes
 * reports its kind; these methods never write _type itself. Strings are stored either as a
 * length-prefixed UTF-16 byte block or through the stream's AddString/ReadString, and writer and
 * reader must use the same form.
 */
using UnityEngine;

/// <summary>
/// Shared base holding the message kind and a time value that is the first field of every message.
/// </summary>
public class NetTankBaseData
{
    public NetType _type;
    public float _fTime;

    /// <summary>
    /// Writes only _fTime; overrides call this before their own fields, so the time always comes
    /// first.
    /// </summary>
    public virtual void Data_To_Memoty(ref COut cOut)
    {
        cOut.AddFloat(_fTime);
    }

    /// <summary>
    /// Reads the time back; overrides call it first to stay aligned with the writer.
    /// </summary>
    public virtual void Memoty_To_Data(ref CIn cIn)
    {
        _fTime = cIn.ReadFloat();
    }
    
}

/// <summary>
/// Initial description of a tank: player and crew levels, parts and textures, two skills, order,
/// spawn pose, side, announce unit id and three message strings.
/// </summary>
public class NetTank_Start : NetTankBaseData
{
    public string _strName = string.Empty;

    public int _iPlayerLevel;

    public int _iCommanderID;
    public int _iCommanderLevel;

    public int _iAttackerID;
    public int _iAttackerLevel;

    public int _iDriverID;
    public int _iDriverLevel;

    public int _iLegPartsID;
    public int _iTopPartsID;
    public int _iWeaponPartsID;

    public int _iLegTextureId;
    public int _iTopTextureId;
    public int _iWeaponTextureId;

    public UnitType _ownerUnitSkill1;
    public int _iSkillID1;
    public UnitType _ownerUnitSkill2;
    public int _iSkillID2;

    public BattleUICommand.OrderType _order;

    public Vector3 _vStartPos;
    public Vector3 _vStartRot;

    public Defines.E_TANK_SIDE _side;

    public int _iUnitID_For_Announce;

    public string _strStartMessage;
    public string _strSmallDamageMessage;
    public string _strBigDamageMessage;

    public NetTank_Start()
    {
        _type = NetType.StartData;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // The name is written as its UTF-16 byte count followed by the bytes, so "AB" is sent as 4
        // and then four bytes. GetBytes throws on a null string; _strName starts empty, but the
        // three message strings below have no default and must be set before writing.
        var _lStr = System.Text.Encoding.Unicode.GetBytes(_strName);

        cOut.AddInt(_lStr.Length);
        cOut.AddBytes(_lStr);

        cOut.AddInt(_iPlayerLevel);

        cOut.AddInt(_iCommanderID);
        cOut.AddInt(_iCommanderLevel);

        cOut.AddInt(_iAttackerID);
        cOut.AddInt(_iAttackerLevel);

        cOut.AddInt(_iDriverID);
        cOut.AddInt(_iDriverLevel);

        cOut.AddInt(_iLegPartsID);
        cOut.AddInt(_iTopPartsID);
        cOut.AddInt(_iWeaponPartsID);

        cOut.AddInt(_iLegTextureId);
        cOut.AddInt(_iTopTextureId);
        cOut.AddInt(_iWeaponTextureId);

        // Enum fields travel as plain ints.
        cOut.AddInt((int)_ownerUnitSkill1);
        cOut.AddInt(_iSkillID1);
        cOut.AddInt((int)_ownerUnitSkill2);
        cOut.AddInt(_iSkillID2);

        cOut.AddInt((int)_order);

        // Vectors are flattened to x, y, z floats, position before rotation.
        cOut.AddFloat(_vStartPos.x);
        cOut.AddFloat(_vStartPos.y);
        cOut.AddFloat(_vStartPos.z);
        cOut.AddFloat(_vStartRot.x);
        cOut.AddFloat(_vStartRot.y);
        cOut.AddFloat(_vStartRot.z);

        cOut.AddInt((int)_side);

        cOut.AddInt(_iUnitID_For_Announce);

        var _lMessageStr = System.Text.Encoding.Unicode.GetBytes(_strStartMessage);
        cOut.AddInt(_lMessageStr.Length);
        cOut.AddBytes(_lMessageStr);

        var _lSmallDamageMessageStr = System.Text.Encoding.Unicode.GetBytes(_strSmallDamageMessage);
        cOut.AddInt(_lSmallDamageMessageStr.Length);
        cOut.AddBytes(_lSmallDamageMessageStr);

        var _lBigDamageMessageStr = System.Text.Encoding.Unicode.GetBytes(_strBigDamageMessage);
        cOut.AddInt(_lBigDamageMessageStr.Length);
        cOut.AddBytes(_lBigDamageMessageStr);
    }

    /// <summary>
    /// Reads fields in exactly the writer's order; _type is restored here because the base reader
    /// does not set it.
    /// </summary>
    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.StartData;

        // The prefix is a byte count, not a character count; Unicode.GetString turns 4 bytes back
        // into 2 characters.
        var _iTempStrLength = cIn.ReadInt();
        var _lStr = cIn.ReadBytes(_iTempStrLength);
        _strName = System.Text.Encoding.Unicode.GetString(_lStr);

        _iPlayerLevel = cIn.ReadInt();

        _iCommanderID = cIn.ReadInt();
        _iCommanderLevel = cIn.ReadInt();

        _iAttackerID = cIn.ReadInt();
        _iAttackerLevel = cIn.ReadInt();

        _iDriverID = cIn.ReadInt();
        _iDriverLevel = cIn.ReadInt();

        _iLegPartsID = cIn.ReadInt();
        _iTopPartsID = cIn.ReadInt();
        _iWeaponPartsID = cIn.ReadInt();

        _iLegTextureId = cIn.ReadInt();
        _iTopTextureId = cIn.ReadInt();
        _iWeaponTextureId = cIn.ReadInt();

        // The int is narrowed to its low byte before the cast, so 257 reads back as 1; only values
        // 0 to 255 round-trip unchanged.
        _ownerUnitSkill1 = (UnitType)((byte)cIn.ReadInt());
        _iSkillID1 = cIn.ReadInt();
        _ownerUnitSkill2 = (UnitType)((byte)cIn.ReadInt());
        _iSkillID2 = cIn.ReadInt();

        _order = (BattleUICommand.OrderType)cIn.ReadInt();

        _vStartPos.x = cIn.ReadFloat();
        _vStartPos.y = cIn.ReadFloat();
        _vStartPos.z = cIn.ReadFloat();
        _vStartRot.x = cIn.ReadFloat();
        _vStartRot.y = cIn.ReadFloat();
        _vStartRot.z = cIn.ReadFloat();

        _side = (Defines.E_TANK_SIDE)cIn.ReadInt();

        _iUnitID_For_Announce = cIn.ReadInt();

        // Each message string is read as a length and then bytes, in the writer's order: start,
        // small damage, big damage.
        var _iMessageStrLength = cIn.ReadInt();
        var _lMessageStr = cIn.ReadBytes(_iMessageStrLength);
        _strStartMessage = System.Text.Encoding.Unicode.GetString(_lMessageStr);

        var _iSmallDamageMessageStrLength = cIn.ReadInt();
        var _lSmallDamageMessageStr = cIn.ReadBytes(_iSmallDamageMessageStrLength);
        _strSmallDamageMessage = System.Text.Encoding.Unicode.GetString(_lSmallDamageMessageStr);

        var _iBigDamageMessageStrLength = cIn.ReadInt();
        var _lBigDamageMessageStr = cIn.ReadBytes(_iBigDamageMessageStrLength);
        _strBigDamageMessage = System.Text.Encoding.Unicode.GetString(_lBigDamageMessageStr);
    }
}

/// <summary>
/// A route sent as a point count followed by x, y, z for each point.
/// </summary>
public class NetTank_WayPoint : NetTankBaseData
{
    public System.Collections.Generic.List<Vector3> _wayPointList;

    public NetTank_WayPoint()
    {
        _type = NetType.WayPointData;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // The list must exist when writing. The count goes first so the reader knows how many
        // triples follow, and an empty list writes just 0.
        int wayPointCount = _wayPointList.Count;
        cOut.AddInt(wayPointCount);

        for (int i =0; i< wayPointCount; i++)
        {
            cOut.AddFloat(_wayPointList[i].x);
            cOut.AddFloat(_wayPointList[i].y);
            cOut.AddFloat(_wayPointList[i].z);
        }
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.WayPointData;

        // Reuses an existing list, clearing it so points from an earlier decode do not remain.
        if (_wayPointList == null)
        {
            _wayPointList = new System.Collections.Generic.List<Vector3>();
        }
        else
        {
            _wayPointList.Clear();
        }

        int wayPointCount = cIn.ReadInt();
        for (int i = 0; i< wayPointCount; i++)
        {
            Vector3 pos = new Vector3();
            pos.x = cIn.ReadFloat();
            pos.y = cIn.ReadFloat();
            pos.z = cIn.ReadFloat();

            _wayPointList.Add(pos);
        }
    }
}


/// <summary>
/// Carries a single order value as an int.
/// </summary>
public class NetTank_Order : NetTankBaseData
{
    public BattleUICommand.OrderType _orderType;

    public NetTank_Order()
    {
        _type = NetType.Order;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt((int)_orderType);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Order;

        _orderType = (BattleUICommand.OrderType)cIn.ReadInt();
    }
}

/// <summary>
/// Two flags, in order: whether the tank stops or starts, and whether the stop button caused it.
/// </summary>
public class NetTank_MoveNStop : NetTankBaseData
{
    public bool _bIsStop;   //정지인지 출발인지
    public bool _bIsStopBtn;  //스탑버튼인지

    public NetTank_MoveNStop()
    {
        _type = NetType.Move_Stop;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddBool(_bIsStop);
        cOut.AddBool(_bIsStopBtn);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Move_Stop;

        _bIsStop = cIn.ReadBool();
        _bIsStopBtn = cIn.ReadBool();
    }
}

/// <summary>
/// Damage report: amount, rounds, sound set id, play time, then five flags ending with the front
/// versus side-or-rear hit flag.
/// </summary>
public class NetTank_Damaged : NetTankBaseData
{
    public int _iDamage;
    public int _iRounds;

    public int _iSoundEffectSetdataID;  //피격 사운드 이펙트 설정 ID

    public float _fPlayTime;
    public bool _bIsDamageAni;     //데미지애니 방식실행
    public bool _bIsCritical;   //치명타
    public bool _bIsForce;  //강제
    public bool _bIsDestroy;   //한방파괴
    public bool _bIsFront; //전면이면 true, 측후면이면 false

    public NetTank_Damaged()
    {
        _type = NetType.Damaged;
    }

    /// <summary>
    /// Three ints, one float, then five bools; the reader below must match this order.
    /// </summary>
    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt(_iDamage);
        cOut.AddInt(_iRounds);

        cOut.AddInt(_iSoundEffectSetdataID);


        cOut.AddFloat(_fPlayTime);
        cOut.AddBool(_bIsDamageAni);
        cOut.AddBool(_bIsCritical);
        cOut.AddBool(_bIsForce);
        cOut.AddBool(_bIsDestroy);
        cOut.AddBool(_bIsFront);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Damaged;

        _iDamage = cIn.ReadInt();
        _iRounds = cIn.ReadInt();

        _iSoundEffectSetdataID = cIn.ReadInt();

        _fPlayTime = cIn.ReadFloat();
        _bIsDamageAni = cIn.ReadBool();
        _bIsCritical = cIn.ReadBool();
        _bIsForce = cIn.ReadBool();
        _bIsDestroy = cIn.ReadBool();
        _bIsFront = cIn.ReadBool();
    }
}

/// <summary>
/// Death report with the hit side and a message; the message defaults to empty, so writing works
/// without setting it.
/// </summary>
public class NetTank_Dead : NetTankBaseData
{
    public bool _bIsFront;
    public string _strMessage;

    public NetTank_Dead()
    {
        _type = NetType.Dead;
        _strMessage = string.Empty;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddBool(_bIsFront);

        // Same length-prefixed UTF-16 encoding as the strings in NetTank_Start.
        var _lMessageStr = System.Text.Encoding.Unicode.GetBytes(_strMessage);
        cOut.AddInt(_lMessageStr.Length);
        cOut.AddBytes(_lMessageStr);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Dead;

        _bIsFront = cIn.ReadBool();

        var _iMessageStrLength = cIn.ReadInt();
        var _lMessageStr = cIn.ReadBytes(_iMessageStrLength);
        _strMessage = System.Text.Encoding.Unicode.GetString(_lMessageStr);
    }
}

/// <summary>
/// A single hitstop duration.
/// </summary>
public class NetTank_Hitstop : NetTankBaseData
{
    public float _fHitstopTime;

    public NetTank_Hitstop()
    {
        _type = NetType.Hitstop;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddFloat(_fHitstopTime);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Hitstop;

        _fHitstopTime = cIn.ReadFloat();
    }
}

/// <summary>
/// Part index and a broken duration, int then float.
/// </summary>
public class NetTank_Broken : NetTankBaseData
{
    public int _iParts;
    public float _fBrokenTime;

    public NetTank_Broken()
    {
        _type = NetType.Broken;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt(_iParts);
        cOut.AddFloat(_fBrokenTime);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Broken;

        _iParts = cIn.ReadInt();
        _fBrokenTime = cIn.ReadFloat();
    }
}

/// <summary>
/// Attack phase followed by one bool and one int.
/// </summary>
public class NetTank_AttackState : NetTankBaseData
{
    public enum eAttackState
    {
        eNone,          // 공격대기
        eSetup,          //준비
        ePreliminary,   //예비
        eFire,          //공격타이밍
        eFired,         //피탄
        /// <summary>
        /// eSetupComplete shares the value 0 with eNone, so it is sent as 0 and reads back equal to
        /// eNone.
        /// </summary>
        eSetupComplete = eNone,
    }

    public eAttackState _attackState;

    public bool _bValue1;
    public int _iValue1;

    public NetTank_AttackState()
    {
        _type = NetType.AttackState;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // The phase travels as its int value, followed by the bool and int fields.
        cOut.AddInt((int)_attackState);
        cOut.AddBool(_bValue1);
        cOut.AddInt(_iValue1);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.AttackState;

        _attackState = (eAttackState)cIn.ReadInt();

        _bValue1 = cIn.ReadBool();
        _iValue1 = cIn.ReadInt();
    }
}

/// <summary>
/// Id of the new target.
/// </summary>
public class NetTank_Target : NetTankBaseData
{
    public int _iTargetID;

    public NetTank_Target()
    {
        _type = NetType.Target_Change;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt(_iTargetID);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Target_Change;

        _iTargetID = cIn.ReadInt();
    }
}

/// <summary>
/// Skill effect message: node type, effect string, sound clip id and effect scale.
/// </summary>
public class NetTank_Skill : NetTankBaseData
{
    public Tank.GameObjectNodeType _nodeType;
    public string _strEffect;
    public int _iSoundClipId;
    public float _fEffectScale;

    public NetTank_Skill()
    {
        _type = NetType.Skill;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt((int)_nodeType);
        // This string goes through the stream's own AddString rather than the byte-count form used
        // in NetTank_Start, so the other end must use ReadString.
        cOut.AddString(_strEffect);
        cOut.AddInt(_iSoundClipId);
        cOut.AddFloat(_fEffectScale);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Skill;

        _nodeType = (Tank.GameObjectNodeType)cIn.ReadInt();
        _strEffect = cIn.ReadString();
        _iSoundClipId = cIn.ReadInt();
        _fEffectScale = cIn.ReadFloat();
    }
}

/// <summary>
/// Float capability state: type, current value, added value and its limit as ints, then added rate
/// and its limit as floats.
/// </summary>
public class NetTank_FloatCapa : NetTankBaseData
{
    public Defines.TankCapabilityType _capaType;
    public float _fCurValue;
    public int _iCurAddValue;
    public int _iCurAddValue_Limit;
    public float _fCurAddRate;
    public float _fCurAddRate_Limit;

    public NetTank_FloatCapa()
    {
        _type = NetType.FloatCapa_Change;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // Order is int, float, int, int, float, float, and the reader mirrors it exactly.
        cOut.AddInt((int)_capaType);
        cOut.AddFloat(_fCurValue);
        cOut.AddInt(_iCurAddValue);
        cOut.AddInt(_iCurAddValue_Limit);
        cOut.AddFloat(_fCurAddRate);
        cOut.AddFloat(_fCurAddRate_Limit);
        
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.FloatCapa_Change;

        _capaType = (Defines.TankCapabilityType)cIn.ReadInt();
        _fCurValue = cIn.ReadFloat();
        _iCurAddValue = cIn.ReadInt();
        _iCurAddValue_Limit = cIn.ReadInt();
        _fCurAddRate = cIn.ReadFloat();
        _fCurAddRate_Limit = cIn.ReadFloat();

    }
}

/// <summary>
/// Integer form of the capability message, with every field sent as an int.
/// </summary>
public class NetTank_IntCapa : NetTankBaseData
{
    public Defines.TankCapabilityType _capaType;
    public int _iCurValue;
    public int _iCurAddValue;
    public int _iCurAddValue_Limit;
    public int _iCurAddPercentage;
    public int _iCurAddPercentage_Limit;

    public NetTank_IntCapa()
    {
        _type = NetType.IntCapa_Change;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt((int)_capaType);
        cOut.AddInt(_iCurValue);
        cOut.AddInt(_iCurAddValue);
        cOut.AddInt(_iCurAddValue_Limit);
        cOut.AddInt(_iCurAddPercentage);
        cOut.AddInt(_iCurAddPercentage_Limit);

    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.IntCapa_Change;

        _capaType = (Defines.TankCapabilityType)cIn.ReadInt();
        _iCurValue = cIn.ReadInt();
        _iCurAddValue = cIn.ReadInt();
        _iCurAddValue_Limit = cIn.ReadInt();
        _iCurAddPercentage = cIn.ReadInt();
        _iCurAddPercentage_Limit = cIn.ReadInt();
    }
}

/// <summary>
/// Amount healed.
/// </summary>
public class NetTank_Heal : NetTankBaseData
{
    public int _iHeal;

    public NetTank_Heal()
    {
        _type = NetType.Heal;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt(_iHeal);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Heal;

        _iHeal = cIn.ReadInt();
    }
}

/// <summary>
/// Battle result; success defaults to true until set or read.
/// </summary>
public class NetTank_EndBattle : NetTankBaseData
{
    public bool _bIsSuccess = true;
    public NetTank_EndBattle()
    {
        _type = NetType.EndBattle;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddBool(_bIsSuccess);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.EndBattle;

        _bIsSuccess = cIn.ReadBool();
    }
}

/// <summary>
/// Image name for the raid stamp, sent through AddString and ReadString.
/// </summary>
public class NetTank_RaidStamp : NetTankBaseData
{
    public string _strImageName;
    public NetTank_RaidStamp()
    {
        _type = NetType.RaidStamp;
    }

    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddString(_strImageName);
    }

    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.RaidStamp;

        _strImageName = cIn.ReadString();
    }
}
