/*
 * Response with three Int16 ids, StoryId, EventId and DentanId, each within -32768 to 32767.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class GetGalleryListRes : Protocol
{
	public GetGalleryListRes() : base(ProtocolID.GetGalleryList) {}
    [ProtoMember(1)]
   	public Int16 StoryId { get; set; }

    [ProtoMember(2)]
   	public Int16 EventId { get; set; }

    [ProtoMember(3)]
   	public Int16 DentanId { get; set; }

}
