/*
 * Shows one banner in the top strip. Enter loads the banner image, which stays hidden until
 * OnLoaded, and the side-button sprites through a static cache. It gives REPRINT entries an
 * unlocked look or a grayscale look. While an entry is unlocked, Update refreshes the countdown
 * text; once IsUnlockOnTime is false, it clears the unlock, updates SUnitRecruit's release button
 * and re-enters the same data. SelectCell moves the highlight using the static _selectCur and
 * _stDataCur, which track the selected view and entry across all instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


public class CellRecruitTop : MonoBehaviour 
{
	public Button 	_btnBanner;
	public Button 	_btnEtc;
	
	[HideInInspector]
	public GatyaSettingByteData.Param _stData;
	[HideInInspector]
	public int _iPosition;

	public GameObject _goSelect;
	public GameObject _goUnlock;
	public Text _text1;
	public Text _text2;

	/// <summary>
	/// Shared by every instance, so only one cell counts as selected. Both fields are null until
	/// the first SelectCell.
	/// </summary>
	public static CellRecruitTop _selectCur;
	public static GatyaSettingByteData.Param _stDataCur;

	static Dictionary<string, Sprite> _dicSprite = new Dictionary<string, Sprite>();

	void Update()
	{
		if (null == _stData)
		{
			return;
		}
		
		if (_stData.bUnLock)
		{
			if (_stData.IsUnlockOnTime())
			{
				this.UnLockTime();
			}
			else
			{
				// bUnLock is cleared first so that SetLiberlation enables the release button and
				// Enter redraws the entry as locked. This branch is also skipped on the next
				// frame.
				_stData.bUnLock = false;
				SetLiberlation();
				this.Enter(_stData, 0);
			}
		}
		return;
	}
	
	public void Enter(GatyaSettingByteData.Param stData, int iPosition)
	{
		_stData = stData;
		string strLang = App.language.GetLowerText();
		// Out disables the banner image, and the OnLoaded callback turns it back on once the new
		// image arrives.
		AppUI.SetImageByLocal(_btnBanner.gameObject, string.Format("img/recruit_{0}_bannerR_{1}.jpg", stData.iGatyaId, strLang), true, OnLoaded);

		string strFileNEtc = string.Format("btnRecruitEtc_n_{0}.png", strLang);
		string strFilePEtc = string.Format("btnRecruitEtc_p_{0}.png", strLang);
		if (_dicSprite.ContainsKey(strFileNEtc) && _dicSprite.ContainsKey(strFilePEtc))
		{
			Sprite sprN = _dicSprite[strFileNEtc];
			Sprite sprP = _dicSprite[strFilePEtc];
			AppUI.SetImage(_btnEtc.image, sprN);
			SpriteState ss = _btnEtc.spriteState;
			ss.highlightedSprite = sprP;
			ss.pressedSprite = sprP;
			_btnEtc.spriteState = ss;
		}
		else
		{
			AppUI.LoadSpriteByLocal(strFileNEtc, OnCompleteSprite, _btnEtc);
			AppUI.LoadSpriteByLocal(strFilePEtc, OnCompleteSprite, _btnEtc);
		}
		
		switch(stData.eCategory)
		{
		case Defines.E_GACHA_CATEGORY.NORMAL:
			_goUnlock.SetActive(false);
			AppUI.SetMaterial(_btnBanner.image, null);
			break;
		case Defines.E_GACHA_CATEGORY.REPRINT:
			if (_stData.bUnLock)
			{
				_goUnlock.SetActive(true);
				AppUI.SetText(_text1, TextManager.Get(13210).strText);
				AppUI.SetMaterial(_btnBanner.image, null);
			}
			else
			{
				_goUnlock.SetActive(false);
				AppUI.SetMaterial(_btnBanner.image, "Shader/UI/GrayScale");
			}
			break;
		}

		// bSelected lives on the data entry, so the highlight follows the entry when this view is
		// rebound to another position.
		_goSelect.SetActive(_stData.bSelected);
		Debug.LogError(name + "  " + _stData.iGatyaId + "  " + _stData.bSelected);
	}

	public void Out()
	{
		_goUnlock.SetActive(false);
		_goSelect.SetActive(false);
		_btnBanner.image.enabled = false;
		AppUI.SetMaterial(_btnBanner.image, null);
	}

	void OnLoaded(GameObject go)
	{
		_btnBanner.image.enabled = true; 
	}

	void UnLockTime() 
	{
		TimeSpan tSpan = new TimeSpan(_stData.dtCellUnlockEnd.Ticks - SharedData.lServerTimeTick);
	
		// Shows only the largest nonzero unit: 1 day 5 hours shows days, and 0 days 3 hours 40
		// minutes shows hours.
		if (0 < tSpan.Days) 
		{
			AppUI.SetText(_text2, string.Format(TextManager.Get(13211).strText, tSpan.Days));
		}
		else if (0 < tSpan.Hours) 
		{
			AppUI.SetText(_text2, string.Format(TextManager.Get(13212).strText, tSpan.Hours));
		}
		else if (0 < tSpan.Minutes) 
		{
			AppUI.SetText(_text2, string.Format(TextManager.Get(13213).strText, tSpan.Minutes));
		}
		else if (0 < tSpan.Seconds) 
		{
			AppUI.SetText(_text2, string.Format(TextManager.Get(13214).strText, tSpan.Seconds));
		}
		else 
		{
			// Reached when days, hours, minutes and seconds are all zero or negative, meaning the
			// end time has passed.
			_stData.bUnLock = false;

			SetLiberlation();
			this.Enter(_stData, 0);
		}
	}

	void OnCompleteSprite(Sprite sprite, object obj)
	{
		string strFile = sprite.name;
		if (!_dicSprite.ContainsKey(strFile))
		{
			_dicSprite.Add(strFile, sprite);
		}
		
		Button btn = (Button)obj;
		Sprite spr = _dicSprite[strFile];
		if (strFile.Contains("_n_"))
		{
			AppUI.SetImage(btn.image, spr);
		}
		else
		{
			SpriteState ss = btn.spriteState;
			ss.highlightedSprite = spr;
			ss.pressedSprite = spr;
			btn.spriteState = ss;
		}
	}

	public void SelectCell()
	{
		if (null != _selectCur)
		{
			// Clears the previous view's highlight and the previous entry's flag first, so at most
			// one stays selected.
			_selectCur._goSelect.SetActive(false);
		}
		
		if (null != _stDataCur)
		{
			_stDataCur.bSelected = false;

			Debug.LogWarning( _stDataCur.iGatyaId);
		}

		_goSelect.SetActive(true);
		_stData.bSelected = true;

		this.SetLiberlation();

		_selectCur = this;
		_stDataCur = _stData;
	}

	private void SetLiberlation()
	{
		// The release button can be pressed only while the entry is locked.
		SUnitRecruit._this._btnLiberlation.interactable = !_stData.bUnLock;
		if (_stData.bUnLock) 
		{
			AppUI.SetImage(SUnitRecruit._this._btnLiberlation.image, "img/unitmanage/recruit/btn_release_off");
		} 
		else 
		{
			AppUI.SetImage(SUnitRecruit._this._btnLiberlation.image, "img/unitmanage/recruit/btn_release_on");
		}
	}
}
