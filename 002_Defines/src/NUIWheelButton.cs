/*
 * Tints its GameObject's renderer with the button's pressed color on down and restores the normal
 * color on exit, or on up after a down.
 */
using UnityEngine;

public class NUIWheelButton : NUIButton
{
	public bool         bPointerEnter;
	private bool        bDowned = false;

    public virtual void OnPointerUp()
    {
		// Up without a preceding down leaves the color unchanged; exit also clears the flag.
		if (bDowned == false)
			return;
		
		gameObject.GetComponent<Renderer>().material.color = colors.normalColor;
    }

    public virtual void OnPointerDown()
    {
		bDowned = true;
		gameObject.GetComponent<Renderer>().material.color = colors.pressedColor;
    }

	public virtual void OnPointerEnter()
	{
	}

	public virtual void OnPointerExit()
	{
		bDowned = false;
		gameObject.GetComponent<Renderer>().material.color = colors.normalColor;
	}
}
