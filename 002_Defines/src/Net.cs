/*
 * Defines three tank network messages: an announcement log kind, a warp position and rotation, and
 * an HP decrease. Each constructor sets its _type tag. Data_To_Memoty writes the base fields
 * first, then the message's own fields, into COut. Memoty_To_Data reads them back from CIn in the
 * same order and sets _type again after the base read.
 */
using UnityEngine;

//! 일반 공지사항 로그
public class NetTank_AnnounceLog : NetTankBaseData
{
    public enum eAnnounceLogType
    {
        SmallDamage, 
        BigDamage
    }

    public eAnnounceLogType _announceLogType;         

    public NetTank_AnnounceLog()
    {
        _type = NetType.Log_For_Announce;
    }

    #region 데이터 전송 함수
    //! 데이터 전송(Send)
    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // The enum is sent as an int (SmallDamage is 0, BigDamage is 1), so both sides need the
        // same enum member order.
        cOut.AddInt((int)_announceLogType);
        
    }
    //! 데이터 수신(Receive)
    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        // Makes _type hold this class's tag whatever the base read left there.
        _type = NetType.Log_For_Announce;

        _announceLogType = (eAnnounceLogType)(cIn.ReadInt());
    }
    #endregion
}


//! 워프
public class NetTank_Warp : NetTankBaseData
{
    public Vector3 _vWarpPos;
    public Vector3 _vWarpRot;

    public NetTank_Warp()
    {
        _type = NetType.Warp;
    }

    #region 데이터 전송 함수
    //! 데이터 전송(Send)
    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        // Writes six floats: position x, y, z, then rotation x, y, z.
        cOut.AddFloat(_vWarpPos.x);
        cOut.AddFloat(_vWarpPos.y);
        cOut.AddFloat(_vWarpPos.z);

        cOut.AddFloat(_vWarpRot.x);
        cOut.AddFloat(_vWarpRot.y);
        cOut.AddFloat(_vWarpRot.z);
    }
    //! 데이터 수신(Receive)
    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.Warp;

        // The reads must match the write order exactly, or every later value is taken from the
        // wrong offset.
        _vWarpPos.x = cIn.ReadFloat();
        _vWarpPos.y = cIn.ReadFloat();
        _vWarpPos.z = cIn.ReadFloat();

        _vWarpRot.x = cIn.ReadFloat();
        _vWarpRot.y = cIn.ReadFloat();
        _vWarpRot.z = cIn.ReadFloat();
    }
    #endregion
}

//! HP 감소
public class NetTank_HPDecrease : NetTankBaseData
{
    public int _iHPDecrease;

    public NetTank_HPDecrease()
    {
        _type = NetType.HPDecrease;
    }

    #region 데이터 전송 함수
    //! 데이터 전송(Send)
    public override void Data_To_Memoty(ref COut cOut)
    {
        base.Data_To_Memoty(ref cOut);

        cOut.AddInt(_iHPDecrease);
    }
    //! 데이터 수신(Receive)
    public override void Memoty_To_Data(ref CIn cIn)
    {
        base.Memoty_To_Data(ref cIn);

        _type = NetType.HPDecrease;
        _iHPDecrease = cIn.ReadInt();
    }
    #endregion
}
