/*
 * Shows one title entry and its selection mark. The static _selected holds whichever mark is lit
 * across all rows, so RedrawSelected can switch the old one off before lighting its own. Enter
 * lights the mark when the id matches PlayerTitle's pending id.
 */
using UnityEngine;

public class CellPlayerTitle : MonoBehaviour
{
	public static GameObject _selected;

	public UnityEngine.UI.Text _text;
	public UnityEngine.UI.Image _imgSelected;
	
	[HideInInspector]
	public int _iTitleId;
	
	public void Enter( int iTitle )
	{
		_iTitleId = iTitle;
		
		AppUI.SetText(_text, TextManager.Get(iTitle, TextManager.E_TYPE.TITLE));
		
		if (PlayerTitle._this._iTempTitleId == iTitle)
		{
			_imgSelected.gameObject.SetActive(true);
			_selected = _imgSelected.gameObject;
		}
		else
		{
			_imgSelected.gameObject.SetActive(false);
		}
	}
	
	public void Out()
	{
		AppUI.SetText(_text, string.Empty);
		_imgSelected.gameObject.SetActive(false);
	}

	public void RedrawSelected()
	{
		if (null != _selected)
		{
			_selected.SetActive(false);
		}
		
		_imgSelected.gameObject.SetActive(true);
		_selected = _imgSelected.gameObject;
	}
	
	public void AddListener(System.Func<RectTransform, bool> func)
	{
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>
		{
			// The handler receives this row's RectTransform, from which PlayerTitle reads
			// _iTitleId.
			func(GetComponent<RectTransform>());
		});
	}
}
