/*
 * An LWF movie component for a personality quiz that converts named markers in the movie into C#
 * events and sound calls. RESULT_A to RESULT_D raise QuestionResultHandler with answers 1 to 4,
 * STOP_FLASH raises QuestionFinishHandler, and Hurry calls _delegateHurry. Each SoundManager clip
 * gets a play marker named after its file and a "STOP_" marker. Unlike the drama movie, there is
 * no chapter muting or digest filtering.
 */
using UnityEngine;
using ga.lwfEx;
using System;
using System.Collections.Generic;
using ga.util;

public class LWFPersonality : LWFObjectEx {

    public event Action<LWF.Movie, LWF.Button, uint> QuestionResultHandler;
    public event Action<LWF.Movie, LWF.Button> QuestionFinishHandler;

    protected override void setEvent()
    {
        // Answer letters are numbered A = 1, B = 2, C = 3, D = 4.
        SetEventHandler("RESULT_A", (LWF.Movie Movie, LWF.Button Button) => this.OnRESULT(Movie, Button, 1));
        SetEventHandler("RESULT_B", (LWF.Movie Movie, LWF.Button Button) => this.OnRESULT(Movie, Button, 2));
        SetEventHandler("RESULT_C", (LWF.Movie Movie, LWF.Button Button) => this.OnRESULT(Movie, Button, 3));
        SetEventHandler("RESULT_D", (LWF.Movie Movie, LWF.Button Button) => this.OnRESULT(Movie, Button, 4));
        SetEventHandler("STOP_FLASH", this.OnSTOP_FLASH);
        SetEventHandler("Hurry", this.OnHurry);


        foreach (KeyValuePair<int, SoundManager.STAudioInfo> pair in SoundManager.instance._dicAudioClipData)
        {
            // The null entry is logged and skipped.
            if( null == pair.Value )
            {
                // Only the key of the null entry is logged. Such an entry registers no markers.
                Debug.Log( pair.Key );
                continue;
            }

            int iIndex = pair.Value.param.strPath.LastIndexOf("/");
            // The marker name is the text after the last "/" of the clip path, or the whole path
            // if there is no slash.
            string strName = pair.Value.param.strPath.Substring(iIndex + 1);
            int iSoundID = pair.Key;

            switch (pair.Value.param.eCategory)
            {
               case SoundManager.E_SOUND_CATEGORY.BGM:
                    // BGM here plays directly, with no digest filter and no already-playing check.
                    SetEventHandler( strName, (_Movie, _Button) => { CallbackPlay( iSoundID ); } );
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

    }

    void CallbackPlay( int iId )
    {
        SoundManager.instance.Play(iId);
    }

    void CallbackPlayVoice( string strName, int iId )
    {
        SoundManager.instance.Play(iId);
    }

    void CallbackStop( int iId )
    {
        SoundManager.instance.StopByClipIdx(iId);
    }

    /// <summary>
    /// Has no effect when nothing has subscribed to QuestionResultHandler.
    /// </summary>
    private void OnRESULT(LWF.Movie movie, LWF.Button button, uint result)
    {
        if (null != QuestionResultHandler)
        {
            QuestionResultHandler(movie, button, result);
        }
    }

    /// <summary>
    /// Raised when the movie's STOP_FLASH marker fires, and only if QuestionFinishHandler has
    /// subscribers.
    /// </summary>
    private void OnSTOP_FLASH(LWF.Movie movie, LWF.Button button)
    {
        if (null != QuestionFinishHandler)
        {
            QuestionFinishHandler(movie, button);
        }
    }

    //Variable ---------------------------
    public delegateHurry _delegateHurry;

    public enum E_DRAMA_STATE
    {
        NONE,
        SKIP,
        END,
    }

    public delegate void delegateHurry();

    /// <summary>
    /// Forwards the movie's "Hurry" marker. It does nothing unless _delegateHurry has been set.
    /// </summary>
    void OnHurry(LWF.Movie movie, LWF.Button button)
    {
		if( null != _delegateHurry )
        {
            _delegateHurry();
        }
    }
}
