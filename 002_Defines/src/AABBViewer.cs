using UnityEngine;

/// <summary>
/// World axis-aligned bounding box of a model: the box around the renderers of the object and its
/// children. Without a renderer it is an empty box at the object's position.
/// </summary>
public static class AABBViewer
{
	public static Bounds CalculateBoundingBox(this GameObject goTarget)
	{
		Renderer[] aRenderer = goTarget.GetComponentsInChildren<Renderer>();
		if (aRenderer.Length == 0)
		{
			return new Bounds(goTarget.transform.position, Vector3.zero);
		}

		Bounds bounds = aRenderer[0].bounds;
		for (int i = 1; i < aRenderer.Length; i++)
		{
			bounds.Encapsulate(aRenderer[i].bounds);
		}
		return bounds;
	}
}
