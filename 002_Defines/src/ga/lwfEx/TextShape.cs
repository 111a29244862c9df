/*
 * Lays out LWF system-font text on a Unity TextMesh and works out a horizontal offset for its
 * alignment. setText picks the string, which may be swapped by string id for non-Japanese
 * languages, and fills in the player name. It copies rich-text tags through unchanged and measures
 * every other character by rendering it alone. It then sets the whole text and compares its
 * rendered width with the box width. offsetX exposes the result, divided by the config's ratioW.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LWF;
using LWF.UnityRenderer;

namespace ga.lwfEx
{
	public class TextShape
	{
		private float m_OffsetX;

		private TextMesh m_TextMesh;
		private Renderer m_Renderer;
		private Dictionary<char, float> m_CharWidthList;
		private LWFConfig m_LwfConfig;
		private ISystemFontRenderer.Parameter m_FontParam;

		#region テキスト差し替え用
		private int _iStringId;
		public string _strText;
		#endregion

		public TextShape(
			TextMesh i_TextMesh, 
			ISystemFontRenderer.Parameter i_FontParam, 
			int iStringId
		)
		{
			m_TextMesh = i_TextMesh;
			m_Renderer = i_TextMesh.GetComponent<Renderer>();
			m_CharWidthList = new Dictionary<char, float>();
			m_LwfConfig = ga.util.SingletonMono<LWFConfig>.instance;
			m_FontParam = i_FontParam;
			_iStringId = iStringId;
		}

		public float offsetX { get { return m_OffsetX; } }

		public void SetColor(float r, float g, float b, float a)
		{
			var color = m_TextMesh.color;
			color.r = r;
			color.g = g;
			color.b = b;
			color.a = a;
			m_TextMesh.color = color;
		}

		private static readonly string[] ESCAPE_STRINGS = new string[] {
			"<b>", "</b>", "<i>", "</i>", "<size", "</size>", "<color", "</color>", "<material", "</material>",
			"<quad",
		};
		
		public void setText(string strText, float fWidth)
		{
			#region テキスト差し替え用

			_strText = strText;
			// Outside Japanese, an entry under the string id replaces the passed text, while
			// _strText keeps the passed one.
			if (App.language.Get() != Language.E_LANGUAGE.JPN && TextManager.dicDrama.ContainsKey(_iStringId))
			{
				TextManager.Data item = TextManager.dicDrama[_iStringId];

				{
					strText = item.strText;
				}
			}

			#endregion
            strText = strText.Replace("<name>", SharedData.stPlayer.strName);
			var text = new StringBuilder();
            // テキスト送り演出中の場合はフルテキストを事前に計算に使うので混乱を避けるためにここで改行コード処理などはしない
            char[] ac = strText.ToCharArray();
			float width = 0;
			for (int i = 0; i < ac.Length; i++) {
				char c = ac[i];
				if (c == '<') {
					int n = 0;
					string esc = string.Empty;
					bool isEscEnd = false;
					// Collects from '<' up to and including '>' on the same line; a newline or the
					// end of the text leaves the tag unterminated, so '<' is measured as a plain
					// character.
					for (; i+n < ac.Length; n++) {
						esc += ac[i+n];
						if (ac[i+n] == '>') { isEscEnd = true; break; }
						if (ac[i+n] == '\n') { break; }
					}
					if (isEscEnd) {
						isEscEnd = false;
						for (int j = 0; j < ESCAPE_STRINGS.Length; j++) {
							// A tag counts only if it starts with a listed prefix, so "<size=20>"
							// matches "<size" while "<x>" is measured character by character.
							if (esc.IndexOf(ESCAPE_STRINGS[j]) != 0) { continue; }
							isEscEnd = true;
							break;
						}
						if (isEscEnd) {
							text.Append(esc);
							i += n;
							continue;
						}
					}
				}

				float charWidth;
				// A zero width is not taken from the cache, so such characters are measured again
				// on every call.
				if (m_CharWidthList.ContainsKey(c) && m_CharWidthList[c] > 0) {
					charWidth = m_CharWidthList[c];
				} else {
					// Measuring overwrites the mesh text, which is why the full text is only
					// assigned after the loop.
					m_TextMesh.text = c.ToString();
					charWidth = m_Renderer.bounds.size.x;
					m_CharWidthList[c] = charWidth;
				}
				width += charWidth;

				text.Append(c);
            }
            m_TextMesh.text = text.ToString();
            // Example: a 100-wide box with 60-wide text gives dif 40, so RIGHT yields 40/ratioW
            // and CENTER 20/ratioW; any other alignment gives 0.
            float dif = fWidth - (m_Renderer.bounds.max.x - m_Renderer.bounds.min.x);
			if (m_FontParam.mAlign == ISystemFontRenderer.Align.RIGHT) {
				m_OffsetX = dif / m_LwfConfig.ratioW;
			} else if (m_FontParam.mAlign == ISystemFontRenderer.Align.CENTER) {
				m_OffsetX = (dif * 0.5f) / m_LwfConfig.ratioW;
			} else {
				m_OffsetX = 0;
			}
		}
	}
}
