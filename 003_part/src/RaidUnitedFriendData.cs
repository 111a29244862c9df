/*
 * Two protobuf-net shapes for a raid friend. RaidUnitedFriendData holds identity, level, title,
 * commander and last login. RaidUnitedFriendListData holds much the same plus contribution points,
 * total damage and a rank. The same facts sit at different tags in the two classes, Name at 3
 * against 2 and Level at 4 against 3, so bytes written from one can't be read correctly as the
 * other. Neither class has a Protocol base or an ID.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"RaidUnitedFriendData")]
public class RaidUnitedFriendData
{

    /// <summary>
    /// Tags here start at 2 and no member takes tag 1, so a field 1 from the peer is skipped as
    /// unknown.
    /// </summary>
    private long _Suid;
    [ProtoMember(2, Name=@"Suid", DataFormat = DataFormat.TwosComplement)]
    public long Suid
    {
        get { return _Suid; }
        set { _Suid = value; }
    }

    private string _Name;
    [ProtoMember(3, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
  
    private int _Level;
    [ProtoMember(4, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }
  
    private int _TitleId;
    [ProtoMember(5, Name=@"TitleId", DataFormat = DataFormat.TwosComplement)]
    public int TitleId
    {
        get { return _TitleId; }
        set { _TitleId = value; }
    }
  
    /// <summary>
    /// CommanderId here is CommanderUnitId in the list class, at tag 6 against 5.
    /// </summary>
    private int _CommanderId;
    [ProtoMember(6, Name=@"CommanderId", DataFormat = DataFormat.TwosComplement)]
    public int CommanderId
    {
        get { return _CommanderId; }
        set { _CommanderId = value; }
    }
  
    /// <summary>
    /// A short in both classes, so it holds -32,768 to 32,767.
    /// </summary>
    private short _CommanderImageId;
    [ProtoMember(7, Name=@"CommanderImageId", DataFormat = DataFormat.TwosComplement)]
    public short CommanderImageId
    {
        get { return _CommanderImageId; }
        set { _CommanderImageId = value; }
    }
  
    /// <summary>
    /// Keeps DateTime's default value when the peer sends no login time; the list class has no such
    /// field.
    /// </summary>
    private DateTime _LastLoginDate;
    [ProtoMember(8, Name=@"LastLoginDate", DataFormat = DataFormat.Default)]
    public DateTime LastLoginDate
    {
        get { return _LastLoginDate; }
        set { _LastLoginDate = value; }
    }
}

[ProtoContract(Name=@"RaidUnitedFriendListData")]
public class RaidUnitedFriendListData
{

    /// <summary>
    /// Called FriendSuid here and Suid, at tag 2, in the other class; both are longs.
    /// </summary>
    private long _FriendSuid;
    [ProtoMember(1, Name=@"FriendSuid", DataFormat = DataFormat.TwosComplement)]
    public long FriendSuid
    {
        get { return _FriendSuid; }
        set { _FriendSuid = value; }
    }

    private string _Name;
    [ProtoMember(2, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
  
    private int _Level;
    [ProtoMember(3, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }
  
    private int _TitleId;
    [ProtoMember(4, Name=@"TitleId", DataFormat = DataFormat.TwosComplement)]
    public int TitleId
    {
        get { return _TitleId; }
        set { _TitleId = value; }
    }
  
    private int _CommanderUnitId;
    [ProtoMember(5, Name=@"CommanderUnitId", DataFormat = DataFormat.TwosComplement)]
    public int CommanderUnitId
    {
        get { return _CommanderUnitId; }
        set { _CommanderUnitId = value; }
    }
  
    private short _CommanderImageId;
    [ProtoMember(6, Name=@"CommanderImageId", DataFormat = DataFormat.TwosComplement)]
    public short CommanderImageId
    {
        get { return _CommanderImageId; }
        set { _CommanderImageId = value; }
    }
  
    /// <summary>
    /// ContributionPoint and TotalDamage are ints, so neither can hold a total above 2,147,483,647.
    /// </summary>
    private int _ContributionPoint;
    [ProtoMember(7, Name=@"ContributionPoint", DataFormat = DataFormat.TwosComplement)]
    public int ContributionPoint
    {
        get { return _ContributionPoint; }
        set { _ContributionPoint = value; }
    }
  
    private int _TotalDamage;
    [ProtoMember(8, Name=@"TotalDamage", DataFormat = DataFormat.TwosComplement)]
    public int TotalDamage
    {
        get { return _TotalDamage; }
        set { _TotalDamage = value; }
    }
  
    /// <summary>
    /// One byte, so ranks go from 0 to 255; a missing rank reads back as 0.
    /// </summary>
    private byte _Rank;
    [ProtoMember(9, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public byte Rank
    {
        get { return _Rank; }
        set { _Rank = value; }
    }
}
