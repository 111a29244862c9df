/*
 * Protobuf contract for one library entry, holding a byte category and a library ID.
 */
using ProtoBuf;

[ProtoContract]
public class LibraryData
{
    [ProtoMember(2)]
    public byte Category { get; set; }              //カテゴリ

    [ProtoMember(3)]
    public int LibraryId { get; set; }              //図鑑ID
}
