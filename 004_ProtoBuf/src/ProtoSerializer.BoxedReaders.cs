/*
 * Adapts typed Read overloads to one object-in, object-out shape. Each method unboxes the incoming
 * value to its own type, or uses that type's default when the value is null, then passes it with
 * the ProtoReader to the matching Read overload and returns the result boxed as object. The
 * methods keep no state of their own, and the reader is handed through unchanged.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{

    #pragma warning disable 675
    /// <summary>
    /// The null check is needed because unboxing null to a value type throws. A null value
    /// therefore becomes default(PaymentType), the enum's zero value, before Read is called. A
    /// boxed value of any other type fails the unbox with an InvalidCastException.
    /// </summary>
    internal static object _425(object value, ProtoReader reader) { if ((value != null)) { return Read((PaymentType) value, reader); } return Read(default(PaymentType), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _470(object value, ProtoReader reader) { if ((value != null)) { return Read((AchievementState) value, reader); } return Read(default(AchievementState), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _471(object value, ProtoReader reader) { if ((value != null)) { return Read((ProtocolID) value, reader); } return Read(default(ProtocolID), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _472(object value, ProtoReader reader) { if ((value != null)) { return Read((DeviceOS) value, reader); } return Read(default(DeviceOS), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    /// <summary>
    /// Overload resolution on the cast type picks the Read overload for Market. Changing the cast
    /// type would route the value to a different Read.
    /// </summary>
    internal static object _473(object value, ProtoReader reader) { if ((value != null)) { return Read((Market) value, reader); } return Read(default(Market), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _474(object value, ProtoReader reader) { if ((value != null)) { return Read((Personality) value, reader); } return Read(default(Personality), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    /// <summary>
    /// KeyValuePair&lt;int, int&gt; is a struct, so the same unbox-or-default rule applies. With
    /// null input, Read receives a pair whose key and value are both 0.
    /// </summary>
    internal static object _475(object value, ProtoReader reader) { if ((value != null)) { return Read((System.Collections.Generic.KeyValuePair<int, int>) value, reader); } return Read(default(System.Collections.Generic.KeyValuePair<int, int>), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _476(object value, ProtoReader reader) { if ((value != null)) { return Read((MissionFailType) value, reader); } return Read(default(MissionFailType), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    /// <summary>
    /// Here the default pair has key 0 and a null List&lt;MissionData&gt;. The Read overload is
    /// handed that null list as is.
    /// </summary>
    internal static object _477(object value, ProtoReader reader) { if ((value != null)) { return Read((System.Collections.Generic.KeyValuePair<sbyte, System.Collections.Generic.List<MissionData>>) value, reader); } return Read(default(System.Collections.Generic.KeyValuePair<sbyte, System.Collections.Generic.List<MissionData>>), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _478(object value, ProtoReader reader) { if ((value != null)) { return Read((LiveNoticeType) value, reader); } return Read(default(LiveNoticeType), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _479(object value, ProtoReader reader) { if ((value != null)) { return Read((E_TutorialType) value, reader); } return Read(default(E_TutorialType), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _480(object value, ProtoReader reader) { if ((value != null)) { return Read((UnitType) value, reader); } return Read(default(UnitType), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    internal static object _481(object value, ProtoReader reader) { if ((value != null)) { return Read((ItemSlotState) value, reader); } return Read(default(ItemSlotState), reader); }
    #pragma warning restore 675

    #pragma warning disable 675
    /// <summary>
    /// The method follows the same pattern for QuestState: a null value becomes
    /// default(QuestState), and Read's result is boxed on return.
    /// </summary>
    internal static object _482(object value, ProtoReader reader) { if ((value != null)) { return Read((QuestState) value, reader); } return Read(default(QuestState), reader); }
    #pragma warning restore 675

}
