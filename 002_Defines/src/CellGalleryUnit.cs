/*
 * Shows one unit entry in a gallery grid. Enter fills the cell from a unit record and shows it,
 * Out blanks it and hides it, and a static field tracks one selected cell across all instances. An
 * unowned unit shows only its sort number under the unknown overlay, with the button disabled. An
 * owned unit also gets its icon, rarity frame and name. AddListener forwards clicks to a callback
 * that receives the cell's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellGalleryUnit : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance; RedrawSelected is the only shown writer, and Out does not clear
    /// it.
    /// </summary>
    public static CellGalleryUnit _selected;

	public Button _btnCell;
	public Image _imgIcon;
	public Image _imgRarity;
    public Image _imgUnknown;
	public Text _textNum;
    public Text _textName;

    [HideInInspector] public UnitByteData.Param _stUnit;

	public void Enter(UnitByteData.Param stUnit)
	{
		gameObject.SetActive(true);

		_stUnit = stUnit;

        _imgUnknown.enabled = !stUnit.bHave;
        _btnCell.interactable = stUnit.bHave;

        // Pads the sort number to four digits, e.g. 7 becomes "0007".
        AppUI.SetText(_textNum, stUnit.iGallerySort.ToString("0000"));

		// Icon, rarity and name are not touched for unowned units, so they keep whatever Out or an
		// earlier Enter left there.
		if (stUnit.bHave)
		{
			AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, stUnit.iImgId, false);
			AppUI.SetImage(_imgRarity, stUnit.GetRarityPath());
            AppUI.SetText(_textName, stUnit.GetName());
		}
	}

	public void Out()
	{
        _imgUnknown.enabled = false;
        AppUI.SetTransparence(_imgIcon);
        AppUI.SetTransparence(_imgRarity);
        AppUI.SetText(_textNum, string.Empty);
        AppUI.SetText(_textName, string.Empty);

		gameObject.SetActive(false);
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		// Looks up the Button on this GameObject, which need not be _btnCell. The callback's bool
		// result is discarded.
		GetComponent<Button>().onClick.AddListener(() =>
		{
			func(GetComponent<RectTransform>());
		});
	}

    public void RedrawSelected()
    {
        if (null != CellGalleryUnit._selected)
        {
            CellGalleryUnit._selected._btnCell.interactable = CellGalleryUnit._selected._stUnit.bHave;
        }
        // A non-interactable button marks the selected cell; the previously selected cell is made
        // clickable again first if its unit is owned.
        _btnCell.interactable = false;
        CellGalleryUnit._selected = this;
    }
}
