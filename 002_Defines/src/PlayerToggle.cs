/*
 * A Toggle whose clicks are ignored while _bIsSwipe is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerToggle : Toggle {
	public bool _bIsSwipe;

	public override void OnPointerClick(
		UnityEngine.EventSystems.PointerEventData eventData)
	{
		if (_bIsSwipe == false)
		{
			base.OnPointerClick(eventData);
		}
	}

}
