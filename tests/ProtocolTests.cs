/*
 * Checks the protobuf wire format of the Protocol messages. Each concrete message type found by
 * reflection is filled with non-default values and wrapped in ProtocolReq or ProtocolRes according
 * to its name's suffix. It is then serialized with ProtoSerializer, read back and compared member
 * by member. Fill and Sample build the values, ProtoMembers picks the [ProtoMember] members both
 * use, and Compare walks the two object graphs and returns the first difference as a path. Two
 * more tests check that unknown fields in a response are skipped and that a subclass of a message
 * is refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using Xunit;

public class ProtocolTests
{
    /// <summary>
    /// One serializer is used by every test; ToBytes and FromBytes wrap it around a MemoryStream.
    /// </summary>
    static readonly ProtoSerializer serializer = new ProtoSerializer();

    static byte[] ToBytes(object value)
    {
        using (var ms = new MemoryStream())
        {
            serializer.Serialize(ms, value);
            return ms.ToArray();
        }
    }

    static T FromBytes<T>(byte[] bytes)
    {
        using (var ms = new MemoryStream(bytes))
        {
            return (T)serializer.Deserialize(ms, null, typeof(T));
        }
    }

    [Fact]
    public void EveryMessageRoundTripsInItsRequestOrResponse()
    {
        // PatchListReq/Res derive from Protocol but the serializer keys them as records of their own (422, 423).
        Type[] messages = typeof(Protocol).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Protocol)) && !t.IsAbstract && t != typeof(PatchListReq) && t != typeof(PatchListRes))
            .OrderBy(t => t.Name).ToArray();
        // This is a lower bound, not an exact count: new messages still pass, while a reflection
        // filter that finds too few types fails and reports how many it found.
        Assert.True(messages.Length >= 340, "found " + messages.Length);
        Assert.Contains(typeof(LegionScoutReq), messages);
        Assert.Contains(typeof(LegionJoinListRes), messages);

        // Failures are collected rather than thrown, so one run reports every broken message type
        // at once.
        var failures = new List<string>();
        foreach (Type type in messages)
        {
            try
            {
                var message = (Protocol)Activator.CreateInstance(type);
                Fill(message, 0);
                Protocol back;
                // Names ending in Req travel inside ProtocolReq; every other message travels
                // inside ProtocolRes.
                if (type.Name.EndsWith("Req"))
                {
                    // The wrapper's own Suid and Ticks must survive as well; 12345 is the first
                    // constructor argument.
                    var req = new ProtocolReq(12345L, message);
                    ProtocolReq read = FromBytes<ProtocolReq>(ToBytes(req));
                    Assert.Equal(req.Suid, read.Suid);
                    Assert.Equal(req.Ticks, read.Ticks);
                    back = read.Protocol;
                }
                else
                {
                    // -5 differs from the default Result, so a field that was dropped on the way
                    // would show.
                    var res = new ProtocolRes { Result = -5, Protocol = message };
                    ProtocolRes read = FromBytes<ProtocolRes>(ToBytes(res));
                    Assert.Equal(-5, read.Result);
                    back = read.Protocol;
                }
                // The type check shows that the concrete subtype was kept on the wire, not only
                // the base Protocol.
                Assert.Equal(type, back.GetType());
                Assert.Equal(message.ProtocolID, back.ProtocolID);
                string diff = Compare(message, back, type.Name);
                if (diff != null) failures.Add(diff);
            }
            catch (Exception e)
            {
                failures.Add(type.Name + ": " + e.GetType().Name + " " + e.Message);
            }
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    [Fact]
    public void ResponseWithFieldsTheClientDoesNotKnowStillReads()
    {
        // ProtocolRes { 2: HandShakeRes (tag 1012) { 1: VersionOK, 15: unknown varint }, id 101 },
        // then an unknown field 3 of ProtocolRes.
        byte[] bytes = { 0x12, 0x09, 0xA2, 0x3F, 0x04, 0x08, 0x01, 0x78, 0x05, 0x08, 0x65, 0x1A, 0x02, 0x61, 0x62 };
        // The read succeeds only if both unknown fields are skipped: field 15 inside the message
        // and field 3 of the wrapper.
        ProtocolRes res = FromBytes<ProtocolRes>(bytes);
        var handShake = Assert.IsType<HandShakeRes>(res.Protocol);
        Assert.True(handShake.VersionOK);
        Assert.Equal(ProtocolID.HandShake, handShake.ProtocolID);
    }

    class DerivedHandShakeReq : HandShakeReq { }

    [Fact]
    public void DerivedTypeWhereTheExactTypeIsRequiredIsRefused()
    {
        var req = new ProtocolReq(1L, new DerivedHandShakeReq());
        // Serializing a subtype of HandShakeReq is expected to throw InvalidOperationException
        // instead of writing it as the base message.
        Assert.Throws<InvalidOperationException>(() => ToBytes(req));
    }

    // Sets every [ProtoMember] to a value other than its default.
    static void Fill(object obj, int depth)
    {
        // n numbers the members from 1 in the order ProtoMembers returns them, so members get
        // different samples; for example, the third one, if it is an int, gets 100003.
        int n = 1;
        foreach (MemberInfo member in ProtoMembers(obj.GetType()))
        {
            // ProtocolID is left alone; the round trip compares it separately.
            if (member.Name == "ProtocolID") continue;
            Type type = member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;
            object value = Sample(type, depth, n++);
            // A null sample leaves the member at its default, as happens for an enum with no value
            // above zero or a class nested too deep.
            if (value == null) continue;
            if (member is PropertyInfo prop) prop.SetValue(obj, value);
            else ((FieldInfo)member).SetValue(obj, value);
        }
    }

    static IEnumerable<MemberInfo> ProtoMembers(Type type)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        // Only readable, writable, non-indexed public properties and non-readonly public fields
        // that carry [ProtoMember] are used.
        return type.GetProperties(flags).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).Cast<MemberInfo>()
            .Concat(type.GetFields(flags).Where(f => !f.IsInitOnly))
            .Where(m => m.IsDefined(typeof(ProtoMemberAttribute), true));
    }

    static object Sample(Type type, int depth, int n)
    {
        // Each value is offset from its type's default by n. For example, n = 2 gives byte 3,
        // short 302 and int 100002. The long base of 2^40 needs more than 32 bits, so a long cut
        // to 32 bits would not read back equal.
        if (type == typeof(bool)) return true;
        if (type == typeof(byte)) return (byte)(n + 1);
        if (type == typeof(sbyte)) return (sbyte)(n + 1);
        if (type == typeof(short)) return (short)(300 + n);
        if (type == typeof(ushort)) return (ushort)(300 + n);
        if (type == typeof(int)) return 100000 + n;
        if (type == typeof(uint)) return (uint)(100000 + n);
        if (type == typeof(long)) return (1L << 40) + n;
        if (type == typeof(ulong)) return (1UL << 40) + (ulong)n;
        if (type == typeof(float)) return 1.5f + n;
        if (type == typeof(double)) return 2.5 + n;
        if (type == typeof(string)) return "s" + n;
        if (type == typeof(DateTime)) return new DateTime(2020, 1, 2, 3, 4, 5 + n, DateTimeKind.Utc);
        if (type == typeof(byte[])) return new byte[] { 1, 2, (byte)n };
        if (type.IsEnum)
        {
            // The smallest named value above zero.
            foreach (object v in Enum.GetValues(type))
                if (Convert.ToInt64(v) > 0) return v;
            return null;
        }
        if (type.IsArray)
        {
            // An array gets one element, sampled one level deeper; if that element has no sample,
            // the array stays null too.
            object item = Sample(type.GetElementType(), depth + 1, n);
            if (item == null) return null;
            Array array = Array.CreateInstance(type.GetElementType(), 1);
            array.SetValue(item, 0);
            return array;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            // An empty list goes on the wire as nothing and reads back as null, so none is made.
            object item = Sample(type.GetGenericArguments()[0], depth + 1, n);
            if (item == null) return null;
            var list = (IList)Activator.CreateInstance(type);
            list.Add(item);
            return list;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            // A dictionary gets one entry, and its key and value are both sampled with the same n.
            var dict = (IDictionary)Activator.CreateInstance(type);
            Type[] args = type.GetGenericArguments();
            dict.Add(Sample(args[0], depth + 1, n), Sample(args[1], depth + 1, n));
            return dict;
        }
        // Nested classes are filled down to depth 4, which stops a type that contains itself from
        // recursing without end; deeper members stay null.
        if (type.IsClass && depth < 4)
        {
            object obj = Activator.CreateInstance(type);
            Fill(obj, depth + 1);
            return obj;
        }
        return null;
    }

    // Returns where the two differ, or null.
    static string Compare(object a, object b, string path)
    {
        // Null on both sides matches; null on only one side reports the other side's value.
        if (a == null || b == null) return a == b ? null : path + ": " + (a ?? "null") + " vs " + (b ?? "null");
        Type type = a.GetType();
        if (type != b.GetType()) return path + ": type " + type.Name + " vs " + b.GetType().Name;
        // DateTime is neither primitive nor enumerable. Without this case it would fall through to
        // the member walk, which finds no [ProtoMember] on it and would pass any two times.
        if (type == typeof(DateTime)) return ((DateTime)a).Ticks == ((DateTime)b).Ticks ? null : path + ": " + a + " vs " + b;
        if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            return a.Equals(b) ? null : path + ": " + a + " vs " + b;
        // Dictionaries are checked before IEnumerable because their entries need not come back in
        // the same order; each key is looked up instead.
        if (a is IDictionary da)
        {
            var db = (IDictionary)b;
            if (da.Count != db.Count) return path + ": count " + da.Count + " vs " + db.Count;
            foreach (DictionaryEntry e in da)
            {
                if (!db.Contains(e.Key)) return path + ": key " + e.Key + " missing";
                string d = Compare(e.Value, db[e.Key], path + "[" + e.Key + "]");
                if (d != null) return d;
            }
            return null;
        }
        if (a is IEnumerable ea)
        {
            // Lists and arrays compare element by element in order and stop at the first
            // difference.
            object[] xa = ea.Cast<object>().ToArray(), xb = ((IEnumerable)b).Cast<object>().ToArray();
            if (xa.Length != xb.Length) return path + ": count " + xa.Length + " vs " + xb.Length;
            for (int i = 0; i < xa.Length; i++)
            {
                string d = Compare(xa[i], xb[i], path + "[" + i + "]");
                if (d != null) return d;
            }
            return null;
        }
        // Any other object is walked through the same members that Fill set, so a member without
        // [ProtoMember] is never compared.
        foreach (MemberInfo member in ProtoMembers(type))
        {
            object va = member is PropertyInfo p ? p.GetValue(a) : ((FieldInfo)member).GetValue(a);
            object vb = member is PropertyInfo q ? q.GetValue(b) : ((FieldInfo)member).GetValue(b);
            string d = Compare(va, vb, path + "." + member.Name);
            if (d != null) return d;
        }
        return null;
    }
}
