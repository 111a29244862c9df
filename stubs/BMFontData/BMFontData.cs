// Stand-in for BMFontData (a bitmap-font asset of an outside font plugin): a data holder of the font's
// glyphs, kernings and pages, with the glyph table by character.
using System.Collections.Generic;
using UnityEngine;

public class BMFontData : ScriptableObject
{
	public class CharInfo
	{
		public int id;
		public int width;
		public int height;
		public int yoffset;
		public Vector2 uv0;
	}

	public class KerningInfo
	{
		public int first;
		public int second;
		public int amount;
	}

	public class PageInfo
	{
		public Texture2D texture;
	}

	public int iLineHeight;
	public List<CharInfo> listCharInfos = new List<CharInfo>();
	public List<KerningInfo> listKernings = new List<KerningInfo>();
	public List<PageInfo> listPageInfos = new List<PageInfo>();
	private Dictionary<int, CharInfo> m_dicIdToCharInfo;

	public void RebuildIdToCharInfoTable()
	{
		m_dicIdToCharInfo = new Dictionary<int, CharInfo>();
		foreach (CharInfo info in listCharInfos)
			m_dicIdToCharInfo[info.id] = info;
	}

	/// <summary>The glyph of the character, or null where the font has none.</summary>
	public CharInfo GetCharInfo(char c)
	{
		if (m_dicIdToCharInfo == null)
			RebuildIdToCharInfoTable();
		CharInfo info;
		return m_dicIdToCharInfo.TryGetValue(c, out info) ? info : null;
	}
}
