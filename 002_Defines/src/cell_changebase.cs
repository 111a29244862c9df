/*
 * Shows one base entry as a cell. Enter stores the entry's data and fills the base image, name and
 * character marker from it, and AppearCharacter toggles the marker afterwards. Out does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class cell_changebase : NUIObject
{
    public Image _imgBase;
    public Text  _txtBaseName;
    public Text  _txtExplanation;
    public Image _imgCharacter;

    
    public BaseChange.EfficientAdapter.STData _stData;

    public void Enter(BaseChange.EfficientAdapter.STData stData)
    {
        _stData = stData;
        
        // The image path is built from the base id, so id 12 gives img/bic12.png; the name comes
        // from TextManager's BASEMENT table using that same id.
        AppUI.SetImageByLocal(_imgBase.gameObject, string.Format("img/bic{0}.png", stData.stBase.iBaseId), true);
        AppUI.SetText(_txtBaseName, TextManager.Get(stData.stBase.iBaseId, TextManager.E_TYPE.BASEMENT));
        
        // The explanation text is always cleared here.
        AppUI.SetText(_txtExplanation, string.Empty);

        // The character image is shown only for entries whose bChecked is set.
        if (stData.bChecked)
        {
            _imgCharacter.gameObject.SetActive(true);
        }
        else
        {
            _imgCharacter.gameObject.SetActive(false);
        }
    }
    public void Out()
    {
    }
    

    /// <summary>
    /// Shows or hides the character image without changing the stored _stData.
    /// </summary>
    public void AppearCharacter(bool bAppear)
    {
        if (bAppear == true)
        {
            _imgCharacter.gameObject.SetActive(true);
        }
        else
        {
            _imgCharacter.gameObject.SetActive(false);
        }
    }


    

}
