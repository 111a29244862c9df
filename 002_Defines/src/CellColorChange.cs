/*
 * Fills one color-choice cell from an adapter record. Enter stores the record, shows the check
 * mark and sets whether the button can be clicked from the record's flags, loads a spray image
 * chosen by color index, and writes item name and count when item data is present. SetImage
 * changes only the check mark afterwards. AddListner attaches a click callback that receives this
 * cell's RectTransform.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellColorChange : MonoBehaviour
{
	public Button				_btnCell;
	public Image				_imgCheck;				// NowClick 이미지
	public Image				_imgSpray;
	public Text					_txtName;
	public Text					_txtCount;

	public SChangePartsColor.EfficientAdapter.STData	_stData;


	public void Enter( SChangePartsColor.EfficientAdapter.STData stData )
	{
		// The record is stored before the null check, so a null input leaves _stData null and the
		// visible cell keeps whatever it showed before.
		_stData = stData;
		
		if( null == stData )
		{
			Debug.LogError( "stData is NULL!" );
			return;
		}

		if( stData.bCheck )
			_imgCheck.gameObject.SetActive( true );
		else
			_imgCheck.gameObject.SetActive( false );

		if( stData.bImpossibleColor )
			_btnCell.interactable = false;
		else
			_btnCell.interactable = true;

		// The path is built from the color index; for example index 3 loads
		// "img/spray_color3.png".
		AppUI.SetImageByLocal( _imgSpray.gameObject, string.Format( "img/spray_color{0}.png", stData.iColorIdx ) );


		if( null != stData.itemData )
		{
			AppUI.SetText( _txtName, TextManager.Get( stData.itemData.iId, TextManager.E_TYPE.ITEM ) );
			// The count label is text entry 20 followed directly by the number, with no separator
			// added here.
			AppUI.SetText( _txtCount, TextManager.Get( 20, TextManager.E_TYPE.TEXT ).strText + stData.iItemCount );
		}
	}


	//==============================================================================
	// @ desc	:	CellClorChange 그림 세팅을 해준다.
	// @ Date	:	2017-09-12
	// @ param	:	CellClorChange 그림 IsCheck
	//==============================================================================
	public void SetImage( bool IsCheck )
	{
		_imgCheck.gameObject.SetActive( IsCheck );
	}

	// Out
	public void Out()
	{
	}

	public void AddListner(Func<RectTransform, bool> func)
	{
		_btnCell.onClick.AddListener(() => {
			// The callback's bool result is ignored.
			func( GetComponent<RectTransform>() );
		});
	}



}
