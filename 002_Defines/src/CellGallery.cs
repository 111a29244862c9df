/*
 * A reusable gallery list cell: Enter binds a record and shows its image and two texts, Out blanks
 * and hides the cell for reuse, and RedrawSelected marks one cell at a time as chosen through the
 * static _selected that every instance shares.
 */
using UnityEngine;

public class CellGallery : MonoBehaviour
{
	/// <summary>
	/// Holds the one cell whose button is disabled to show it is selected; it is shared by every
	/// instance.
	/// </summary>
	public static CellGallery _selected;
	public UnityEngine.UI.Button _btnCell;
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Text _textScene;
	public UnityEngine.UI.Text _textText;

	[HideInInspector]
	public GalleryByteData.Param _stGallery;

	public void Enter(GalleryByteData.Param stGallery)
	{
		gameObject.SetActive(true);
		
		_stGallery					= stGallery;
		_btnCell.interactable		= true;
		AppUI.SetImageByLocal(_imgIcon.gameObject, "img/" + stGallery.strImg, false);
		AppUI.SetText( _textScene, stGallery.GetScene() );
		AppUI.SetText( _textText, stGallery.GetText() );
	}
	
	public void Out()
	{
		AppUI.SetTransparence(_imgIcon);
		AppUI.SetText( _textScene, string.Empty );
		AppUI.SetText( _textText, string.Empty );
		gameObject.SetActive(false);
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { func(GetComponent<RectTransform>()); });
	}

	public void RedrawSelected()
	{
		if (_selected != null) {
			_selected._btnCell.interactable	= true;
		}
		_btnCell.interactable		= false;

		_selected					= this;
	}
}
