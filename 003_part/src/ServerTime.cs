/*
 * Asks the peer for its clock. The request has no fields beyond ProtocolID.ServerTime, and the
 * response carries one DateTime at tag 1, which stays at its default if absent.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"ServerTimeReq")]
public class ServerTimeReq : Protocol
{
  
    public ServerTimeReq() : base(ProtocolID.ServerTime)
    {
    }
}

[ProtoContract(Name=@"ServerTimeRes")]
public class ServerTimeRes : Protocol
{
  
    private DateTime _CurrentTime;
    [ProtoMember(1, Name=@"CurrentTime", DataFormat = DataFormat.Default)]
    public DateTime CurrentTime
    {
        get { return _CurrentTime; }
        set { _CurrentTime = value; }
    }
    
    public ServerTimeRes() : base(ProtocolID.ServerTime)
    {
    }
}
