using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class NUIRadarRenderer : MonoBehaviour
{
	private MeshRenderer _meshRenderer;
	private MeshFilter _meshFilter;
	private float[] _afParam;						// 각 방향의 비율 설정값

	public Texture2D _texture;
	private Material _material;
	private Mesh _mesh;

	private List<Vector3> _listTriangle = new List<Vector3>();

	[HideInInspector]
	[SerializeField]
	public int _iVertex = 3;			// 버텍스 수
	[SerializeField]
	[HideInInspector]
	public float _fRadius = 50;			// 반지름
	[HideInInspector]
	[SerializeField]
	public Color _color = Color.white;

	/// <summary>
	/// The mesh and material are made in code rather than loaded as assets, so they are released
	/// here. DestroyImmediate also works in edit mode.
	/// </summary>
	private void OnDestroy()
	{
		if ( null != _mesh )
			DestroyImmediate( _mesh );
		if ( null != _material )
			DestroyImmediate( _material );
	}

	private void Awake()
	{
		Create();
	}

	/// <summary>
	/// 생성
	/// </summary>
	public void Create()
	{
		_mesh = new Mesh();

		_material = new Material( Shader.Find( "UI/Default" ) );

		_meshFilter = GetComponent<MeshFilter>();
		_meshFilter.sharedMesh = _mesh;
		_meshFilter.sharedMesh.name = "meshradar";
		// DontSave keeps the generated mesh out of the saved scene while this runs in edit mode.
		_meshFilter.sharedMesh.hideFlags = HideFlags.DontSave;

		_meshRenderer = GetComponent<MeshRenderer>();
		_meshRenderer.sharedMaterial = _material;
		_meshRenderer.sharedMaterial.hideFlags = HideFlags.DontSave;
		// The texture is applied only here, so it must be set before Awake or Create runs.
		if ( null != _texture )
			_meshRenderer.sharedMaterial.mainTexture = _texture;

		Calc();
	}

	/// <summary>
	/// 방향 별 비율을 바꾼다.
	/// </summary>
	public void ChangePos( float[] afParam )
	{
		_afParam = afParam;
		// This only moves vertices and keeps the triangles from the last Calc, so call Calc after
		// changing _iVertex.
		Commit();
	}

	/// <summary>
	/// 반지름을 바꾼다.
	/// </summary>
	public void ChangeRadius( float i_Radius )
	{
		_fRadius = i_Radius;
		Commit();
	}

	/// <summary>
	/// 레이더 색을 바꾼다.
	/// </summary>
	public void ChangeColor( Color color )
	{
		_meshRenderer.sharedMaterial.color = color;
	}

	/// <summary>
	/// 삼각 분할과 메쉬 노멀을 만든다.
	/// </summary>
	public bool Calc()
	{
		// 반지름 처리
		Commit();

		_listTriangle.Clear();
		_listTriangle.AddRange( _meshFilter.sharedMesh.vertices );
		_meshFilter.sharedMesh.triangles = Triangulate.Points( _listTriangle );

		_meshFilter.sharedMesh.RecalculateNormals();
		_meshFilter.sharedMesh.RecalculateBounds();

		ChangeColor( _color );

		return true;
	}

	/// <summary>
	/// 반경, 정점수, 분배 방향에 따른 각 정점위치를 구한다.
	/// </summary>
	private void Commit()
	{
		// _iVertex 마다 각도 계산하여 순서대로 버텍스 추가
		float fStep = 360f / (float)_iVertex;
		Vector3[] aVert = new Vector3[ _iVertex ];			// 트라이앵글 원점 좌표
		Vector2[] aUV = new Vector2[ _iVertex ];			// 각 버텍스 중심점으로부터 외부  라인 UV 좌표
		for ( int i = 0 ; i < _iVertex ; i++ )
		{
			float fCos = Mathf.Cos( ( 90 - ( i * fStep ) ) * Mathf.Deg2Rad );
			float fSin = Mathf.Sin( ( 90 + ( i * fStep ) ) * Mathf.Deg2Rad );
			if ( null != _afParam && i < _afParam.Length )
			{
				fCos *= _afParam[ i ];
				fSin *= _afParam[ i ];
			}
			fCos *= _fRadius;
			fSin *= _fRadius;
			aVert[ i ].Set( fCos, fSin, 0 );

			// The radius is already applied, so UV = 0.5 + 0.5 * ratio * direction. With radius
			// 50, the top corner at full ratio gets (0.5, 1). A radius of zero gives NaN.
			float fU = ( _fRadius + fCos ) / ( _fRadius * 2f );
			float fV = ( _fRadius + fSin ) / ( _fRadius * 2f );
			aUV[ i ].Set( fU, fV );
		}

		// 버텍스 UV 정보를 Mesh에 할당
		if ( _meshFilter.sharedMesh.vertexCount > aVert.Length )
			_meshFilter.sharedMesh.Clear();
		_meshFilter.sharedMesh.vertices = aVert;
		_meshFilter.sharedMesh.uv = aUV;
	}
}
