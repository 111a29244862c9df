using UnityEngine;

/// <summary>
/// Fits the camera's viewport to the base screen aspect, with bars on the sides or at the top and
/// bottom, as Camera2D does for the UI camera.
/// </summary>
public class ViewportScale : MonoBehaviour
{
	void Start()
	{
		Camera cam = GetComponent<Camera>();
		if (null == cam)
			return;

		float fScale = ((float)Screen.width / (float)Screen.height) / Defines.Define.BASE_SCREEN_ASPECT;
		Rect rect = new Rect(0, 0, 1, 1);
		if (fScale < 1f)
		{
			rect.height = fScale;
			rect.y = (1f - fScale) / 2f;
		}
		else
		{
			float fWidth = 1f / fScale;
			rect.width = fWidth;
			rect.x = (1f - fWidth) / 2f;
		}
		cam.rect = rect;
	}
}
