/*
 * Returns a BattleFriendDetailData list, one separate BattleFriendDetailData and an int
 * WeaponType; an empty list arrives as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class GetBattleFriendListRes : Protocol
{
	public GetBattleFriendListRes() : base(ProtocolID.GetBattleFriendList) {}
    [ProtoMember(1)]
   	public List<BattleFriendDetailData> TeamFourList { get; set; }

    [ProtoMember(2)]
   	public BattleFriendDetailData TeamFiveData { get; set; }

    [ProtoMember(3)]
   	public int WeaponType { get; set; }

}
