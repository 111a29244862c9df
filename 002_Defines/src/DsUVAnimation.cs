/*
 * Plays a sprite-sheet animation once by shifting the material's texture offset across an m_TileX
 * by m_TileY grid at m_FPS. After the last tile it deactivates the GameObject.
 */
using UnityEngine;

public class DsUVAnimation : BaseMonoBehaviour {

	public int m_TileX = 4;       // テクスチャ分割数
	public int m_TileY = 4;       // テクスチャ分割数
	public float m_FPS = 60;      // フレームレート
	float m_TotalFrame;			  // 総経過フレーム

	protected override void _Start() {
		SetTextureFromTile(0, 0);
	}

	protected override void _Update() {
		m_TotalFrame += Time.deltaTime;
		// The frame index comes from elapsed time. A 4 by 4 sheet at 60 fps reaches frame 16, and
		// deactivates, after about 0.27 s.
		int frame = Mathf.FloorToInt(m_TotalFrame * m_FPS);
		if( frame >= m_TileX * m_TileY){
			gameObject.SetActive(false);
			return;
		}
		// Frames run left to right, then row by row: frame 5 of a 4-wide sheet is column 1, row 1.
		SetTextureFromTile(frame % m_TileX, frame / m_TileX);
	}

	void SetTextureFromTile(int i_x, int i_y) {
		Vector2 tileRate = new Vector2(1.0f / m_TileX, (1.0f / m_TileY));
		// Rows are counted from the top because UV y starts at the bottom, so row 0's offset is 1
		// minus one tile height.
		Vector2 offset = new Vector2(i_x *  tileRate.x, 1.0f- tileRate.y - i_y * tileRate.y );
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", tileRate);
	}
}
