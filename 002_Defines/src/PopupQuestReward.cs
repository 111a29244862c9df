/*
 * Lists the rewards of a quest or achievement with an icon and a label for each reward. ShowPopup
 * packs the icon id, reward list and type string for the scene manager, and PreStart unpacks them
 * in that order into Init. Init picks the title from the type, then fills icon slot i and text
 * slot i for each reward i.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

//-------------------------------------------------------------------------------------------------
// 보상 보기 팝업
public class PopupQuestReward : NUIPopupScene
{
    public static PopupQuestReward  _this;
    
    public Button                   _btnYes;

    public Image[]                  _imgIcon;

    public Text                     _text1;
    public Text[]                   _textReward;

    public static PopupQuestReward ShowPopup (GameObject goParent, string strIconId, List<ObjectData> listObj, string strType, bool bIgnoreBackbutton = false)
    {
        return App.sceneManager.AddPopup(goParent, "PopupQuestReward", null, bIgnoreBackbutton, new object[] { strIconId, listObj, strType }).GetComponent<PopupQuestReward>();
    }
    
    public override bool OnPreDestroy ()
    {
        DestroyImmediate(gameObject);

        return true;
    }

    public override void PreStart (object[] aoParam)
    {
        _this           = this;

        base.PreStart(aoParam);

        // The casts depend on the element order that ShowPopup used.
        Init((string)aoParam[0], (List<ObjectData>)aoParam[1], (string)aoParam[2]);
    }

    public virtual void Init (string strIconId, List<ObjectData> listObj, string strType)
    {
        TextManager.Data    dataYes = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText       (_btnYes.transform.GetChild(0).GetComponent<Text>(), dataYes);

        // A type that compares equal to quest selects text 16213; any other type gets 16214.
        if (strType.CompareTo("quest") == 0)
        {
            TextManager.Data    data    = TextManager.Get(16213, TextManager.E_TYPE.TEXT);
            AppUI.SetText       (_text1, data.strText);
        }
        else
        {
            TextManager.Data    data    = TextManager.Get(16214, TextManager.E_TYPE.TEXT);
            AppUI.SetText       (_text1, data.strText);
        }

        TextManager.Data        dataTime    = TextManager.Get(20, TextManager.E_TYPE.TEXT);

        // _imgIcon and _textReward need at least as many slots as listObj has entries. Slots past
        // the end of the list keep their prefab content.
        for (int i = 0 ; i < listObj.Count ; ++i)
        {
            ObjectData          stObject    = listObj[i];
            switch ((Defines.E_OBJECT_KIND)stObject.ObjectKind)
            {
                case Defines.E_OBJECT_KIND.UNIT:
                    // A unit is drawn with the image id from its team database record, not with
                    // its object id.
                    UnitByteData.Param
                                stUnit      = TeamDatabase.GetUnit(stObject.ObjectId);
                    AppUI.SetItemImage(_imgIcon[i], (Defines.E_OBJECT_KIND)stObject.ObjectKind, stUnit.iImgId);
                    break;
                case Defines.E_OBJECT_KIND.PARTS:
                    // A part adds its parameter to the icon key, so ObjectId 12 with ObjectParam 3
                    // gives 12_3.
                    AppUI.SetItemImage(_imgIcon[i], (Defines.E_OBJECT_KIND)stObject.ObjectKind, stObject.ObjectId + string.Format("_{0}", stObject.ObjectParam));
                    break;
                default:
                    AppUI.SetItemImage(_imgIcon[i], (Defines.E_OBJECT_KIND)stObject.ObjectKind, stObject.ObjectId);
                    break;
            }

            string          str;
            SharedData.GetObjectName((Defines.E_OBJECT_KIND)stObject.ObjectKind, stObject.ObjectId, out str);

            // The label is the object name, then text 20, then the reward count.
            AppUI.SetText   (_textReward[i], string.Format("{0} {1} {2}", str, dataTime.strText, stObject.ObjectCount));
        }
    }

    // 예
    public virtual void OnClickYes ()
    {
        App.sceneManager.BackScene(new object[] { name, true });
    }
}
