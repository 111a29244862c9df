/*
 * Builds a ribbon mesh from a list of points. Each point becomes two vertices offset sideways by
 * half its width, and each pair of neighbouring points forms a quad of two triangles. The setter
 * methods change points, widths and colors and raise bits in a change flag. UpdateMesh runs each
 * late update, rebuilds only the arrays those bits cover, and then clears the flag. Initialize
 * must run first, because it creates the Mesh and finds or adds the MeshRenderer that UpdateMesh
 * and the renderer toggle depend on.
 */
using UnityEngine;
using System.Collections.Generic;

// NGUIでラインを引くやつ
public class CustomLineRenderer : BaseMonoBehaviour
{
	/// <summary>
	/// UpdateMesh overwrites each entry's width and color from the start and end settings, so
	/// values written directly to these entries are replaced.
	/// </summary>
	public List<CustomLineVertex> m_Points = new List<CustomLineVertex>();
	
	public class CustomLineVertex
	{
		public Vector3 position = Vector3.zero;
		public Vector3 normal = Vector3.up;
		public Color color = Color.white;
		public float width = 1.0f;
	}

	/// <summary>
	/// SPECIFIED uses SpecifiedNormal for every point, while POINTS averages each point's normal
	/// with the previous point's normal (the first point pairs with the second).
	/// </summary>
	public enum eCalcNormalMode
	{
		eCALC_NORMAL_MODE_SPECIFIED,
		eCALC_NORMAL_MODE_POINTS,
	}

	// Num制限
	public readonly static int POINT_MAX_NUM_LIMIT = 30000;
	
	MeshRenderer m_MeshRenderer = null;
	Mesh m_Mesh = null;
	Vector3[] m_Vertices = null;
	Vector3[] m_Normals = null;
	int[] m_Triangles = null;
	Vector2[] m_UVs = null;
	Color[] m_Colors = null;
	
	Vector3 m_SpecifiedNormal = Vector3.up;
		
	Color m_ColorStart = Color.white;
	Color m_ColorEnd = Color.white;
	
	float m_WidthStart = 1.0f;
	float m_WidthEnd = 1.0f;
	
	// チェンジ管理フラグ
	[System.FlagsAttribute] // ビットフラグマーク
	enum eChangedFlag
	{
		eCHANGED_FLAG_NOTHING = 0,
		/// <summary>
		/// COUNT reallocates the arrays and rebuilds the triangles and UVs, POSITION rebuilds
		/// positions, widths and normals, and COLOR rebuilds colors; ALL sets every bit, so all
		/// three tests pass.
		/// </summary>
		eCHANGED_FLAG_COUNT = 1 << 0,
		eCHANGED_FLAG_POSITION = 1 << 1,
		eCHANGED_FLAG_COLOR = 1 << 2,
		eCHANGED_FLAG_ALL = 0x7FFFFFFF,
	}
	
	eChangedFlag m_ChangedFlag = eChangedFlag.eCHANGED_FLAG_NOTHING;
	
	eCalcNormalMode m_CalcNormalMode = eCalcNormalMode.eCALC_NORMAL_MODE_SPECIFIED;
	
	bool m_IsFixedColor = false;
	bool m_IsFixedWidth = false;

  // 初期化済みフラグ
	bool m_IsInitialized = false;
	
	// レンダラー有効フラグ
	bool m_IsEnabledRenderer = true;

	/// <summary>
	/// Repeated calls do nothing. An existing MeshFilter and MeshRenderer are reused, but a new
	/// Mesh is always assigned. If two or more points already exist, setting ALL makes the first
	/// UpdateMesh build everything.
	/// </summary>
	public void Initialize()
	{
		// 初期化済みなら何もしない
		if (m_IsInitialized) {
			return;
		}
		
		// MeshFilter 無いなら作る
		MeshFilter mf = gameObject.GetComponent<MeshFilter>();
		if (mf == null) {
			mf = gameObject.AddComponent<MeshFilter>();
		}
		
		// MeshRenderer 無いなら作る
		m_MeshRenderer = gameObject.GetComponent<MeshRenderer>();
		if (m_MeshRenderer == null) {
			m_MeshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
		
		// Mesh をつくる
		m_Mesh = new Mesh();
		mf.sharedMesh = m_Mesh;
		m_Mesh.Clear();
		
		// レンダラー有効フラグ更新
		UpdateMeshRendererEnabled();
		
		// チェンジフラグ設定　頂点があるならメッシュを全部作る
		m_ChangedFlag = (m_Points.Count > 1) ? eChangedFlag.eCHANGED_FLAG_ALL : eChangedFlag.eCHANGED_FLAG_NOTHING;
		
		// 初期化済みフラグ
		m_IsInitialized = true;
	}

	protected override void _Start ()
	{
		Initialize();
	}

	protected override void _LateUpdate ()
	{
		UpdateMesh();
	}
	
	// 描画
	public void UpdateMesh()
	{
		// レンダラー有効フラグ更新
		UpdateMeshRendererEnabled();
		// The renderer state is refreshed on every call, even when nothing changed, so it follows
		// changes in the point count right away.
		if (!m_IsEnabledRenderer) {
			return;
		}
		
		// 変更フラグ　OFFなら描画更新する必要なし
		if (m_ChangedFlag == eChangedFlag.eCHANGED_FLAG_NOTHING) {
			return;
		}
		
		if (m_Mesh == null) {
			// 旧mesh SDKで描かないようにするため
			return;
		}
		
		// 数が足りないなら作るのやめる
		if (m_Points.Count <= 1) {
			// The change flag is left set on this path, so the mesh is fully rebuilt once there
			// are enough points again.
			if (m_Mesh.vertexCount > 0) {
				m_Mesh.Clear();
			}
			return;
		}
		
		// 更新の種類確認
		bool isChangeCount = (m_ChangedFlag & eChangedFlag.eCHANGED_FLAG_COUNT) == eChangedFlag.eCHANGED_FLAG_COUNT;
		bool isChangePosition = (m_ChangedFlag & eChangedFlag.eCHANGED_FLAG_POSITION) == eChangedFlag.eCHANGED_FLAG_POSITION;
		bool isChangeColor = (m_ChangedFlag & eChangedFlag.eCHANGED_FLAG_COLOR) == eChangedFlag.eCHANGED_FLAG_COLOR;
		
		int num = m_Points.Count;
		
		// The arrays hold two vertices per point and six indices per segment; for example, 4
		// points give 8 vertices and 18 indices. Without the count bit, the arrays from the last
		// count change are reused, so their length must still match num.
		if (isChangeCount) {
			m_Vertices = new Vector3[m_Points.Count * 2];
			m_Normals = new Vector3[m_Points.Count * 2];
			m_Triangles = new int[(m_Points.Count - 1) * 6];
			m_UVs = new Vector2[m_Points.Count * 2];
			m_Colors = new Color[m_Points.Count * 2];
		}
	
		// In SPECIFIED mode this value is replaced right below, and in POINTS mode it is replaced
		// per point inside the loop.
		Vector3 normal = Vector3.back;
		if (m_CalcNormalMode == eCalcNormalMode.eCALC_NORMAL_MODE_SPECIFIED) {
			normal = m_SpecifiedNormal;
		}
		
		for (int i = 0; i < num; i++) {
			if (isChangePosition) {
				// 幅
				if (m_IsFixedWidth) {
					m_Points[i].width = m_WidthStart;
				}
				else {
					// For example, 5 points with widths from 2 to 0 give point 2 a t of 2/4 = 0.5
					// and a width of 1.
					m_Points[i].width = Mathf.Lerp(m_WidthStart, m_WidthEnd, (float)i / (num - 1));
				}
					
				Vector3 direction = Vector3.zero;
				// The first point has no predecessor, so it uses the segment to the next point,
				// which gives points 0 and 1 the same direction.
				if (i == 0) {
					direction = m_Points[i].position - m_Points[i + 1].position;
				}
				else {
					direction = m_Points[i - 1].position - m_Points[i].position;
				}
				
				// 法線　法線モードによって取得の仕方を変える
				if (m_CalcNormalMode == eCalcNormalMode.eCALC_NORMAL_MODE_POINTS) {
					if (i == 0) {
						normal = (m_Points[i].normal + m_Points[i + 1].normal) * 0.5f;
					}
					else {
						normal = (m_Points[i - 1].normal + m_Points[i].normal) * 0.5f;
					}
					// 法線がゼロならアップベクトルをあてておく
					if (normal.sqrMagnitude <= 0) {
						normal = Vector3.up;
					}
				}
				
				Vector3 widthDirection;
				// The cross product is perpendicular to both the segment and the normal, and half
				// the width goes to each side; a width of 2 puts the two vertices 1 unit either
				// side of the point. If the points coincide or the segment is parallel to the
				// normal, the offset is zero and both vertices fall on the point.
				Vector3 tempCross = Vector3.Cross(direction, normal);
				widthDirection = tempCross.normalized;
				Vector3 width = widthDirection.normalized * m_Points[i].width / 2;
				
				m_Vertices[i * 2] = m_Points[i].position + width;
				m_Vertices[i * 2 + 1] = m_Points[i].position - width;
				m_Normals[i * 2] = m_Normals[i * 2 + 1] = normal;
			}

			if (isChangeColor) {
				// 色
				if (m_IsFixedColor) {
					m_Points[i].color = m_ColorStart;
				}
				else {
					// This uses the same t as the width, running from 0 at the first point to 1 at
					// the last.
					m_Points[i].color = Color.Lerp(m_ColorStart, m_ColorEnd, (float)i / (num - 1));
				}
			
				m_Colors[i * 2] = m_Colors[i * 2 + 1] = m_Points[i].color;
			}
			
			if (isChangeCount) {
				if (i > 0) {
					// Segment i-1 uses the triangles (2i-2, 2i-1, 2i) and (2i+1, 2i, 2i-1); for
					// example, i = 1 gives 0,1,2 and 3,2,1.
					m_Triangles[(i - 1)*6]   = i*2 - 2;
					m_Triangles[(i - 1)*6+1] = i*2 - 1;
					m_Triangles[(i - 1)*6+2] = i*2;
					m_Triangles[(i - 1)*6+3] = i*2 + 1;
					m_Triangles[(i - 1)*6+4] = i*2;
					m_Triangles[(i - 1)*6+5] = i*2 - 1;
				}

				// UVは適当でいい
				m_UVs[i * 2] = m_UVs[i * 2 + 1] = new Vector2((float)i / (num - 1), 0.0f);
				m_UVs[i * 2 + 1].y = 1.0f;
			}
		}
		
		// Clearing first keeps the old triangle indices from pointing past a shorter new vertex
		// array.
		m_Mesh.Clear();
		
		m_Mesh.vertices = m_Vertices;
		m_Mesh.normals = m_Normals;
		m_Mesh.colors = m_Colors;
		m_Mesh.uv = m_UVs;
		m_Mesh.triangles = m_Triangles;
		
		// 更新フラグ更新
		m_ChangedFlag = eChangedFlag.eCHANGED_FLAG_NOTHING;
	}
	
	// 頂点数をセット
	public void SetVertexCount(int i_Count)
	{
		// 数が足りないなら終了
		if (i_Count <= 1) {
			// No flag is set here; the next UpdateMesh disables the renderer because fewer than
			// two points remain.
			m_Points.Clear();
			return;
		}
		
		// 制限数を超えたら終了
		if (i_Count > POINT_MAX_NUM_LIMIT) {
			// An over-limit count is only logged, and the current points stay as they are.
			Debug.LogWarning("[W] Num " + i_Count + " is over limit(" + POINT_MAX_NUM_LIMIT + ")!");
			return;
		}
		
		// カウント同じなら終了
		if (i_Count == m_Points.Count) {
			return;
		}
		
		// Shrinking drops points from the end, and growing appends default vertices, so the data
		// of earlier points is kept.
		if (m_Points.Count > i_Count) {
			// 今より少ない数だったら減らす
			m_Points.RemoveRange(i_Count, m_Points.Count - i_Count);
		}

		while (m_Points.Count < i_Count) {
			// 足りないなら増やす
			m_Points.Add(new CustomLineVertex());
		}
	
		// 更新フラグだけ全部ONに
		m_ChangedFlag |= eChangedFlag.eCHANGED_FLAG_ALL;
	}
	
	public void SetPosition(int i_Index, Vector3 i_Position)
	{
		// 範囲内じゃないなら終了
		if (i_Index < 0 || i_Index >= m_Points.Count) {
			return;
		}
	
		// ポジションをセットして更新フラグON
		m_Points[i_Index].position = i_Position;
		m_ChangedFlag |= eChangedFlag.eCHANGED_FLAG_POSITION;
	}
	
	public void SetNormal(int i_Index, Vector3 i_Normal)
	{
		// 範囲内じゃないなら終了
		if (i_Index < 0 || i_Index >= m_Points.Count) {
			return;
		}
		
		// 法線をセットして更新フラグON
		m_Points[i_Index].normal = i_Normal;
		// The POSITION flag is used because normals are computed in the same pass as positions.
		m_ChangedFlag |= eChangedFlag.eCHANGED_FLAG_POSITION;
	}

	// 太さをセット
	public void SetWidth(float i_Start, float i_End)
	{
		// 幅保存
		m_WidthStart = i_Start;
		m_WidthEnd = i_End;
		
		// 固定幅かどうか保存
		m_IsFixedWidth = (m_WidthStart == m_WidthEnd);
		
		// 更新フラグ、ポジションが更新されたときに幅も更新されるからポジションのフラグでいい
		m_ChangedFlag |= eChangedFlag.eCHANGED_FLAG_POSITION;
	}
	
	public float WidthStart
	{
		get
		{
			return m_WidthStart;
		}
	}
	
	public float WidthEnd
	{
		get
		{
			return m_WidthEnd;
		}
	}
	
	public void SetColors(Color i_Start, Color i_End)
	{
		// 色保存
		if (m_ColorStart == i_Start && m_ColorEnd == i_End) {
			// 色に変化が無いなら抜ける
			return;
		}
		
		m_ColorStart = i_Start;
		m_ColorEnd = i_End;
		
		// 固定色かどうか保存
		m_IsFixedColor = (m_ColorStart == m_ColorEnd);
		
		// 更新フラグ
		m_ChangedFlag |= eChangedFlag.eCHANGED_FLAG_COLOR;
	}
	
	public Color ColorStart
	{
		get
		{
			return m_ColorStart;
		}
	}
	
	public Color ColorEnd
	{
		get
		{
			return m_ColorEnd;
		}
	}
	
	// 外部用のGet
	public MeshRenderer GetMeshRenderer()
	{
		return m_MeshRenderer;
	}
	
	// 法線算出モード
	public eCalcNormalMode CalcNormalMode
	{
		get
		{
			return m_CalcNormalMode;
		}
		set
		{
			// No flag is set, so a new mode takes effect only at the next position change; the
			// same holds for SpecifiedNormal.
			m_CalcNormalMode = value;
		}
	}
	
	// 固定法線
	public Vector3 SpecifiedNormal
	{
		get
		{
			return m_SpecifiedNormal;
		}
		set
		{
			m_SpecifiedNormal = value;
		}
	}
	
	// MeshRenderer 有効フラグ
	public bool IsEnabledRenderer
	{
		get
		{
			return m_IsEnabledRenderer;
		}
		set
		{
			m_IsEnabledRenderer = value;
			
			// レンダラー更新
			UpdateMeshRendererEnabled();
		}
	}
	
	void UpdateMeshRendererEnabled()
	{
		// This does nothing until Initialize has found or added a renderer. After that, the
		// renderer is enabled only if the flag is on, the mesh exists and there are at least two
		// points.
		if (m_MeshRenderer == null) {
			return;
		}
		
		bool isEnabled = true;
		
		// フラグ
		if (!m_IsEnabledRenderer) {
			isEnabled = false;
		}
		else if (m_Mesh == null) {
			// nullならだめ　旧mesh SDK併用用
			isEnabled = false;
		}
		else {
			// 数足りないならだめ
			if (m_Points.Count <= 1) {
				isEnabled = false;
			}
		}
		
		m_MeshRenderer.enabled = isEnabled;
	}
}
