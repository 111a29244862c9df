/*
 * Fills a help popup's three text fields with strings fetched by id from TextManager, putting a
 * count into the second; the popup deactivates itself on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupHelp : MonoBehaviour
{
    public Text _textExplain1 = null;
    public Text _textExplain2 = null;
    public Text _textExplain3 = null;



    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Set(int iCount = 0)
    {
        AppUI.SetText(_textExplain1, TextManager.Get(13204, TextManager.E_TYPE.TEXT).strText);
        // iCount is formatted into the text of entry 13205, defaulting to 0.
        AppUI.SetText(_textExplain2, string.Format(TextManager.Get(13205, TextManager.E_TYPE.TEXT).strText, iCount));
        AppUI.SetText(_textExplain3, TextManager.Get(13206, TextManager.E_TYPE.TEXT).strText);
    }
}
