/*
 * Plays sound 76242, the id SProduction also plays for each revealed star.
 */
using UnityEngine;
using ga.util;

public class StarSound : MonoBehaviour 
{
	public void Sound_Star()
	{
		SingletonMono<SoundManager>.instance.Play(76242);
	}
}
