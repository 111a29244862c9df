/*
 * A list cell that shows a formatted label for the chapter number it was given and passes its
 * button clicks, with its own RectTransform, to a supplied callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellDrama : MonoBehaviour
{
    [HideInInspector]public int _iIdx;
    public NUIBMFont _bmFont;

    public void Enter( int iIdx )
    {
        _iIdx = iIdx;

        AppUI.SetText( _bmFont, string.Format( TextManager.Get( 9100, TextManager.E_TYPE.TEXT ).strText, iIdx.ToString() ) );
    }

    public void AddListener(System.Func<RectTransform,bool> func)
    {
        Button btn = transform.GetComponent<Button>( );
        btn.onClick.AddListener(() => {
            func(GetComponent<RectTransform>());
        });
    }

}
