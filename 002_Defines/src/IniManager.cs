/*
 * Keeps every section of the file in memory as nested dictionaries, which Init fills and Save
 * writes back whole after each change. Instance creates the single object on first use. The
 * constructor loads nothing, so reads see the file's values only after Init has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Settings kept across runs, in an INI file under Application.persistentDataPath. The typed
/// Get/Set read and write the section "SAV"; a missing or unreadable value gives the default.
/// Every Set and Delete writes the file at once. Init reads the file again, dropping what is held.
/// </summary>
public class IniManager
{
	private const string FILE_NAME		= "setting.ini";
	private const string SECTION_SAVE	= "SAV";

	private static IniManager _instance = null;
	/// <summary>
	/// The private constructor keeps this lazily created object the only instance.
	/// </summary>
	public static IniManager Instance
	{
		get
		{
			if (null == _instance)
				_instance = new IniManager();
			return _instance;
		}
	}

	// section → (key → value), in the order they were first written
	private Dictionary<string, Dictionary<string, string>> _dicSection = new Dictionary<string, Dictionary<string, string>>();

	private IniManager()
	{
	}

	public void Init()
	{
		_dicSection.Clear();

		string strPath = GetPath();
		if (false == File.Exists(strPath))
			return;

		// Key lines that come before any section header go into SAV.
		string strSection = SECTION_SAVE;
		foreach (string strLine in File.ReadAllLines(strPath, Encoding.UTF8))
		{
			string strTrim = strLine.Trim();
			// Lines that are blank, or start with ';' after trimming, are skipped.
			if (0 == strTrim.Length || ';' == strTrim[0])
				continue;

			// A trimmed line wrapped in brackets sets the section for the lines after it. For
			// example, [Audio] puts the following keys into section Audio.
			if ('[' == strTrim[0] && ']' == strTrim[strTrim.Length - 1])
			{
				strSection = strTrim.Substring(1, strTrim.Length - 2);
				continue;
			}

			// The split is at the first '=', so a value may itself contain '='. The key is trimmed
			// but the value is not: "vol = 5" stores key vol with value " 5", which GetInt still
			// reads as 5 because NumberStyles.Integer allows surrounding white space.
			int iOffset = strLine.IndexOf('=');
			if (iOffset < 0)
				continue;

			// When a key repeats within one section, the later line's value wins.
			GetSection(strSection)[strLine.Substring(0, iOffset).Trim()] = strLine.Substring(iOffset + 1);
		}
	}

	/// <summary>
	/// Works on any section, and rewrites the file only when the key was there to remove.
	/// </summary>
	public void DeleteSetting(string strSection, string strKey)
	{
		Dictionary<string, string> dic;
		if (_dicSection.TryGetValue(strSection, out dic) && dic.Remove(strKey))
			Save();
	}

	public string GetString(string strKey, string strDefault)
	{
		string strValue;
		if (TryGet(strKey, out strValue))
			return strValue;
		return strDefault;
	}

	public int GetInt(string strKey, int iDefault)
	{
		string strValue;
		int iValue;
		if (TryGet(strKey, out strValue) && int.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
			return iValue;
		return iDefault;
	}

	/// <summary>
	/// Text that is not a whole number in 0..255 gives iDefault. For example, "300" fails the byte
	/// parse.
	/// </summary>
	public int GetByte(string strKey, int iDefault)
	{
		string strValue;
		byte byValue;
		if (TryGet(strKey, out strValue) && byte.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out byValue))
			return byValue;
		return iDefault;
	}

	public float GetFloat(string strKey, float fDefault)
	{
		string strValue;
		float fValue;
		if (TryGet(strKey, out strValue) && float.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
			return fValue;
		return fDefault;
	}

	public bool GetBool(string strKey, bool bDefault)
	{
		string strValue;
		bool bValue;
		if (TryGet(strKey, out strValue) && bool.TryParse(strValue, out bValue))
			return bValue;
		return bDefault;
	}

	public void SetString(string strKey, string strValue)
	{
		Set(strKey, strValue);
	}

	public void SetInt(string strKey, int iValue)
	{
		Set(strKey, iValue.ToString(CultureInfo.InvariantCulture));
	}

	public void SetByte(string strKey, byte byValue)
	{
		Set(strKey, byValue.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The "R" format writes a float that parses back to the same value.
	/// </summary>
	public void SetFloat(string strKey, float fValue)
	{
		Set(strKey, fValue.ToString("R", CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// bool.ToString writes True or False, and bool.TryParse reads either back whatever its case.
	/// </summary>
	public void SetBool(string strKey, bool bValue)
	{
		Set(strKey, bValue.ToString());
	}

	/// <summary>
	/// Only section SAV is searched. Keys in other sections are never returned by the typed
	/// getters.
	/// </summary>
	private bool TryGet(string strKey, out string strValue)
	{
		Dictionary<string, string> dic;
		if (_dicSection.TryGetValue(SECTION_SAVE, out dic))
			return dic.TryGetValue(strKey, out strValue);
		strValue = null;
		return false;
	}

	private void Set(string strKey, string strValue)
	{
		GetSection(SECTION_SAVE)[strKey] = strValue;
		Save();
	}

	private Dictionary<string, string> GetSection(string strSection)
	{
		Dictionary<string, string> dic;
		if (false == _dicSection.TryGetValue(strSection, out dic))
		{
			dic = new Dictionary<string, string>();
			_dicSection.Add(strSection, dic);
		}
		return dic;
	}

	/// <summary>
	/// Comments, blank lines and the original layout that Init skipped are not written back. The
	/// output is one bracketed header per section, followed by its key=value lines.
	/// </summary>
	private void Save()
	{
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, Dictionary<string, string>> section in _dicSection)
		{
			sb.Append('[').Append(section.Key).Append(']').Append('\n');
			foreach (KeyValuePair<string, string> pair in section.Value)
				sb.Append(pair.Key).Append('=').Append(pair.Value).Append('\n');
		}

		string strPath = GetPath();
		// The folder is created first when it does not exist.
		Directory.CreateDirectory(Path.GetDirectoryName(strPath));
		// UTF8Encoding(false) writes the file without a byte order mark.
		File.WriteAllText(strPath, sb.ToString(), new UTF8Encoding(false));
	}

	private static string GetPath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}
}
