/*
 * Empty response that shares the UseItemBattle protocol ID with its request.
 */
using ProtoBuf;

[ProtoContract]
public class UseItemBattleRes : Protocol
{
	public UseItemBattleRes() : base(ProtocolID.UseItemBattle) {}
}
