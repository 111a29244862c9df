/*
 * One banner entry: an int id, two URL strings and a NewState flag, each serialized by tag.
 */
using ProtoBuf;

[ProtoContract]
public class BannerData
{
    [ProtoMember(1)]
    public int BannerId { get; set; }

    [ProtoMember(2)]
    public string BannerUrl { get; set; }

    [ProtoMember(3)]
    public string ImageUrl { get; set; }

    [ProtoMember(4)]
    public bool NewState { get; set; }

}
