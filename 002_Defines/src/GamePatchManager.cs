/*
 * Runs the title screen's patch step and the data loading that follows it. StartPatch gives the
 * saved patch revision and three callbacks to a PatchsByProtocol component on the title object.
 * The log and progress callbacks write into STitle's status text and the TitlePatch view. The
 * completion callback starts LoadZipData on SRoot, which reads the packed data files from
 * persistent storage one after another into SharedData dictionaries and then calls
 * PatchDecompress. PatchDecompress runs the manager initialization once and moves the title to its
 * waiting-for-touch state. The static _bComplete flag is what STitle's coroutine polls before it
 * starts the title music.
 */
using UnityEngine;

public class GamePatchManager
{
	/// <summary>
	/// Guards the manager Init block in PatchDecompress. After it is first set, a later patch pass
	/// (for example through STitle.RePatch) reloads the data files but does not run those Init
	/// calls again.
	/// </summary>
	static bool bInit = false;

	/// <summary>
	/// Set true at the end of PatchDecompress and not cleared in this class. STitle.CoStart waits
	/// on it before playing the title BGM.
	/// </summary>
	public static bool _bComplete = false;

	/// <summary>
	/// Called by STitle on S400_PATCH. iRevType defaults to 1 and is passed through unchanged. The
	/// revision comes from the ini key "PatchRevision" and is 0 when the key is absent, which is
	/// the value RePatch writes back before it re-enters this path.
	/// </summary>
	public static void StartPatch(int iRevType = 1)
	{
		App.ScreenSleep(-1);

		int iRevision = IniManager.Instance.GetInt("PatchRevision", 0);
		// The patch component is attached to the title scene's GameObject, so STitle._this must be
		// non-null when this runs.
		PatchsByProtocol.AddComponent(STitle._this.gameObject,
									    iRevType,
									    iRevision,
									    DelegateLog,
									    DelegateProgress,
									    DelegatePatchComplete)
										;
	}

	/// <summary>
	/// The null check drops log lines that arrive while no title scene is alive, instead of
	/// throwing.
	/// </summary>
	static void DelegateLog(string strLog)
	{
		if (null != STitle._this)
			AppUI.SetText(STitle._this._textState, strLog);
	}

	/// <summary>
	/// Shows the patch panel on every progress report, then forwards the counts, fraction,
	/// decompress flag and file name unchanged to the TitlePatch._this singleton.
	/// </summary>
	static void DelegateProgress(int iCur, int iTotal, float fProgress, bool bDecompress, string strFileName)
	{
		STitle._this._goTitlePatch.SetActive(true);
		TitlePatch._this.Progress(iCur, iTotal, fProgress, bDecompress, strFileName);
	}

	/// <summary>
	/// Hides the patch panel if a title exists and stops the spinner. It then starts LoadZipData on
	/// SRoot, so the coroutine is owned by the root object rather than by the title object.
	/// </summary>
	public static void DelegatePatchComplete()
	{
		if( null != STitle._this ) STitle._this._goTitlePatch.SetActive(false);
		Loading.ShowSpin(false);
		SRoot._this.StartCoroutine(LoadZipData());
	}

	/// <summary>
	/// Runs after LoadZipData has read every data file. It resets WWWManager and the text tables,
	/// runs the one-time manager initialization, then sets the title to wait for a touch and marks
	/// patching complete.
	/// </summary>
	static void PatchDecompress(bool bSelectDrama = false)
	{
		WWWManager.Init ();
		TextManager.InitAfterPatch ();
		// Order matters here: TextManager.InitAfterPatch runs while SharedData.dicDatasText still
		// holds the archive that LoadZipData just loaded, and the archive is dropped only
		// afterwards.
		SharedData.dicDatasText = null;

		// complete
		if( false == bInit )
		{
			bInit = true;
			if (null != SRoot._this)
			{
				// Each component is added only when it is missing, so SRoot never gets a duplicate
				// EffectManager or SoundManager.
				if (null == SRoot._this.GetComponent<EffectManager>())
					SRoot._this.gameObject.AddComponent<EffectManager>();
				if (null == SRoot._this.GetComponent<SoundManager>())
					SRoot._this.gameObject.AddComponent<SoundManager>();
			}

			// The calls in this block run in a fixed order. Keep the order-dependent pairs marked
			// by the inline comments together when you add or move managers.
			EventMissionDataManager.Init();
			RaidRewardManager.Init();
			RaidSettingDataManager.Init();
			ExpManager.Init();
			FieldObjectDataManager.Init();
			EnemyManager.Init();
			BasementManager.Init(); //연조건먼저
			PaidTamahaganeBonusManager.Init();
			PaidTamahaganeVoiceManager.Init();
			BaseExpByteManager.Init();
			SoundEffectSetDataMgr.Init();

			EventStampDataMgr.instance.Init();
			SkillManager.instance.Init(); 
			ItemManager.instance.Init();
			ShopManager.Init();
			ShopTopManager.Init(); 
			TextureLotManager.Init();
			BaseBannerManager.Init();
			AdjutantAnnounceManager.Init();
			QuestByteManager.Init();
			AchievementByteManager.Init();
			EpisodeManager.instance.Init(); 
			PreparedDataMgr.instance.Init(); //EpisodeManager.Init() 이후에 처리
			UnverifiedGoodsManager.Init();
			EventBuffManager.Init();
			PackageDataMgr.Init();
			TeamDatabase.Init();
			PauseManager.instance.Init();
            CoefficientDataMgr.instance.Init();
            PossessionUpByteManager.Init();
            TutorialLimitFunctionManager.Init();
            TutorialBitCheckManager.Init();
            TutorialSequenceManager.Init();
            SimpleAssessmentMgr.instance.Init();
            PlayerExpMgr.instance.Init();
            LevelRaiseItemManager.instance.Init();
            GatyaSettingByteManager.Init();
            BattleNetManager.instance.Init();
            UnitTextManager.Init();
            GatyaBonusByteManager.Init();
            LoginBonusDataMgr.instance.Init();

			SoundOutputManager.Init ();
			DramaManager.Init ();
			GalleryManager.Init ();
		}

		// S500 starts STitle's title-movie load. When no title scene exists, the state change is
		// skipped, but _bComplete is still set below.
		if( null != STitle._this )
			STitle._this.SetTitleState(STitle.E_TITLE_STATE.S500_TITLE_WAITTING_TOUCH);

		_bComplete = true;
		// LoadZipData calls HideSpin again right after this method returns.
		Loading.HideSpin (false);
		Debug.Log("PatchDecompress");
	}


	static System.Collections.IEnumerator LoadZipData()
	{
		// Yields one frame first, so the reads begin on the frame after DelegatePatchComplete.
		yield return null;
		Debug.Log ("Load Assetbundle");
		WWW www;
		www = new WWW (string.Format("file:///{0}/datas.pp", Application.persistentDataPath));
		while(false == www.isDone) yield return null;
		SharedData.dicDatas = ZipLib.Decompress (www.url, www.bytes);
		www.Dispose(); www = null;
		
		WWW wwwAudio;
		wwwAudio = new WWW (string.Format("file:///{0}/datasaudio.pp", Application.persistentDataPath));
		while(false == wwwAudio.isDone) yield return null;
		SharedData.dicDatasAudio = ZipLib.Decompress (wwwAudio.url, wwwAudio.bytes);
		wwwAudio.Dispose(); wwwAudio = null;

		WWW wwwUnitText;
		wwwUnitText= new WWW(string.Format("file:///{0}/unittoptext{1}.pp", Application.persistentDataPath, App.language.GetLowerText()));
		while (false == wwwUnitText.isDone) yield return null;
		SharedData.dicDatasUnitText = ZipLib.Decompress (wwwUnitText.url, wwwUnitText.bytes);
		wwwUnitText.Dispose(); wwwUnitText = null;

		WWW wwwBossSkill;
		wwwBossSkill= new WWW(string.Format("file:///{0}/datasbs.pp", Application.persistentDataPath));
		while (false == wwwBossSkill.isDone) yield return null;
		SharedData.dicDatasBossSkill = ZipLib.Decompress (wwwBossSkill.url, wwwBossSkill.bytes);
		wwwBossSkill.Dispose(); wwwBossSkill = null;
		
		WWW wwwSequence;
		wwwSequence= new WWW(string.Format("file:///{0}/datassequence.pp", Application.persistentDataPath));
		while (false == wwwSequence.isDone) yield return null;
		SharedData.dicDatasSequence = ZipLib.Decompress (wwwSequence.url, wwwSequence.bytes);
		wwwSequence.Dispose(); wwwSequence = null;	
        
		WWW wwwText;
		wwwText= new WWW(string.Format("file:///{0}/text{1}.pp", Application.persistentDataPath, App.language.GetLowerText()));
		while (false == wwwText.isDone) yield return null;
		SharedData.dicDatasText = ZipLib.Decompress (wwwText.url, wwwText.bytes);
		wwwText.Dispose(); wwwText = null;
        
        
        // The drama text archive is loaded only for languages other than Japanese. For JPN,
        // dicDatasDramaText keeps whatever it already held.
        if (App.language.Get() != Language.E_LANGUAGE.JPN)
		{
			WWW wwwDramaText;
			wwwDramaText= new WWW(string.Format("file:///{0}/textdrama{1}.pp", Application.persistentDataPath , App.language.GetLowerText()));
			while (false == wwwDramaText.isDone) yield return null;
			SharedData.dicDatasDramaText = ZipLib.Decompress (wwwDramaText.url, wwwDramaText.bytes);
			wwwDramaText.Dispose(); wwwDramaText = null;	
		}
		
		WWW wwwSequenceAdd;
		wwwSequenceAdd= new WWW(string.Format("file:///{0}/datassequenceadd.pp", Application.persistentDataPath));
		while (false == wwwSequenceAdd.isDone) yield return null;
		SharedData.dicDatasSequenceAdd = ZipLib.Decompress (wwwSequenceAdd.url, wwwSequenceAdd.bytes);
		wwwSequenceAdd.Dispose(); wwwSequenceAdd = null;
		//보정값 테이블
		TextAsset taCoeff = (TextAsset)Resources.Load ("Datas/coefficient/coefficient");
		// The coefficient table comes from Resources built into the app, not from the patched
		// persistent data.
		byte[] coeffData = taCoeff.bytes;
		
		// An existing dictionary is reused and cleared. A second pass therefore does not throw on
		// the duplicate Add of the "coefficient" key.
		if (null == SharedData.dicDatasCoefficient)
			SharedData.dicDatasCoefficient = new System.Collections.Generic.Dictionary<string, byte[]> ();
		else
			SharedData.dicDatasCoefficient.Clear ();
		
		SharedData.dicDatasCoefficient.Add ("coefficient", coeffData);

        // The card frame request is created only once, named with App.GetOS() as its extension,
        // and kept open in SharedData instead of being disposed. Later passes skip it.
        if (null == SharedData.wwwCardFrame)
        {
            SharedData.wwwCardFrame = new WWW(string.Format("file:///{0}/cf.{1}", Application.persistentDataPath, App.GetOS()));
            while (false == SharedData.wwwCardFrame.isDone) yield return null;
        }

		// PatchDecompress runs only after every read above has completed.
		PatchDecompress ();

		Loading.HideSpin (false);
    }
}
