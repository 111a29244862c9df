using UnityEngine;

/// <summary>
/// Mirrors the sphere's texture left to right once at start; nothing runs per frame.
/// </summary>
public class SphereMirror : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//从球的物体组件中 取 mesh 网格类 然后uv 赋值
		//将新建的 类型数组的类 赋值给球从球的网格类中取的uv
		Vector2[] arrVector2 = transform.GetComponent<MeshFilter>().mesh.uv;
		// Each u becomes 1 - u, so the texture mirrors horizontally while v keeps it upright.
		// Example: u 0.25 becomes 0.75.
		for (int i = 0; i < arrVector2.Length; i++) {
			arrVector2[i] = new Vector2(1 - arrVector2[i].x, arrVector2[i].y);
		}
		// mesh.uv hands back a copy, so the edited array must be assigned back for the mesh to
		// change.
		transform.GetComponent<MeshFilter>().mesh.uv = arrVector2;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
