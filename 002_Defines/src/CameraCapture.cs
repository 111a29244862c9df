/*
 * StartCapture does nothing, TexCapture always returns null, and IsFinish always returns true.
 */
using UnityEngine;

public class CameraCapture : MonoBehaviour {

	#region プロパティ

	// テクスチャ取得
	public Texture TexCapture{ get {
			return null;} }

	// 処理が終了したかどうか
	public bool IsFinish{ get { return true; } }

	#endregion

	#region 処理

	public void StartCapture( int i_Team ) {
	}

	#endregion
}
