/*
 * Carries notices as protobuf-net messages. GlobalNoticeData holds a serial number, text and an
 * update time. NoticeData adds a link, a type byte, an importance number, a message id, two
 * parameters, a flag and a view type. Each property's ProtoMember tag identifies it on the wire,
 * so a tag can't change unless the peer changes too, while a property name can. Neither class has
 * a base class or a ProtocolID.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"GlobalNoticeData")]
public class GlobalNoticeData
{

    /// <summary>
    /// This is a long, while NoticeData.NoticeSn at the same tag 1 is an int; a serial above
    /// 2,147,483,647 fits only this one.
    /// </summary>
    private long _NoticeSn;
    [ProtoMember(1, Name=@"NoticeSn", DataFormat = DataFormat.TwosComplement)]
    public long NoticeSn
    {
        get { return _NoticeSn; }
        set { _NoticeSn = value; }
    }

    private string _Contents;
    [ProtoMember(2, Name=@"Contents", DataFormat = DataFormat.Default)]
    public string Contents
    {
        get { return _Contents; }
        set { _Contents = value; }
    }

    /// <summary>
    /// If the peer sends no update time, this keeps DateTime's default value rather than null.
    /// </summary>
    private DateTime _UpdateDate;
    [ProtoMember(3, Name=@"UpdateDate", DataFormat = DataFormat.Default)]
    public DateTime UpdateDate
    {
        get { return _UpdateDate; }
        set { _UpdateDate = value; }
    }
}

[ProtoContract(Name=@"NoticeData")]
public class NoticeData
{

    private int _NoticeSn;
    [ProtoMember(1, Name=@"NoticeSn", DataFormat = DataFormat.TwosComplement)]
    public int NoticeSn
    {
        get { return _NoticeSn; }
        set { _NoticeSn = value; }
    }

    private string _Contents;
    [ProtoMember(2, Name=@"Contents", DataFormat = DataFormat.Default)]
    public string Contents
    {
        get { return _Contents; }
        set { _Contents = value; }
    }
  
    /// <summary>
    /// Null when the peer sends none, as with the other strings here.
    /// </summary>
    private string _URLstr;
    [ProtoMember(3, Name=@"URLstr", DataFormat = DataFormat.Default)]
    public string URLstr
    {
        get { return _URLstr; }
        set { _URLstr = value; }
    }
  
    /// <summary>
    /// Stored as a plain byte rather than an enum, so any value from 0 to 255 reads back unchanged.
    /// </summary>
    private byte _NoticeType;
    [ProtoMember(4, Name=@"NoticeType", DataFormat = DataFormat.TwosComplement)]
    public byte NoticeType
    {
        get { return _NoticeType; }
        set { _NoticeType = value; }
    }
  
    private int _Importance;
    [ProtoMember(5, Name=@"Importance", DataFormat = DataFormat.TwosComplement)]
    public int Importance
    {
        get { return _Importance; }
        set { _Importance = value; }
    }
  
    private DateTime _UpdateDate;
    [ProtoMember(6, Name=@"UpdateDate", DataFormat = DataFormat.Default)]
    public DateTime UpdateDate
    {
        get { return _UpdateDate; }
        set { _UpdateDate = value; }
    }
  
    /// <summary>
    /// messageId, param2 and param3 are plain ints with no meaning set here; a zero is not written,
    /// so a zero and a missing field read back the same.
    /// </summary>
    private int _messageId;
    [ProtoMember(7, Name=@"messageId", DataFormat = DataFormat.TwosComplement)]
    public int messageId
    {
        get { return _messageId; }
        set { _messageId = value; }
    }
  
    private int _param2;
    [ProtoMember(8, Name=@"param2", DataFormat = DataFormat.TwosComplement)]
    public int param2
    {
        get { return _param2; }
        set { _param2 = value; }
    }
  
    private int _param3;
    [ProtoMember(9, Name=@"param3", DataFormat = DataFormat.TwosComplement)]
    public int param3
    {
        get { return _param3; }
        set { _param3 = value; }
    }
  
    /// <summary>
    /// False when the field is missing, so a sender's false and no field at all look alike.
    /// </summary>
    private bool _NewParam;
    [ProtoMember(10, Name=@"NewParam", DataFormat = DataFormat.Default)]
    public bool NewParam
    {
        get { return _NewParam; }
        set { _NewParam = value; }
    }
  
    private string _ViewType;
    [ProtoMember(11, Name=@"ViewType", DataFormat = DataFormat.Default)]
    public string ViewType
    {
        get { return _ViewType; }
        set { _ViewType = value; }
    }
}
