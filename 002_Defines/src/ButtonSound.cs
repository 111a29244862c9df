/*
 * Plays the configured sound effect on pointer down, but only when the Button on the same
 * GameObject is interactable, or the Toggle if there is no Button. With neither component present,
 * nothing plays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//-------------------------------------------------------------------

/// <summary>
/// Button用のサウンド再生クラス
/// </summary>
public class ButtonSound : MonoBehaviour, IPointerDownHandler{

	public SoundOutputManager.E_SOUND _eSound = SoundOutputManager.E_SOUND.se_tap_fix;
	//---------------------------------------------------
	public virtual void OnPointerDown(PointerEventData eventData)
	{
		bool Interactable = false;

		UnityEngine.UI.Button button = GetComponent<UnityEngine.UI.Button>();
		// A Button takes precedence. The Toggle is only checked when no Button exists.
		if(null != button)	Interactable = button.interactable;
		else
		{
			UnityEngine.UI.Toggle toggle = GetComponent<UnityEngine.UI.Toggle>();
			if(null != toggle) Interactable = toggle.interactable;
		}

		if(Interactable)
		{
				SoundOutputManager.PlaySE(_eSound, false);
		}

	}
}
