/*
 * BattleContinue response with an int item count and a free-continue count held in a signed byte
 * (-128 to 127).
 */
using ProtoBuf;
using System;

[ProtoContract]
public class BattleContinueRes : Protocol
{
	public BattleContinueRes() : base(ProtocolID.BattleContinue) {}
    [ProtoMember(1)]
   	public int ContinueItemCount { get; set; }

    [ProtoMember(2)]
   	public SByte FreeContinueCount { get; set; }

}
