/*
 * Moves the player from an adjutant notice to the scene it points at. Move maps a message id to a
 * scene name and tab, and most ids change scene at once behind the spinner. Ids 2 and 3 name a
 * mission episode instead: Move looks the episode up, keeps its id, chapter and mission kind in
 * fields, sends the matching mission-list request and starts coWait. The Res handlers read those
 * fields and open the sortie scene when the mission is found. They also set _IsServerComplete,
 * which coWait polls before it hides the spinner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AdjutantNoticeMoveScene : MonoBehaviour {

    //통신중
	private bool _IsServerComplete = false;
    /// <summary>
    /// Episode id and chapter kept by Move on the mission branch; the Res handlers match the
    /// server's mission list against them.
    /// </summary>
    private int _iMissionChapter;
    private int _iMissionId;

    private Defines.E_MISSION _eMission;

	public AdjutantNoticeMoveScene()
	{
		
	}

	// Use this for initialization
    private void Start()
    {

    }

    /// <summary>
    /// iParam3 is read only as the episode id for ids 2 and 3, and iParam2 only as the difficulty
    /// stored in SharedData on that same branch.
    /// </summary>
    public void Move( int iMessageId, int iParam3, int iParam2 )
    {

        // 1:퀘스트   2:원정<스테이지 초기화>  3:원정<에피소드 초기화>   5:갤러리

        string strScene = string.Empty;
        int iTab = 0;

        bool bCompleteCheck = false;
        
        // Several ids share a target: 5 and 13 both open gallery tab 2, 10 and 18 open mission tab
        // 0, and 14 to 17 open unit manage tab 0.
        switch ( iMessageId )
        {
            case 1: // QUEST-TAB1
                strScene = "SQuest";
                iTab = 1;
                break;
            //스토리
            case 2:
            case 3:
                strScene = "SSortie"; //원정
                iTab = 0;
                _iMissionId = iParam3;
                bCompleteCheck = true;
                break;
            //퀘스트
            case 4:
                strScene = "SQuest";
                iTab = 0;
                break;
            //갤러리
            case 5:
                strScene = "SGallery";
                iTab = 2;
                break;
            //친구
            case 6:
                strScene = "SFriend";
                iTab = 1;
                break;
            //클럽
            case 7:
                strScene = "SFriend";
                iTab = 3;
                break;
            //이벤트
            case 8:
                strScene = "SMission";
                iTab = 1;
                break;
            //이벤트친선
            case 9:
                strScene = "SMission";
                iTab = 2;
                break;
            //이벤트 
            case 10:
            //토벌
            case 18:
                strScene = "SMission";
                iTab = 0;
                break;
            //이벤트 포인트보상
            case 13:
                strScene = "SGallery";
                iTab = 2;
                break;
            //조직
            case 14:
            //대원배치
            case 15:
            //장비강화
            case 16:
            //팀 편집
            case 17:
                strScene = "SUnitManage";
                iTab = 0;
                break;
            //맵
            case 19:
                // Id 19 shows the tip overlay first, so the ShowSpin call below returns at once
                // and the map move shows tips instead of the spinner; iTab stays 0 here.
                Loading.ShowTip();
                strScene = "SWorldMap";
                break;
        }

        //공지가 원정, 토벌일 경우
        if( !bCompleteCheck )
        {
            Loading.ShowSpin();
            // _iMissionId here holds whatever an earlier mission move stored, or 0 if there was
            // none.
            App.sceneManager.ChangeScene( strScene, false, "Notice", iTab, _iMissionId );
        }
        else
        {
            // On the mission branch the episode's type decides which list to request, and its
            // chapter is kept for the story response.
            EpisodeData.Param _param = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData( _iMissionId );

            if( _param == null )
            {
                string strError = "EpisodeData MissionId is null : " + _iMissionId;
                // Returning here, before ShowSpin and coWait, leaves no spinner waiting on a
                // reply.
                PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), string.Format( "<color=#ff0000>{0}</color>", strError ), PopupError.E_ACTION.NONE );
                return;
            }

            Loading.ShowSpin();

            _iMissionChapter = _param.iEpisodeChapter;
            SharedData.iDifficultyCurrentmission = iParam2;
            
            switch( _param.eEpisodeType )
            {
                    //스토리
                case Defines.E_EPISODE_TYPE.STORY:
                    _eMission = Defines.E_MISSION.STORY;
                    ProtoHandler._this.ReqGetStoryMissions();
                    Debug.Log( "ReqNotice Move Story" );
                    break;
                    //요일던전
                case Defines.E_EPISODE_TYPE.DAILY:
                    _eMission = Defines.E_MISSION.EVENT;
                    ProtoHandler._this.ReqGetDailyMissions();
                    Debug.Log( "ReqNotice Move Daily" );
                    break;
                    //이벤트
                case Defines.E_EPISODE_TYPE.EVENT:
                    _eMission = Defines.E_MISSION.EVENT;
                    ProtoHandler._this.ReqGetEventMissions( 0 );
                    Debug.Log( "ReqNotice Move Event" );
                    break;
                    //토벌
                case Defines.E_EPISODE_TYPE.EMERGENCY:
                    _eMission = Defines.E_MISSION.EMERGENCY;
                    ProtoHandler._this.ReqGetRaidMissions();
                    Debug.Log( "ReqNotice Move Raid" );
                    break;
                    //캐릭터 스토리
                case Defines.E_EPISODE_TYPE.CHARACTER_STORY:
                    _eMission = Defines.E_MISSION.CHARACTER_STORY;
                    // Character story sends no request, so the wait is released here and the
                    // spinner closes without a scene change.
                    _IsServerComplete = true;
                    break;
            }

            // The mission kind is published on SMission's static field as well as kept in
            // _eMission for the later scene change.
            SMission._eMission = _eMission;

            // Started after the request is sent; the response handler ends the wait by setting the
            // flag.
            StartCoroutine( coWait() );
        }
    }
    
    #region 통신

    //스토리 전용
    public void ResGetStoryMission(GetStoryMissionsRes res)
    {
        if( res != null )
        {
            if( res.Missions == null )
            {
                _IsServerComplete = true;
                PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), "GetStoryMissionsRes res.Missions is null", PopupError.E_ACTION.NONE );
                return;
            }

            Dictionary<sbyte, List<MissionData>> dic = res.Missions;
            List<MissionData> list = null;

            // The chapter is cast to sbyte to match the dictionary key, so it must lie in
            // -128..127. A missing chapter leaves list null, and the wait ends with no scene
            // change.
            dic.TryGetValue( ( sbyte )_iMissionChapter, out list );

            if( list != null )
            {
                int iMax = list.Count;

                for( int i = 0; i < iMax; ++i )
                {
                    // Only the first entry with the stored episode id opens the sortie scene. With
                    // no match the flag is still set and the spinner closes where it is.
                    if( list[i].EpisodeId == _iMissionId )
                    {
                        Defines.STStoryMission _info = new Defines.STStoryMission( list[i] );


                        App.sceneManager.ChangeScene( "SSortie", false, 0, _info, _eMission, true );

                        break;
                    }
                }
            }
        }

        _IsServerComplete = true;
    }

    //요일던전
	public void ResGetDailyMission(GetDailyMissionsRes res)
	{
        Debug.Log( "Notice Move Res Daily" );

        if( res.Missions == null )
        {
            _IsServerComplete = true;
            PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), "GetDailyMissionsRes res.Missions is null", PopupError.E_ACTION.NONE );
            return;
        }

        int iMax = res.Missions.Count;

        // Each server entry is wrapped in STDailyMission before its episode id is compared, and
        // the first match opens the sortie scene with event state 1.
        for( int i = 0; i < iMax; ++i )
        {
            Defines.STDailyMission _info = new Defines.STDailyMission( res.Missions[i] );

            if( _info.iEpisodeId == _iMissionId )
            {
                _info.iEventState = 1;
                App.sceneManager.ChangeScene( "SSortie", true, 0, _info, _eMission, true );

                break;
            }
        }

        _IsServerComplete = true;
	}

    //이벤트
    public void ResGetEventMission(GetEventMissionsRes res)
    {
        Debug.Log( "Notice Move Res Event" );
        // Event and raid replies only end the wait; no scene change follows for them here.
        _IsServerComplete = true;
    }

    //토벌
    public void ResGetRaidMissions(GetRaidMissionsRes res)
    {
        Debug.Log( "Notice Move Res Raid" );
        _IsServerComplete = true;
    }

	#endregion

    IEnumerator coWait()
    {
        // Polls every 0.1 s, so the spinner hides within about 0.1 s of a reply setting the flag;
        // until then the loop keeps running.
        while( !_IsServerComplete )
            yield return new WaitForSeconds( 0.1f );

        Loading.HideSpin();

        yield return null;
    }
}
