/*
 * Passes the given index straight to SoundManager.Play, letting a caller trigger a sound by
 * number.
 */
using UnityEngine;

public class EvolutionSound : MonoBehaviour {

	public void SoundSet(int iParameter)
	{
		ga.util.SingletonMono<SoundManager>.instance.Play(iParameter);
	}
}
