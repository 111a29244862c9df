/*
 * Creates numbered toggle entries from a prefab under a parent holding a ToggleGroup, and routes
 * their text and lock button clicks to callbacks given the entry's Toggle or RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StandardToggle : MonoBehaviour {

    public Button _btnText;
    public Button _btnLock;

    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iCount)
    {
        GameObject goTemp = Instantiate(goPrefab);
        goTemp.name = "toggle" + iCount;
        goTemp.transform.SetParent(goParent.transform);
        Toggle toggle = goTemp.GetComponent<Toggle>();
        toggle.group = goParent.GetComponent<ToggleGroup>();

        // The party listener is attached only if SOrganize._this exists when the entry is created.
        if (SOrganize._this != null)
        {
            toggle.transform.FindChild("Text").GetComponent<Button>().onClick.AddListener(() =>
            {
                SOrganize._this.OnToggleParty(toggle);
            });
        }

        // Entries step down 52 units each: iCount 0 sits at y 86, iCount 2 at y -18.
        AppUI.SetLocalPosition(goTemp.transform, -25, 86 + iCount * -52);
        Text text = goTemp.transform.FindChild("Text").GetComponent<Text>();
        string strText = TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText;
        if (iCount == 0)
        {
            strText.Replace("1", " 1");
        }
        // The shown number is iCount + 1, so the first entry reads 1.
        AppUI.SetText(text, string.Format(strText, (iCount + 1)));
        return goTemp;
    }

    public void AddListnerButton(Func<Toggle, bool> func)
    {
        _btnText.onClick.RemoveAllListeners();
        _btnText.onClick.AddListener(() => {
           func(GetComponent<Toggle>());
        });
    }
    public void AddListnerLock(Func<RectTransform, bool> func)
    {
        // Clearing the text button here means whichever Add method runs last owns its click
        // handler.
        _btnText.onClick.RemoveAllListeners();
        _btnLock.onClick.RemoveAllListeners();
        _btnText.onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
        _btnLock.onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
    }
}
