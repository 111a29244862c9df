/*
 * Language picker popup. Each button stores the chosen language in App.language and in the ini key
 * "LANG", then either reloads text and closes, or restarts the title scene. Which of these happens
 * depends on the close flag given when the popup is created.
 */
using UnityEngine;

public class PopLanguage : NUIBaseScene
{
    public static PopLanguage _this;

    public GameObject btnClose;

    public RectTransform _rtPopup;

    bool curCloseAble;

    /// <summary>
    /// PreStart expects the close flag as its first parameter. STitle opens this popup with
    /// closeAble false for the first-run language choice.
    /// </summary>
    public static Popup InstantiatePopup(GameObject goParent, bool bIgnoreBackbutton, bool closeAble)
    {
        return App.sceneManager.AddPopup(goParent, "PopLanguage", null, bIgnoreBackbutton, closeAble).GetComponent<Popup>();
    }

    public override bool OnPreDestroy()
    {
        gameObject.SetActive(false);
        return base.OnPreDestroy();
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        _this = this;

        // Throws if aoParam is null or empty, or if its first element is not a bool.
        curCloseAble = (bool)aoParam[0];

        btnClose.gameObject.SetActive(curCloseAble);

        Init(0, 0);
    }

    /// <summary>
    /// Adds the offsets to the panel's current sizeDelta, so each call grows it further. PreStart
    /// passes 0,0, which leaves the size unchanged.
    /// </summary>
    public virtual void Init(int iAddX = 0, int iAddY = 0)
    {
        Vector2 vPopLangSize = _rtPopup.sizeDelta;
        vPopLangSize.x += iAddX;
        vPopLangSize.y += iAddY;
        _rtPopup.sizeDelta = vPopLangSize;
    }

    public void OnClick_Kor()
    {
        processChangeLang(Language.E_LANGUAGE.KOR);
    }

    public void OnClick_Jpn()
    {
        processChangeLang(Language.E_LANGUAGE.JPN);
    }

    public void OnClick_Eng()
    {
        processChangeLang(Language.E_LANGUAGE.ENG);
    }

    /// <summary>
    /// With closeAble true, picking a different language clears and reloads the text, then restarts
    /// the title through GotoTitleWithClear, while picking the current language only closes the
    /// popup. With closeAble false, text is reloaded and the popup closed whatever was picked.
    /// STitle.ReturnStart handles the "PopLanguage" return by moving to S100_NOTICE.
    /// </summary>
    void processChangeLang(Language.E_LANGUAGE selectLang)
    {
        bool replaceLanguage = App.language.Get() != selectLang;

        App.language.Set(selectLang);
        IniManager.Instance.SetInt("LANG", (int)selectLang);

        if (curCloseAble)
        {
            if (replaceLanguage)
            {
                TextManager.Clear();
                TextManager.Init();
                STitle.GotoTitleWithClear();
            }
            else
            {
                App.sceneManager.BackScene(false);
            }
        }
        else
        {
            TextManager.Clear();
            TextManager.Init();
            App.sceneManager.BackScene(false);
        }
    }

    public void OnClick_Close()
    {
        // Ignored on a non-closable popup, so the first-run language choice cannot be dismissed.
        if (curCloseAble == false)
        {
            return;
        }
        App.sceneManager.BackScene(false);
    }
}
