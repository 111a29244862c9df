/*
 * Shows a numbered image for a develop cell, chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellDevelop : MonoBehaviour
{
    public Image _imgNum;

	void Start ()
    {
	
	}
	
    public void Init(int iIdx)
    {
        // The image path is built from the index, so index 3 loads "img/develop/3".
        AppUI.SetImage(_imgNum, string.Format("img/develop/{0}", (iIdx)));
    }
}
