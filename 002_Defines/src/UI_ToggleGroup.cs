using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of tab toggles. setToggleBtn turns on the toggle numbered iBtnNo (from 1, in child
/// order) and turns the others off.
/// </summary>
public class UI_ToggleGroup : MonoBehaviour
{
	public void setToggleBtn(int iBtnNo)
	{
		Toggle[] aToggle = GetComponentsInChildren<Toggle>(true);
		for (int i = 0; i < aToggle.Length; ++i)
		{
			aToggle[i].isOn = (i + 1 == iBtnNo);
		}
	}
}
