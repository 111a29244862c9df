using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the tutorials and keeps their progress. The progress is what the server's GetTutorial
/// reply gave (SharedData.iTutorialSequence and stPlayer.abitTutorialBitCheck); each change is
/// sent back to it. A tutorial is an object of the tutorial bundle (tutorial.&lt;os&gt;) shown on
/// the overlay; its pages are the children with a TutorialPage, opened one at a time. _this is
/// set only while a tutorial plays.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	/// <summary>
	/// Bit-check tutorials named by screen. The unit-manage screen checks the same bit by number.
	/// </summary>
	public enum E_TUTORIALBIT
	{
		SUNITMANAGE = 10,
	}

	/// <summary>
	/// The guide tutorials of the adjutant's notice board, after the numbered bit checks.
	/// </summary>
	public enum E_TUTORIAL_GIUD_TYPE
	{
		FARION_TALK = 34,
		FARION_MAIL = 35,
		FARION_QUEST = 36,
	}

	// Sequence tutorials have no bit: PopupTutorialSelect reads -1 as "sequence".
	private const int SEQ_NO_BIT = -1;
	// Prefab ids below this are sequence tutorials, whose format choice is kept under TUTO2000_GROUP.
	private const int PREFAB_BIT_CHECK = 3000;

	public static TutorialManager _this = null;

	public static float _fPlaySpeed = 1f;

	public static Sprite _sprPlay = null;
	public static Sprite _sprPause = null;

	public bool _bPauseAndResume = false;
	public int _iDentanSeq = 0;
	// Images of the current language for the pages, by name, filled as they load.
	public Dictionary<string, Sprite> _dicLocalImage = new Dictionary<string, Sprite>();

	private string _strFile;
	private bool _bBattlePause = false;
	private List<TutorialPage> _listPage = new List<TutorialPage>();
	private int _iPageCur = -1;
	// The step the end of a sequence tutorial moves to; 0 for the others.
	private Defines.E_TUTORIAL_SEQ _eSeqEnd = 0;

	// Checks ---------------------------------------------------------------------------------

	/// <summary>
	/// True when the bit's tutorial starts now: the bit was not set and the table has a tutorial
	/// for it. The bit is set and sent at once, so it plays only once. False means nothing to
	/// show, and the caller goes on by itself.
	/// </summary>
	public static bool ReqTutorialBitCheck(int iBit)
	{
		BitArray abit = SharedData.stPlayer.abitTutorialBitCheck;
		if (iBit < 0 || iBit >= abit.Length || abit[iBit])
			return false;

		TutorialBitCheckByteData.Param param = TutorialBitCheckManager.byteData.param.Find(iBit);
		if (null == param)
			return false;

		abit.Set(iBit, true);
		byte[] abyBit = new byte[(abit.Length + 7) / 8];
		abit.CopyTo(abyBit, 0);
		ProtoHandler._this.ReqUpdateTutorialUi(abyBit);

		Play(param.iPrefab, param.bFormatChoice, param.iGroup, iBit, (Defines.E_TUTORIAL_SEQ)SharedData.iTutorialSequence);
		return true;
	}

	public static bool ReqTutorialBitCheck(E_TUTORIAL_GIUD_TYPE eGuide)
	{
		return ReqTutorialBitCheck((int)eGuide);
	}

	/// <summary>
	/// Moves the sequence forward to eSeq (never back) and tells the server. True while the
	/// player is at eSeq, that is when eSeq's tutorial applies; false once past it.
	/// </summary>
	public static bool ReqTutorialSeq(Defines.E_TUTORIAL_SEQ eSeq)
	{
		int iSeq = (int)eSeq;
		if (SharedData.iTutorialSequence > iSeq)
			return false;

		if (SharedData.iTutorialSequence < iSeq)
		{
			SharedData.iTutorialSequence = iSeq;
			ProtoHandler._this.ReqUpdateTutorialSequence(iSeq);
		}
		return true;
	}

	/// <summary>
	/// Plays the sequence's tutorial from the sequence table; with none, only hides the spinner the
	/// caller left up for it.
	/// </summary>
	public static void ReqTutorialSeqPlay(Defines.E_TUTORIAL_SEQ eSeq)
	{
		TutorialSequenceByteData.Param param = TutorialSequenceManager.byteData.param.Find((int)eSeq);
		if (null == param)
		{
			Loading.HideSpin(false);
			return;
		}

		Play(param.iPrefab, param.bFormatChoice, param.iGroup, SEQ_NO_BIT, eSeq);
	}

	/// <summary>
	/// A tutorial that offers a normal and a simple form asks which, unless the player already
	/// chose one for its group (kept in IniManager as "group@normal" / "group@simple").
	/// </summary>
	private static void Play(int iPrefab, bool bFormatChoice, int iGroup, int iSeq, Defines.E_TUTORIAL_SEQ eSeq)
	{
		string strFile = iPrefab.ToString();
		if (false == bFormatChoice)
		{
			PlayTutorial(strFile, iSeq, eSeq);
			return;
		}

		string strKey = (iPrefab < PREFAB_BIT_CHECK) ? "TUTO2000_GROUP" : "TUTO3000_GROUP";
		string strChoice = IniManager.Instance.GetString(strKey, string.Empty);
		if (strChoice == iGroup + "@normal")
		{
			PlayTutorial(strFile, iSeq, eSeq);
		}
		else if (strChoice == iGroup + "@simple")
		{
			PlayTutorial("sim_" + strFile, iSeq, eSeq);
		}
		else
		{
			PopupTutorialSelect.InstantiatePopup(GameObject.Find("overlay"), null, true, iPrefab, iGroup, strFile, iSeq, eSeq);
		}
	}

	// Playing ---------------------------------------------------------------------------------

	/// <summary>
	/// One tutorial at a time: a request while one plays is dropped. A sequence tutorial (iSeq -1)
	/// moves the step past eSeq when it ends.
	/// </summary>
	public static void PlayTutorial(string strFile, int iSeq, Defines.E_TUTORIAL_SEQ eSeq)
	{
		// The next number is where the callers wait (13, 17, 19, 21, 23, 25); none waits at 15, so
		// home's second guide hands straight over to the episode 108 sortie.
		Defines.E_TUTORIAL_SEQ eSeqEnd = (Defines.E_TUTORIAL_SEQ.S14_BASE_2_PREFAB2007 == eSeq) ? Defines.E_TUTORIAL_SEQ.S16_SORTIE_EP108_PREFAB2009 : eSeq + 1;
		Create(strFile, false, (SEQ_NO_BIT == iSeq) ? eSeqEnd : 0);
	}

	/// <summary>
	/// bIsBattlePause holds the battle's objects and effects while the tutorial plays.
	/// </summary>
	public static void PlayTutorial_Battle(string strTutorialData, bool bIsBattlePause)
	{
		Create(strTutorialData, bIsBattlePause, 0);
	}

	private static void Create(string strFile, bool bBattlePause, Defines.E_TUTORIAL_SEQ eSeqEnd)
	{
		if (null != _this)
			return;

		GameObject go = new GameObject("Tutorial");
		go.transform.SetParent(GameObject.Find("overlay").transform, false);
		TutorialManager manager = go.AddComponent<TutorialManager>();
		manager._strFile = strFile;
		manager._bBattlePause = bBattlePause;
		manager._eSeqEnd = eSeqEnd;
	}

	void Awake()
	{
		_this = this;
		if (null == _sprPlay)
			_sprPlay = AppUI.LoadSprite("img/tutorial/play");
		if (null == _sprPause)
			_sprPause = AppUI.LoadSprite("img/tutorial/pause");
	}

	void Start()
	{
		if (_bBattlePause)
		{
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);
		}
		StartCoroutine(CoLoad());
	}

	void OnDestroy()
	{
		if (_this == this)
			_this = null;
	}

	private IEnumerator CoLoad()
	{
		string strPath = string.Format("file:///{0}/tutorial.{1}", Application.persistentDataPath, App.GetOS());
		WWW www = WWWManager.WWW(strPath);
		while (false == www.isDone)
			yield return null;

		GameObject goAsset = null;
		if (string.IsNullOrEmpty(www.error) && null != www.assetBundle)
		{
			goAsset = (GameObject)www.assetBundle.LoadAsset(_strFile, typeof(GameObject));
		}
		if (null == goAsset)
		{
			Debug.LogError("Tutorial " + _strFile + " is not in the bundle " + www.error);
			End();
			yield break;
		}

		GameObject goContent = (GameObject)Instantiate(goAsset);
		goContent.name = _strFile;
		goContent.transform.SetParent(transform, false);
		www.assetBundle.Unload(false);

		Transform trContent = goContent.transform;
		for (int i = 0; i < trContent.childCount; ++i)
		{
			TutorialPage page = trContent.GetChild(i).GetComponent<TutorialPage>();
			if (null == page)
				continue;
			page.gameObject.SetActive(false);
			_listPage.Add(page);
		}

		LoadLocalImages(goContent);

		Loading.HideSpin(false);
		ShowPage(0);
	}

	/// <summary>
	/// The pages' language images are files under persistentDataPath/img, loaded in the
	/// background; a page shows its image once it is in _dicLocalImage.
	/// </summary>
	private void LoadLocalImages(GameObject goContent)
	{
		foreach (TutorialFunction func in goContent.GetComponentsInChildren<TutorialFunction>(true))
		{
			if (false == func._bLocalImage || string.IsNullOrEmpty(func._strLocalImage) || _dicLocalImage.ContainsKey(func._strLocalImage))
				continue;

			string strName = func._strLocalImage;
			_dicLocalImage.Add(strName, null);
			AppUI.LoadSpriteByLocal(strName, (sprite, obj) => { _dicLocalImage[strName] = sprite; });
		}
	}

	// Pages ------------------------------------------------------------------------------------

	public static GameObject GetPageCur()
	{
		if (null == _this || _this._iPageCur < 0 || _this._iPageCur >= _this._listPage.Count)
			return null;
		return _this._listPage[_this._iPageCur].gameObject;
	}

	public static void NextPage()
	{
		if (null != _this)
			_this.GoNextPage();
	}

	public static void PrevPage()
	{
		if (null != _this && 0 < _this._iPageCur)
			_this.ShowPage(_this._iPageCur - 1);
	}

	/// <summary>
	/// Goes straight to the given page; a target that is no page of this tutorial ends it.
	/// </summary>
	public static void ForcedSkip(GameObject goPage)
	{
		if (null == _this)
			return;

		TutorialPage page = goPage.GetComponent<TutorialPage>();
		int iPage = (null == page) ? -1 : _this._listPage.IndexOf(page);
		if (iPage < 0)
			_this.End();
		else
			_this.ShowPage(iPage);
	}

	/// <summary>
	/// The last page's next ends the tutorial.
	/// </summary>
	public void GoNextPage()
	{
		if (_iPageCur + 1 >= _listPage.Count)
			End();
		else
			ShowPage(_iPageCur + 1);
	}

	public bool IsPlayingPage(int iPage)
	{
		return _iPageCur == iPage;
	}

	public bool IsEndedPage(int iPage)
	{
		return _iPageCur > iPage;
	}

	public void OnPauseAndResume(bool bPause)
	{
		foreach (TutorialObject obj in GetComponentsInChildren<TutorialObject>())
		{
			if (bPause)
				obj.SetPause();
			else
				obj.SetResume();
		}
	}

	private void ShowPage(int iPage)
	{
		if (0 <= _iPageCur && _iPageCur < _listPage.Count)
			_listPage[_iPageCur].Close();

		_iPageCur = iPage;
		if (_iPageCur < _listPage.Count)
			_listPage[_iPageCur].Open();
		else
			End();
	}

	private void End()
	{
		if (0 <= _iPageCur && _iPageCur < _listPage.Count)
			_listPage[_iPageCur].Close();
		_iPageCur = _listPage.Count;

		if (_bBattlePause)
		{
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
		}

		Loading.HideSpin(false);
		if (_this == this)
			_this = null;
		if (0 != _eSeqEnd)
			ReqTutorialSeq(_eSeqEnd);
		Destroy(gameObject);
	}
}
