/*
 * Renders text as a UI graphic built from bitmap-font data, with one textured quad per glyph.
 * OnPopulateMesh first calls CalculateSize to get each line's width, the half extents of the whole
 * block and an anchor offset. It then walks the text again, placing glyphs left to right and
 * stepping down one line at each newline. Setting text marks the graphic dirty so Unity rebuilds
 * the mesh. OnEnable rebuilds the font's id-to-glyph table.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/BMFont", 11)]
	public class NUIBMFont : MaskableGraphic
	{
		// Anchor type for aligning text
		public enum AlignAnchor
		{
			Top_Left,
			Top,
			Top_Right,
			Center_Left,
			Center,
			Center_Right,
			Bottom_Left,
			Bottom,
			Bottom_Right,
		}

		[SerializeField]
		public BMFontData _assetFont;

		[SerializeField, Range(1f, 100f)]
		public float _FontScale = 1f;

        [SerializeField]
		public AlignAnchor _Anchor = AlignAnchor.Center;
		
		// Horizontal kerning between chars
		[SerializeField, Range(-10f, 100f)]
		public int _SpacingX;

		// vertical kerning between chars
		[SerializeField, Range(-10f, 100f)]
		public int _SpacingY;

		/// <summary>
		/// One static material is created lazily from the "UI/Default" shader and shared by every
		/// instance.
		/// </summary>
		protected static Material s_DefaultText = null;
		
		public override Material defaultMaterial
		{
			get
			{
				if (null == s_DefaultText)
				{
					s_DefaultText = new Material(Shader.Find("UI/Default"));
				}
				
				return s_DefaultText;
			}
		}
		
		public override Texture mainTexture
		{
			get
			{
				if (null != _assetFont)
				{
					// Only the first page's texture is returned here, and OnPopulateMesh also
					// computes UV extents against page 0.
					var _fonttex = _assetFont.listPageInfos[0].texture;
					if (null != _fonttex)
					{	
						return _fonttex;
					}
				}
				
				if (m_Material != null)
				{
					return m_Material.mainTexture;
				}
				
				return base.mainTexture;
			}
		}

		[HideInInspector]
		public Color _curColor = Color.white;

		[TextArea(3, 10)]
		[SerializeField]
		private string _Text = string.Empty;
		public string text { 
			get
			{ 
				return _Text; 
			}
			set {
				// Null and empty count as the same value: clearing text that is already empty does
				// nothing, and clearing non-empty text only dirties the vertices.
				if(string.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(_Text))
						return;
					_Text = string.Empty;
					this.SetVerticesDirty();
				}
				else if (_Text != value)
				{
					_Text = value;
					SetAllDirty();
				}
			}
		}

		// Mesh Indices
		static int[,] INDICES = new int[,]{
			{ 0, 0 }, { 1, 0 }, { 1, 1 }, { 0, 1 }
		};

		protected override void OnEnable()
		{
			base.OnEnable();

			if (null == _assetFont)
				return;

			// The lookup table is rebuilt on each enable, and only when a font asset is assigned.
			_assetFont.RebuildIdToCharInfoTable();
		}

		protected override void OnDisable()
		{
			base.OnDisable();
		}

		// Build mesh.
		protected override void OnPopulateMesh(VertexHelper vh)
		{			
			if (null == _assetFont)
				return;

			vh.Clear();

			float[] afLineWidths;
			float[] afKernings;

			float fHalfWidthScaled;
			float fHalfHeightScaled;
			float fOffsetX;
			float fOffsetY;

			CalculateSize(out afLineWidths, out afKernings, out fHalfWidthScaled, out fHalfHeightScaled, out fOffsetX, out fOffsetY);

			// Font scale is multiplied by the transform's local scale; for example, _FontScale 2
			// with localScale.x 0.5 gives size.x 1.
			Vector2 size = new Vector2(_FontScale * transform.localScale.x, _FontScale * transform.localScale.y);

			int nLineCnt = 0;

			// The first line is aligned like the others: enum order gives column 0 left, 1 centre, 2 right.
			int iAnchorCol = (int)_Anchor % 3;
			// Example at size 1: if the widest line is 100, fHalfWidthScaled is 50; a first line
			// of width 60 starts at 50 - 30 = 20 when centred, or at 100 - 60 = 40 when
			// right-aligned.
			float fLeft = iAnchorCol == 0 ? 0.0f : (iAnchorCol == 1 ? fHalfWidthScaled - afLineWidths[0] * 0.5f * size.x : fHalfWidthScaled * 2 - afLineWidths[0] * size.x);
			float fTop = 0.0f;

			for (int i = 0; i < text.Length; i++)
			{
                char character = text[i];

                if (character == '\n')
				{
					nLineCnt++;

					switch (_Anchor)
					{
						case AlignAnchor.Top_Left:
						case AlignAnchor.Center_Left:
						case AlignAnchor.Bottom_Left:
							fLeft = 0.0f;
							break;

						case AlignAnchor.Top:
						case AlignAnchor.Center:
						case AlignAnchor.Bottom:
							// nLineCnt stays within afLineWidths because CalculateSize sized that
							// array as newline count plus one.
							fLeft = fHalfWidthScaled - afLineWidths[nLineCnt] * 0.5f * size.x;
							break;
						case AlignAnchor.Top_Right:
						case AlignAnchor.Center_Right:
						case AlignAnchor.Bottom_Right:
							fLeft = fHalfWidthScaled * 2 - afLineWidths[nLineCnt] * size.x;
							break;
					}
					
					// The line step includes _SpacingY, matching how CalculateSize accumulates
					// fHeight.
					fTop += (_assetFont.iLineHeight + _SpacingY) * size.y;

					continue;
				}

				// Find character info
				BMFontData.CharInfo info = _assetFont.GetCharInfo(character);
				// A character missing from the font adds no quad and no advance; CalculateSize
				// skips it the same way.
				if (null == info)
				{
					continue;
				}

				// Tex coord
				float x0 = info.uv0.x;
                float y0 = info.uv0.y;

				// The UV extent is the glyph's pixel size over the page-0 texture size; for
				// example, a 32-pixel glyph on a 256-pixel texture adds 0.125.
				float x1 = x0 + (info.width / (float)_assetFont.listPageInfos[0].texture.width);
				float y1 = y0 + (info.height / (float)_assetFont.listPageInfos[0].texture.height);

				UIVertex[] quad = new UIVertex[4];

				// fLeft is measured from the block's left edge, so subtracting fHalfWidthScaled
				// centres the block on the pivot before the anchor offset shifts it.
				float offsetX = fLeft - fHalfWidthScaled + fOffsetX;
				// fTop grows downward while UI y grows upward, hence the negation.
				float offsetY = -fTop + fHalfHeightScaled + fOffsetY;
				for (int j = 0; j < 4; j++)
				{
					UIVertex v = UIVertex.simpleVert;
					v.uv1 = Vector2.zero;
					v.color = _curColor;

					// INDICES walks the corners as (0,0), (1,0), (1,1), (0,1); yIndex 1 lies one
					// glyph height below the glyph's top, so top corners take y1 and bottom
					// corners take y0.
					int xIndex = INDICES[j, 0];
					int yIndex = INDICES[j, 1];

					float x = xIndex * info.width * size.x + offsetX;
					// yoffset moves the glyph down from the top of its line.
					float y = -(yIndex * info.height + info.yoffset) * size.y + offsetY;
					v.position = new Vector3(x, y, 0);

					switch (j)
					{
						case 0:
							{
								v.uv0 = new Vector2(x0, y1);
							}
							break;
						case 1:
							{
								v.uv0 = new Vector2(x1, y1);
							}
							break;
						case 2:
							{
								v.uv0 = new Vector2(x1, y0);
							}
							break;
						case 3:
							{
								v.uv0 = new Vector2(x0, y0);
							}
							break;
					}

					quad[j] = v;
				}

				vh.AddUIVertexQuad(quad);

				// The advance is the glyph width plus _SpacingX, scaled by size.x.
				fLeft += (info.width + _SpacingX) * size.x;
			}
		}

		/// <summary>
		/// Returns one plus the number of '\n' characters, so "" gives 1 and "a\nb\n" gives 3,
		/// counting the empty final line.
		/// </summary>
		public static long CountLinesInString(string text)
		{
			long nr = 1;

			int iIndex = 0;
			int iNextIndex;

			while ((iNextIndex = text.IndexOf('\n', iIndex)) != -1) 
			{ 
				nr++; 
				iIndex = iNextIndex + 1; 
			}

			return nr;
		}

		public void CalculateSize(out float[] afLineWidths, out float[] afKernings, out float fHalfWidthScaled, out float fHalfHeightScaled, out float fOffsetX, out float fOffsetY)
		{
			long nLineCount = CountLinesInString(text);

			afLineWidths = new float[nLineCount];
			// There is one slot per adjacent character pair; Mathf.Max keeps the length at zero
			// for empty text instead of -1.
			afKernings = new float[Mathf.Max(text.Length - 1, 0)];

			float fMaxWidth = 0.0f;
			float fWidth = 0.0f;
			// Example: two lines with iLineHeight 20 and _SpacingY 4 give fHeight 20 + 24 = 44, in
			// unscaled units.
			float fHeight = _assetFont.iLineHeight;

			int iNewLineCnt = 0;

			try
			{
				for (int i = 0; i < text.Length; i++)
				{
					char c = text[i];

					if (c == '\n')
					{
						if (fWidth > fMaxWidth)
							fMaxWidth = fWidth;

						afLineWidths[iNewLineCnt] = fWidth;

						fWidth = 0.0f;
						fHeight += _assetFont.iLineHeight + _SpacingY;
						iNewLineCnt++;
						continue;
					}

					BMFontData.CharInfo info = _assetFont.GetCharInfo(c);
					if (null == info)
					{
						continue;
					}

					// Widths accumulate in unscaled font units, and scale is applied only when the
					// half extents are computed.
					fWidth += (info.width + _SpacingX);

					if (i < text.Length - 1)
					{
						// The kerning list is scanned linearly for the pair (c, next character);
						// the first match is added to the line width and stored at index i.
						for (int k = 0; k < _assetFont.listKernings.Count; k++)
						{
							BMFontData.KerningInfo ki = _assetFont.listKernings[k];

							if (i + 1 < text.Length)
							{
								if (ki.first == c && ki.second == text[i + 1])
								{
									fWidth += ki.amount;
									afKernings[i] = ki.amount;
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception is logged and ends the loop, and the width gathered so far is still
				// stored below.
				Debug.LogError(e.ToString());
			}


			if (fWidth > fMaxWidth)
				fMaxWidth = fWidth;

			// The last line has no trailing newline to store it; for text ending in '\n' this
			// stores 0.
			afLineWidths[iNewLineCnt] = fWidth;

			Vector2 size = new Vector2(_FontScale * transform.localScale.x, _FontScale * transform.localScale.y);

			// Example: a widest line of 100 at size.x 2 gives fHalfWidthScaled 100.
			fHalfWidthScaled = fMaxWidth * size.x * 0.5f;
			fHalfHeightScaled = fHeight * size.y * 0.5f;

			fOffsetX = 0.0f;
			fOffsetY = 0.0f;

			// The anchor's row sets fOffsetY and its column sets fOffsetX, each to minus, zero or
			// plus the matching half extent; for example, Top_Left gives (-fHalfWidthScaled,
			// -fHalfHeightScaled).
			switch (_Anchor)
			{
				case AlignAnchor.Top_Left:
					fOffsetX = -fHalfWidthScaled;
					fOffsetY = -fHalfHeightScaled;
					break;
				case AlignAnchor.Top:
					fOffsetX = 0.0f;
					fOffsetY = -fHalfHeightScaled;
					break;
				case AlignAnchor.Top_Right:
					fOffsetX = fHalfWidthScaled;
					fOffsetY = -fHalfHeightScaled;
					break;

				case AlignAnchor.Center_Left:
					fOffsetX = -fHalfWidthScaled;
					fOffsetY = 0.0f;
					break;
				case AlignAnchor.Center:
					fOffsetX = 0.0f;
					fOffsetY = 0.0f;
					break;
				case AlignAnchor.Center_Right:
					fOffsetX = fHalfWidthScaled;
					fOffsetY = 0.0f;
					break;

				case AlignAnchor.Bottom_Left:
					fOffsetX = -fHalfWidthScaled;
					fOffsetY = fHalfHeightScaled;
					break;
				case AlignAnchor.Bottom:
					fOffsetX = 0.0f;
					fOffsetY = fHalfHeightScaled;
					break;
				case AlignAnchor.Bottom_Right:
					fOffsetX = fHalfWidthScaled;
					fOffsetY = fHalfHeightScaled;
					break;
				default:
					fOffsetX = 0.0f;
					fOffsetY = 0.0f;
					break;
			}
		}
	}
}
