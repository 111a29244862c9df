/*
 * Provides a static front end that turns game-level requests into sound ids and hands them to
 * SoundManager.instance. Requests come in as effect enums, BGM names, base scenes or shop voice
 * kinds. Init must run first: it builds the name/id table and the per-base BGM table from
 * SharedData audio bytes, and Find(string) and PlayBGMByBaseData read those tables without
 * checking that they exist. Two static fields carry state between calls: _iBgmSlot holds the last
 * BGM slot for pause and resume, and _iLastVoiceSlot holds the last voice slot so that most voice
 * calls stop it before playing another. A value of -1 in either field means no slot.
 */
using UnityEngine;

public class SoundOutputManager
{
	/// <summary>
	/// PlaySE looks each value up in the id-keyed table and then plays that same id. A value
	/// therefore plays only if the soundoutput data lists it.
	/// </summary>
	public enum E_SOUND
    {
        NONE = 0,

        F_RB_Up = 2504,
        se_tap_fix = 76007,
        se_tap_back = 76008,
        se_tap_error = 76009,
        se_custom = 76010,
        se_sally = 76011,
        se_window_on = 76012,
        se_window_off = 76013,
        se_dial = 76014,
        se_config_button = 76105,
        se_config_switch = 76106,
        se_pentouch = 76115,
        se_tap_change = 76116,
        se_select_parts = 76117,
        se_battle_tap1 = 76118,
        se_battle_tap2 = 76119,
        se_tap_chr = 76061,
        se_speed_button = 76064,
        se_tap_lockon = 76062,
        se_tap_lockoff = 76063,
        Sdigest = 67011,
        se_windchange = 76120,
        se_tap_move = 76197,
        se_levelup = 76198,
        se_levelup_not = 76199,
        se_gatya_card = 76286,
        se_gatya_hanko = 76282,
        se_gatya_hanko2 = 76289,
        se_gatya_last = 76213,
        se_gatya_mant = 76214,
        se_gatya_nintei = 76283,
        se_gatya_rythem = 67035,
        se_gatya_shine = 76216,
        se_gatya_warp = 76288,
        se_gatya_grandearth = 76281,
        se_gatya_kiran = 76287,
        se_gatya_punch = 76285,
        se_gatya_spotlight = 76284,
        se_gatya_tousei_03 = 76239,

        Evo_Fx1 = 76291,        // 버튼
        Evo_Fx7 = 76297,        // 번개
        Evo_SuzuA = 76298,      // 수련완료
    }

    /// <summary>
    /// Each PLAY_ member shares its value with the first entry of its group. PlayShopVoice adds a
    /// random offset to that value, so PLAY_BUY with an offset range of 3 yields 83105, 83106 or
    /// 83107.
    /// </summary>
    public enum E_SHOP_VOICE
    {
        NONE = 0,
        PLAY_ENTER = 83100,	// 들어왔을 때: 어서오세요.~나 안녕하세요.~ 이런 인사
        ENTER_DEFAULT_A = 83100,    // 평사원
        ENTER_DEFAULT_B = 83101,    // 평사원
        ENTER_A = 83102,            // 경필
        ENTER_B = 83103,            // 경필
        ENTER_C = 83104,            // 경필

        PLAY_BUY = 83105,	// 샀을 때: ~ 한 경필|초필|사필|오필 ~
        BUY_DEFAULT_A = 83105,    // 평사원
        BUY_DEFAULT_B = 83106,    // 평사원
        BUY_A = 83107,            // 경필
        BUY_B = 83108,            // 경필
        BUY_C = 83109,            // 경필

        PLAY_EXIT = 83110,	// 상점에서 나가려 할 때: 다음에 또 오세요.~ 이런 인삿말
        EXIT_DEFAULT_A = 83110,    // 평사원
        EXIT_DEFAULT_B = 83111,    // 평사원
        EXIT_A = 83112,            // 경필
        EXIT_B = 83113,            // 경필

        PLAY_TOUCH = 83115,	// 터치 : 평사원, 경필 ~ 초필까지
        TOUCH_DEFAULT_A = 83115,
        TOUCH_DEFAULT_B = 83116,
        TOUCH_A = 83117,
        TOUCH_B = 83118,
        TOUCH_C = 83119,
        TOUCH_D = 83120,
        TOUCH_E = 83121,
        TOUCH_F = 83126,
        TOUCH_G = 83127,
        TOUCH_H = 83128,

    }

	/// <summary>
	/// Both tables stay null until Init runs.
	/// </summary>
	static SoundOutputData   _dataSoundOutPut;
    static SoundOnBase       _dataOnBase        ;

    #region // static 함수

    public static int _iBgmSlot = -1;
    public static int _iBgmClipBackUp_Continue = -1; // 이어서 플레이할 음악 번호. 이어서 진행할건지 여부는 음악 읽어올 때 체크하면 됨.

    /// <summary>
    /// Selects which column of the SoundOnBase row PlayBGMByBaseData reads.
    /// </summary>
    public enum E_SCENE
    {
        BASE_DAY            ,
        BASE_SUNSET         ,
        BASE_NIGHT          ,
        DEVELOP             ,
        GROWTH              ,
    }

    #region // 초기화

    public static void Init()
    {
        _dataSoundOutPut    = new SoundOutputData   ();
        _dataOnBase         = new SoundOnBase       ();
    }

    #endregion

    #region // 음성 전용

    static int _iLastVoiceSlot = -1;

    static SoundOutputData.Param Find( string strKey )
    {
        return _dataSoundOutPut.param.Find( strKey );
    }

    /// <summary>
    /// Returns null instead of throwing when Init has not run. PlaySE relies on this to return -1.
    /// </summary>
    static SoundOutputData.Param Find( int iIdx )
    {
        if( _dataSoundOutPut == null )
        {
            return null;
        }

        return _dataSoundOutPut.parambyidx.Find( iIdx );
    }

    /// <summary>
    /// Stops the previous voice, plays a base voice keyed by unit serial, and records the new slot
    /// so the next voice call can stop it. The int overload below does the same with a unit id.
    /// </summary>
    public static int PlayVoice( long lUnitSn, int iSoundIdx )
    {
        // 음성이 플레이 중이면 스톱으로
        if ( -1 < _iLastVoiceSlot )
        {
            SoundManager.instance.Stop( _iLastVoiceSlot, -1.0f );
        }

        // 플레이 대신 보이스로 플레이
        _iLastVoiceSlot = SoundManager.instance.PlayBaseVoice( lUnitSn , iSoundIdx );

        return _iLastVoiceSlot;
    }

    public static int PlayVoice( int iUnitId, int iSoundIdx )
    {
        // 음성이 플레이 중이면 스톱으로
        if ( -1 < _iLastVoiceSlot )
        {
            SoundManager.instance.Stop( _iLastVoiceSlot, -1.0f );
        }

        // 플레이 대신 보이스로 플레이
        _iLastVoiceSlot = SoundManager.instance.PlayBaseVoice( iUnitId , iSoundIdx );

        return _iLastVoiceSlot;
    }

    /// <summary>
    /// Picks a shop line within the group named by eSound, plays it and reports its text id and
    /// duration. bDontTouch is only ever set to true here, never cleared, so the caller's value
    /// carries over otherwise.
    /// </summary>
    public static int PlayShopVoice(E_SHOP_VOICE eSound, out int iTextId, out float fPlayTime, ref bool bDontTouch, int iTotalUsedTamahagane = 0, int iTouchCnt = 0)
    {
        // 음성이 플레이 중이면 스톱으로
        if ( -1 < _iLastVoiceSlot )
        {
            SoundManager.instance.Stop( _iLastVoiceSlot, -1.0f );
        }

        // 플레이 대신 보이스로 플레이
        SoundManager.instance.LoadList( "VoiceShop" );

        int iRand = 0;
        int iSoundId = 0;
        fPlayTime = 0;

        var list = PaidTamahaganeVoiceManager.stData.param.GetList();
        // Any eSound other than the four PLAY_ groups leaves iSoundId at 0, and that 0 is still
        // passed to Play.
        switch (eSound)
        {
            case E_SHOP_VOICE.PLAY_ENTER:

                iRand = 2;
                // Scans from the end and takes the first entry of the matching type whose
                // iTotalCount is reached. If the list is sorted by ascending iTotalCount, that is
                // the highest threshold met. For example, with ENTER entries at 0 (iRand 2) and
                // 1000 (iRand 5), a total of 1500 gives iRand 5. With no qualifying entry, iRand
                // stays 2.
                for (int i = list.Count - 1; 0 <= i; --i)
                {
                    var param = list[i];
                    if (param.eType == SShop.E_VOICE_TYPE.ENTER)
                    {
                        if (param.iTotalCount <= iTotalUsedTamahagane)
                        {
                            iRand = param.iRand;
                            break;
                        }
                    }
                }

                // Random.Range with int arguments excludes the upper bound, so iRand 5 gives ids
                // 83100 to 83104.
                iSoundId = (int)eSound + UnityEngine.Random.Range(0, iRand);
                break;
            case E_SHOP_VOICE.PLAY_BUY:

                iRand = 2;
                for (int i = list.Count - 1; 0 <= i; --i)
                {
                    var param = list[i];
                    if (param.eType == SShop.E_VOICE_TYPE.BUY)
                    {
                        if (param.iTotalCount <= iTotalUsedTamahagane)
                        {
                            iRand = param.iRand;
                            break;
                        }
                    }
                }

                iSoundId = (int)eSound + UnityEngine.Random.Range(0, iRand);
                break;
            case E_SHOP_VOICE.PLAY_EXIT:

                iRand = 2;
                for (int i = list.Count - 1; 0 <= i; --i)
                {
                    var param = list[i];
                    if (param.eType == SShop.E_VOICE_TYPE.EXIT)
                    {
                        if (param.iTotalCount <= iTotalUsedTamahagane)
                        {
                            iRand = param.iRand;
                            break;
                        }
                    }
                }

                iSoundId = (int)eSound + UnityEngine.Random.Range(0, iRand);
                break;
            case E_SHOP_VOICE.PLAY_TOUCH:

                iRand = 2;
                for (int i = list.Count - 1; 0 <= i; --i)
                {
                    var param = list[i];
                    if (param.eType == SShop.E_VOICE_TYPE.TOUCH)
                    {
                        if (param.iTotalCount <= iTotalUsedTamahagane)
                        {
                            iRand = param.iRand;
                            break;
                        }
                    }
                }

                iSoundId = (int)eSound + UnityEngine.Random.Range(0, iRand);
                // At these exact touch counts a fixed line replaces the random one and bDontTouch
                // is raised. Any other count keeps the random pick.
                switch(iTouchCnt)
                {
                    case 50:
                    case 100:
                    case 150:
                    case 200:
                    case 250:
                    case 350:
                    case 400:
                    case 450:
                        iSoundId = (int)E_SHOP_VOICE.TOUCH_F;
                        bDontTouch = true;
                        break;
                    case 300:
                        iSoundId = (int)E_SHOP_VOICE.TOUCH_G;
                        bDontTouch = true;
                        break;
                    case 500:
                        iSoundId = (int)E_SHOP_VOICE.TOUCH_H;
                        bDontTouch = true;
                        break;
                }

                break;
        }

        // 대사 텍스트
        iTextId = iSoundId;
        // 플레이 타임( 일단 2초 고정 )
        fPlayTime = 2.0f;

        // 만약 id가 잘못됐으면 2초 고정
        var voiceParam = list.Find(aa => aa.iId == iSoundId);
        // When the list has an entry for the chosen id, its own duration replaces the 2-second
        // default.
        if (voiceParam != null)
        {
            fPlayTime = voiceParam.fPlayTime;
        }

        _iLastVoiceSlot = SoundManager.instance.Play( iSoundId );

        return _iLastVoiceSlot;
    }

    /// <summary>
    /// Does not stop the previous voice, but it records its slot, so the next stopping voice call
    /// will end it.
    /// </summary>
    public static int PlayGachaVoice( int iUnitId, int iSoundIdx )
    {
        _iLastVoiceSlot = SoundManager.instance.PlayBaseVoice( iUnitId , iSoundIdx );

        return _iLastVoiceSlot;
    }

    /// <summary>
    /// Follows the same stop-then-play pattern as PlayVoice, using the gallery variant of battle
    /// voice playback.
    /// </summary>
    public static int PlayBattleVoiceInGallery( int iVoiceId, int iSoundIdx )
    {
        // 음성이 플레이 중이면 스톱으로
        if ( -1 < _iLastVoiceSlot )
        {
            SoundManager.instance.Stop( _iLastVoiceSlot, -1.0f );
        }

        _iLastVoiceSlot = SoundManager.instance.PlayBattleVoiceInGallery( iVoiceId , iSoundIdx );

        return _iLastVoiceSlot;
    }

    /// <summary>
    /// Neither reads nor updates _iLastVoiceSlot, so battle voices are never stopped by the other
    /// voice calls.
    /// </summary>
    public static int PlayBattleVoice( int iVoiceId, int iSoundIdx, bool bUsingVoiceRandom = false )
    {
        if( true == bUsingVoiceRandom )
        {
            // The roll is 1 to 100 and the voice plays when the roll is at most
            // _iBattleVOICERandom, making that value a percent chance. With 30, rolls 1 to 30 play
            // and 31 to 100 skip.
            int iRandom = UnityEngine.Random.Range( 1, 101 );
            if( SoundManager.instance._iBattleVOICERandom < iRandom )
            {
                return 0;   // 0 : slot value가 -1이어서 스톱하는 현상 방지. 0보단 작은데 다른 값도 존재하지 않는 조건인듯.
            }
        }

        return SoundManager.instance.PlayBattleVoice( iVoiceId , iSoundIdx );
    }

    #endregion

    #region // SE 전용

    /// <summary>
    /// Returns -1 without playing when the enum value is not in the id table.
    /// </summary>
    public static int PlaySE( E_SOUND eIdx, bool bLoop = false )
    {
        SoundOutputData.Param param = Find( (int)eIdx );
        if ( param != null )
        {
            return SoundManager.instance.Play( param.iSoundId, null, false, -1, bLoop );
        }

        return -1;
    }

    #endregion

    #region // BGM 전용

    public static void Stop( int iSlot )
    {
        SoundManager.instance.Stop( iSlot, -1.0f );
    }

    public static void StopBGM()
    {
        SoundManager.instance.Stop( SoundManager.E_SOUND_CATEGORY.BGM, 0.0f );
    }

    /// <summary>
    /// Acts on _iBgmSlot, which is -1 until PlayBGM or PlayBGMByBaseData has played something.
    /// </summary>
    public static void PauseBGM()
    {
        SoundManager.instance.Pause( _iBgmSlot );
    }

    public static void ResumeBGM()
    {
        SoundManager.instance.Resume( _iBgmSlot );
    }

    /// <summary>
    /// An unknown name falls back to the SOraganize entry. -1 is returned only when that entry is
    /// missing too.
    /// </summary>
    public static int PlayBGM( string strName )
    {
        SoundOutputData.Param param = Find( strName );
        if ( param == null )
        {
            param = Find( "SOraganize" );   // 못 찾은 놈은 여기로
        }

        if ( param != null )
        {
            // Everything in the BGM category is stopped first, so only the new track remains in
            // the category.
            SoundManager.instance.Stop( SoundManager.E_SOUND_CATEGORY.BGM, 0.0f );
            _iBgmSlot = -1;
            _iBgmSlot = SoundManager.instance.Play( param.iSoundId );
            return _iBgmSlot;
        }

        return -1;
    }

    // iFixedBaseId : 특정 베이스 아이디를 넣을 때 사용한다. 이 경우 특정 베이스로 BGM을 세팅한다.
    public static int PlayBGMByBaseData( E_SCENE eScene, int iFixedBaseId = 0 )
    {
        // A nonzero iFixedBaseId overrides the player's current base. Zero means use the player's
        // base.
        int iBaseId = SharedData.stPlayer.iBaseId;
        if ( iFixedBaseId != 0 )
        {
            iBaseId = iFixedBaseId;
        }

        // With no row for the base, this returns -1 and leaves the current BGM playing.
        SoundOnBase.Param sobp = _dataOnBase.param.Find( iBaseId );
        if ( sobp == null )
        {
            return -1;
        }

        int iSoundId = -1;
        switch ( eScene )
        {
            case E_SCENE.BASE_DAY:
                iSoundId = sobp.iBaseDay;
                break;
            case E_SCENE.BASE_SUNSET:
                iSoundId = sobp.iBaseSunset;
                break;
            case E_SCENE.BASE_NIGHT:
                iSoundId = sobp.iBaseNight;
                break;
            case E_SCENE.DEVELOP:
                iSoundId = sobp.iDevelop;
                break;
            case E_SCENE.GROWTH:
                iSoundId = sobp.iGrowth;
                break;
        }

        // A column value of -1 also skips playback, leaving the current BGM untouched.
        if ( -1 != iSoundId )
        {
            SoundManager.instance.Stop( SoundManager.E_SOUND_CATEGORY.BGM, 0.0f );
            _iBgmSlot = -1;
            _iBgmSlot = SoundManager.instance.Play( iSoundId );
            return _iBgmSlot;
        }

        return -1;
    }

    #endregion

    #region // 보이스 재생 재배속

    /// <summary>
    /// Changes speed by setting the slot's AudioSource pitch, which in Unity changes tone along
    /// with speed. For example, 1.5 plays half again as fast and higher. Slot -1 is ignored.
    /// </summary>
    public static void SetSpeed( int iSlotId, float fSpeed )
    {
        if ( -1 == iSlotId )
        {
            return;
        }
        AudioSource stSource    = SoundManager.instance.GetAudioBySlotId( iSlotId );
        stSource .pitch         = fSpeed;
    }

    #endregion

    #endregion // // static 함수
}
