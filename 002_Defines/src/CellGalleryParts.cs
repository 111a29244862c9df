/*
 * A gallery cell for one tank part. Init loads the two shared cell backgrounds once. Enter shows
 * either an owned part, with its icon, rarity, genre and name, or a locked placeholder. Out clears
 * and hides the cell, and RedrawSelected keeps a single selected cell. Init must run before Enter,
 * because Enter indexes the static sprite array.
 */
using UnityEngine;

public class CellGalleryParts : MonoBehaviour
{
	public static CellGalleryParts _selected;
	public UnityEngine.UI.Button _btnCell;
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Image _imgRarity1;
	public UnityEngine.UI.Image _imgRarity2;
	public UnityEngine.UI.Image _imgGenre;
	public UnityEngine.UI.Image _imgUnknown;
	public UnityEngine.UI.Text _textNum;
	public UnityEngine.UI.Text _textName;

	[HideInInspector]
	public Defines.TankParts _stParts;

	/// <summary>
	/// Index 0 is the background for parts not owned and index 1 is for owned ones; they are loaded
	/// once and shared by all cells.
	/// </summary>
	private static Sprite[] _asprCell;
	
	public void Init()
	{
		if(_asprCell == null){
			_asprCell 				= new Sprite[2];
			_asprCell[0]			= AppUI.LoadSprite("img/gallery/cell");
			_asprCell[1]			= AppUI.LoadSprite("img/gallery/cell_nomal");
		}
	}

	public void Enter(Defines.TankParts stParts)
	{
		gameObject.SetActive(true);

		_stParts					= stParts;
		_imgUnknown.enabled			= !stParts.bHave;
		_btnCell.interactable		= stParts.bHave;
		// Pads the library id to four digits, so 7 becomes 0007.
		AppUI.SetText( _textNum, stParts.iLibId.ToString( "0000" ) );
		AppUI.SetImage(_btnCell.image, _asprCell[stParts.bHave ? 1:0]);
		
		if( stParts.bHave ) {
			AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", stParts.strIconId, stParts.iTextureNum), false);
			
			AppUI.SetImage( _imgRarity1, SharedData.GetPartsRarity1( stParts.eRarity ), true );
			AppUI.SetImage( _imgRarity2, SharedData.GetPartsRarity2( stParts.eRarity ), true );

			// The genre icon set depends on the part type; any other type leaves the genre image
			// as it was.
			switch( stParts.ePartsType ) {
			case Defines.E_PARTS_TYPE.WEAPON:
				AppUI.SetImage( _imgGenre, SharedData.GetGenreW( stParts.iGenre ), true );
				break;
			case Defines.E_PARTS_TYPE.TOP:
				AppUI.SetImage( _imgGenre, SharedData.GetGenreT( stParts.iGenre ), true );
				break;
			case Defines.E_PARTS_TYPE.LEG:
				AppUI.SetImage( _imgGenre, SharedData.GetGenreL( stParts.iGenre ), true );
				break;
			}
			AppUI.SetText( _textName, stParts.GetName() );
		}
	}

	public void Out()
	{
		_imgUnknown.enabled			= false;
		AppUI.SetTransparence(_imgIcon);
		AppUI.SetTransparence(_imgRarity1);
		AppUI.SetTransparence(_imgRarity2);
		AppUI.SetTransparence(_imgGenre);
		AppUI.SetText( _textNum, string.Empty );
		AppUI.SetText( _textName, string.Empty );
		gameObject.SetActive(false);
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { func(GetComponent<RectTransform>()); });
	}

	public void RedrawSelected()
	{
		if (_selected != null) {
			// Restores the previous selection according to ownership, so a locked cell stays
			// non-interactable after it is deselected.
			_selected._btnCell.interactable	= _selected._stParts.bHave;
		}
		_btnCell.interactable		= false;
		
		_selected					= this;
	}
}
