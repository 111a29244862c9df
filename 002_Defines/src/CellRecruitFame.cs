/*
 * Fills one banner cell for a fame gacha setting: a banner image picked by gacha id and the
 * lowercase app language, three rank rate lines, and the single and ten-draw buttons with their
 * cost icons and amounts. Enter writes every part from the given setting record. Out hides both
 * draw buttons and blanks the rank lines so the cell can be shown again with another record.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class CellRecruitFame : MonoBehaviour
{
	public RawImage _imgBanner;
	public Transform _trPercent1;
	public Transform _trPercent2;

	public Button _btnGetList;
	public Button _btnGatya1;
	public Button _btnGatya10;

	public Image _imgObjectIcon1;
	public Text _txtCount1;
	public Text _txtGatyaCount1;
	public Text _txt1;

	public Image _imgObjectIcon10;
	public Text _txtCount10;
	public Text _txtGatyaCount10;
	public Text _txt10;

	public Text _txtListofPrizes; 

	/// <summary>
	/// Holds the record passed to the latest Enter call; Out leaves it in place.
	/// </summary>
	[HideInInspector]
	public FameGatyaSettingByteData.Param _stData = null;

	private static Dictionary<string, Sprite> _dicSprite = new Dictionary<string, Sprite>();


	public void Enter( FameGatyaSettingByteData.Param stData, int iPosition )
	{
		_stData = stData;

		string language = App.language.GetLowerText();
		AppUI.SetImageByLocal( _imgBanner.gameObject, string.Format("img/fgatya_{0}_banner_{1}.jpg", stData.iGatyaId, language), true );

		AppUI.SetText( _trPercent1.FindChild("Text").GetComponent<Text>(), TextManager.Get( 13106, TextManager.E_TYPE.TEXT ) );
		TextManager.FameGatyaText stFameGatyaText = TextManager.GetFameGatya( stData.iGatyaId );
		// Rank rates are stored in hundredths of a percent, so iRank1 = 1250 shows as "12.50%".
		AppUI.SetText( _trPercent2.FindChild("Text1").GetComponent<Text>(), stFameGatyaText.strRank1 + " : " + (stData.iRank1*0.01f).ToString("0.00") + "%"  );
		AppUI.SetText( _trPercent2.FindChild("Text2").GetComponent<Text>(), stFameGatyaText.strRank2 + " : " + (stData.iRank2*0.01f).ToString("0.00") + "%" );
		AppUI.SetText( _trPercent2.FindChild("Text3").GetComponent<Text>(), stFameGatyaText.strRank3 + " : " + (stData.iRank3*0.01f).ToString("0.00") + "%" );

		// A zero single-draw cost hides that button, and its icon and texts are not written at
		// all.
		if( stData.iCostA == 0 )
		{
			_btnGatya1.gameObject.SetActive(false);
		}
		else
		{
			_btnGatya1.gameObject.SetActive(true);

			AppUI.SetItemImage( _imgObjectIcon1, stData.eObjectKind, stData.iObjectId );			
			AppUI.SetText( _txtCount1, "×" + stData.iCostA.ToString() );
			AppUI.SetText( _txtGatyaCount1, string.Format(TextManager.Get( 48005, TextManager.E_TYPE.TEXT ).strText, 1 ) );	 		
			AppUI.SetText( _txt1, TextManager.Get( 48006, TextManager.E_TYPE.TEXT ) );
		}

		if( stData.iCostB == 0 )
		{
			_btnGatya10.gameObject.SetActive(false);
		}
		else
		{
			_btnGatya10.gameObject.SetActive(true);

			AppUI.SetItemImage( _imgObjectIcon10, stData.eObjectKind, stData.iObjectId );
			// The ten-draw cost shown is the per-draw cost times the round count, e.g. iCostB 30
			// with iCostBRound 10 shows "×300". The single draw shows iCostA unchanged.
			AppUI.SetText( _txtCount10, "×" + (stData.iCostB*stData.iCostBRound).ToString() );
			// The same format text as the single draw is used, with 10 as its argument instead of
			// 1.
			AppUI.SetText( _txtGatyaCount10, string.Format(TextManager.Get( 48005, TextManager.E_TYPE.TEXT ).strText, 10 ) );
			AppUI.SetText( _txt10, TextManager.Get( 48006, TextManager.E_TYPE.TEXT ) );
		}

		AppUI.SetText( _txtListofPrizes, TextManager.Get( 48004, TextManager.E_TYPE.TEXT ) );
	}

	/// <summary>
	/// Only the draw buttons and the three rank lines are reset here. The banner and the other
	/// texts keep their content until the next Enter overwrites them.
	/// </summary>
	public void Out()
	{
		_btnGatya1.gameObject.SetActive( false );
		_btnGatya10.gameObject.SetActive( false );

		AppUI.SetText( _trPercent2.FindChild("Text1").GetComponent<Text>(), string.Empty );
		AppUI.SetText( _trPercent2.FindChild("Text2").GetComponent<Text>(), string.Empty );
		AppUI.SetText( _trPercent2.FindChild("Text3").GetComponent<Text>(), string.Empty );
	}

}
