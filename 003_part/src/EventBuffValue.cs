/*
 * Holds an int Target followed by fourteen short stat modifiers on tags 2 through 15.
 */
using ProtoBuf;

[ProtoContract]
public class EventBuffValue
{
    [ProtoMember(1)]
    public int Target { get; set; }

    /// <summary>
    /// Each modifier is a short, so it must stay within -32768 to 32767.
    /// </summary>
    [ProtoMember(2)]
    public short Damage { get; set; }

    [ProtoMember(3)]
    public short DamageReduction { get; set; }

    [ProtoMember(4)]
    public short Attack { get; set; }

    /// <summary>
    /// Only tag numbers go on the wire, so renaming a member leaves the data unchanged, but callers
    /// depend on these exact names.
    /// </summary>
    [ProtoMember(5)]
    public short Crtitical { get; set; }

    [ProtoMember(6)]
    public short Charge { get; set; }

    [ProtoMember(7)]
    public short Accuracy { get; set; }

    [ProtoMember(8)]
    public short WeaponRange { get; set; }

    [ProtoMember(9)]
    public short Health { get; set; }

    [ProtoMember(10)]
    public short Visibillity { get; set; }

    [ProtoMember(11)]
    public short Acceieration { get; set; }

    [ProtoMember(12)]
    public short HitstopReduction { get; set; }

    [ProtoMember(13)]
    public short Speed { get; set; }

    [ProtoMember(14)]
    public short Rotation { get; set; }

    [ProtoMember(15)]
    public short Reliability { get; set; }

}
