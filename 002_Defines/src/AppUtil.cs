using UnityEngine;

/// <summary>
/// Scene helpers: child lookup by name at any depth, layers, and the ground under a point (the
/// colliders of the given layer mask, hit from straight above).
/// </summary>
public class AppUtil
{
	// Rays start this far above the point, so ground above it is found too.
	private const float RAY_HEIGHT = 1000f;

	/// <summary>
	/// Depth-first; trParent itself is not matched.
	/// </summary>
	public static Transform FindChildRecursive(Transform trParent, string strName)
	{
		for (int i = 0; i < trParent.childCount; ++i)
		{
			Transform trChild = trParent.GetChild(i);
			if (trChild.name == strName)
				return trChild;

			Transform trFound = FindChildRecursive(trChild, strName);
			if (null != trFound)
				return trFound;
		}
		return null;
	}

	public static void SetLayerAll(GameObject go, int iLayer)
	{
		go.layer = iLayer;
		Transform tr = go.transform;
		for (int i = 0; i < tr.childCount; ++i)
			SetLayerAll(tr.GetChild(i).gameObject, iLayer);
	}

	public static bool GetGroundHit(Vector3 vec3Pos, out RaycastHit hit, int iLayerMask)
	{
		Vector3 vec3Start = vec3Pos + Vector3.up * RAY_HEIGHT;
		return Physics.Raycast(vec3Start, Vector3.down, out hit, RAY_HEIGHT * 2f, iLayerMask);
	}

	public static bool GetGroundPosition(Vector3 vec3Pos, out Vector3 vec3Ground, int iLayerMask)
	{
		RaycastHit hit;
		if (GetGroundHit(vec3Pos, out hit, iLayerMask))
		{
			vec3Ground = hit.point;
			return true;
		}
		vec3Ground = vec3Pos;
		return false;
	}

	/// <summary>
	/// A sphere of fRadius swept straight down from vec3Start (callers start high above the
	/// ground); vec3Ground is where it first touches.
	/// </summary>
	public static bool GetGroundPosition_By_SphereCast(Vector3 vec3Start, float fRadius, out Vector3 vec3Ground, int iLayerMask)
	{
		RaycastHit hit;
		if (Physics.SphereCast(vec3Start, fRadius, Vector3.down, out hit, Mathf.Infinity, iLayerMask))
		{
			vec3Ground = hit.point;
			return true;
		}
		vec3Ground = vec3Start;
		return false;
	}
}
