/*
 * Asks the player whether to play a tutorial in its normal or simple form, then starts it and
 * records the choice. InstantiatePopup packs the prefab id, the group and the tutorial arguments
 * into one parameter array, which PreStart unpacks into fields. Each click handler reads the file
 * name, sequence and tutorial kind from the inner array. It then plays the tutorial, stores the
 * group and mode in settings, and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupTutorialSelect : NUIPopupScene
{
    public static PopupTutorialSelect _this = null;

	public RectTransform _rtPopup;

	public Button _btnNormal;
    public Button _btnSimple;
	public Text _text;
    private int _iPrefab;
    private int _iGroup;

    new public static PopupTutorialSelect InstantiatePopup(GameObject goParent, string strGoName = null, bool bIgnoreBackbutton = false, int iPrefab = 0, int iGroup = 0, params object[] aoParam)
    {
        // The caller's aoParam is packed as a single element, so PreStart receives a three-element
        // array whose third item is the tutorial arguments.
        GameObject go = App.sceneManager.AddPopup(goParent, "PopupTutorialSelect", strGoName, bIgnoreBackbutton, new object[] { iPrefab, iGroup, aoParam }).gameObject;
        return go.GetComponent<PopupTutorialSelect>();
    }

    public override bool OnPreDestroy()
    {
        DestroyImmediate(gameObject);
        return true;
    }

	public override void PreStart(object[] aoParam)
	{
        _this = this;

        if (0 < aoParam.Length)
        {
            _iPrefab = (int)aoParam[0];
            _iGroup = (int)aoParam[1];
            _aoParam = (object[])aoParam[2];
        }

		// The title is a format string filled with the tutorial name looked up by _iPrefab.
		SetText(string.Format(TextManager.Get(42102).strText, TextManager.Get(_iPrefab, TextManager.E_TYPE.TUTORIAL_NAME).strText));

		TextManager.Data stContents = TextManager.Get (42104);
		AppUI.SetText (_btnNormal.gameObject.transform.GetChild (0).GetComponent<Text> (), stContents);

		stContents = TextManager.Get (42103);
		AppUI.SetText (_btnSimple.gameObject.transform.GetChild (0).GetComponent<Text> (), stContents);
	}

	// text
	public virtual void SetText(string strText)
	{
        AppUI.SetText(_text, strText);
	}

    public virtual void OnClickNormal()
    {
        // _aoParam must hold a file name string, an int sequence and an E_TUTORIAL_SEQ, in that
        // order.
        string strFile = (string)_aoParam[0];
        int iSeq = (int)_aoParam[1];
        Defines.E_TUTORIAL_SEQ eTuto = (Defines.E_TUTORIAL_SEQ)_aoParam[2];
        TutorialManager.PlayTutorial(strFile, iSeq, eTuto);

        // Prefab ids below 3000 record into TUTO2000_GROUP and all others into TUTO3000_GROUP,
        // with a value such as 4@normal for group 4.
        if (_iPrefab < 3000)
            IniManager.Instance.SetString("TUTO2000_GROUP", _iGroup + "@normal");
        else
            IniManager.Instance.SetString("TUTO3000_GROUP", _iGroup + "@normal");

        App.sceneManager.BackSceneImmediate(true, _aoParam);
    }

    public virtual void OnClickSimple()
    {
        string strFile = (string)_aoParam[0];
        int iSeq = (int)_aoParam[1];
        Defines.E_TUTORIAL_SEQ eTuto = (Defines.E_TUTORIAL_SEQ)_aoParam[2];
        // The simple version uses the same file name with a sim_ prefix.
        TutorialManager.PlayTutorial("sim_" + strFile, iSeq, eTuto);

        // As in OnClickNormal, the key here is chosen by _iPrefab.
        if (_iPrefab < 3000)
            IniManager.Instance.SetString("TUTO2000_GROUP", _iGroup + "@simple");
        else
            IniManager.Instance.SetString("TUTO3000_GROUP", _iGroup + "@simple");

        App.sceneManager.BackSceneImmediate(false, _aoParam);
    }
}
