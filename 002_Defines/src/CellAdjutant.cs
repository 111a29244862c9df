/*
 * One unit cell in the adjutant list; cells are recycled, so Enter binds a new unit and Out blanks
 * the cell. All cells share two statics: _lUnitSn holds the selected unit serial and _selected
 * holds the cell showing the highlight. Enter restores the highlight when a recycled cell receives
 * the selected unit, and RedrawSelected moves it on click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellAdjutant : MonoBehaviour
{
	public static	CellAdjutant	_selected	= null;
	public static	long			_lUnitSn;

	public			STUnitData		_stUnit				= null;
	public			RawImage		_icon				;
	public			Text			_textName			;
	public			Text			_textLv				;
	public			Image			_imgRariry			;
	public			GameObject		_goSelected			;

	public	void	Enter( STUnitData stUnit )
	{
		_stUnit		= stUnit;
		
		RedrawIcon();

		// Example: rarity 23 gives 23 - 6*2 - 4 = 7, and rarity 15 gives 15 - 6 - 4 = 5.
		int			iRarity	= ( int )_stUnit.eRarity - 6 * ( ( int )_stUnit.eRarity / 10 ) - 4;
		AppUI.SetImage( _imgRariry, Define.strUnitRarity + Define.UNIT_RARITY_ARRAY( iRarity ), true );
		AppUI.SetText( _textName, stUnit.GetName() );
		AppUI.SetText( _textLv, stUnit.iLevel.ToString() );

		if ( _lUnitSn == stUnit.lUnitSn )
		{
			_goSelected.SetActive( true );
			_selected	= this;
		}
		else
		{
			_goSelected.SetActive( false );
		}
	}
	
	/// <summary>
	/// Hides the highlight but leaves _selected pointing at this cell.
	/// </summary>
	public	void	Out()
	{
		AppUI.SetTransparence( _icon );
		AppUI.SetText( _textName, string.Empty );
		AppUI.SetText( _textLv, string.Empty );
		_goSelected.SetActive( false );
	}

	public	void	RedrawSelected()
	{
		if ( null != _selected )
		{
			_selected._goSelected.SetActive( false );
		}
		_goSelected.SetActive( true );
		_selected	= this;
	}

	public	void	RedrawIcon()
	{
		int	iImgID	= _stUnit.iImgId;
		// Here the previous image is used only when bEvolutionFlag is also set.
		if ( true == _stUnit.bEvolutionFlag )
		{
			if ( false == _stUnit.bEvolutionImgFlag && 0 < _stUnit.iPrevEvolutionImageId )
			{
				iImgID	= _stUnit.iPrevEvolutionImageId;
			}
		}

		string strImage = string.Format( "img/u{0}i.jpg", iImgID );
		AppUI.SetImageByLocal( _icon.gameObject, strImage );
	}

	public	void	AddListener( Func< RectTransform, bool > func )
	{
		Button	btn		= transform.GetComponent< Button >();
		// The bool the callback returns is ignored.
		btn.onClick.AddListener( () =>
		{
			func( GetComponent< RectTransform >() );
		});
	}
}
