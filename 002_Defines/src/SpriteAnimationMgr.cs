/*
 * Loads a numbered run of sprites from one scene folder into a dictionary keyed from 0, for use as
 * animation frames.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.UI;


public class SpriteAnimationMgr
{
    public SpriteAnimationMgr()
    {
    }

    /// <summary>
    /// The start number is made of the digits in strFirstString, and the prefix is that name
    /// without its last character. For example, "run1" with three images loads "run1", "run2" and
    /// "run3" as keys 0 to 2. A missing sprite is logged and its key left out. dicSprite must not
    /// already hold these keys, because Add throws on duplicates.
    /// </summary>
    public static void SetSpriteBundle(ref Dictionary<int, Sprite> dicSprite, int iImgCount, string strFirstString,string strSceneName)
    {
        int iFirstValue = int.Parse(Regex.Replace(strFirstString, "[^0-9.]", ""));
        string strValue = strFirstString.Substring(0, strFirstString.Length - 1);

        string strFolder = "img/"+ strSceneName + "/";
        for (int i = 0; i < iImgCount; i++)
        {
            string strFile = strValue + (i + iFirstValue);
            Sprite sprite = AppUI.LoadSprite(strFolder + strFile);
            if (null != sprite)
            {
                dicSprite.Add(i, sprite);
            }
            else
            {
                Debug.LogError("Can not found sprite");
            }
        }
    }
}
