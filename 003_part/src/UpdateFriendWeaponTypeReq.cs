/*
 * Protobuf request for UpdateFriendWeaponType that carries one integer as member 1.
 */
using ProtoBuf;

/// <summary>
/// フレンドの艦の装備数の更新リクエスト
/// </summary>
[ProtoContract]
public class UpdateFriendWeaponTypeReq : Protocol
{
    /// <summary>
    /// Passes ProtocolID.UpdateFriendWeaponType to the base constructor.
    /// </summary>
    public UpdateFriendWeaponTypeReq()
        : base(ProtocolID.UpdateFriendWeaponType)
    { }

    /// <summary>
    /// 副官に装備したフレンドの艦艇の装備数
    /// </summary>
    [ProtoMember(1)]
    public int FriendWeaponType { get; set; }
}
