/*
 * A wheel-menu entry that records its slot, shows that slot's label and scales the label to 1.0
 * when expanded or 0.8 otherwise.
 */
using ga;
using UnityEngine;
using UnityEngine.UI;

public class CellWheelMenu : MonoBehaviour
{
	public int			    iTag;
	public Text			    _text;

	// Use this for initialization
	void Awake()
	{
	}

    public void SetCell(int iPosition)
    {
        iTag = iPosition;

        // The text ID is 1011 plus the slot, e.g. position 2 reads text 1013.
        AppUI.SetText(_text, TextManager.Get(1011 + iPosition, TextManager.E_TYPE.TEXT));
    }

    public void TextExpand(bool bExpand)
    {
        float fScale = 0.8f;
        if (bExpand)
        {
            fScale = 1.0f;
        }

        Vector3 vec = _text.transform.localScale;
        vec.x = fScale;
        vec.y = fScale;
        _text.transform.localScale = vec;
    }

}
