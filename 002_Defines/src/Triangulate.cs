using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Triangulation of a simple polygon in the XY plane by ear clipping. The triangles keep the
/// winding of the points given.
/// </summary>
public static class Triangulate
{
	public static int[] Points(List<Vector3> listPoint)
	{
		List<int> listResult = new List<int>();
		int iCount = listPoint.Count;
		if (iCount < 3)
			return listResult.ToArray();

		// Twice the signed area: positive for counter-clockwise points.
		float fArea = 0f;
		for (int i = 0; i < iCount; i++)
		{
			Vector3 a = listPoint[i];
			Vector3 b = listPoint[(i + 1) % iCount];
			fArea += a.x * b.y - b.x * a.y;
		}
		float fSign = (fArea < 0f) ? -1f : 1f;

		List<int> listIdx = new List<int>();
		for (int i = 0; i < iCount; i++)
			listIdx.Add(i);

		while (listIdx.Count > 3)
		{
			bool bClipped = false;
			for (int i = 0; i < listIdx.Count; i++)
			{
				int iPrev = listIdx[(i + listIdx.Count - 1) % listIdx.Count];
				int iCur = listIdx[i];
				int iNext = listIdx[(i + 1) % listIdx.Count];
				if (IsEar(listPoint, listIdx, iPrev, iCur, iNext, fSign))
				{
					listResult.Add(iPrev);
					listResult.Add(iCur);
					listResult.Add(iNext);
					listIdx.RemoveAt(i);
					bClipped = true;
					break;
				}
			}

			// Degenerate points (all on a line) have no ear: the rest is closed as a fan.
			if (!bClipped)
			{
				for (int i = 1; i < listIdx.Count - 1; i++)
				{
					listResult.Add(listIdx[0]);
					listResult.Add(listIdx[i]);
					listResult.Add(listIdx[i + 1]);
				}
				return listResult.ToArray();
			}
		}

		listResult.Add(listIdx[0]);
		listResult.Add(listIdx[1]);
		listResult.Add(listIdx[2]);
		return listResult.ToArray();
	}

	static float Cross(Vector3 a, Vector3 b, Vector3 c)
	{
		return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
	}

	static bool IsEar(List<Vector3> listPoint, List<int> listIdx, int iPrev, int iCur, int iNext, float fSign)
	{
		Vector3 a = listPoint[iPrev];
		Vector3 b = listPoint[iCur];
		Vector3 c = listPoint[iNext];
		if (Cross(a, b, c) * fSign <= 0f)
			return false;

		for (int i = 0; i < listIdx.Count; i++)
		{
			int iIdx = listIdx[i];
			if (iIdx == iPrev || iIdx == iCur || iIdx == iNext)
				continue;
			Vector3 p = listPoint[iIdx];
			if (Cross(a, b, p) * fSign >= 0f && Cross(b, c, p) * fSign >= 0f && Cross(c, a, p) * fSign >= 0f)
				return false;
		}
		return true;
	}
}
