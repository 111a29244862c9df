/*
 * Adds extension methods to any object and to Transform. DeepCopy walks an object graph by
 * reflection, cloning arrays and objects and recursing into their non-primitive fields, with a map
 * from each original to its copy keyed by reference identity.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// LogRed/LogGreen/LogCyan log the value through Debug; SetLocalPosition is AppUI.SetLocalPosition.
/// DeepCopy: a copy sharing no object with the original, cycles kept. Engine objects (sprites,
/// game objects), delegates and strings are shared, not copied.
/// </summary>
public static class ExtentionMethods
{
	/// <summary>
	/// MemberwiseClone is protected, so it is reached through reflection.
	/// </summary>
	private static readonly MethodInfo _miMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

	public static T DeepCopy<T>(this T obj)
	{
		// Reference equality keeps two distinct objects that compare Equals from sharing one copy.
		return (T)Copy(obj, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
	}

	public static void LogRed(this object message) { Debug.LogRed(message); }
	public static void LogGreen(this object message) { Debug.LogGreen(message); }
	public static void LogCyan(this object message) { Debug.LogCyan(message); }

	public static Vector3 SetLocalPosition(this Transform tr, float x = float.NaN, float y = float.NaN, float z = float.NaN)
	{
		return AppUI.SetLocalPosition(tr, x, y, z);
	}

	private static object Copy(object obj, Dictionary<object, object> dicCopied)
	{
		if (null == obj)
			return null;

		Type type = obj.GetType();
		if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
			|| typeof(Delegate).IsAssignableFrom(type) || typeof(UnityEngine.Object).IsAssignableFrom(type))
			return obj;

		object objCopied;
		// A repeat visit returns the first copy, which ends cycles.
		if (dicCopied.TryGetValue(obj, out objCopied))
			return objCopied;

		if (type.IsArray)
		{
			Array aSrc = (Array)obj;
			Array aDst = (Array)aSrc.Clone();
			// Registered before its elements are copied, so an element pointing back at the array
			// finds this copy.
			dicCopied.Add(obj, aDst);
			if (false == type.GetElementType().IsPrimitive)
			{
				// Turns the flat index into one index per dimension, last dimension fastest: in a
				// 2 by 3 array, i = 4 gives [1, 1].
				int[] aiIndex = new int[aSrc.Rank];
				for (int i = 0; i < aSrc.Length; ++i)
				{
					int iRest = i;
					for (int r = aSrc.Rank - 1; r >= 0; --r)
					{
						int iLen = aSrc.GetLength(r);
						aiIndex[r] = aSrc.GetLowerBound(r) + iRest % iLen;
						iRest /= iLen;
					}
					aDst.SetValue(Copy(aSrc.GetValue(aiIndex), dicCopied), aiIndex);
				}
			}
			return aDst;
		}

		object objDst = _miMemberwiseClone.Invoke(obj, null);
		if (false == type.IsValueType)
			dicCopied.Add(obj, objDst);

		for (Type t = type; null != t; t = t.BaseType)
		{
			foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// Primitive and enum fields were already copied by MemberwiseClone.
				if (fi.FieldType.IsPrimitive || fi.FieldType.IsEnum)
					continue;
				fi.SetValue(objDst, Copy(fi.GetValue(objDst), dicCopied));
			}
		}
		return objDst;
	}
}
