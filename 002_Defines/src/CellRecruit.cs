/*
 * Shows one row of the recruit list. Enter fills the banner, rate texts, purchase buttons and the
 * normal or time-limited panel from a settings entry, and Out hides the buttons and panels. Button
 * sprites go through a dictionary shared by every row and filled by OnCompleteSprite as loads
 * finish, so later rows reuse them. Update compares the entry's end time with the server clock.
 * Once the end time passes, it requests fresh settings and drops the entry, which stops further
 * updates. RedrawSSRCount redraws the remaining-count badge from the entry's current count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


public class CellRecruit : MonoBehaviour 
{
	public GameObject 	_goBanner;
	public Transform 	_trPercent1;	// 2번 3번 4번 5번 6번 확률 리스트
	public Transform 	_trPercent2;	// ssr 확률 리스트
	public Image 		_imgSSRRemainCount;
	public Text 		_textSSRRemainCount;

	public GameObject	_goLImit;
	public Image 		_imgLimitHam;
	public Text 		_textLimitCnt;
	public GameObject	_goLimitTime;
	public Text 		_textLimitTime;

	public Button		_btnUnitList;
	public Button[]		_abtnType;

	[HideInInspector]
	public GatyaSettingByteData.Param _stData;
	[HideInInspector]
	public int _iPosition;

	/// <summary>
	/// Holds a default limit. EnterNormal overwrites it from the entry's iSSRMaxCount, and
	/// RedrawSSRCount reads whatever value was last set.
	/// </summary>
	int MAX_SSRCOUNT = 30;
	/// <summary>
	/// Static, so the sprites are keyed by file name across all rows. The names include the
	/// language, so each language caches its own sprites.
	/// </summary>
	static Dictionary<string, Sprite> _dicSprite = new Dictionary<string, Sprite>();
	
	void Update()
	{
		if (null == _stData)
		{
			return;
		}
		
		if (_stData.bUnLock)
		{
			// The difference in ticks turns negative once the server time passes dtCellUnlockEnd.
			long lTime = (_stData.dtCellUnlockEnd.Ticks - SharedData.lServerTimeTick);
			if (0L > lTime)
			{
				Loading.ShowSpin(false);
				ProtoHandler._this.ReqGetGatyaSetting2();
				// Clearing _stData makes the early return above skip every later frame until Enter
				// runs again. The null check below keeps SetTime from running in this frame.
				_stData = null;
			}
		}
		if (null != _stData && Defines.E_GACHA_TYPE.TIME_LIMIT == _stData.eGachaType)
		{
			SetTime();
		}
		return;
	}

	public void Enter(GatyaSettingByteData.Param stData, int iPosition)
	{
		_stData = stData;
		string strLang = App.language.GetLowerText();
		// For example, gatya id 12 with language "en" loads "img/recruit_12_banner_en.jpg".
		AppUI.SetImageByLocal(_goBanner, string.Format("img/recruit_{0}_banner_{1}.jpg", stData.iGatyaId, strLang));
		switch(stData.eGachaType)
		{
		case Defines.E_GACHA_TYPE.NORMAL:
			this.EnterNormal(stData, strLang);
			break;
		case Defines.E_GACHA_TYPE.TIME_LIMIT:
			this.EnterTime(stData, strLang);
			break;
		}

		AppUI.SetText(_trPercent1.FindChild("Text").GetComponent<Text>(), TextManager.Get(13106));
		// Rates are stored in hundredths of a percent: iRank3 = 125 becomes 1.25 and is shown as
		// "1.25%".
		AppUI.SetText(_trPercent2.FindChild("Text4").GetComponent<Text>(), TextManager.Get(102).strText + " : " + (stData.iRank3 * 0.01f).ToString("0.00") + "%" );
		AppUI.SetText(_trPercent2.FindChild("Text3").GetComponent<Text>(), TextManager.Get(103).strText + " : " + (stData.iRank4 * 0.01f).ToString("0.00") + "%");
		AppUI.SetText(_trPercent2.FindChild("Text2").GetComponent<Text>(), TextManager.Get(104).strText + " : " + (stData.iRank5 * 0.01f).ToString("0.00") + "%");
		AppUI.SetText(_trPercent2.FindChild("Text1").GetComponent<Text>(), TextManager.Get(105).strText + " : " + (stData.iRank6 * 0.01f).ToString("0.00") + "%");

		// 버튼셋팅
		for (int i = 0; i < _abtnType.Length; i++)
		{
			bool bActive = false;
			// Button index i maps to one flag each. In an array longer than five, the extra
			// buttons stay inactive.
			switch(i)
			{
			case 0: bActive = _stData.bTamahagane; break;
			case 1: bActive = _stData.bTamahaganes; break;
			case 2: bActive = _stData.bTicket; break;
			case 3: bActive = _stData.bFp; break;
			case 4: bActive = _stData.bSSRTicket; break;
			}

			// Runs after EnterNormal and EnterTime, so it decides the final visibility of button 0
			// as well.
			_abtnType[i].gameObject.SetActive(bActive);
			if (!bActive)
			{
				continue;
			}

			// For i = 2 and "en" the names are "btnRecruit3_n_en.png" and "btnRecruit3_p_en.png".
			// OnCompleteSprite uses the _n_ image as the normal image and the other as the
			// highlighted and pressed image.
			string strFileN = string.Format("btnRecruit{0}_n_{1}.png", i+1, strLang);
			string strFileP = string.Format("btnRecruit{0}_p_{1}.png", i+1, strLang);
			// Both sprites must be cached; while either is still loading, both are loaded again.
			if (_dicSprite.ContainsKey(strFileN) && _dicSprite.ContainsKey(strFileP))
			{
				Sprite sprN = _dicSprite[strFileN];
				Sprite sprP = _dicSprite[strFileP];
				AppUI.SetImage(_abtnType[i].image, sprN);
				SpriteState ss = _abtnType[i].spriteState;
				ss.highlightedSprite = sprP;
				ss.pressedSprite = sprP;
				_abtnType[i].spriteState = ss;
			}
			else
			{
				// Each load completes into OnCompleteSprite, with the button passed as its state
				// object.
				AppUI.LoadSpriteByLocal(strFileN, OnCompleteSprite, _abtnType[i]);
				AppUI.LoadSpriteByLocal(strFileP, OnCompleteSprite, _abtnType[i]);
			}
		}

		// 등급확률
		string strFileNEtc = string.Format("btnRecruitEtc_n_{0}.png", strLang);
		string strFilePEtc = string.Format("btnRecruitEtc_p_{0}.png", strLang);
		if (_dicSprite.ContainsKey(strFileNEtc) && _dicSprite.ContainsKey(strFilePEtc))
		{
			Sprite sprN = _dicSprite[strFileNEtc];
			Sprite sprP = _dicSprite[strFilePEtc];
			AppUI.SetImage(_btnUnitList.image, sprN);
			SpriteState ss = _btnUnitList.spriteState;
			ss.highlightedSprite = sprP;
			ss.pressedSprite = sprP;
			_btnUnitList.spriteState = ss;
		}
		else
		{
			AppUI.LoadSpriteByLocal(strFileNEtc, OnCompleteSprite, _btnUnitList);
			AppUI.LoadSpriteByLocal(strFilePEtc, OnCompleteSprite, _btnUnitList);
		}
	}

	public void Out()
	{
		for (int i = 0; i < _abtnType.Length; i++)
		{
			_abtnType[i].gameObject.SetActive(false);
		}
		_imgSSRRemainCount.gameObject.SetActive(false);
		_goLImit.SetActive(false);
	}

	void EnterNormal(GatyaSettingByteData.Param stData, string strLang)
	{
		_goLImit.SetActive(false);
		_abtnType[0].gameObject.SetActive(true);

		// Reads _stData, which Enter has just set to this same stData.
		MAX_SSRCOUNT = _stData.iSSRMaxCount;
		_imgSSRRemainCount.gameObject.SetActive(true);
		AppUI.SetImageByLocal(_imgSSRRemainCount.gameObject, string.Format("img/ham3_{0}.png", strLang));
		_textSSRRemainCount.enabled = true;
		// For example, a limit of 30 and a count of 12 shows 18.
		AppUI.SetText(_textSSRRemainCount, (MAX_SSRCOUNT - stData.iSSRCount).ToString());
	}
	
	void EnterTime(GatyaSettingByteData.Param stData, string strLang)
	{
		_imgSSRRemainCount.gameObject.SetActive(false);
		
		_goLImit.SetActive(true);
		_abtnType[0].gameObject.SetActive(false);

		AppUI.SetImageByLocal(_imgLimitHam.gameObject, string.Format("img/ham1_{0}.png", strLang));
		// A zero duration hides the timer panel, and SetTime then returns early for this row.
		if (_stData.iDurationTime == 0)
		{
			_goLimitTime.SetActive(false);
		}
		else
		{
			_goLimitTime.SetActive(true);
			SetTime();
		}
		AppUI.SetText(_textLimitCnt, stData.iRemainBuyCnt.ToString());
	}
	
	private void SetTime()
	{
		if (null == _stData)
		{
			return;
		}

		// 리뉴얼로 바뀌면서 남은시간표시로 변경
		switch (_stData.eGachaType)
		{
		case Defines.E_GACHA_TYPE.NORMAL:
			if (_stData.bUnLock)
			{
				long lTime = (_stData.dtCellUnlockEnd.Ticks - SharedData.lServerTimeTick);
				if (0L > lTime)
				{
					Loading.ShowSpin(false);
					ProtoHandler._this.ReqGetGatyaSetting2();
					_stData = null;
				}
			}
			break;

		case Defines.E_GACHA_TYPE.TIME_LIMIT:
			if (!_goLimitTime.activeSelf)
			{
				return;
			}

			// TotalHours carries the whole duration in hours: 26 hours 5 minutes left shows 26 and
			// 5.
			long remainTime = (_stData.dtCellUnlockEnd.Ticks - SharedData.lServerTimeTick);
			TimeSpan tSpan = new TimeSpan(remainTime);
			AppUI.SetText(_textLimitTime, string.Format(TextManager.Get(8501).strText, (int)tSpan.TotalHours, tSpan.Minutes));
			// Uses <= here, unlike the < check in Update, so exactly zero remaining also triggers
			// the refresh.
			if (0L >= remainTime)
			{
				Debug.LogError ("lRemainTime " + remainTime);
				Loading.ShowSpin(false);
				ProtoHandler._this.ReqGetGatyaSetting2();
				_stData = null;
			}
		    break;
		}
	}
	
	void OnCompleteSprite(Sprite sprite, object obj)
	{
		// Cached under the sprite's own name. The lookups by file name in Enter only hit if the
		// loaded sprite carries its file name.
		string strFile = sprite.name;
		if (!_dicSprite.ContainsKey(strFile))
		{
			_dicSprite.Add(strFile, sprite);
		}
		
		Button btn = (Button)obj;
		Sprite spr = _dicSprite[strFile];
		// A name containing "_n_" sets the normal image. Every other name sets the highlighted and
		// pressed images.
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
	
	public void RedrawSSRCount()
	{
		string strLang = App.language.GetLowerText();
		// Below the limit, the count text is shown on the ham3 image. At or above it, the text is
		// hidden and the ham2 image is shown. Enter must have set _stData first.
		if (MAX_SSRCOUNT > _stData.iSSRCount)
		{
			AppUI.SetImageByLocal(_imgSSRRemainCount.gameObject, string.Format("img/ham3_{0}.png", strLang));
			_textSSRRemainCount.enabled = true;
			AppUI.SetText(_textSSRRemainCount, (MAX_SSRCOUNT - _stData.iSSRCount).ToString());
		}
		else
		{
			_textSSRRemainCount.enabled = false;
			AppUI.SetImageByLocal(_imgSSRRemainCount.gameObject, string.Format("img/ham2_{0}.png", strLang));
		}
	}
}
