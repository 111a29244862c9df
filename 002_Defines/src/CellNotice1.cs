/*
 * A notice list cell that shows the shared unit notice text, ignoring the entry it is given, and
 * clears it on Out.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellNotice1 : NUIObject
{
	public Text textMain;

	public void Enter( PopupNotice.STDrawList stDraw )
	{
		AppUI.SetText( textMain, PopupNotice._strUnitText );
	}

	public void Out()
	{
		AppUI.SetText( textMain, string.Empty );
	}
}
