/*
 * Holds the playback state of one pooled sound slot: which AudioSource plays it, its category,
 * clip index, volumes, fade settings and pause/stop flags. The slot starts on a default
 * AudioSource given at construction. ChangeAudioSource_By_Prefab can swap in a source spawned from
 * a prefab and disable the default one. Initialize resets every field for reuse, switches back to
 * the default source and destroys any prefab-spawned source. InitializeSource then clears the
 * playback settings of whichever source is active.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class SoundInfo
{
    public delegate void ReleasedDelegate();
    public enum eType
    {
        Common,
        BattleVoice,
    }
    public eType _type;
    public int _iSlotIndex;

    public SoundManager.E_SOUND_CATEGORY _eCategory;

    public AudioSource _stSource;
    /// <summary>
    /// The source given to the constructor, which this slot does not destroy. Initialize always
    /// returns _stSource to it, and any prefab instance is parented under its GameObject.
    /// </summary>
    protected AudioSource _stDefaultSource;
    /// <summary>
    /// A source spawned from a prefab and owned by this slot. Initialize destroys its GameObject
    /// and clears this reference.
    /// </summary>
    protected AudioSource _stLoadSource;

    public bool _bExistParent;
    public GameObject _goParent;

    public int _iClipIdx;

    public int _iSpecifiedId;
    
    public float _fDefaultVolume;

    public float _fUniqueVolumeBefore;
    public float _fUniqueVolumeAfter;
    public float _fUniqueVolume;
    
    public float _fFadeIn;
    public float _fFadeOut;
    public bool _bFadeOutByStop;
    public bool _bUse;
    public bool _bAllocated;
    public bool _bPauseNow;
    public bool _bIgnorePause;
    public bool _bIsStop;

    public int _iTag;

    public bool _bIsLoading;
    public float _fStartTime;
    public ReleasedDelegate _releasedDelegate;
    public AutoDestructAudioSourceObject _stAutoDestAudioSource;

    public enum eFadeState
    {
        None,
        FadeInStart,
        FadeIning,
        FadeOutStart,
        FadeOuting,
    }

    public eFadeState _curFadeState;

    /// <summary>
    /// _stDefaultSource has no value at this point, so _stSource starts out null until a source is
    /// assigned.
    /// </summary>
    public SoundInfo()
    {
        _stSource = _stDefaultSource;
    }

    public SoundInfo(AudioSource stDefaultSource)
    {
        _stDefaultSource = stDefaultSource;
        _stSource  = _stDefaultSource;
        _stSource.enabled = true;
    }
    
    public bool IsDefaultAudioSource( )
    {
        return _stSource == _stDefaultSource ? true : false;
    }
    
    /// <summary>
    /// Makes the slot play through a copy of goPrefab, which must carry an AudioSource. A null
    /// prefab leaves the current source in place.
    /// </summary>
    public void ChangeAudioSource_By_Prefab( GameObject goPrefab )
    {
        // 프리팹 세팅
        if ( goPrefab == null )
        {
            return;
        }
        // 객체 세팅
        GameObject goInst = GameObject.Instantiate( goPrefab );
        // Passing false keeps the prefab's local position, rotation and scale, so the copy sits
        // relative to the default source's object.
        goInst.transform.SetParent( _stDefaultSource.gameObject.transform, false );
        AudioSource stInstSource = goInst.GetComponent<AudioSource>();
        // 전부세팅
        _stLoadSource = stInstSource;
        _stSource = _stLoadSource;
        
        // 디폴드 껐다가
        _stDefaultSource.enabled = false;
        // 켠다
        _stSource.enabled = true;
    }

    public void Initialize( )
    {
        _type = eType.Common;
        
        _eCategory = SoundManager.E_SOUND_CATEGORY.BGM;
        
        _bExistParent = false;
        _goParent = null;
        
        _iClipIdx = 0;
        
        _iSpecifiedId = 0;
        
        _fUniqueVolumeBefore = 0.0f;
        _fUniqueVolumeAfter = 0.0f;
        _fUniqueVolume = 0.0f;
        
        _fFadeIn = 0.0f;
        _fFadeOut = 0.0f;
        _bFadeOutByStop = false;
        _bUse = false;
        
        _bAllocated = false;
        
        _bPauseNow = false;
        _bIgnorePause = false;
        _bIsStop      = false;
        
        _stAutoDestAudioSource = null;
        
        _iTag = 0;
        
        _stSource.outputAudioMixerGroup = null;
        
        _bIsLoading = false;
        
        _releasedDelegate = null;
        
        _curFadeState = eFadeState.None;
        
        _fStartTime = 0.0f;
        
        // Switches back before the prefab instance is destroyed below, so _stSource never points
        // at a destroyed source. The pitch and time resets apply to the default source.
        _stSource = _stDefaultSource;
		_stSource.pitch = 1.0f;
        _stSource.enabled = true;
        _stSource.time = 0.0f;
        
        // Setting the reference to null after destroying the object makes
        // IsDefaultAudioSource-style checks and the next Initialize see no prefab source.
        if( null != _stLoadSource )
        {
            GameObject.DestroyObject( _stLoadSource.gameObject );
            _stLoadSource = null;
        }
    }
    
    public void InitializeSource( )
    {
        if ( null == _stSource )
        {
            return;
        }

        _stSource.playOnAwake = false;
        _stSource.loop = false;
        _stSource.minDistance = 0;
        _stSource.maxDistance = 0;
        _stSource.spatialBlend = 0.0f;
        _stSource.clip = null;
        _stSource.pitch = 1.0f;
        _stSource.time = 0.0f;
        _stSource.transform.position = Vector3.zero;
        // Rolloff is reset only on the default source, so a prefab source keeps the rolloff mode
        // set in its prefab.
        if ( true == IsDefaultAudioSource( ) )
        {
            _stSource.rolloffMode = AudioRolloffMode.Logarithmic;
        }
    }
    
    // _bIgnorePause 이 켜진 Slot은 항상 false
    public bool IsPauseNow
    {
        get
        {
            if ( true == _bIgnorePause )
            {
                return false;
            }
            return _bPauseNow;
        }
        // The setter always stores the value, so clearing _bIgnorePause later exposes whatever
        // pause state was last set.
        set { _bPauseNow = value; }
    }
}
