/*
 * Gives the draw-mesh LWF renderer factory text renderers that can be restyled by name after they
 * are built. ConstructText builds a TextRendererEx for each text object and records it in
 * m_TextRenderer, keeping at most one entry per name by replacing an older one. SetTextColor and
 * SetFontSize find the entry through GetTextRenderer and pass the change on, doing nothing when no
 * name matches.
 */
using System.Collections.Generic;
using UnityEngine;
using LWF;
using LWF.UnityRenderer;
using ga.lwfEx;

namespace ga.lwfEx
{

	// ============================================================
	/// <summary>
	/// 演出用レンダラーファクトリー
	/// </summary>
	public class DrawMeshRendererFactoryEx : LWF.DrawMeshRenderer.Factory
	{
		// テキストレンダラー
		private List<TextRendererEx> m_TextRenderer = new List<TextRendererEx>();

		public DrawMeshRendererFactoryEx(Data i_Data, GameObject i_Obj, float i_ZOff = 0, float i_ZR = 1, int i_RQOff = 0, Camera i_Camera = null, string i_TexturePrfx = "", string i_FontPrfx = "",
		                             System.Func<string, Texture2D> i_TextureLoader = null, System.Action<Texture2D> i_TextureUnloader = null)
			: base(i_Data, i_Obj, i_ZOff, i_ZR, i_RQOff, i_Camera, i_TexturePrfx, i_FontPrfx, i_TextureLoader, i_TextureUnloader)
		{

		}

		/// <summary>
		/// テキストレンダラー取得
		/// </summary>
		/// <param name="i_Lwf"></param>
		/// <param name="i_ObjectId"></param>
		/// <param name="i_Text"></param>
		/// <returns></returns>
		public override LWF.TextRenderer ConstructText(LWF.LWF i_Lwf, int i_ObjectId, LWF.Text i_Text)
		{
			// テキストレンダー生成
			TextRendererEx result = new TextRendererEx(i_Lwf, i_ObjectId, i_Text);

			// 同名のレンダラーは新しいものに置き換え、なければリストに追加
			int lIndex = m_TextRenderer.FindIndex(r => r.Name == result.Name);
			// A renderer built again under an existing name takes over that slot, so the older one
			// can no longer be reached by the setters here.
			if (lIndex >= 0)
			{
				m_TextRenderer[lIndex] = result;
			}
			else if (!m_TextRenderer.Contains(result))
			{
				m_TextRenderer.Add(result);
			}
			// The new renderer is returned to LWF whether it replaced an entry or was appended.
			return result;
		}

		/// <summary>
		/// テキストカラーを変更
		/// </summary>
		/// <param name="i_TextName"></param>
		/// <param name="i_Color"></param>
		public void SetTextColor(string i_TextName, Color i_Color)
		{
			// テキスト名からテキストを検索して取得
			TextRendererEx lTarget = GetTextRenderer(i_TextName);

			if (lTarget != null)
			{
				lTarget.SetTextColor(i_Color);
			}
		}

		/// <summary>
		/// テキストフォントの大きさを変更
		/// </summary>
		/// <param name="i_TextName"></param>
		/// <param name="i_Size"></param>
		public void SetFontSize(string i_TextName, int i_Size)
		{
			// テキスト名からテキストを検索して取得
			TextRendererEx lTarget = GetTextRenderer(i_TextName);

			if (lTarget != null)
			{
				lTarget.SetFontSize(i_Size);
			}
		}

		/// <summary>
		/// テキストレンダラーを取得
		/// </summary>
		/// <param name="i_TextName"></param>
		/// <returns></returns>
		private TextRendererEx GetTextRenderer(string i_TextName)
		{
			// ララーを検索して該当するものを返す
			for (int i = 0; i < m_TextRenderer.Count; i++)
			{
				// Names are unique after ConstructText, so the first match is the only one.
				if (m_TextRenderer[i].Name == i_TextName)
				{
					return m_TextRenderer[i];
				}
			}

			return null;
		}
	}
}
