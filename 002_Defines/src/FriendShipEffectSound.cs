/*
 * Plays the sound whose index is given through the shared SoundManager.
 */
using UnityEngine;

public class FriendShipEffectSound : MonoBehaviour {

	public void SetSound( int iIdx )
	{
		ga.util.SingletonMono<SoundManager>.instance.Play( iIdx );
	}
	
}
