using ga.util;
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;

/// <summary>
/// The slot id that Play returns is the handle for every later call on that sound, such as Stop,
/// Pause, Resume, IsPlaying and GetAudioBySlotId.
/// </summary>
public class SoundManager : SingletonMono<SoundManager>
{
    public enum E_DataID
    {
        COMMON_DATA = 0,
        BGM_DATA = 1,

        EXTRA_DATA = 2,

        VOICE_DATA_1 = 2,
        VOICE_DATA_2 = 3,
        VOICE_DATA_3 = 4,
        VOICE_DATA_4 = 5,
        VOICE_DATA_5 = 6,

        MAX = 7,
    }

    /// <summary>
    /// Every clip's param carries one of these. Only BGM uses slots 0 and 1, cross-fades and timed
    /// fade-in and fade-out, and it is scaled by _fVolumeBGM. VOICE is scaled by _fVolumeVOICE and
    /// every other category by _fVolumeSE.
    /// </summary>
    public enum E_SOUND_CATEGORY
    {
        // BGM
        BGM,
        // 엔진음
        ENGINE,

        // 폭발/충돌음
        SE_EXP,
        // 발포/효과음
        SE_SHOT,
        // 시스템음
        SE_SYS,
        // 기타 효과음
        SE_ETC,

        // 보이스
        VOICE,
    }

    /// <summary>
    /// Play compares SLOT_1 and SLOT_2 (values 0 and 1) with the slot it picked. Those are exactly
    /// the two BGM slots, so these values keep tags off BGM.
    /// </summary>
    public enum E_SlotID
    {
        SLOT_1,
        SLOT_2,
        SLOT_3,
        SLOT_4,
        SLOT_5,
        MAX
    }

    /// <summary>
    /// Fade length in seconds used when a caller or a clip param gives a negative fade. A fade of
    /// exactly 0 means no fade at all.
    /// </summary>
    private static readonly float DEFAULT_FADE_TIME = 1.0f;
    /// <summary>
    /// Near edge of linear 3D rolloff for engine and SE sounds on the default source. With
    /// _fDistanceMax at 210, volume falls linearly between 30 and 210 units.
    /// </summary>
    private static readonly float DISTANCE_MIN = 30f;

    /// <summary>
    /// Specified id that means "none". It is also Play's default, so ordinary sounds never evict
    /// each other by specified id.
    /// </summary>
    private static readonly int IGNORE_SPECIFIED_ID = -1;
    private static readonly int NOT_AVAILABLE_SLOT_ID = -1;
    // 슬롯 관련
    private static readonly int MAX = 32;
    /// <summary>
    /// Slots 0 and 1 of the fixed pool hold BGM, and with MAX at 32, slots 2 to 31 hold every other
    /// category. The BGM search runs from this start up to BGM_SLOT_SIZE, which gives slots 0 and 1
    /// while the start stays 0.
    /// </summary>
    private static readonly int BGM_SLOT_START = 0; // inclusive
    private static readonly int BGM_SLOT_SIZE = 2;
    private static readonly int SE_SLOT_START = BGM_SLOT_START + BGM_SLOT_SIZE; // inclusive
    /// <summary>
    /// Reuses the first battle-voice slot whose _bAllocated is clear, resetting its source, or else
    /// adds a new child AudioSource. New slots are numbered after the fixed pool: with 32 fixed
    /// slots the first created is 32 and the second 33, and __getSoundInfo finds them by that
    /// number. The list only ever grows, so it holds as many slots as were once allocated together.
    /// The slot is not marked allocated here; Play does that.
    /// </summary>
    protected SoundInfo __getNewBattleVoiceSoundInfo(ref int iSlotIndex)
    {
        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._bAllocated == false)
            {
                _battleVoiceSoundInfo[i]._type = SoundInfo.eType.BattleVoice;
                _battleVoiceSoundInfo[i].InitializeSource();
                _battleVoiceSoundInfo[i]._stSource.dopplerLevel = 0.0f;
                iSlotIndex = _battleVoiceSoundInfo[i]._iSlotIndex;
                return _battleVoiceSoundInfo[i];
            }
        }

        GameObject obj = new GameObject("SO_BV" + _battleVoiceSoundInfo.Count);
        obj.transform.parent = this.transform;
        AudioSource am = obj.AddComponent<AudioSource>();
        SoundInfo newSoundInfo = new SoundInfo(am);
        newSoundInfo._iSlotIndex = iSize + _aSoundInfo.Length;
        newSoundInfo._type = SoundInfo.eType.BattleVoice;
        newSoundInfo.InitializeSource();
        newSoundInfo._stSource.dopplerLevel = 0.0f;
        _battleVoiceSoundInfo.Add(newSoundInfo);
        iSlotIndex = newSoundInfo._iSlotIndex;
        return newSoundInfo;
    }

    /// <summary>
    /// Fixed pool indexed by slot id, built in initializeSingleton.
    /// </summary>
    SoundInfo[] _aSoundInfo = null;
    /// <summary>
    /// Battle-voice slots. They are found by _iSlotIndex, not by position in this list.
    /// </summary>
    private List<SoundInfo> _battleVoiceSoundInfo = new List<SoundInfo>();
    /// <summary>
    /// Copied onto every active source by __updateSoundInfo, so a change takes effect on the next
    /// Update.
    /// </summary>
    public bool _bMute = false;
    /// <summary>
    /// Number of PreLoadList coroutines still running; IsPreLoaded reports true only when it is 0.
    /// </summary>
    int _iPreLoadCnt = 0;
    /// <summary>
    /// While set, Play returns -1 without touching any slot. Sounds already playing keep going.
    /// </summary>
    protected bool _bIsNotPlaySound = false;
    public void SetNotPlaySound(bool IsNotPlaySound)
    {
        _bIsNotPlaySound = IsNotPlaySound;
    }
    public bool IsNotPlaySound()
    {
        return _bIsNotPlaySound;
    }

    /// <summary>
    /// Far edge of the linear rolloff. It is read only when a sound starts, so a change affects
    /// only sounds started afterwards.
    /// </summary>
    public float _fDistanceMax = 210f;

    /// <summary>
    /// Category volumes loaded from settings. A source's volume is the category value times the
    /// slot's _fUniqueVolume, applied again every frame.
    /// </summary>
    public float _fVolumeBGM = 1f;
    public float _fVolumeSE = 1f;
    public float _fVolumeVOICE = 1f;

    public int _iBattleVOICERandom = 100;

    /// <summary>
    /// Clip registry keyed by clip index. Play refuses any index that is not in here.
    /// </summary>
    public Dictionary<int, STAudioInfo> _dicAudioClipData = null;
    /// <summary>
    /// Maps a tag to the slot id of the sound that claimed it. Release removes the entry.
    /// </summary>
    Dictionary<int, int> _dicTag = null; 
    /// <summary>
    /// Audio source prefabs loaded from bundles, cached by prefab name so each name is loaded once.
    /// </summary>
    Dictionary<string, GameObject> _dicAudioSourcePrefab = null;

    /// <summary>
    /// Mixer groups keyed as mixer name, an underscore, then group name, filled by
    /// CoLoad_AudioMixer. A mixer "Main" with a group "BGM" gives "Main_BGM", the form a clip's
    /// strAudioMixerGroup must use.
    /// </summary>
    protected Dictionary<string, UnityEngine.Audio.AudioMixerGroup> _dicAudioMixerGroup = new Dictionary<string, AudioMixerGroup>();


    /// <summary>
    /// Loaded bundles keyed by file name, the part of a clip path after its last '/'. Clips with
    /// the same file name share one load and one table entry.
    /// </summary>
    protected Dictionary<string, LoadedSoundData> _dicLoadedSound = null;

    /// <summary>
    /// Returns 0 for an unknown slot id, which cannot be told apart from a real clip index of 0.
    /// </summary>
    public int GetClipIdx_Form_SoundSlot(int iSlotIndex)
    {
        SoundInfo info = __getSoundInfo(iSlotIndex);
        if(info == null)
        {
            return 0;
        }
        return info._iClipIdx;
    }
    /// <summary>
    /// Registry entry. The clip stays null until a preload or play coroutine loads it, and Play
    /// treats a null or Unloaded clip as needing a load.
    /// </summary>
    public class STAudioInfo
    {
        public AudioClip clip;
        public AudioClipData.Param param;
        public string strFilename;

        public STAudioInfo(AudioClip clip, AudioClipData.Param param, string strFilename = "")
        {
            this.clip = clip;
            this.param = param;
        }
    }
    /// <summary>
    /// Per-bundle load state shared between coroutines. bIsPreload marks bundles owned by a preload
    /// list: UnLoad_PreLoadAssetBundle frees them and UnLoad_AllLoadAssetBundle skips them.
    /// bIsLoading marks a play load still in flight, and bIsNull tells waiting coroutines that the
    /// load failed.
    /// </summary>
    public class LoadedSoundData
    {
        public WWW loadedSoundWWW;
        public AudioClip loadedAudioClip;
        public bool bIsPreload;
        public bool bIsNull;
        public bool bIsLoading;

        public LoadedSoundData()
        {

        }
    }

    /// <summary>
    /// The dictionaries are built before LoadList and PreLoadList, which write into them. Settings
    /// come from IniManager, defaulting to full volume, 100 for the battle-voice value and not
    /// muted. "Bgm" entries are only registered, so each track loads on its first Play, while
    /// "Common" clips are loaded eagerly.
    /// </summary>
    protected override void initializeSingleton()
    {
        _dicAudioClipData = new Dictionary<int, STAudioInfo>();

        _dicLoadedSound = new Dictionary<string, LoadedSoundData>();
        _dicTag = new Dictionary<int, int>();

        _dicAudioSourcePrefab = new Dictionary<string, GameObject>();

        _fVolumeBGM = IniManager.Instance.GetFloat("S_BGM", 1f);
        _fVolumeSE = IniManager.Instance.GetFloat("S_SE", 1f);
        _fVolumeVOICE = IniManager.Instance.GetFloat("S_VOICE", 1f);

        _iBattleVOICERandom = IniManager.Instance.GetInt("S_BATTLEVOICERD", 100);

        _bMute = IniManager.Instance.GetBool("S_MUTE", false);
        // Creates 32 child objects named SO0 to SO31, each with its own AudioSource, so the slot
        // index equals the array index.
        _aSoundInfo = new SoundInfo[MAX];
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            // 오디오 소스 연결
            GameObject goAudioson = new GameObject("SO" + i);
            goAudioson.transform.parent = this.transform;
            _aSoundInfo[i] = new SoundInfo( goAudioson.AddComponent<AudioSource>() );
            _aSoundInfo[i]._iSlotIndex = i;
            _aSoundInfo[i].InitializeSource();
            // Doppler pitch shift is turned off on each new source.
            _aSoundInfo[i]._stSource.dopplerLevel = 0.0f;
        }
        LoadList("Bgm");
        PreLoadList("Common");
        // The mixer loads in the background. Sounds started before it finishes use the default
        // output.
        StartCoroutine( CoLoad_AudioMixer() );
    }

    /// <summary>
    /// Per-frame bookkeeping for one slot. Slots without a clip are skipped. A slot counts as in
    /// use while it is playing, paused or loading. Otherwise it is released, and it is also
    /// released when it was given a parent that has since been destroyed.
    /// </summary>
    protected void __updateSoundInfo( SoundInfo soundInfo )
    {
        if( soundInfo == null )
        {
            return;
        }
        if( soundInfo._stSource.clip == null )
        {
            return;
        }
        // Recomputed every frame. Pause, Stop, IsPlay and CrossFade read this flag.
        soundInfo._bUse = (soundInfo._stSource.isPlaying || soundInfo.IsPauseNow || soundInfo._bIsLoading);

        if ( !soundInfo._bUse )
        {
            Release(soundInfo);
        }
        else if( soundInfo._bExistParent && soundInfo._goParent == null )
        {
            // The sound had a parent, and Unity's == reports a destroyed GameObject as null, so
            // the slot is freed instead of playing on.
            Release(soundInfo);
        }
        else
        {
            // Mute is applied again every frame from _bMute.
            soundInfo._stSource.mute = _bMute;

            switch(soundInfo._eCategory)
            {
                case E_SOUND_CATEGORY.BGM:
                    bool bIsFade = false;
                    // A fade-out runs when Stop asked for it (_bFadeOutByStop) or when playback
                    // has entered the last _fFadeOut seconds of the clip. For example, a 60 s clip
                    // with a 2 s fade-out starts fading at 58 s.
                    if( soundInfo._fFadeOut > 0.0f  )
                    {
                        bool bIsPossible = false;
                        if (soundInfo._bFadeOutByStop == false && soundInfo._stSource.time <= soundInfo._stSource.GetComponent<AudioSource>().clip.length - soundInfo._fFadeOut)
                        {
                            bIsPossible = true;
                        }

                        if( bIsPossible == false )
                        {
                            bIsFade = true;

                            float fPre = soundInfo._fUniqueVolumeAfter;
                            // Volume falls by deltaTime / _fFadeOut each frame, so a full fade
                            // from 1 to 0 takes _fFadeOut seconds. At 60 fps with a 2 s fade, each
                            // frame removes about 0.0083.
                            soundInfo._fUniqueVolume -= (Time.deltaTime / soundInfo._fFadeOut) ;
                            soundInfo._stSource.volume = _fVolumeBGM * soundInfo._fUniqueVolume;
                            // Once the volume reaches the target in _fUniqueVolumeAfter it is held
                            // there. A fade started by Stop then frees the slot through Stop with
                            // zero fade, which releases every slot holding the same clip.
                            if ( fPre >= soundInfo._fUniqueVolume )
                            {
                                soundInfo._fUniqueVolume = fPre;
                                if( soundInfo._bFadeOutByStop )
                                {
                                    Stop(soundInfo._stSource.clip, 0f);
                                }
                            }
                        }
                    }

                    if( bIsFade == false )
                    {
                        // Fade-in adds deltaTime / _fFadeIn each frame and stops at
                        // _fUniqueVolumeAfter. For example, fVolume 0.8 with a 2 s fade-in rises
                        // 0.5 per second and reaches 0.8 after 1.6 s.
                        if (soundInfo._fFadeIn > 0.0f)
                        {
                            float fPre = soundInfo._fUniqueVolumeAfter;
                            soundInfo._fUniqueVolume += (Time.deltaTime / soundInfo._fFadeIn);
                            soundInfo._stSource.volume = _fVolumeBGM * soundInfo._fUniqueVolume;
                            if ( fPre <= soundInfo._fUniqueVolume )
                            {
                                soundInfo._fUniqueVolume = fPre;
                                soundInfo._curFadeState = SoundInfo.eFadeState.None;
                            }
                        }

                        else
                        {
                            // With no fade running, the BGM volume simply follows _fVolumeBGM.
                            soundInfo._stSource.volume = _fVolumeBGM * soundInfo._fUniqueVolume;
                        }
                    }
                    break;

                case E_SOUND_CATEGORY.ENGINE:
                case E_SOUND_CATEGORY.SE_EXP:
                case E_SOUND_CATEGORY.SE_SHOT:
                case E_SOUND_CATEGORY.SE_SYS:
                case E_SOUND_CATEGORY.SE_ETC:
                    // Every category except BGM and VOICE shares _fVolumeSE.
                    soundInfo._stSource.volume = _fVolumeSE * soundInfo._fUniqueVolume;
                    break;

                case E_SOUND_CATEGORY.VOICE:
                    soundInfo._stSource.volume = _fVolumeVOICE * soundInfo._fUniqueVolume;

                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Each frame refreshes every fixed slot, then every battle-voice slot.
    /// </summary>
    void Update()
    {
        SoundInfo soundInfo = null;
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            soundInfo = _aSoundInfo[i];
            __updateSoundInfo(soundInfo);
        }
        int iSize = _battleVoiceSoundInfo.Count;
        for(int i = 0;i< iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];
            __updateSoundInfo(soundInfo);
        }
    }

    /// <summary>
    /// Builds a voice list name from a zero-padded id: 5 gives "VoiceTopCHR005", and 1234 gives
    /// "VoiceTopCHR1234".
    /// </summary>
    public static string GetTopVoicePath(int iVoiceId)
    {
        string strPath = "Voice";

        strPath += "TopCHR" + string.Format("{0:D3}", iVoiceId);

        return strPath;
    }

    /// <summary>
    /// Same pattern for battle voices: 5 gives "VoiceBtlCHR005".
    /// </summary>
    public static string GetBattleVoicePath(int iVoiceId)
    {
        string strPath = "Voice";

        strPath += "BtlCHR" + string.Format("{0:D3}", iVoiceId);

        return strPath;
    }

    /// <summary>
    /// True once every PreLoadList coroutine has finished, including those whose files failed to
    /// load.
    /// </summary>
    public bool IsPreLoaded()
    {
        if(_iPreLoadCnt == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Registers each entry of the named list with a null clip, so Play loads it on demand. An
    /// index already registered keeps its first entry, and entries with an empty path are skipped.
    /// </summary>
    public bool LoadList(string strFilePath)
    {
        AudioClipData stAudioClipData = new AudioClipData(strFilePath);
        if (stAudioClipData == null)
        {
            return false;
        }

        List<AudioClipData.Param> listParam = stAudioClipData.param.GetList();
        int iSize = listParam.Count;
        for (int iNowPos = 0; iNowPos < iSize; ++iNowPos)
        {
            AudioClipData.Param param = listParam[iNowPos];
            int iClipIdx = param.iClipIdx;
            if (false == _dicAudioClipData.ContainsKey(iClipIdx))
            {
                if (param.strPath.Length == 0)
                {
                    continue;
                }
                STAudioInfo stAudioInfo = new STAudioInfo(null, param);
                _dicAudioClipData.Add(iClipIdx, stAudioInfo);
            }
        }
        return true;
    }

    /// <summary>
    /// Counts the preload, then loads the list's clips in a coroutine. True only means the
    /// coroutine was started, so callers poll IsPreLoaded to know when the clips are ready.
    /// </summary>
    public bool PreLoadList(string strFilePath)
    {
        AudioClipData stAudioClipData = new AudioClipData(strFilePath);
        if (stAudioClipData == null)
        {
            return false;
        }
        _iPreLoadCnt++;
        StartCoroutine(CoPreLoad(stAudioClipData));
        return true;
    }

    /// <summary>
    /// Frees the bundles that this list preloaded; entries without bIsPreload are left alone.
    /// Unload(false) frees the bundle but keeps clips already loaded from it, and the registry
    /// entries are not removed, so they keep their clips.
    /// </summary>
    public bool UnLoad_PreLoadAssetBundle( string strFilePath )
    {
        AudioClipData stAudioClipData = new AudioClipData( strFilePath );
        if (stAudioClipData == null)
        {
            return false;
        }

        List<AudioClipData.Param> listParam = stAudioClipData.param.GetList();
        int iSize = listParam.Count;
        for (int iNowPos = 0; iNowPos < iSize; ++iNowPos)
        {
            AudioClipData.Param param = listParam[iNowPos];

            string strLoadPath = param.strPath;
            // The bundle key is the file name: "voice/btl/a01" gives "a01". A path without '/'
            // gives -1 here and keeps the whole string.
            int iPos = strLoadPath.LastIndexOf('/');
            string strKey = strLoadPath.Substring(iPos + 1);

            if (_dicLoadedSound.ContainsKey(strKey))
            {
                LoadedSoundData loadedData = _dicLoadedSound[strKey];
                if (loadedData.bIsPreload == false)
                {
                    continue;
                }
                WWW www = loadedData.loadedSoundWWW;

                if (www != null)
                {
                    if (www.assetBundle != null)
                    {
                        www.assetBundle.Unload(false);
                    }
                    www.Dispose();
                    www = null;
                }
                _dicLoadedSound.Remove(strKey);
            }
        }
        return true;
    }

    /// <summary>
    /// Frees every bundle that is neither preloaded nor still loading. Failed loads (bIsNull) are
    /// removed from the table without disposal. Keys are collected first and removed after the
    /// loop, because a Dictionary cannot be changed while it is being enumerated.
    /// </summary>
    public bool UnLoad_AllLoadAssetBundle()
    {
        LoadedSoundData loadedData = null;
        List<string> listStr = new List<string>();
        foreach (KeyValuePair<string, LoadedSoundData> groups in _dicLoadedSound)
        {
            loadedData = groups.Value;
            if (loadedData.bIsPreload || loadedData.bIsLoading)
                continue;

            listStr.Add(groups.Key);
            if (!loadedData.bIsNull)
            {
                if (loadedData.loadedSoundWWW != null)
                {
                    if (loadedData.loadedSoundWWW.assetBundle != null)
                    {
                        loadedData.loadedSoundWWW.assetBundle.Unload(false);
                    }
                    loadedData.loadedSoundWWW.Dispose();
                }
            }
        }

        for(int i = 0;i< listStr.Count; ++i)
        {
            _dicLoadedSound.Remove(listStr[i]);
        }

        listStr.Clear();

        return true;
    }

    /// <summary>
    /// Loads each unregistered entry of a list. A bundle already in _dicLoadedSound is reused and
    /// marked preloaded; otherwise the file is read from persistentDataPath, and the asset named
    /// like the file is registered. Failed entries stay unregistered, so Play returns -1 for them.
    /// The count taken in PreLoadList is given back when the loop ends.
    /// </summary>
    IEnumerator CoPreLoad(AudioClipData stAudioClipData)
    {
        string strError = "";
        List<AudioClipData.Param> listParam = stAudioClipData.param.GetList();
        int iSize = listParam.Count;
        for (int iNowPos = 0; iNowPos < iSize; ++iNowPos)
        {
            AudioClipData.Param param = listParam[iNowPos];
            int iClipIdx = param.iClipIdx;
            if (false == _dicAudioClipData.ContainsKey(iClipIdx))
            {
                string strLoadPath = param.strPath;

                if (strLoadPath.Length == 0)
                {
                    continue;
                }

                LoadedSoundData loadedData = null;
                STAudioInfo stAudionInfo = null;
                AudioClip audioClipNew = null;

                int iPos = strLoadPath.LastIndexOf('/');
                string strKey = strLoadPath.Substring(iPos + 1);

                if (_dicLoadedSound.ContainsKey(strKey))
                {
                    loadedData = _dicLoadedSound[strKey];
                    // Reusing a bundle marks it preloaded, so UnLoad_AllLoadAssetBundle stops
                    // freeing it. If another coroutine is still loading it, the clip is still null
                    // here, and the entry is registered with a null clip that Play treats as not
                    // loaded.
                    loadedData.bIsPreload = true;
                    audioClipNew = loadedData.loadedAudioClip;
                    stAudionInfo = new STAudioInfo(audioClipNew, param, strKey);
                    _dicAudioClipData.Add(iClipIdx, stAudionInfo);
                }

                else
                {
                    string strFullPath = string.Format("file:///{0}/{1}.{2}", Application.persistentDataPath, strLoadPath, App.GetOS());

                    WWW www = new WWW(strFullPath);

                    // Polls once per frame until the request completes.
                    while (!(www.isDone))
                    {
                        yield return null;
                    }


                    // www 
                    if ( string.IsNullOrEmpty(www.error) )
                    {
                        // The asset inside the bundle must carry the same name as the file.
                        audioClipNew = (AudioClip)www.assetBundle.LoadAsset(strKey, typeof(AudioClip));
                        stAudionInfo = new STAudioInfo(audioClipNew, param, strKey);
                        _dicAudioClipData.Add(iClipIdx, stAudionInfo);

                        loadedData = new LoadedSoundData();
                        loadedData.bIsPreload = true;
                        loadedData.loadedSoundWWW = www;
                        loadedData.loadedAudioClip = audioClipNew;
                        loadedData.bIsNull = false;
                        _dicLoadedSound.Add(strKey, loadedData);
                    }
                    else
                    {
                        strError += iClipIdx + "  " + strLoadPath + "\n";
                        www.Dispose();
                        www = null;
                    }
                }
            }
        }

        _iPreLoadCnt--;
        yield return null;
    }

    public UnityEngine.AudioSource GetAudioBySlotId(int iSlotId)
    {
        // Only covers the fixed pool. Battle-voice slot ids return null here. A negative id
        // returns null.
        if (iSlotId >= 0 && iSlotId < _aSoundInfo.Length)
        {
            return _aSoundInfo[iSlotId]._stSource;
        }

        return null;
    }
	
	/// <summary>
	/// Stops every slot holding this clip with the default fade, so BGM fades for one second. It
	/// then removes the registry entry, after which Play returns -1 for the index.
	/// </summary>
	private void RemoveAudioClip(int iClipIdx) {
		if( _dicAudioClipData.ContainsKey(iClipIdx) ) {
			
            STAudioInfo audioInfo = _dicAudioClipData[iClipIdx];
			
            Stop( audioInfo.clip );
			
            _dicAudioClipData.Remove(iClipIdx);
		}
	}
    /// <summary>
    /// Loads the clip for a slot that Play has already reserved, then hands off to
    /// CoLoadAudioSource or _PlayBody. While _bIsLoading is set, __updateSoundInfo counts the slot
    /// as in use. On any failure both _bAllocated and _bIsLoading are cleared, so __getSlotId can
    /// give the slot out again.
    /// </summary>
    IEnumerator CoPlayAndLoad(SoundInfo curSoundInfo, int iClipIdx, GameObject goParent = null, bool bIsIgnorePause = false, int iSpecifiedId = -1, bool bForceLooping = false, bool bForceNotLooping = false)
    {
        if (curSoundInfo == null)
        {
            yield break;
        }
        LoadedSoundData loadedData = null;
        STAudioInfo stAudionInfo = _dicAudioClipData[iClipIdx];
        string strLoadPath = stAudionInfo.param.strPath;

        int iPos = strLoadPath.LastIndexOf('/');
        string strKey = strLoadPath.Substring(iPos + 1);

        // Another coroutine has loaded or is loading the same bundle, so this one waits on that
        // shared entry instead of opening the file a second time.
        if ( _dicLoadedSound.ContainsKey(strKey) )
        {
            curSoundInfo._bIsLoading = true;

            loadedData = _dicLoadedSound[strKey];

            // Waits for another coroutine to finish loading. Once that load has failed (bIsNull),
            // this one stops and hands the slot back.
            while (loadedData.loadedAudioClip == null)
            {
                if (loadedData.bIsNull)
                {
                    curSoundInfo._bAllocated = false;
                    curSoundInfo._bIsLoading = false;
                    yield break;
                }
                else
                {
                    yield return null;
                }
            }
            stAudionInfo.clip = loadedData.loadedAudioClip;
        }
        else
        {
            string strFullPath = string.Format("file:///{0}/{1}.{2}", Application.persistentDataPath, strLoadPath, App.GetOS());

            WWW www = new WWW(strFullPath);
            
            // The entry goes into the table before the first yield, marked bIsLoading. Concurrent
            // plays of clips in this bundle therefore wait on it, and UnLoad_AllLoadAssetBundle
            // leaves it alone.
            loadedData = new LoadedSoundData();
            loadedData.loadedSoundWWW = www;
            loadedData.loadedAudioClip = null;
            loadedData.bIsLoading = true;
            _dicLoadedSound.Add(strKey, loadedData);

            curSoundInfo._bIsLoading = true;

            while (!(www.isDone))
            {
                yield return null;
            }
            //www
            if ( string.IsNullOrEmpty(www.error) )
            {
                if (www.assetBundle != null)
                {
                    stAudionInfo.clip = (AudioClip)(www.assetBundle.LoadAsset(strKey, typeof(AudioClip)));
                    loadedData.loadedAudioClip = stAudionInfo.clip;
                    loadedData.bIsNull = false;
                }
            }
            else
            {
                www.Dispose();
                www = null;
                // Waiting coroutines still see bIsNull through their own reference after the entry
                // leaves the table. The next Play for this file tries the load again.
                loadedData.bIsNull = true;
                loadedData.bIsLoading = false;
                _dicLoadedSound.Remove(strKey);
            }
        }
        curSoundInfo._stSource.clip = stAudionInfo.clip;
        if ( null == stAudionInfo.clip )
        {
            curSoundInfo._bAllocated = false;
            curSoundInfo._bIsLoading = false;

            yield break;
        }


        // Forced looping wins if both force flags are set; otherwise the clip's own bLoop applies.
        bool bLooping = stAudionInfo.param.bLoop;
        if (bForceLooping)
        {
            bLooping = true;
        }
        else if (bForceNotLooping)
        {
            bLooping = false;
        }


        // A clip that names an audio source prefab first swaps the slot's source for one built
        // from that prefab.
        if (stAudionInfo.param.strAudioSourcePrefab.Length > 0)
        {
            StartCoroutine(CoLoadAudioSource(curSoundInfo, iClipIdx, goParent, bIsIgnorePause, iSpecifiedId, bLooping));
        }
        else
        {
            _PlayBody(curSoundInfo, iClipIdx, goParent, stAudionInfo.param, bIsIgnorePause, iSpecifiedId, bLooping);
        }
        // Cleared only after playback has been handed off, so the bundle cannot be freed in
        // between.
        if(loadedData != null)
        {
            loadedData.bIsLoading = false;
        }
        yield return null;
    }

    /// <summary>
    /// Applies a clip's audio source prefab to a slot, then sets the clip and plays. The prefab
    /// bundle is loaded from the audiosource folder on first use. If that load fails, the slot
    /// keeps its current source and still plays.
    /// </summary>
    IEnumerator CoLoadAudioSource(SoundInfo curSoundInfo, int iClipIdx, GameObject goParent, bool bIsIgnorePause, int iSpecifiedId, bool bLooping)
    {
        if (curSoundInfo == null)
        {
            yield break;
        }
        STAudioInfo stAudionInfo = _dicAudioClipData[iClipIdx];

        // 오디오 소스 설정하기.
        string strAudioSource = stAudionInfo.param.strAudioSourcePrefab;
        if ( _dicAudioSourcePrefab.ContainsKey(strAudioSource) == true )
        {
            curSoundInfo.ChangeAudioSource_By_Prefab(_dicAudioSourcePrefab[strAudioSource]);
        }
        else
        {
            string strFullPath = string.Format("file:///{0}/audiosource/{1}.{2}", Application.persistentDataPath, strAudioSource, App.GetOS());

            WWW www = new WWW(strFullPath);

            while (!(www.isDone))
            {
                yield return null;
            }

            if ( string.IsNullOrEmpty(www.error) )
            {
                GameObject goAudioPrefab = (GameObject)(www.assetBundle.LoadAsset(strAudioSource, typeof(GameObject)));
                // Unload(false) frees the bundle but keeps the loaded prefab, which from then on
                // lives only in the cache.
                www.assetBundle.Unload(false);
                // Checked again because another coroutine may have cached the same prefab during
                // the wait, and Dictionary.Add throws on a duplicate key.
                if (_dicAudioSourcePrefab.ContainsKey(strAudioSource) == false)
                {
                    _dicAudioSourcePrefab.Add(strAudioSource, goAudioPrefab);
                }

                curSoundInfo.ChangeAudioSource_By_Prefab(goAudioPrefab);
            }

            www.Dispose();
            www = null;
        }

        curSoundInfo._stSource.clip = stAudionInfo.clip;
        // A null clip gives the reservation back instead of playing.
        if ( null == stAudionInfo.clip )
        {
            curSoundInfo._bAllocated = false;
            curSoundInfo._bIsLoading = false;

            yield break;
        }

        _PlayBody(curSoundInfo, iClipIdx, goParent, stAudionInfo.param, bIsIgnorePause, iSpecifiedId, bLooping);
        yield return null;
    }

    /// <summary>
    /// Loads every AudioMixer in the audiomixer bundle and records the groups that
    /// FindMatchingGroups returns for "Master". If the request fails the table stays empty and all
    /// sounds use the default output. A repeated mixer-and-group key would make Dictionary.Add
    /// throw.
    /// </summary>
    IEnumerator CoLoad_AudioMixer()
    {
        string strFullPath = string.Format("file:///{0}/{1}.{2}", Application.persistentDataPath, "audiomixer/audiomixer", App.GetOS());

        WWW www = new WWW(strFullPath);

        while (!(www.isDone))
        {
            yield return null;
        }
        //www
        if (string.IsNullOrEmpty(www.error))
        {
            UnityEngine.Object[] mixerObjList = www.assetBundle.LoadAllAssets(typeof(AudioMixer));

            AudioMixer mixer = null;
            for (int i = 0; i < mixerObjList.Length; ++i)
            {
                mixer = (AudioMixer)mixerObjList[i];
                
                UnityEngine.Audio.AudioMixerGroup[] groupList = mixer.FindMatchingGroups("Master");

                for( int k = 0;k< groupList.Length; ++k)
                {
                    _dicAudioMixerGroup.Add( mixer.name + "_" + groupList[k].name, groupList[k]);
                }
            }

            www.assetBundle.Unload(false);
            www.Dispose();
            www = null;
        }
        else
        {
            www.Dispose();
            www = null;
        }

        yield return null;
    }

    /// <summary>
    /// Plays without a parent. A specified id other than -1 makes the new sound release any in-use
    /// sound that carries the same id.
    /// </summary>
    public int PlayVoice(int iClipIdx, int iSpecifiedId = -1)
    {
        return Play(iClipIdx, null, false, iSpecifiedId);
    }
    /// <summary>
    /// Battle voice clip indices are packed as BATTLE + (voice id - 1) * 50 + index, so voice 3,
    /// index 7 gives BATTLE + 107. The voice id is passed as the tag and the sound goes to a
    /// battle-voice slot. It does not call LoadList, so that voice list must already be registered.
    /// </summary>
    public int PlayBattleVoice(int iVoiceId, int iIdx)
    {
        int iClipIdx = iVoiceId;
        return Play((int)SoundData.E_SOUND_TYPE.BATTLE + (iVoiceId - 1) * 50 + iIdx, null, false, -1, false, false, iClipIdx, 0, null, true);
    }

    /// <summary>
    /// Ids of 0 or below return -1. Otherwise it registers the unit's battle voice list and plays
    /// with the same packing as PlayBattleVoice, but in an ordinary fixed slot and with no tag.
    /// </summary>
    public int PlayBattleVoiceInGallery(int iUnitId, int iSoundIdx)
    {
        if (iUnitId <= 0)
        {
            return -1;
        }

        UnitByteData.Param stUnit = TeamDatabase.GetUnit(iUnitId);
        string strVoicePath = GetBattleVoicePath(stUnit.iLibId);
        SoundManager.instance.LoadList(strVoicePath);

        return Play((int)SoundData.E_SOUND_TYPE.BATTLE + (stUnit.iLibId - 1) * 50 + iSoundIdx);
    }

    /// <summary>
    /// Ids of 0 or below return -1. Otherwise it registers the unit's top voice list and plays BASE
    /// + (lib id - 1) * 50 + index, so lib id 2, index 4 gives BASE + 54.
    /// </summary>
    public int PlayBaseVoice(int iUnitId, int iSoundIdx)
    {
        if (iUnitId <= 0)
        {
            return -1;
        }

        UnitByteData.Param stUnit = TeamDatabase.GetUnit(iUnitId);
        string strVoicePath = GetTopVoicePath(stUnit.iLibId);
        SoundManager.instance.LoadList(strVoicePath);

        return Play((int)SoundData.E_SOUND_TYPE.BASE + (stUnit.iLibId - 1) * 50 + iSoundIdx);
    }
    /// <summary>
    /// Finds the unit by serial number in the player's table, returning -1 if it is not there.
    /// </summary>
    public int PlayBaseVoice(long lAdjutantUnitSn, int iSoundIdx)
    {
        Defines.STUnitData unit = SharedData.tableMyUnit.Find(lAdjutantUnitSn);
        if (unit == null)
        {
            return -1;
        }
        return PlayBaseVoice2(unit.iLibId, iSoundIdx);
    }

    /// <summary>
    /// Same packing as PlayBaseVoice, but with the voice id given directly instead of looked up
    /// from a unit.
    /// </summary>
    public int PlayBaseVoice2(int iVoiceId, int iSoundIdx)
    {
        string strVoicePath = GetTopVoicePath(iVoiceId);
        SoundManager.instance.LoadList(strVoicePath);

        return Play((int)SoundData.E_SOUND_TYPE.BASE + (iVoiceId - 1) * 50 + iSoundIdx);
    }

    /// <summary>
    /// Returns the slot id, or -1, including when sound is disabled or the clip index is not
    /// registered. If the clip is not loaded, the slot is reserved and its id returned at once,
    /// before playback starts. iTag is used only when the clip is already loaded and names no
    /// prefab. fStartTime and releasedDele go onto the slot before any coroutine starts, so
    /// _PlayBody and Release can use them.
    /// </summary>
    public int Play(int iClipIdx, GameObject goParent = null, bool bIsIgnorePause = false, int iSpecifiedId = -1, bool bForceLooping = false, bool bForceNotLooping = false, int iTag = 0, float fStartTime = 0f, SoundInfo.ReleasedDelegate releasedDele = null, bool bIsBattleVoice = false)
    {
        if (_bIsNotPlaySound)
        {
            return -1;
        }
        if(_dicAudioClipData.ContainsKey(iClipIdx) == false )
        {
            return -1;
        }
        STAudioInfo stAudione = _dicAudioClipData[iClipIdx];
        int iSlotId = -1;
        SoundInfo curSoundInfo = null;
        if (null == stAudione.clip || AudioDataLoadState.Unloaded == stAudione.clip.loadState)
        {
            // Returns -1 when no slot in the category's range is free, such as a third BGM while
            // both BGM slots are taken.
            iSlotId= __getSlotId(ref curSoundInfo, stAudione.param.eCategory, bIsBattleVoice);
            if (iSlotId < 0)
            {
                return iSlotId;
            }
            if (curSoundInfo == null)
            {
                return -1;
            }
            // Marking the slot allocated before the coroutine first yields keeps later Play calls
            // from getting the same slot.
            curSoundInfo._bAllocated = true;
            curSoundInfo._fStartTime = fStartTime;
            curSoundInfo._releasedDelegate = releasedDele;
            StartCoroutine(CoPlayAndLoad(curSoundInfo, iClipIdx, goParent, bIsIgnorePause, iSpecifiedId, bForceLooping, bForceNotLooping));
            return iSlotId;
        }

        iSlotId = __getSlotId(ref curSoundInfo, stAudione.param.eCategory, bIsBattleVoice);
        if (iSlotId < 0)
        {
            return iSlotId;
        }
        if (curSoundInfo == null)
        {
            return -1;
        }
        bool bLooping = stAudione.param.bLoop;
        if(bForceLooping)
        {
            bLooping = true;
        }
        else if(bForceNotLooping)
        {
            bLooping = false;
        }

        if (stAudione.param.strAudioSourcePrefab.Length > 0)
        {
            curSoundInfo._bAllocated = true;
            curSoundInfo._fStartTime = fStartTime;
            curSoundInfo._releasedDelegate = releasedDele;
            StartCoroutine(CoLoadAudioSource(curSoundInfo, iClipIdx, goParent, bIsIgnorePause, iSpecifiedId, bLooping));
            return iSlotId;
        }

        curSoundInfo._stSource.clip = stAudione.clip;
        if (null == stAudione.clip)
        {
            return -1;
        }

        // tag 설정 코드
        if (0 < iTag)
        {
            // Tags are refused on slot ids 0 and 1, the BGM slots. The slot has not been marked
            // allocated yet, so it stays free.
            if(iSlotId == (int)E_SlotID.SLOT_1 || iSlotId == (int)E_SlotID.SLOT_2)
            {
                return -1;
            }

            // The first sound with a tag records its slot. If the tag is already taken, the
            // earlier slot is stopped instead and the new sound plays without a tag. Since tags
            // never sit on BGM, that stop releases at once and frees the tag for the next call.
            if (_dicTag.ContainsKey(iTag) == false)
            {
                curSoundInfo._iTag = iTag;
                _dicTag.Add(iTag, iSlotId);
            }
            else
            {
                Stop(_dicTag[iTag]);
            }
        }

        curSoundInfo._bAllocated = true;
        curSoundInfo._fStartTime = fStartTime;
        curSoundInfo._releasedDelegate = releasedDele;
        return _PlayBody(curSoundInfo, iClipIdx, goParent, stAudione.param, bIsIgnorePause, iSpecifiedId, bLooping);
    }

    /// <summary>
    /// Last step of every play path: configures the reserved slot, then starts, pauses or delays
    /// playback. Returns the slot index, or -1. Every -1 after the first clip check also releases
    /// the slot.
    /// </summary>
    int _PlayBody(SoundInfo curSoundInfo, int iClipIdx, GameObject goParent, AudioClipData.Param param, bool bIsIgnorePause = false, int iSpecifiedId = -1, bool bLoop = false, bool bXFade = true)
    {
        SoundInfo soundInfo = curSoundInfo;

        if (soundInfo._stSource.clip == null)
        {
            return -1;
        }

        // Starting a BGM clip that is already in use in a fixed slot is refused and the new slot
        // freed, so one track never plays twice at once.
        if (param.eCategory == E_SOUND_CATEGORY.BGM && IsPlayAudioClip(soundInfo._stSource.clip) == true)
        {
            Release(soundInfo);
            return -1;
        }

        // 오디오 믹스.
        STAudioInfo stAudionInfo = _dicAudioClipData[iClipIdx];
        // The mixer group is applied only if a name is set and the mixer bundle has already
        // provided it.
        if (stAudionInfo.param.strAudioMixerGroup.Length > 0 && _dicAudioMixerGroup.ContainsKey(stAudionInfo.param.strAudioMixerGroup))
        {
            soundInfo._stSource.outputAudioMixerGroup = _dicAudioMixerGroup[stAudionInfo.param.strAudioMixerGroup];
        }

        // A negative fade-in means the one-second default, while 0 means the track starts at full
        // volume.
        if (param.fFadeIn < 0f)
        {
            param.fFadeIn = DEFAULT_FADE_TIME;
        }
            
        soundInfo._eCategory = param.eCategory;
        soundInfo._iClipIdx = iClipIdx;

        if (goParent != null)
        {
            soundInfo._bExistParent = true;
            soundInfo._goParent = goParent;
        }

        soundInfo._bIgnorePause = bIsIgnorePause;
        soundInfo._iSpecifiedId = iSpecifiedId;

        SetSoundInfoBySoundId(soundInfo, bLoop);
        if ( soundInfo._eCategory == E_SOUND_CATEGORY.BGM)
        {
            if (bXFade)
            {
                // Every other audible BGM in a fixed slot fades out over this track's fade-in
                // time, so the old and new tracks overlap. With a fade-in of 0 the old ones are
                // released at once.
                CrossFade(param.fFadeIn);
            }

            soundInfo._fDefaultVolume = param.fVolume;
            // With a fade-in the track starts silent and Update raises it toward fVolume. Without
            // one it starts at fVolume capped at 1.
            if (param.fFadeIn > 0.0f)
            {
                soundInfo._fUniqueVolumeBefore = 0f;
                soundInfo._fUniqueVolumeAfter = 1f * param.fVolume;
                soundInfo._fUniqueVolume = 0f;
            }
            else
            {
                soundInfo._fUniqueVolumeBefore = Mathf.Min(1f, param.fVolume);
                soundInfo._fUniqueVolumeAfter = Mathf.Min(1f, param.fVolume);
                soundInfo._fUniqueVolume = Mathf.Min(1f, param.fVolume);
            }
            soundInfo._fFadeIn = param.fFadeIn;
            soundInfo._fFadeOut = param.fFadeOut;
            soundInfo._stSource.volume = _fVolumeBGM * soundInfo._fUniqueVolume;
        }
        else
        {
            // Non-BGM sounds never fade. Their volume is fVolume capped at 1, times the category
            // volume, so fVolume 1.2 with _fVolumeSE 0.5 gives 0.5.
            soundInfo._fDefaultVolume = param.fVolume;
            soundInfo._fUniqueVolumeBefore = Mathf.Min(1f, param.fVolume);
            soundInfo._fUniqueVolumeAfter = Mathf.Min(1f, param.fVolume);
            soundInfo._fUniqueVolume = Mathf.Min(1f, param.fVolume);
            soundInfo._fFadeIn = 0f;
            soundInfo._fFadeOut = 0f;
            switch (soundInfo._eCategory)
            {
                case E_SOUND_CATEGORY.VOICE:
                    soundInfo._stSource.volume = _fVolumeVOICE * soundInfo._fUniqueVolume;
                    break;

                default:
                    soundInfo._stSource.volume = _fVolumeSE * soundInfo._fUniqueVolume;
                    break;
            }
        }


        
        // Sets 3D options and attaches the parent-following helper, after volume and looping are
        // in place.
        SetSoundInfoByParent(soundInfo);

        // Stop or StopAll came in while the clip was still loading.
        if (soundInfo._bIsStop == true)
        {
            Release(soundInfo);
            return -1;
        }

        // The slot was paused while loading, so the start position is applied and the source is
        // paused. A later Resume continues from there.
        if ( soundInfo._bPauseNow == true)
        {
            if(soundInfo._fStartTime > 0)
            {
                if (soundInfo._fStartTime < soundInfo._stSource.clip.length - 0.01f)
                {
                    soundInfo._stSource.time = Mathf.Min(soundInfo._fStartTime, soundInfo._stSource.clip.length - 0.01f);
                }
                else
                {
                    Release(soundInfo);
                    return -1;
                }
            }
            else
            {
                soundInfo._stSource.time = 0;
            }
            soundInfo._stSource.Pause();
        }else if( soundInfo._goParent == null )
        {
            // A start time must fall before the last 0.01 s of the clip. A 3 s clip accepts 2.5,
            // but 2.995 releases the slot and returns -1.
            if (soundInfo._fStartTime > 0)
            {
                if (soundInfo._fStartTime < soundInfo._stSource.clip.length - 0.01f)
                {
                    soundInfo._stSource.time = Mathf.Min(soundInfo._fStartTime, soundInfo._stSource.clip.length - 0.01f);
                }
                else
                {
                    Release(soundInfo);
                    return -1;
                }
            }
            else
            {
                soundInfo._stSource.time = 0;
            }

            soundInfo._stSource.Play();
        }
        else
        {
            if(soundInfo._fStartTime > 0)
            {
                if (soundInfo._fStartTime < soundInfo._stSource.clip.length - 0.01f)
                {
                    soundInfo._stSource.time = Mathf.Min(soundInfo._fStartTime, soundInfo._stSource.clip.length - 0.01f);
                }
                else
                {
                    Release(soundInfo);
                    return -1;
                }
            }
            else
            {
                soundInfo._stSource.time = 0;
            }
            // Sounds attached to a parent start 0.05 s late.
            soundInfo._stSource.PlayDelayed(0.05f);
        }

        // Set here so the next Update sees the slot as busy.
        soundInfo._bUse = true;
        soundInfo._bIsLoading = false;

        return soundInfo._iSlotIndex;
    }

    /// <summary>
    /// Ids below the pool size index the fixed array. Larger ids are matched by _iSlotIndex among
    /// battle-voice slots, giving null if none matches.
    /// </summary>
    protected SoundInfo __getSoundInfo(int iSlotId)
    {
        if(iSlotId < 0)
        {
            return null;
        }
        SoundInfo info = null;
        if ( iSlotId < _aSoundInfo.Length )
        {
            info = _aSoundInfo[iSlotId];
        }
        else
        {
            info = _battleVoiceSoundInfo.Find((SoundInfo item)=> { return item._iSlotIndex == iSlotId; });
        }
        return info;
    }
    /// <summary>
    /// True only while the source is actually playing, so paused or still-loading slots report
    /// false.
    /// </summary>
    public bool IsPlaying(int iSlotId)
    {
        if (iSlotId < 0)
        {
            return false;
        }
        SoundInfo soundInfo = __getSoundInfo(iSlotId);
        if (soundInfo == null)
        {
            return false;
        }

        return soundInfo._stSource.isPlaying;
    }

    /// <summary>
    /// Fades out, over fFadeTime seconds, each fixed slot that holds audible in-use BGM, by going
    /// through __stopSoundInfo. Battle-voice slots are not checked.
    /// </summary>
    private void CrossFade(float fFadeTime)
    {
        foreach (SoundInfo soundInfo in _aSoundInfo)
        {
            if (soundInfo._eCategory != E_SOUND_CATEGORY.BGM || soundInfo._fUniqueVolume <= 0f || soundInfo._bUse == false)
            {
                continue;
            }

            soundInfo._fUniqueVolumeBefore = 1f;
            soundInfo._fUniqueVolumeAfter = 0f;
            soundInfo._fFadeIn = fFadeTime;
            __stopSoundInfo(soundInfo, soundInfo._iSlotIndex, fFadeTime);
        }
    }
    /// <summary>
    /// True when any in-use slot holds the clip index, paused ones included, since Update counts
    /// paused slots as in use.
    /// </summary>
    public bool IsPlay(int iClipIdx)
    {
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            if (_aSoundInfo[i]._bUse == false)
            {
                continue;
            }
            if (_aSoundInfo[i]._iClipIdx != iClipIdx)
            {
                continue;
            }
            return true;
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._bUse == false)
            {
                continue;
            }
            if (_battleVoiceSoundInfo[i]._iClipIdx != iClipIdx)
            {
                continue;
            }
            return true;
        } 

        return false;
    }
    /// <summary>
    /// Central stop rule. A slot still loading only gets _bIsStop, which _PlayBody turns into a
    /// release when the clip arrives. A negative fade becomes one second. BGM with a positive fade
    /// is left to Update's fade-out, which releases the slot once silent, and anything else is
    /// released now.
    /// </summary>
    protected void __stopSoundInfo(SoundInfo curSoundInfo, int iSlotID, float fFadeOut = -1f)
    {
        if (curSoundInfo._bUse == false)
        {
            if(curSoundInfo._bAllocated)
            {
                curSoundInfo._bIsStop = true;
            }
            return;
        }

        if (fFadeOut < 0.0f)
        {
            fFadeOut = DEFAULT_FADE_TIME;
        }

        if (curSoundInfo._eCategory == E_SOUND_CATEGORY.BGM && fFadeOut > 0f)
        {
            // The fade-out runs from the clip's configured volume down to 0.
            STAudioInfo audioInfo = _dicAudioClipData[curSoundInfo._iClipIdx];
            curSoundInfo._fUniqueVolumeBefore = audioInfo.param.fVolume;
            curSoundInfo._fUniqueVolumeAfter = 0f;
            curSoundInfo._fFadeIn = 0f;
            curSoundInfo._fFadeOut = fFadeOut;
            curSoundInfo._bFadeOutByStop = true;
        }
        else
        {
            Release(curSoundInfo);
        }
    }

    /// <summary>
    /// The default of -1 makes BGM fade for one second; pass 0 to cut it immediately.
    /// </summary>
    public void Stop(int iSlotId, float fFadeOut = -1f)
    {
        SoundInfo info = __getSoundInfo(iSlotId);
        if( info == null )
        {
            return;
        }
        __stopSoundInfo(info, iSlotId, fFadeOut);
    }

	/// <summary>
	/// Stops every slot, fixed or battle-voice, whose stored category matches, using the same
	/// per-slot rules as Stop.
	/// </summary>
	public void Stop(E_SOUND_CATEGORY eCategory, float fFadeOut = -1f)
    {
		for( int i = 0; i < _aSoundInfo.Length; ++i) {
			if(_aSoundInfo[i]._eCategory != eCategory) {
				continue;
			}
			__stopSoundInfo(_aSoundInfo[i], i, fFadeOut);
		}

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._eCategory != eCategory)
            {
                continue;
            }
            __stopSoundInfo(_battleVoiceSoundInfo[i], i, fFadeOut);
        } 
	}

    /// <summary>
    /// Stops every slot whose stored clip index matches, in both pools.
    /// </summary>
    public void StopByClipIdx(int iClipIdx, float fFadeOut = -1f)
    {
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            if (_aSoundInfo[i]._iClipIdx != iClipIdx)
            {
                continue;
            }
            __stopSoundInfo(_aSoundInfo[i], i, fFadeOut);
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._iClipIdx != iClipIdx)
            {
                continue;
            }
            __stopSoundInfo(_battleVoiceSoundInfo[i], i, fFadeOut);
        }
    }
    /// <summary>
    /// Private overload, called by the BGM fade-out and by RemoveAudioClip. It matches on the
    /// AudioClip object rather than the index.
    /// </summary>
    void Stop(AudioClip clip, float fFadeOut = -1f)
    {
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            if (_aSoundInfo[i]._stSource.clip != clip)
            {
                continue;
            }
            __stopSoundInfo(_aSoundInfo[i], i, fFadeOut);
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._stSource.clip != clip)
            {
                continue;
            }
            __stopSoundInfo(_battleVoiceSoundInfo[i], i, fFadeOut);
        }
    }

    /// <summary>
    /// Releases every slot in use at once, with no BGM fade. Slots still loading are flagged so
    /// they are released when their clip arrives.
    /// </summary>
    public void StopAll( )
    {

		for( int i = 0; i < _aSoundInfo.Length; ++i )
        {
            if ( _aSoundInfo[i]._bUse == false )
            {
                if (_aSoundInfo[i]._bAllocated)
                {
                    _aSoundInfo[i]._bIsStop = true;
                }
			}
            else
            {
				Release( _aSoundInfo[i] );
			}
		}

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._bUse == false)
            {
                if (_battleVoiceSoundInfo[i]._bAllocated)
                {
                    _battleVoiceSoundInfo[i]._bIsStop = true;
                }
            }
            else
            {
                Release(_battleVoiceSoundInfo[i]);
            }
        }
    }

    /// <summary>
    /// Same as StopAll, except that slots holding clip index 76001 are left alone.
    /// </summary>
    public void StopAll_For_BattleCutOut()
    {

        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            if (_aSoundInfo[i]._iClipIdx == 76001)
            {
                continue;
            }

            if (_aSoundInfo[i]._bUse == false)
            {
                if (_aSoundInfo[i]._bAllocated)
                {
                    _aSoundInfo[i]._bIsStop = true;
                }
            }
            else
            {
                Release(_aSoundInfo[i]);
            }
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            if (_battleVoiceSoundInfo[i]._iClipIdx == 76001)
            {
                continue;
            }

            if (_battleVoiceSoundInfo[i]._bUse == false)
            {
                if (_battleVoiceSoundInfo[i]._bAllocated)
                {
                    _battleVoiceSoundInfo[i]._bIsStop = true;
                }
            }
            else
            {
                Release(_battleVoiceSoundInfo[i]);
            }
        }
    }

    /// <summary>
    /// Frees a slot: drops its tag, stops the source, fires the release callback, then resets the
    /// slot so __getSlotId can give it out. The callback runs after the source has stopped and
    /// before the reset.
    /// </summary>
    void Release( SoundInfo stSoundInfo )
    {
        if( stSoundInfo._stSource == null )
        {
            // 릴리즈 할것이 없음
            return;
        }

        if ( 0 < stSoundInfo._iTag && _dicTag.ContainsKey(stSoundInfo._iTag) == true)
        {
            _dicTag.Remove(stSoundInfo._iTag);
        }

        stSoundInfo._stSource.Stop();

        if (stSoundInfo._releasedDelegate != null)
        {
            stSoundInfo._releasedDelegate();
        }

        stSoundInfo.Initialize();
        stSoundInfo.InitializeSource();
    }

    /// <summary>
    /// Sounds started with bIsIgnorePause are never paused. A slot still loading is only flagged,
    /// and _PlayBody then starts it paused.
    /// </summary>
    public void Pause(int iSlotId)
    {
        SoundInfo soundInfo = __getSoundInfo(iSlotId);
        if (soundInfo == null)
        {
            return;
        }

        if (soundInfo._bIgnorePause)
        {
            return;
        }

        if (soundInfo._bUse == false)
        {
            if(soundInfo._bAllocated)
            {
                soundInfo.IsPauseNow = true;
            }
            return;
        }
        soundInfo._stSource.Pause();
        soundInfo.IsPauseNow = true;
    }

    /// <summary>
    /// Applies Pause's rules to every slot in both pools.
    /// </summary>
    public void PauseAll()
    {
        SoundInfo soundInfo = null;
		for( int i=0; i < _aSoundInfo.Length; ++i ) 
        {
            soundInfo = _aSoundInfo[i];
            if ( soundInfo._bIgnorePause == true )
            {
                continue;
            }
            if (soundInfo._bUse == false)
            {
                if(soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
				continue;
			}
			if (soundInfo._stSource == null)
            {
				continue;
			}

            soundInfo._stSource.Pause ();
            soundInfo.IsPauseNow = true;
		}

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];
            if (soundInfo._bIgnorePause == true)
            {
                continue;
            }
            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
                continue;
            }
            if (soundInfo._stSource == null)
            {
                continue;
            }

            soundInfo._stSource.Pause();
            soundInfo.IsPauseNow = true;
        }
    }

    /// <summary>
    /// Same as PauseAll, but slots in the VOICE category keep playing.
    /// </summary>
    public void PauseAll_Except_Voice()
    {
        SoundInfo soundInfo = null;
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            soundInfo = _aSoundInfo[i];

            if (soundInfo._bIgnorePause == true)
            {
                continue;
            }
            if (soundInfo._eCategory == E_SOUND_CATEGORY.VOICE)
            {
                continue;
            }
            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
                continue;
            }
            if (soundInfo._stSource == null)
            {
                continue;
            }

            soundInfo._stSource.Pause();
            soundInfo.IsPauseNow = true;
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];

            if (soundInfo._bIgnorePause == true)
            {
                continue;
            }
            if (soundInfo._eCategory == E_SOUND_CATEGORY.VOICE)
            {
                continue;
            }
            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
                continue;
            }
            if (soundInfo._stSource == null)
            {
                continue;
            }

            soundInfo._stSource.Pause();
            soundInfo.IsPauseNow = true;
        }
    }

    /// <summary>
    /// A slot still loading only has its flag cleared, so it starts normally. A slot in use plays
    /// again only if it was paused.
    /// </summary>
    public void Resume( int iSlotId)
    {
        SoundInfo soundInfo = __getSoundInfo(iSlotId);
        if (soundInfo == null)
        {
            return;
        }

        if( soundInfo._bUse == false )
        {
            if (soundInfo._bAllocated)
            {
                soundInfo.IsPauseNow = false;
            }
            return;
        }
        if( soundInfo.IsPauseNow == false )
        {
            return;
        }
        soundInfo._stSource.Play();
        soundInfo.IsPauseNow = false;
    }
	
	/// <summary>
	/// Resumes every paused slot and clears the flag on loading ones. There is no ignore-pause
	/// check; such slots are passed over while their pause flag is clear.
	/// </summary>
	public void ResumeAll( )
    {
        SoundInfo soundInfo = null;
		for( int i=0; i < _aSoundInfo.Length; ++i ) 
		{
            soundInfo = _aSoundInfo[i];
			if( soundInfo._bUse == false ) {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = false;
                }
				continue;
			}

			if( soundInfo.IsPauseNow == false ) {
				continue;
			}
            soundInfo._stSource.Play ();
            soundInfo.IsPauseNow = false;
		}

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];
            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = false;
                }
                continue;
            }

            if (soundInfo.IsPauseNow == false)
            {
                continue;
            }
            soundInfo._stSource.Play();
            soundInfo.IsPauseNow = false;
        }
    }

    /// <summary>
    /// Pauses only slots whose registry entry has bCommandMapPause set, otherwise following Pause's
    /// rules. Slots whose clip index is not registered are skipped.
    /// </summary>
    public void Pause_CommandMapPauseSound()
    {
        SoundInfo soundInfo = null;
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            soundInfo = _aSoundInfo[i];
            if (soundInfo._bIgnorePause == true)
            {
                continue;
            }
            if (_dicAudioClipData.ContainsKey(soundInfo._iClipIdx) == false)
            {
                continue;
            }

            if( _dicAudioClipData[soundInfo._iClipIdx].param.bCommandMapPause == false)
            {
                continue;
            }

            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
                continue;
            }
            
            soundInfo._stSource.Pause();
            soundInfo.IsPauseNow = true;
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];
            if (soundInfo._bIgnorePause == true)
            {
                continue;
            }
            if (_dicAudioClipData.ContainsKey(soundInfo._iClipIdx) == false)
            {
                continue;
            }

            if (_dicAudioClipData[soundInfo._iClipIdx].param.bCommandMapPause == false)
            {
                continue;
            }

            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = true;
                }
                continue;
            }

            soundInfo._stSource.Pause();
            soundInfo.IsPauseNow = true;
        }
    }

    /// <summary>
    /// Resumes only paused slots whose entry has bCommandMapPause set, and clears the flag on such
    /// slots that are still loading.
    /// </summary>
    public void Resume_CommandMapPauseSound()
    {
        SoundInfo soundInfo = null;
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            soundInfo = _aSoundInfo[i];
            
            if (soundInfo.IsPauseNow == false)
            {
                continue;
            }
            if (_dicAudioClipData.ContainsKey(soundInfo._iClipIdx) == false)
            {
                continue;
            }
            if (_dicAudioClipData[soundInfo._iClipIdx].param.bCommandMapPause == false)
            {
                continue;
            }

            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = false;
                }
                continue;
            }
            soundInfo._stSource.Play();
            soundInfo.IsPauseNow = false;
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];

            if (soundInfo.IsPauseNow == false)
            {
                continue;
            }
            if (_dicAudioClipData.ContainsKey(soundInfo._iClipIdx) == false)
            {
                continue;
            }
            if (_dicAudioClipData[soundInfo._iClipIdx].param.bCommandMapPause == false)
            {
                continue;
            }

            if (soundInfo._bUse == false)
            {
                if (soundInfo._bAllocated)
                {
                    soundInfo.IsPauseNow = false;
                }
                continue;
            }
            soundInfo._stSource.Play();
            soundInfo.IsPauseNow = false;
        }
    }


    /// <summary>
    /// Looks only at fixed slots that are in use. _PlayBody calls it so that one BGM clip is never
    /// started twice.
    /// </summary>
    private bool IsPlayAudioClip(AudioClip clip)
    {
        foreach (SoundInfo soundInfo in _aSoundInfo)
        {
            if (soundInfo._bUse == false)
            {
                continue;
            }

            if (clip == soundInfo._stSource.clip)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns -1 for the "none" id or when nothing matches. For a match in the fixed pool, the
    /// result is that slot id.
    /// </summary>
    private int GetSlotIdBySpecifiedId(int iSpecifiedId)
    {
        if (iSpecifiedId == IGNORE_SPECIFIED_ID)
        {
            return NOT_AVAILABLE_SLOT_ID;
        }

        SoundInfo soundInfo = null;
        for (int i = 0; i < _aSoundInfo.Length; ++i)
        {
            soundInfo = _aSoundInfo[i];

            if (soundInfo._bUse == false)
            {
                continue;
            }

            if (soundInfo._iSpecifiedId == IGNORE_SPECIFIED_ID)
            {
                continue;
            }

            if (soundInfo._iSpecifiedId == iSpecifiedId)
            {
                return i;
            }
        }

        int iSize = _battleVoiceSoundInfo.Count;
        for (int i = 0; i < iSize; ++i)
        {
            soundInfo = _battleVoiceSoundInfo[i];
            if (soundInfo._bUse == false)
            {
                continue;
            }

            if (soundInfo._iSpecifiedId == IGNORE_SPECIFIED_ID)
            {
                continue;
            }

            if (soundInfo._iSpecifiedId == iSpecifiedId)
            {
                return i;
            }
        }

        return NOT_AVAILABLE_SLOT_ID;
    }

    /// <summary>
    /// Sets looping. For engine and SE sounds on the default source it also sets linear 3D rolloff
    /// from DISTANCE_MIN to _fDistanceMax; prefab sources keep their own distances. Then an in-use
    /// sound found with the same specified id is released, so one id holds one sound at a time.
    /// </summary>
    private void SetSoundInfoBySoundId(SoundInfo soundInfo, bool bLoopFlag)
    {
        switch (soundInfo._eCategory)
        {
            case E_SOUND_CATEGORY.BGM:
                soundInfo._stSource.loop = bLoopFlag;
                break;

            case E_SOUND_CATEGORY.ENGINE:
                soundInfo._stSource.loop = bLoopFlag;

                if (soundInfo.IsDefaultAudioSource())
                {
                    soundInfo._stSource.minDistance = DISTANCE_MIN;
                    soundInfo._stSource.maxDistance = _fDistanceMax;
                    soundInfo._stSource.rolloffMode = AudioRolloffMode.Linear;
                }
                break;

            case E_SOUND_CATEGORY.VOICE:
                soundInfo._stSource.loop = bLoopFlag;
                break;

            default:
                soundInfo._stSource.loop = bLoopFlag;

                if (soundInfo.IsDefaultAudioSource())
                {
                    soundInfo._stSource.minDistance = DISTANCE_MIN;
                    soundInfo._stSource.maxDistance = _fDistanceMax;
                    soundInfo._stSource.rolloffMode = AudioRolloffMode.Linear;
                }
                break;
        }

        int iId = GetSlotIdBySpecifiedId(soundInfo._iSpecifiedId);
        if (iId != NOT_AVAILABLE_SLOT_ID)
        {
            SoundInfo other = __getSoundInfo(iId);
            if( other != null )
            {
                Release(other);
            }
        }
    }

    /// <summary>
    /// A sound without a parent is 2D and centered. With a parent, a default source becomes fully
    /// 3D. A new AudioSourceObj with AutoDestructAudioSourceObject is then put under the parent, at
    /// its position, and handed the slot.
    /// </summary>
    private void SetSoundInfoByParent(SoundInfo soundInfo)
    {
        if (soundInfo._goParent == null)
        {
            soundInfo._stSource.spatialBlend = 0f;
            soundInfo._stSource.panStereo = 0f;
            return;
        }

        if (soundInfo.IsDefaultAudioSource())
        {
            soundInfo._stSource.spatialBlend = 1.0f;
            soundInfo._stSource.panStereo = 0.0f;
        }

        // 오디오 소스
        GameObject goAudionSourceParent = new GameObject("AudioSourceObj");
        soundInfo._stAutoDestAudioSource = goAudionSourceParent.AddComponent<AutoDestructAudioSourceObject>();
        soundInfo._stAutoDestAudioSource.transform.SetParent( soundInfo._goParent.transform );
        soundInfo._stAutoDestAudioSource.transform.position = soundInfo._goParent.transform.position;
        soundInfo._stAutoDestAudioSource.SetPlayPosition(soundInfo);
    }


    /// <summary>
    /// Returns the first unallocated slot in the category's range: 0 to 1 for BGM, 2 to 31 for
    /// everything else, or -1 if all are taken. Battle voices always get a slot because that list
    /// grows on demand. The slot comes back unmarked, and the caller sets _bAllocated.
    /// </summary>
    private int __getSlotId(ref SoundInfo outSoundInfo, E_SOUND_CATEGORY eSoundId, bool bIsBattleVoice)
    {
        if (false == bIsBattleVoice)
        {
            switch (eSoundId)
            {
                case E_SOUND_CATEGORY.BGM:
                    {
                        // "BGM채널 2개"
                        for (int i = BGM_SLOT_START; i < BGM_SLOT_SIZE; ++i)
                        {
                            if (false == _aSoundInfo[i]._bAllocated)
                            {
                                outSoundInfo = _aSoundInfo[i];
                                return i;
                            }
                        }
                    }
                    break;

                default:
                    {
                        // "BGM채널 외의 나머지 채널"
                        for (int i = SE_SLOT_START; i < _aSoundInfo.Length; ++i)
                        {
                            if (false == _aSoundInfo[i]._bAllocated)
                            {
                                outSoundInfo = _aSoundInfo[i];
                                return i;
                            }
                        }
                    }
                    break;
            }
        }
        else
        {
            int iIdx = 0;
            outSoundInfo = __getNewBattleVoiceSoundInfo(ref iIdx);
            return iIdx;
        }
        return ( -1 );
    }
}
