/*
 * A scene whose return hook recognizes coming back from the update-notice popup and does nothing
 * for it or for any other scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class CanvasScene : NUIBaseScene
{
    private static Dictionary<string, int> _dicBackgroundType = new Dictionary<string, int>();

    public CanvasScene()
    {
    }

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch ( strLastScene )
        {
            case "PopupNoticeUpdate":
                break;
        }
        
    }
}
