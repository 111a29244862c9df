/*
 * Shows the top bar: resource counts and unit and parts slot usage from shared data, plus a local
 * clock. It also slides the bar between a hidden position at y 350 and a shown position at y 299.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BaseTopbar : MonoBehaviour
{
	public static BaseTopbar _this;

	public Text _textMaterial;
	public Text _textFame;
	public Text _textTamaHagane;
	public Text _textGachaTicket;
	public Text _textFP;

	public Text _textUnit;
	public Text _textParts;

	public Text _textTime;

	public bool _bNoTween;

	void Start()
	{
		_this = this;

		// Unless tweening is turned off, the bar starts at the hidden y, so TweenIn or AfterPos
		// must bring it down; NaN leaves x unchanged.
		if( false == _bNoTween )
		{
			AppUI.SetAnchoredPos( gameObject.GetComponent<RectTransform>(), float.NaN, 350f );
		}

		SetProperty();
	}

	public void SetProperty()
	{
		// Returns without doing anything when the material text is unassigned.
		if ( null == _textMaterial ) {
			return;
		}
		// "n0" adds group separators and no decimals, so 12345 shows as 12,345 in English culture.
		AppUI.SetText( _textMaterial, SharedData.stProperty.iMaterial.ToString( "n0" ) );
		AppUI.SetText( _textFame, SharedData.stProperty.iFame.ToString( "n0" ) );
		AppUI.SetText( _textTamaHagane, SharedData.stProperty.iTamahagane.ToString( "n0" ) );

		AppUI.SetText( _textGachaTicket, SharedData.stProperty.iGachaTicket.ToString( "n0" ) );

		AppUI.SetText( _textFP, SharedData.stProperty.iFp.ToString( "n0" ) );

		// Shows owned count over slot count, such as "37/100".
		AppUI.SetText( _textUnit, SharedData.tableMyUnit.GetCount() + "/" + SharedData.stPlayer.iUnitSlot );
		AppUI.SetText( _textParts, SharedData.tableMyParts.GetCount() + "/" + SharedData.stPlayer.iPartsSlot );
	}

	void Update()
	{
		// Uses the device clock, not server time; the minute is padded, so 9:05 shows as "9:05".
		DateTime dt = DateTime.Now;

		AppUI.SetText( _textTime, string.Format( "{0}:{1:d2}", dt.Hour, dt.Minute ) );
	}

	public void AfterPos()
	{
		AppUI.SetAnchoredPos( gameObject.GetComponent<RectTransform>(), float.NaN, 299f );
	}

	public void TweenIn()
	{
		iTween.MoveTo( gameObject, iTween.Hash( "y", 299, "time", 0.5f ) );
	}

	public void TweenOut()
	{
		iTween.MoveTo( gameObject, iTween.Hash( "y", 350f, "time", 0.5f ) );
	}

}
