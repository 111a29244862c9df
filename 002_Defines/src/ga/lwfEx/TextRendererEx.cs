/*
 * Draws an LWF text object with a Unity TextMesh instantiated from a Resources prefab instead of
 * LWF's own text drawing. The constructor resolves the font prefab path from the LWF data and
 * loads it once into a cache shared by all instances. It then creates the hidden TextMesh object
 * under the context's parent, sizes it from the system-font parameters and LWFConfig, and wraps it
 * in a TextShape for SetText. Each Render shows or hides the object and places it from the LWF
 * matrix plus alignment and vertical offsets. The two Ex factories hold these renderers by Name
 * and pass their setters on to them.
 */
using System.Collections.Generic;
using UnityEngine;
using LWF;
using LWF.UnityRenderer;

namespace ga.lwfEx
{
	// ============================================================
	/// <summary>
	/// スプライト生成処理の記述
	/// </summary>
	public class TextRendererEx : LWF.TextRenderer
	{
		// マネージャー
		private TextContext m_Context;

		// トランスフォーム
		private Matrix4x4 m_Matrix;
		/// <summary>
		/// World transform used for placement: the context parent's localToWorld times m_Matrix.
		/// </summary>
		private Matrix4x4 m_RenderMatrix;

		// フラグ系
		private bool m_ShouldBeOnTop;

		// カメラからの距離
		private float m_ZOffset;

		private LWFConfig m_LwfConfig;
		private GameObject m_GameObject;
		private TextMesh m_TextMesh;
		private ISystemFontRenderer.Parameter m_FontParam;
		private TextShape m_TextShape;
		/// <summary>
		/// Added to the world y in Render; replaced for the custom font and shifted by SetOffsetY.
		/// </summary>
		private float m_TextOffsetY = -10f;

		private string m_TextName;

		// 読み込み済みフォント
		private static Dictionary<string, UnityEngine.Object> _dicFont;

		// -------------------------------------------------- - コンストラクタ

		public TextRendererEx(LWF.LWF i_Lwf, int i_ObjectId, LWF.Text i_Text)
			: base(i_Lwf)
		{
			// The LWFConfig singleton must exist before any text is built, since its path and
			// scale are read here.
			m_LwfConfig = LWFConfig.instance;

			// 較差適性とエラーを出さないために作成する
			if( _dicFont == null ){
				_dicFont = new Dictionary< string, UnityEngine.Object >();
			}

			// マネージャー生成
			var lFactory = i_Lwf.rendererFactory as LWF.UnityRenderer.Factory;
			// rendererFactory must derive from LWF.UnityRenderer.Factory, since its members are
			// read right away.
			m_Context = new TextContext(lFactory, lFactory.gameObject, i_Lwf.data, i_ObjectId);

			// トランスフォーム生成
			m_Matrix = new Matrix4x4();
			m_RenderMatrix = new Matrix4x4();

			if (m_Context != null)
			{
				// データ取得
				m_FontParam = m_Context.systemFontRendererParameter;

				// テキスト生成
				LWF.Format.Text lText = i_Lwf.data.texts[i_ObjectId];
				// Follows the text to its text property, then to its font, then to the string
				// holding the font path.
				LWF.Format.TextProperty lTextProperty = i_Lwf.data.textProperties[lText.textPropertyId];
				LWF.Format.Font lFont = i_Lwf.data.fonts[lTextProperty.fontId];
				string lFontPath = i_Lwf.data.strings[lFont.stringId];

				// A path of exactly _ means the configured textObjectPath; any other path has its
				// first character dropped, so xFonts/Main becomes Fonts/Main.
				if( lFontPath == "_" )
				{
					lFontPath = m_LwfConfig.textObjectPath;
				}
				else
				{
					lFontPath = lFontPath.Remove(0, 1);
				}

				UnityEngine.Object obj = null;
				// Each path is loaded from Resources only once, because the static cache keeps
				// whatever Load returned, and every later renderer reuses it.
				if( _dicFont.ContainsKey( lFontPath ) == false ){
					obj = Resources.Load(lFontPath);
					_dicFont.Add( lFontPath, obj );
				}else{
					obj = _dicFont[ lFontPath ];
				}
				// The loaded object must be a GameObject with a TextMesh, which is read just
				// below.
				m_GameObject = UnityEngine.Object.Instantiate(obj) as GameObject;
				m_GameObject.name = "lwf_text_" + i_Text.parent.name + "_" +i_Text.name;
				m_GameObject.transform.parent = m_Context.parent.transform;
				m_GameObject.layer = m_Context.parent.layer;
				// Stays inactive until a visible Render call.
				m_GameObject.SetActive(false);

				m_TextMesh = m_GameObject.GetComponent< TextMesh >();
				m_TextMesh.fontStyle = FontStyle.Normal;
				m_TextMesh.color = m_Context.color;
				// Font size is mSize plus 12 percent, truncated: 30 gives 33.
				m_TextMesh.fontSize = (int)(m_FontParam.mSize + m_FontParam.mSize * 0.12f);
				m_TextMesh.richText = true;
				m_TextMesh.characterSize = calcCharacterSize();
				// With KeepAspectScaleH at 1, characterSize is 10 and lineSpacing is 0.9.
				m_TextMesh.lineSpacing = 1f - m_TextMesh.characterSize * 0.01f;

				// テキスト生成
				m_TextShape = new TextShape(m_TextMesh, m_FontParam, lText.stringId);

				m_TextName = i_Text.name;

				// The custom font offset scales with size: mSize 30 gives -10.5 and 20 gives -7.
				if( m_TextMesh.font.name == "custom" )
				{
					m_TextOffsetY = ( m_FontParam.mSize / 30f ) * -(10.5f);
				}

				// テキスト縁取り用
				DramaTextOutlineEx outliene = m_GameObject.AddComponent<DramaTextOutlineEx>();
			}

			// 最前列表示するか
			RendererFactoryEx lFactoryEx = i_Lwf.rendererFactory as RendererFactoryEx;

			// Either Ex factory turns on-top drawing on, with |zRate| as the z offset; other
			// factories leave it off and the offset at 0.
			if (lFactoryEx != null)
			{
				m_ShouldBeOnTop = true;
				m_ZOffset = Mathf.Abs(lFactoryEx.zRate);
			}
			else
			{
				DrawMeshRendererFactoryEx lFactoryDrawMeshEx = i_Lwf.rendererFactory as DrawMeshRendererFactoryEx;

				if (lFactoryDrawMeshEx != null)
				{
					m_ShouldBeOnTop = true;
					m_ZOffset = Mathf.Abs(lFactoryDrawMeshEx.zRate);
				}
			}
		}

		// -------------------------------------------------- - 公開メソッド
		/// <summary>
		/// テキスト設定
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			if (m_Context == null) return;
			m_TextShape.setText( text, m_FontParam.mWidth );
		}

		/// <summary>
		/// 破棄
		/// </summary>
		public override void Destruct()
		{
			// Destroys the TextMesh object before base cleanup; a second call skips it because the
			// field is cleared.
			if (m_GameObject != null)
			{
				UnityEngine.Object.Destroy(m_GameObject);
				m_GameObject = null;
			}

			base.Destruct();
		}

		/// <summary>
		/// テキスト描画
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="colorTransform"></param>
		/// <param name="renderingIndex"></param>
		/// <param name="renderingCount"></param>
		/// <param name="visible"></param>
		public override void Render(global::LWF.Matrix matrix, global::LWF.ColorTransform colorTransform, int renderingIndex, int renderingCount, bool visible)
		{
			// 非表示の場合は表示しない
			if (m_Context == null || !visible)
			{
				m_GameObject.SetActive(false);
				return;
			}
			else
			{
				m_GameObject.SetActive(true);
			}

			// スケーリング
			float scale = 1.0f / m_lwf.property.m_scaleX;
			var lFactory = m_Context.factory;
			// 行列変換
			lFactory.ConvertMatrix(ref m_Matrix, matrix, scale, m_ShouldBeOnTop ? m_ZOffset : renderingCount - renderingIndex, 0f);
			LWF.UnityRenderer.Factory.MultiplyMatrix(ref m_RenderMatrix, m_Context.parent.transform.localToWorldMatrix, m_Matrix);

			float textAlignOffset = 0f;
			float setWidth = m_FontParam.mWidth * LWFConfig.instance.KeepAspectScaleH;
			// The offsets shift the left-anchored mesh by the gap between the scaled box width and
			// the drawn width. A width of 200 and a drawn width of 150 give 50 for right alignment
			// and 25 for centre; left alignment keeps 0.
			if (m_FontParam.mAlign == ISystemFontRenderer.Align.RIGHT)
			{
				// 右位置が変わるのでテキストが右揃え出会った場合は専用の位置に調整する
				textAlignOffset = setWidth
					- m_TextMesh.GetComponent<Renderer>().bounds.size.x;
			}

			if (m_FontParam.mAlign == ISystemFontRenderer.Align.CENTER)
			{
				// 真ん中位置が変わるのでテキストが中央揃えだった場合は専用の位置に調整する
				textAlignOffset = ( setWidth
					- m_TextMesh.GetComponent<Renderer>().bounds.size.x ) / 2;
			}

			// 座標設定
			m_GameObject.transform.position = new Vector3(
															m_RenderMatrix.m03 + textAlignOffset,
															m_RenderMatrix.m13 + m_TextOffsetY,
															m_RenderMatrix.m23
															);
		}

		/// <summary>
		/// キャラサイズを計算する
		/// </summary>
		/// <returns></returns>
		protected float calcCharacterSize()
		{
			// Does not depend on mSize; SetFontSize changes the rendered size through the mesh
			// font size instead.
			return ( 10f ) * m_LwfConfig.KeepAspectScaleH;
		}

		/// <summary>
		/// テキストカラー設定
		/// </summary>
		/// <param name="i_Color"></param>
		public void SetTextColor(Color i_Color)
		{
			if (m_Context == null) return;
			// テキストの色変更
			m_TextMesh.color = i_Color;
		}

		/// <summary>
		/// テキストのフォントサイズを設定
		/// </summary>
		/// <param name="i_Size"></param>
		public void SetFontSize(int i_Size)
		{
			if (m_Context == null) return;
			// 文字の大きさ変更
			m_FontParam.mSize = i_Size;
			// Same formula as the constructor; 24 gives 26.
			m_TextMesh.fontSize = (int)(m_FontParam.mSize + m_FontParam.mSize * 0.12f);
			m_TextMesh.characterSize = calcCharacterSize();
			m_TextMesh.lineSpacing = 1f - m_TextMesh.characterSize * 0.01f;
		}

		/// <summary>
		/// 座標位置変更
		/// </summary>
		/// <param name="i_Offset"></param>
		public void SetOffsetY(float i_Offset)
		{
			// Adds to the offset rather than setting it, scaled like the other text metrics.
			m_TextOffsetY += i_Offset * m_LwfConfig.KeepAspectScaleH;
		}

		/// <summary>
		/// カメラからの距離値を取得
		/// </summary>
		/// <returns></returns>
		public float GetZOffset()
		{
			return m_ZOffset;
		}

		/// <summary>
		/// カメラからの距離を変更
		/// </summary>
		/// <param name="i_Offset"></param>
		public void SetZOffset(float i_Offset)
		{
			// Used by Render only while m_ShouldBeOnTop is true.
			m_ZOffset = i_Offset;
		}

		/// <summary>
		/// 最前列描画するかを取得
		/// </summary>
		/// <returns></returns>
		public bool IsShouldBeOnTop()
		{
			return m_ShouldBeOnTop;
		}

		/// <summary>
		/// 最前列描画するかを変更
		/// </summary>
		/// <param name="i_ShouldBeOnTop"></param>
		public void SetShouldBeOnTop(bool i_ShouldBeOnTop)
		{
			m_ShouldBeOnTop = i_ShouldBeOnTop;
		}

		/// <summary>
		/// 名前取得
		/// </summary>
		public string Name
		{
			// Set from the LWF text's name; the factories use it for replacement and lookup.
			get { return m_TextName; }
		}
	}
}
