/*
 * Response that holds an InventoryData list; an empty list deserializes as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class GetInventoryListRes : Protocol
{
	public GetInventoryListRes() : base(ProtocolID.GetInventoryList) {}
    [ProtoMember(1)]
   	public List<InventoryData> GetInventoryList { get; set; }

}
