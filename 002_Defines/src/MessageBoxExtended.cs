using System.Text;

/// <summary>
/// Mail texts come from the server JSON-escaped (\n, \", \uXXXX …); this turns them into plain
/// text. An escape it doesn't know is kept as written.
/// </summary>
public class MessageBoxExtended
{
	public static string processDecodeJson(string strJson)
	{
		if (string.IsNullOrEmpty(strJson) || strJson.IndexOf('\\') < 0)
			return strJson;

		StringBuilder sb = new StringBuilder(strJson.Length);
		for (int i = 0; i < strJson.Length; ++i)
		{
			char c = strJson[i];
			if ('\\' != c || i + 1 >= strJson.Length)
			{
				sb.Append(c);
				continue;
			}

			char cNext = strJson[i + 1];
			switch (cNext)
			{
			case '"':	sb.Append('"'); ++i; break;
			case '\\':	sb.Append('\\'); ++i; break;
			case '/':	sb.Append('/'); ++i; break;
			case 'b':	sb.Append('\b'); ++i; break;
			case 'f':	sb.Append('\f'); ++i; break;
			case 'n':	sb.Append('\n'); ++i; break;
			case 'r':	sb.Append('\r'); ++i; break;
			case 't':	sb.Append('\t'); ++i; break;
			case 'u':
				int iCode;
				if (i + 5 < strJson.Length && int.TryParse(strJson.Substring(i + 2, 4), System.Globalization.NumberStyles.HexNumber, null, out iCode))
				{
					sb.Append((char)iCode);
					i += 5;
				}
				else
				{
					sb.Append(c);
				}
				break;
			default:
				sb.Append(c);
				break;
			}
		}
		return sb.ToString();
	}
}
