/*
 * A sort-option cell whose red frame marks the chosen option. The static _selected and
 * _stDataSelected track the current choice across cells, and Enter adopts a record that is already
 * flagged selected.
 */
using UnityEngine;

public class CellGallerySort : MonoBehaviour
{
	public static CellGallerySort _selected;
	public static GallerySort.STData _stDataSelected;
	public UnityEngine.UI.Button _btnCell;
	public UnityEngine.UI.Image _imgRectRed;
	public UnityEngine.UI.Text _text;
	
	public GallerySort.STData _stData;

	public void Enter(GallerySort.STData stData)
	{
		gameObject.SetActive(true);

		_stData					= stData;
		AppUI.SetText( _text, stData.strName );
		_imgRectRed.enabled		= stData.bSelected;
		Debug.Log( stData.strName + "   " + stData.bSelected );
		if( stData.bSelected ) {
			_selected				= this;
			_stDataSelected			= stData;
		}
	}
	
	public void Out()
	{
		gameObject.SetActive(false);
		_imgRectRed.enabled		= false;
		AppUI.SetText( _text, string.Empty );
	}
	
	public void AddListener(System.Func<CellGallerySort, bool> func)
	{
		_btnCell.onClick.AddListener(() => { func(GetComponent<CellGallerySort>()); });
	}
	
	public void RedrawSelected()
	{
		// Clears the flag on the previous data record even when no cell is tracked, then on that
		// cell if it still exists, so only one option stays selected.
		if( _stDataSelected != null ) {
			_stDataSelected.bSelected 	= false;
			if (_selected != null) {
				_selected._stData.bSelected	= false;
				_selected._imgRectRed.enabled	= false;
			}
		}
		_stData.bSelected		= true;
		_imgRectRed.enabled		= true;
		_selected				= this;
		_stDataSelected			= _stData;
	}
}
