/*
 * Draws a UI radar polygon as a fan of _iVertex triangles around the local origin, with each
 * corner's distance scaled by a per-direction ratio, plus an optional outline. ChangePos stores
 * the ratios and marks the vertices dirty, so Unity later calls OnPopulateMesh to rebuild the
 * mesh. The texture comes from the override sprite, then the sprite, then the white texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Radar", 12)]
	public class NUIRadar : MaskableGraphic
	{
		[SerializeField]
		private Sprite m_Sprite;
		[NonSerialized]
		private Sprite m_OverrideSprite;

		[SerializeField]
		[HideInInspector]
		public E_LINE_INOUT _eLineInOut;	// 바깥선, 안쪽선
		[SerializeField]
		[HideInInspector]
		public bool _bLine;					// 선그리기
		private float[] _afParam;			// 각 방향의 비율 설정값
		[SerializeField]
		[HideInInspector]
		public int _iVertex = 3;			// 버텍스 수
		[SerializeField]
		[HideInInspector]
		public float _fRadius = 50;			// 반지름
		[SerializeField]
		[HideInInspector]
		public Color _colorLine = Color.red;	// 선 색
		[SerializeField]
		[HideInInspector]
		public float _fLineWidth = 1;			// 선 두꼐

		public enum E_LINE_INOUT
		{
			IN,
			OUT
		}

		public Sprite sprite
		{
			get { return m_Sprite; }
			set
			{
				m_Sprite = value;
				SetAllDirty();
			}
		}

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite == null ? sprite : m_OverrideSprite; }
			set
			{
				m_OverrideSprite = value;
				SetAllDirty();
			}
		}

		public override Texture mainTexture
		{
			get
			{
				if (null == overrideSprite)
					return s_WhiteTexture;
				return overrideSprite.texture;
			}
		}

		/// <summary>
		/// 방향 별 비율을 바꾼다.
		/// </summary>
		public void ChangePos(float[] afParam)
		{
			_afParam = afParam;
			SetVerticesDirty();
		}

		protected override void OnPopulateMesh( VertexHelper vh )
		{
			// 그릴 대상 극 좌표 셋팅
			vh.Clear();
			// Slot 0 holds the centre and slots 1 to _iVertex hold the corners, hence one extra
			// entry.
			int iVertex2 = _iVertex + 1;
			float fStep = 360f / _iVertex;
			Vector2[] arrPostionPolar = new Vector2[ iVertex2 ];	// 순서대로 극좌표
			Vector2[] arrUVVertex = new Vector2[ iVertex2 ];			// UV Vertex
			arrPostionPolar[0].x = 0;
			arrPostionPolar[0].y = 0;
			arrUVVertex[0].x = 0.5f;
			arrUVVertex[0].y = 0.5f;
			for ( int i = 0 ; i < _iVertex ; i++ )
			{
				int i2 = i + 1;

				// cos(90-θ) equals sin θ and sin(90+θ) equals cos θ, so corners run clockwise from
				// the top: with 3 corners and radius 50, i=0 gives (0, 50) and i=1 gives about
				// (43.3, -25).
				float fCos = Mathf.Cos( ( 90f - ( i * fStep ) ) * Mathf.Deg2Rad );
				float fSin = Mathf.Sin( ( 90f + ( i * fStep ) ) * Mathf.Deg2Rad );
				// A null ratio array, or one shorter than the corner count, leaves the remaining
				// corners at the full radius.
				if ( null != _afParam && i < _afParam.Length )
				{
					fCos *= _afParam[ i ];
					fSin *= _afParam[ i ];
				}

				arrPostionPolar[ i2 ].x = _fRadius * fCos;
				arrPostionPolar[ i2 ].y = _fRadius * fSin;

				// Maps the square from -R to R onto UV 0 to 1; a ratio of 0.5 on the top corner
				// with radius 50 gives position (0, 25) and UV (0.5, 0.75).
				arrUVVertex[ i2 ].x = ( _fRadius + arrPostionPolar[ i2 ].x ) / ( _fRadius * 2 );
				arrUVVertex[ i2 ].y = ( _fRadius + arrPostionPolar[ i2 ].y ) / ( _fRadius * 2 );
			}

			UIVertex uiVert = UIVertex.simpleVert;
			uiVert.color = color;

			// 그리기
			for ( int i = 0 ; i < _iVertex ; i++ )
			{
				UIVertex[] quad = new UIVertex[4];

				// 원점
				uiVert.position.x = arrPostionPolar[0].x;
				uiVert.position.y = arrPostionPolar[0].y;
				uiVert.uv0.x = arrUVVertex[0].x;
				uiVert.uv0.y = arrUVVertex[0].y;
				quad[0] = uiVert;

				int iIndex = 1 + i;
				uiVert.position.x = arrPostionPolar[ iIndex ].x;
				uiVert.position.y = arrPostionPolar[ iIndex ].y;
				uiVert.uv0.x = arrUVVertex[ iIndex ].x;
				uiVert.uv0.y = arrUVVertex[ iIndex ].y;
				quad[1] = uiVert;

				iIndex = 2 + i;
				// For the last corner the index reaches iVertex2, so it wraps to corner 1 and
				// closes the fan.
				if ( iVertex2 <= iIndex )
					iIndex = 1;
				uiVert.position.x = arrPostionPolar[ iIndex ].x;
				uiVert.position.y = arrPostionPolar[ iIndex ].y;
				uiVert.uv0.x = arrUVVertex[ iIndex ].x;
				uiVert.uv0.y = arrUVVertex[ iIndex ].y;
				quad[2] = uiVert;

				// Repeating the third vertex turns the quad into a single triangle of the fan.
				quad[3] = uiVert;
				vh.AddUIVertexQuad( quad );
			}


			if ( _bLine )
			{
				// 선 정점 생성
				uiVert = UIVertex.simpleVert;
				uiVert.uv0 = Vector2.zero;
				uiVert.color = _colorLine;

				// Each pass draws the edge from corner i to the next one, wrapping the last corner
				// back to corner 1; outline vertices use zero UV.
				for ( int i = 1 ; i < iVertex2 ; i++ )
				{
					int iVertIndex = 1 + i;
					if ( iVertex2 <= iVertIndex )
						iVertIndex = 1;

					UIVertex[] quad = new UIVertex[4];

					// (b.y - a.y, a.x - b.x) is the edge b - a turned by 90 degrees, so the offset
					// is perpendicular to that edge.
					Vector2 v2DiffNormal = ( new Vector2( arrPostionPolar[ iVertIndex ].y, arrPostionPolar[ i ].x ) - new Vector2( arrPostionPolar[ i ].y, arrPostionPolar[ iVertIndex ].x ) ).normalized;
					// Offsetting both ways makes the line twice _fLineWidth thick, centred on the
					// polygon edge.
					Vector2 v2Out = v2DiffNormal * _fLineWidth;

					uiVert.position = arrPostionPolar[ i ] - v2Out;
					quad[ 0 ] = uiVert;
					uiVert.position = arrPostionPolar[ i ] + v2Out;
					quad[ 1 ] = uiVert;
					uiVert.position = arrPostionPolar[ iVertIndex ] + v2Out;
					quad[ 2 ] = uiVert;
					uiVert.position = arrPostionPolar[ iVertIndex ] - v2Out;
					quad[ 3 ] = uiVert;
					vh.AddUIVertexQuad( quad );
				}
			}
		}
	}
}
