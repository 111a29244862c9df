using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The lines the tutorial's guide speaks, by group: the patched text table
/// "TutorialText_<lang>" (rows of int group, string text; the rows of a group in the order they
/// are shown). Read by TextManager.InitAfterPatch, while the patched texts are still loaded.
/// </summary>
public class TutorialTextManager
{
	private static Dictionary<int, string[]> _dicGroup = null;
	private static string _strLanguage = null;

	/// <summary>
	/// Null when the group has no line.
	/// </summary>
	public static string[] GetGroup(int iGroup)
	{
		if (null == _dicGroup || _strLanguage != App.language.GetLowerText())
			Load();

		string[] astrText;
		if (_dicGroup.TryGetValue(iGroup, out astrText))
			return astrText;
		return null;
	}

	public static void Load()
	{
		_strLanguage = App.language.GetLowerText();
		_dicGroup = new Dictionary<int, string[]>();

		string strFN = "TutorialText_" + _strLanguage;
		if (null == SharedData.dicDatasText || !SharedData.dicDatasText.ContainsKey(strFN))
			return;

		Dictionary<int, List<string>> dicLine = new Dictionary<int, List<string>>();
		CIn kIn = new CIn(SharedData.dicDatasText[strFN]);
		int iDataCount = kIn.ReadInt();
		int iColCount = kIn.ReadInt();
		kIn.ReadBytes(2 * iColCount);

		for (int i = 0; i < iDataCount; ++i)
		{
			int iGroup = kIn.ReadInt();
			string strText = kIn.ReadString();

			List<string> list;
			if (false == dicLine.TryGetValue(iGroup, out list))
			{
				list = new List<string>();
				dicLine.Add(iGroup, list);
			}
			list.Add(strText);
		}

		foreach (KeyValuePair<int, List<string>> pair in dicLine)
			_dicGroup.Add(pair.Key, pair.Value.ToArray());
	}
}
