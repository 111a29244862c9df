/*
 * Writes a ProtocolID enum value to a protobuf stream as field 1 with varint encoding, accepting
 * only a fixed set of integer values. The field header is written first. After that, the value's
 * integer form is either written out or rejected through protobuf-net's enum exception path.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	private static void Write(ProtocolID value, ProtoWriter dest)
	{
		// For a valid value, the output is the field 1 Variant tag followed by the number. For
		// example, 1202 yields that tag, then WriteInt32(1202).
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		// The switch uses the enum's underlying int. Any integer cast into ProtocolID that is not
		// listed below, such as 1100 or a negative number, falls through to default.
		switch ((int)value)
		{
			case 0:
			case 101: case 102: case 103: case 104: case 105:
			case 201: case 202: case 203: case 204:
			case 301: case 302: case 303: case 304: case 305: case 306: case 307:
			case 401:
			case 501: case 502:
			case 602: case 603: case 604: case 605: case 606: case 607: case 608:
			case 702: case 703: case 704: case 705: case 706: case 707: case 708: case 709: case 710:
			case 711: case 712: case 713: case 714: case 715: case 716: case 717: case 718: case 719:
			case 802: case 803: case 804: case 805: case 806: case 807: case 808:
			case 901: case 902:
			case 1001: case 1003:
			case 1101: case 1103:
			case 1201: case 1202: case 1203: case 1204: case 1205: case 1206:
			case 1207: case 1208: case 1209: case 1210: case 1211:
			case 1303: case 1304: case 1305: case 1306: case 1307: case 1308:
			case 1400: case 1401: case 1402: case 1403: case 1404:
			case 1406: case 1407: case 1408: case 1409: case 1410: case 1411:
			case 1501: case 1502: case 1503: case 1504: case 1505: case 1506: case 1507:
			case 1601:
			case 1701:
			case 1801: case 1804:
			case 1901: case 1902:
			case 2001: case 2002: case 2003: case 2004: case 2005:
			case 2102: case 2103:
			case 2201:
			case 2301: case 2302: case 2303: case 2304: case 2305:
			case 2401: case 2402: case 2403: case 2404:
			case 2501: case 2502: case 2503: case 2504: case 2505: case 2506: case 2507:
			case 2601: case 2602:
			case 2701: case 2702: case 2703: case 2704: case 2705: case 2706: case 2707: case 2708:
			case 2801:
			case 3001: case 3002: case 3003: case 3004: case 3005: case 3006:
			case 3101:
			case 3301:
			case 3401: case 3402:
			case 3501:
			case 3601: case 3602:
			case 3801:
			case 3901:
			case 4001: case 4002: case 4003: case 4004: case 4005: case 4006:
			case 4007: case 4008: case 4009: case 4010: case 4011:
			case 4101: case 4102: case 4103: case 4104: case 4105: case 4106: case 4107:
			case 4111: case 4112:
			case 4301: case 4302: case 4303: case 4304: case 4305: case 4306: case 4307:
			case 4308: case 4309: case 4310: case 4311: case 4312: case 4313: case 4314:
			case 4315: case 4316: case 4317: case 4318: case 4319: case 4320:
				// Under the Variant wire type, WriteInt32 encodes the number as a varint. Zero is
				// accepted here because it is listed.
				ProtoWriter.WriteInt32((int)value, dest);
				break;
			default:
				// This is reached after the field header is already written, so a rejected value
				// leaves only that header in dest.
				ProtoWriter.ThrowEnumException(dest, value);
				break;
		}
	}
}
