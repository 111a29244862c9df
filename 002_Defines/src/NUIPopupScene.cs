/*
 * Popup scene that destroys itself at once instead of after a delay, returns false from
 * OnPreDestroy, and plays window open and close sounds.
 */
using UnityEngine;

public class NUIPopupScene : NUIBaseScene
{
	public override bool OnPreDestroy()
	{
		Destroy( this.gameObject );

		return false;
	}

	public override void OnDestroy()
	{
		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_window_off, false );
		Destroy( this.gameObject );
	}

	public override void Start()
	{
		PreStart( _aoParam );

		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_window_on, false );
	}
}
