using UnityEngine;

/// <summary>
/// Points the render-texture camera at the centre of a preview object's renderers (or at the
/// object itself when it has none), for the tank icon snapshots.
/// </summary>
public class LookatForRT
{
	private Camera _camera;
	private GameObject _goTarget;

	public void Init(Camera camera, GameObject goTarget)
	{
		_camera = camera;
		_goTarget = goTarget;
	}

	public void Calc()
	{
		if (null == _camera || null == _goTarget)
			return;

		Vector3 v3Center = _goTarget.transform.position;
		Renderer[] aRenderer = _goTarget.GetComponentsInChildren<Renderer>();
		if (0 < aRenderer.Length)
		{
			Bounds bounds = aRenderer[0].bounds;
			for (int i = 1; i < aRenderer.Length; ++i)
				bounds.Encapsulate(aRenderer[i].bounds);
			v3Center = bounds.center;
		}

		_camera.transform.LookAt(v3Center);
	}
}
