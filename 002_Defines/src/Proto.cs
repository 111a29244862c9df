/*
 * Holds one ProtoSerializer, created once and shared by every serialization call.
 */
using ProtoBuf.Meta;

public static class Proto
{
    static ProtoSerializer serializer;
    static Proto()
    {
        serializer = new ProtoSerializer();
    }
    
    public static ProtoSerializer Serializer
    {
        get { return serializer; }
    }
}
