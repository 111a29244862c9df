/*
 * Runs the auto-organize scene, where the player picks a weapon-genre category to search for a
 * unit build. PreStart animates a character image and a speech balloon into view, then creates the
 * AutoCategory buttons. A click takes the genre from the button name and starts a RaffleOrganize
 * search. Two coroutines then run together: one copies the search results into the serial and
 * texture fields, and the other polls until the search ends. On success the scene goes back and
 * hands over those fields; on failure it unlocks input. OnPreDestroy plays the reverse animation,
 * then destroys the object after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoOrganize : NUIGameScene {


	/// <summary>
	/// Indices run 0 to 7, but index 1 is never created, so every loop over this count skips it.
	/// </summary>
	const int CATEGORIES_COUNT = 8;


	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static AutoOrganize _this;

	public GameObject _goButtonGroup;
	public GameObject _goLockBG;
	public Image _imgNanaka;
	public Image _imgBalloon;
	public Text _txtExplain;

	public Image _imgLock;

	/// <summary>
	/// Looked up on the same GameObject in Awake, so that component must sit beside this one.
	/// </summary>
	RaffleOrganize _Raffle;

	/// <summary>
	/// These fields are filled by ref in coStartSearching and read in coWaitSearching when it hands
	/// results back to the previous scene.
	/// </summary>
	long _lWeaponSn;
	long _lTopSn;
	long _lLegSn;
	long _lCommanderSn;
	long _lAttackerSn;
	long _lDriverSn;
	
	int _iWeaponTexture;
	int _iTopTexture;
	int _iLegTexture;
	

	#region Native
	public override bool OnPreDestroy()
	{
		this.TweenOut();
		// Destruction waits 0.7 s so the tween-out can play first.
		base.Invoke("Destory", 0.7f);
		return true;
	}		

	/// <summary>
	/// Invoke calls this method by its name as a string, so renaming it silently stops the destroy.
	/// </summary>
	void Destory()
	{
		GameObject.Destroy(this.gameObject);
	}

	protected override void Awake()
	{
		base.Awake();

		_this = this;

		_Raffle = GetComponent<RaffleOrganize>();

		// Scale zero keeps the scene invisible until TweenIn sets it back to 1.
		AppUI.SetLocalScale(this.transform, 0, 0);		
	}

	public override void PreStart (object[] aoParam)
	{		
		base.PreStart(aoParam);

		AppUI.SetImageByLocal(_imgNanaka.gameObject, "img/develop" + SharedData.stPlayer.iBaseId +"_c.png", true);

		TweenIn();
		SetImage();
	}

	#endregion

	#region Tween

	void TweenIn()
	{
		Loading.ShowSpin();

		AppUI.SetLocalScale(this.transform, 1, 1);

		iTween.MoveTo(_imgNanaka.gameObject, iTween.Hash(
			"y", -60f,
			"time", TWEEN_TIME
			));

		StartCoroutine(coScaleToBalloon());
	}

	/// <summary>
	/// Waits one TWEEN_TIME before growing the balloon, then another before hiding the spinner.
	/// Because ChangeBalloonText also starts this coroutine, every balloon change ends by hiding
	/// the spinner.
	/// </summary>
	IEnumerator coScaleToBalloon()
	{
		yield return new WaitForSeconds(TWEEN_TIME);

		iTween.ScaleTo(_imgBalloon.gameObject, iTween.Hash(
			"x", 1,
			"y", 1,
			"time", TWEEN_TIME
			));

		yield return new WaitForSeconds(TWEEN_TIME);

		Loading.HideSpin();
	
		yield return null;
	}

	void TweenOut()
	{
		Loading.ShowSpin();

		iTween.ScaleTo(_imgBalloon.gameObject, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", TWEEN_TIME
			));

		StartCoroutine(coMoveToNanaka());
	}

	IEnumerator coMoveToNanaka()
	{
		yield return new WaitForSeconds(TWEEN_TIME);

		iTween.MoveTo(_imgNanaka.gameObject, iTween.Hash(
			"y", -690,
			"time", TWEEN_TIME
			));

		yield return new WaitForSeconds(TWEEN_TIME);
		Loading.HideSpin();

		yield return null;
	}

	#endregion

	/// <summary>
	/// Both coroutines start in the same frame. The shrink takes 0.25 s, and the regrow begins
	/// after TWEEN_TIME, so the balloon only grows back after the text swap if TWEEN_TIME is at
	/// least 0.25.
	/// </summary>
	public void ChangeBalloonText(string strBalloonText, float fPosX, float fPosY, bool IsBigBalloon = false, bool IsLockBtnOn = false)
	{
		StartCoroutine(coChangeBalloonText(strBalloonText, fPosX, fPosY, IsBigBalloon, IsLockBtnOn));
		StartCoroutine(coScaleToBalloon());
	}

	IEnumerator coChangeBalloonText(string strBalloonText, float fPosX, float fPosY, bool IsBigBalloon, bool IsLockBtnOn)
	{
		iTween.ScaleTo(_imgBalloon.gameObject, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 0.25f
			));
		yield return new WaitForSeconds(0.25f);

		// With the lock on, the lock background is shown and every category except index 1 is
		// hidden; with it off, the reverse happens. FindChild assumes SetImage has already created
		// the "CategoryN" buttons.
		if(IsLockBtnOn)
		{
			_goLockBG.SetActive(IsLockBtnOn);
			for(int i = 0; i < CATEGORIES_COUNT; i++)
			{
				if(i == 1)
				{
					continue;
				}
				else
				{
					GameObject goCategory = _goButtonGroup.transform.FindChild(string.Format("Category{0}", i)).gameObject;
					goCategory.SetActive(false);
				}				
			}
		}
		else
		{
			_goLockBG.SetActive(IsLockBtnOn);
			for(int i = 0; i < CATEGORIES_COUNT; i++)
			{
				if(i == 1)
				{
					continue;
				}
				else
				{
					GameObject goCategory = _goButtonGroup.transform.FindChild(string.Format("Category{0}", i)).gameObject;
					goCategory.SetActive(true);
				}				
			}
		}

		AppUI.SetLocalPosition(_txtExplain.transform, fPosX, fPosY);
		// The big balloon is 620x550; the normal one is 609x250.
		if(IsBigBalloon)
		{
			AppUI.SetSizeDelta(_imgBalloon.rectTransform, 620, 550);
		}
		else
		{
			AppUI.SetSizeDelta(_imgBalloon.rectTransform, 609, 250);
		}
		AppUI.SetText(_txtExplain, strBalloonText);
		yield return null;
	}

	void SetImage()
	{
		AppUI.SetLocalScale(_txtExplain.transform, 1, 1, 1);
		// The text id is the player's base id + 901, formatted with the SOrganize team index shown
		// 1-based.
		AppUI.SetText(_txtExplain, string.Format(TextManager.Get(SharedData.stPlayer.iBaseId + 901, TextManager.E_TYPE.BASEMENT).strText, SOrganize._this._iTeamIdx + 1));

		GameObject goPrefab = (GameObject)Resources.Load("Prefab/Scene/SOrganize/AutoCategory");
		
		// Creates seven buttons, for indices 0 and 2 to 7, and wires each to OnClickButton.
		for(int i = 0 ; i < CATEGORIES_COUNT ; i++)
		{
			if(i == 1)
			{
				continue;
			}
			bool IsSearch = false;
			GameObject obj = AutoCategory.InstantiatePrefab(goPrefab, _goButtonGroup, i, IsSearch);
			AutoCategory cell = obj.GetComponent<AutoCategory>();
			cell.AddListener(OnClickButton);

		}
	}

	public void OnClickLockBG()
	{
		// Shows the same text as SetImage in the big balloon and turns the lock off, which makes
		// the categories visible again.
		string strTxt = string.Format(TextManager.Get(SharedData.stPlayer.iBaseId + 901, TextManager.E_TYPE.BASEMENT).strText, SOrganize._this._iTeamIdx + 1);
		ChangeBalloonText(strTxt, 11, 123, true, false);
	}

	public void OnClickTransLock()
	{
		Loading.ShowSpin();
		App.sceneManager.BackScene();
	}

	public bool OnClickButton(RectTransform rt)
	{
		// The lock image stays on until the search ends in failure or completes at once.
		_imgLock.gameObject.SetActive(true);

		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_fix);
		
		// The genre comes from the last character of the button name, so "Category3" gives 3. This
		// only works while indices stay single-digit. Every later step uses category + 1.
		Defines.E_WEAPON_GENRE category = (Defines.E_WEAPON_GENRE)int.Parse(rt.name.Substring(rt.name.Length - 1 ));

        // If category + 1 equals NONE, the search uses SEARCH_START; otherwise it uses
        // WEAPON_START.
        switch ( category + 1 )
        {
		case Defines.E_WEAPON_GENRE.NONE:
			_Raffle.InitRaffleOrganize(category + 1, Defines.E_AUTO_SEARCH_TYPE.SEARCH_START);
			break;
		default :
			_Raffle.InitRaffleOrganize(category + 1, Defines.E_AUTO_SEARCH_TYPE.WEAPON_START);
			break;
        }	       

		// If the raffle reports completion right after Init, the lock is lifted and nothing is
		// sent back.
		if(_Raffle.IsSearchingComplete() == false)
		{
			StartCoroutine(coWaitSearching());
			StartCoroutine(coStartSearching(category + 1));
		}
		else
		{
			_imgLock.gameObject.SetActive(false);
		}	
		return true;
    }

	IEnumerator coStartSearching(Defines.E_WEAPON_GENRE eWeaponGenre)
	{
		switch(eWeaponGenre)
		{
		case Defines.E_WEAPON_GENRE.NONE:
			_Raffle.StartSearch(Defines.E_AUTO_SEARCH_TYPE.SEARCH_START);
			break;

		default :
			_Raffle.StartSearch(Defines.E_AUTO_SEARCH_TYPE.WEAPON_START);
			break;
		}

		switch(eWeaponGenre)
		{
		case Defines.E_WEAPON_GENRE.NONE:
			// The search path stores WEAPON_DUMMY_ID as the weapon serial and fills the other
			// parts through the search-specific getter.
			_lWeaponSn = Defines.Define.WEAPON_DUMMY_ID;
			_Raffle.GetResultParts_Units_ForSearch(ref _lTopSn, ref _lLegSn, ref _lCommanderSn, ref _lAttackerSn, ref _lDriverSn, ref _iWeaponTexture, ref _iTopTexture, ref _iLegTexture);
			break;

		default :
			_Raffle.GetResultParts_Units(ref _lWeaponSn, ref _lTopSn, ref _lLegSn, ref _lCommanderSn, ref _lAttackerSn, ref _lDriverSn, ref _iWeaponTexture, ref _iTopTexture, ref _iLegTexture);
			break;
		}

		yield return null;
	}

	IEnumerator coWaitSearching()
	{
		Loading.ShowSpin();

		// Polls every TWEEN_DELAY seconds, with no timeout.
		while(_Raffle.IsSearchingComplete() == false)
		{	
			Debug.LogYellow("Searching...");
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		Debug.LogYellow("Search Complete!");
		if(_Raffle.IsSearchingSuccess() == true)
		{
			Debug.LogYellow("검색 성공!");

			// Clears every listener on the transLock button before leaving the scene.
			this.transform.FindChild("transLock").GetComponent<Button>().onClick.RemoveAllListeners();

			// The scene key and the nine result values are passed in a fixed order, and the
			// receiver reads them by position.
			App.sceneManager.BackScene("AutoOrganize", _lWeaponSn, _lTopSn, _lLegSn, _lCommanderSn, _lAttackerSn, _lDriverSn, _iWeaponTexture, _iTopTexture, _iLegTexture);
		}
		else
		{
			Debug.LogYellow("검색 실패");
			// On failure the lock is removed so the player can pick another category.
			_imgLock.gameObject.SetActive(false);
		}	

		Loading.HideSpin();

		yield return null;
	}
}
