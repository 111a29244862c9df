/*
 * An LWF movie component that drives a drama. It turns named markers in the movie into state
 * notifications, sound play/stop calls and digest sequence notifications. AddComponentEx creates
 * or reuses a named GameObject and fits it with a fresh instance. setEvent wires the markers:
 * drama-state names go to _delegateState, every audio clip known to SoundManager gets a play name
 * and a "STOP_" name, and numbered digest markers go to _delegateDigestEnd. _iChapter tracks
 * chapter events, and while it equals 1 every sound callback is ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ga.lwfEx;

public class LWFDrama : LWFObjectEx {
    public int _iChapter;

    public static LWFDrama AddComponentEx( GameObject goParent, string strGoName, params object[] aoParam )
    {
        // GameObject.Find searches the whole scene for an active object with this name. A matching
        // object anywhere is reused and then reparented below.
        GameObject go = GameObject.Find( strGoName );
        if( null == go )
        {
            go = new GameObject(strGoName);
        }

        LWFDrama lwf = go.GetComponent<LWFDrama>();
        if( null != lwf )
        {
            // Any old component is removed so that only the new instance configured below stays on
            // the object.
            UnityEngine.Object.DestroyObject(lwf);
        }

        lwf = go.AddComponent<LWFDrama>();
        lwf.transform.SetParent( goParent.transform );
        // The parameters are assigned after AddComponent returns, so code in the component's Awake
        // cannot see them yet.
        lwf._aoParam = aoParam;

        return lwf;
    }

    protected override void setEvent()
    {
        Debug.LogGreen("setEvent");

        // Each marker name maps to one state. Note that STOP_FLASH reports END.
        SetEventHandler("STOP_FLASH", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.END); });
        SetEventHandler("BLACK_BLUR", (_Movie, _Button ) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.BLACK_BLUR); });
        SetEventHandler("FADE_BLACK", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.FADE_BLACK); });
        SetEventHandler("FADE_WHITE", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.FADE_WHITE); });

        SetEventHandler("GOTO_NAMEIN", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.GOTO_NAMEIN); });
        SetEventHandler("RETURN_NAMEIN", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.RETURN_NAMEIN); });

        SetEventHandler("CHAPTER_EVENT_START", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.CHAPTER_EVENT_START); });
        SetEventHandler("CHAPTER_EVENT_END", (_Movie, _Button) => { CallbackDramaState(LWFDrama.E_DRAMA_STATE.CHAPTER_EVENT_END); });

        foreach (KeyValuePair<int, SoundManager.STAudioInfo> pair in SoundManager.instance._dicAudioClipData)
        {
            // The marker name is the last path segment of the clip, for example "Sound/bgm_a"
            // becomes "bgm_a". A path with no slash gives index -1, so the whole path is used.
            int iIndex = pair.Value.param.strPath.LastIndexOf("/");
            string strName = pair.Value.param.strPath.Substring(iIndex + 1);
            // Declared inside the loop, so each lambda captures its own sound id and name.
            int iSoundID = pair.Key;

            // BGM goes through the digest-aware CallbackBGM, voice through CallbackPlayVoice and
            // everything else through CallbackPlay. Every category also gets a "STOP_" marker that
            // calls CallbackStop.
            switch (pair.Value.param.eCategory)
            {
                case SoundManager.E_SOUND_CATEGORY.BGM:
                    SetEventHandler( strName, (_Movie, _Button) => { CallbackBGM( strName, iSoundID ); } );
                    SetEventHandler( "STOP_" + strName, (_Movie, _Button) => { CallbackStop(iSoundID); } );
                    break;
                case SoundManager.E_SOUND_CATEGORY.VOICE:
                    SetEventHandler( strName, (_Movie, _Button) => { CallbackPlayVoice( strName, iSoundID ); } );
                    SetEventHandler( "STOP_" + strName, (_Movie, _Button) => { CallbackStop(iSoundID); } );
                    break;
                default:
                    SetEventHandler( strName, (_Movie, _Button) => { CallbackPlay(iSoundID); } );
                    SetEventHandler( "STOP_" + strName, (_Movie, _Button) => { CallbackStop(iSoundID); } );
                    break;
            }
        }

        int iCnt = 0;

        // The number of digest markers depends on the current episode's data: iWhat 1 uses
        // iDigestCnt1, and any other value uses iDigestCnt2.
        DramaByteData.Param param = DramaManager.Get( SharedData.iEpisodeId );

        switch( param.iWhat )
        {
            case 1:
                iCnt = param.iDigestCnt1;
                break;
            default:
                iCnt = param.iDigestCnt2;
                break;
        }

        // Registers iCnt + 1 markers numbered from 1, so iCnt = 2 gives dgst1_start, dgst2_start
        // and dgst3_start. iSeq is declared per iteration, so each handler reports its own number.
        for( int iCnt2=0; iCnt2<iCnt+1; iCnt2++ )
        {
            int iSeq = iCnt2 + 1;
            Debug.LogGreen("iSeq  " + iSeq );
            SetEventHandler( string.Format("dgst{0}_start", iSeq), (_Movie, _Button) => { CallbackDigestEnd(iSeq); } );
        }

    }

    void CallbackDigestEnd(int iSeq)
    {
        if( null != _delegateDigestEnd )
        {
            _delegateDigestEnd( iSeq );
        }
    }

    /// <summary>
    /// The listener is notified before _iChapter changes, so it sees the old count. A START raises
    /// the count and an END resets it to 0. One START gives 1, which mutes sound; a second START
    /// gives 2, and sound plays again until END.
    /// </summary>
    void CallbackDramaState(LWFDrama.E_DRAMA_STATE eDramaState)
    {
        if (null != _delegateState)
        {
            _delegateState(eDramaState);
        }

        switch( eDramaState )
        {
            case LWFDrama.E_DRAMA_STATE.CHAPTER_EVENT_START:
                _iChapter++;
                break;
            case LWFDrama.E_DRAMA_STATE.CHAPTER_EVENT_END:
                _iChapter = 0;
                break;
        }

    }

    /// <summary>
    /// Ignored while _iChapter is 1. In digest mode only "bgm_digest" may play; otherwise every
    /// track except it may play. A track already playing is not started again.
    /// </summary>
    void CallbackBGM(string strName, int iId)
    {
        Debug.LogYellow("CallbackBGM  " + SDrama._this._bDigest + "  " + strName + "  " + iId + "  " + _iChapter );

        if( 1 == _iChapter )
        {
            return;
        }

        if( true == SDrama._this._bDigest )
        {
            if( 0 == strName.CompareTo( "bgm_digest" ) )
            {
                if( false == SoundManager.instance.IsPlay( iId ) )
                {
                    SoundManager.instance.Play( iId );
                }
            }
        }
        else
        {
            if( 0 != strName.CompareTo( "bgm_digest" ) )
            {
                if( false == SoundManager.instance.IsPlay( iId ) )
                {
                    SoundManager.instance.Play( iId );
                }
            }
        }
    }

    /// <summary>
    /// Unlike CallbackBGM, this does not check whether the clip is already playing.
    /// </summary>
    void CallbackPlay( int iId )
    {
        Debug.LogGreen("CallbackPlay: " + iId + "  " + _iChapter );

        if( 1 == _iChapter )
        {
            return;
        }

        SoundManager.instance.Play(iId);
    }


    void CallbackPlayVoice( string strName, int iId )
    {
        Debug.LogMagenta("CallbackPlayVoice: " + iId + "  " + _iChapter );

        if( 1 == _iChapter )
        {
            return;
        }

        SoundManager.instance.Play(iId);
    }

    /// <summary>
    /// Stop markers are also ignored while _iChapter is 1.
    /// </summary>
    void CallbackStop( int iId )
    {
        Debug.LogRed("CallbackStop: " + iId + "  " + _iChapter );

        if( 1 == _iChapter )
        {
            return;
        }

        Debug.LogWarning("Sound Stop " + iId );
        SoundManager.instance.StopByClipIdx(iId);
    }


    //Variable ---------------------------
    public delegateDramaState _delegateState;
    /// <summary>
    /// Receives the sequence number of each dgstN_start marker. While it is null, those markers are
    /// dropped.
    /// </summary>
    public delegateDigestEnd _delegateDigestEnd;
    //-----

    public enum E_DRAMA_STATE
    {
        NONE,
        BLACK_BLUR,
        FADE_BLACK,
        FADE_WHITE,
        END,
        GOTO_NAMEIN,
        RETURN_NAMEIN,

        CHAPTER_EVENT_START,
        CHAPTER_EVENT_END,
    }

    public delegate void delegateDramaState(LWFDrama.E_DRAMA_STATE eDramaState);
    public delegate void delegateDigestEnd( int iSeq );
}
