/*
 * Fills one cell of the training result popup. Start sets the fixed labels, and Enter shows the
 * slot label, unit image, rarity, experience gained and the levels before and after, but only for
 * a slot that holds a unit in training.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// 교육결과 팝업 셀 ( 씰사진 / 씰의 레벨이랑 경험치 )
/// </summary>
public class CellTrainingResult : MonoBehaviour
{
	public	RawImage	_rimgPhoto;
	public	Image		_rimgRarity;
	public	Text		_textTraining;

	public	Text		_textNone;
	public	Text		_text10;
	public	Text		_text11;
	public	Text		_text20;
	public	Text		_text21;
    public  Text        _text22;
    public  GameObject  _goHave;
	
	private static string 	_strTraining;
    #region UNITY MONO
    void Start()
	{
		AppUI.SetText(_textNone, TextManager.Get (42, TextManager.E_TYPE.TEXT));	// 교육수
		AppUI.SetText(_text10, TextManager.Get (17005, TextManager.E_TYPE.TEXT));	// 현재레벨 
		AppUI.SetText(_text20, TextManager.Get (41, TextManager.E_TYPE.TEXT));		// 현재 경험치
	}
	#endregion
	#region public method
	public void Enter(STraining.STTrainingUnit stTraining)
	{
        // The whole content group follows bTraining; when it is false nothing else is updated, so
        // the cell shows only its hidden state.
        _goHave.SetActive(stTraining.bTraining);
		if(stTraining.bTraining)
		{
			// The slot label text is loaded once and shared by every result cell.
			if( string.IsNullOrEmpty(_strTraining))
			{
				_strTraining = TextManager.Get (17007, TextManager.E_TYPE.TEXT).strText;
			}

			AppUI.SetText(_textTraining, _strTraining + stTraining.iSlot);
			AppUI.SetImageByLocal(_rimgPhoto.gameObject, string.Format("img/u{0}i.jpg", stTraining.stUnit.GetImgId()));
			AppUI.SetImage(_rimgRarity, stTraining.stUnit.GetRarityPath());
			// Experience gained is after minus before, e.g. 1200 - 900 shows 300.
			AppUI.SetText(_text11, (stTraining.stResult.AfterExp - stTraining.stResult.BeforeExp).ToString ()); 
			AppUI.SetText(_text21, stTraining.stResult.BeforeLevel.ToString ());
			AppUI.SetText(_text22, stTraining.stResult.AfterLevel.ToString ());
		}
	}

	public void Out()
	{
        
	}
	#endregion
}
