/*
 * Protobuf response for UpdateFriendWeaponType, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// フレンドの艦の装備数の更新レスポンス
/// </summary>
[ProtoContract]
public class UpdateFriendWeaponTypeRes : Protocol
{
    public UpdateFriendWeaponTypeRes()
        : base(ProtocolID.UpdateFriendWeaponType)
    { }
}
