using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs in edit mode as well and holds only values set in the inspector.
/// </summary>
[ExecuteInEditMode]
public class SFaceTool : MonoBehaviour {
	//编辑声明需要图片2Dtype的数，1
	public int _iCharImageId;
	public Image _imgChar;

	// Use this for initialization
	void Start () {
	}
}
