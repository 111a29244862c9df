/*
 * Singleton type that so far has only an empty constructor.
 */
using Defines;
using ga.util;
using UnityEngine;

public class UnitParamAmplifierData : Singleton<UnitParamAmplifierData>
{
	public UnitParamAmplifierData()
	{
	}
}
