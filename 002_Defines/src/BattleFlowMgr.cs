/*
 * Runs the battle's sequence script as a flow state machine. InitBattleFlowMgr must run first. It
 * loads sequence data and add-data named from the sequence name and the difficulty, builds one
 * trigger collider object per trigger-area entry, then resets and steps SequenceManager once,
 * leaving the flow in Ready_Sequence. Update then acts by state: Ready_Sequence steps the sequence
 * until all tanks are active, Update_Sequence steps it, keeps battle time and checks for mission
 * end, and Continue_Sequence waits five calls before resuming. On mission end it calls
 * SBattle.FadeOutStart with a result code. BattleFadeOut reads the end-direction tank or object
 * stored here.
 */
using System.Collections.Generic;
using UnityEngine;
using ga.util;

/// <summary>
/// 배틀 로직에서 시퀀스 스크립트를 결합하여 제어하는 Flow를 가진 Class
/// </summary>
public class BattleFlowMgr : ga.util.Singleton<BattleFlowMgr>
{
    public enum FlowState
    {
        None = 0,              // 상태없음
        Ready_Sequence = 1,    // 시퀀스 시작
        Update_Sequence = 2,   // 시퀀스 진행중 (Update)
        Pause_Sequence = 3,    // 시퀀스 일시 정지
        End_Sequence = 4,       // 시퀀스 끝

        Continue_Sequence = 5, // 이어하기 상태
    }

    /// <summary>
    /// Counts Update calls spent in Continue_Sequence. It is reset to 0 when it reaches 5.
    /// </summary>
    protected int _iContinueDelay;
    protected FlowState _curFlowState = FlowState.None;
    protected SBattle _sbattle;
    protected string _curSequenceName;

    protected SequenceManager _sequenceMgr;
    protected SequenceData _curSequenceData;
    protected SequenceAddData _curSequenceAddData;

    /// <summary>
    /// Outcome of the latest end check and whether it was a success. The success flag is passed to
    /// the end-battle log.
    /// </summary>
    protected bool _bIsEndMission = false;
    protected bool _bIsSuccess = false;

    /// <summary>
    /// End-direction targets set from outside and read by BattleFadeOut. reset() leaves them as
    /// they are.
    /// </summary>
    protected Tank _curEndDirectionTank = null;
    protected FieldObject _curEndDirectionObject = null;

    /// <summary>
    /// Trigger areas keyed by their id from the add-data. Filled in InitBattleFlowMgr.
    /// </summary>
    protected System.Collections.Generic.Dictionary<int, TriggerArea> _triggerList = new System.Collections.Generic.Dictionary<int, TriggerArea>();

    /// <summary>
    /// 상태 접근 프로퍼티
    /// </summary>
    public FlowState CurFlowState
    {
        get { return _curFlowState; }
        // The setter is public and has no checks, so other code can put the flow into any state,
        // such as Continue_Sequence.
        set { _curFlowState = value; }
    }

    /// <summary>
    /// 미션 종료시 마지막 종료연출 상대방 탱크
    /// </summary>
    public Tank GetEndDirectionTank()
    {
        return _curEndDirectionTank;
    }
    public void SetEndDirectionTank(Tank tank)
    {
        _curEndDirectionTank = tank;
    }
    /// <summary>
    /// 미션 종료시 마지막 종료연출 상대방 오브젝트
    /// </summary>
    public FieldObject GetEndDirectionObject()
    {
        return _curEndDirectionObject;
    }
    public void SetEndDirectionObject(FieldObject fieldObject)
    {
        _curEndDirectionObject = fieldObject;
    }

    /// <summary>
    /// 포지션 데이터 얻어오기.
    /// </summary>
    public SequenceAddData.STPosData GetPosData(int iIndex)
    {
        // Returns null for an unknown index. The add-data must already have been loaded by
        // InitBattleFlowMgr.
        if (!_curSequenceAddData.data.listPosData.ContainsKey(iIndex))
        {
            return null;
        }
        return _curSequenceAddData.data.listPosData[iIndex];
    }
    /// <summary>
    /// 워크포인트 데이터 얻어오기.
    /// </summary>
    public SequenceAddData.STWayPointGroupData GetWayPointData(int iIndex)
    {
        if (!_curSequenceAddData.data.listWatPointData.ContainsKey(iIndex))
        {
            return null;
        }

        return _curSequenceAddData.data.listWatPointData[iIndex];
    }

    public TriggerArea GetTriggerArea(int iIndex)
    {
        if (!_triggerList.ContainsKey(iIndex)) return null;
        return _triggerList[iIndex];
    }

    /// <summary>
    /// sequence 스크립트 준비 되었는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsComplete_Sequence()
    {
        // Complete only when tanks are loaded and the flow is past Ready_Sequence, meaning any
        // state numbered 2 or more.
        if (!BattleTankManager.instance.IsTankLoadCompleted())
        {
            return false;
        }
        else if (this._curFlowState <= FlowState.Ready_Sequence)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 기다려야 하는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsWait()
    {
        return false;
    }

    /// <summary>
    /// 생성했던 것들에 대한 제거
    /// </summary>
    public void DestroyBattleFlowMgr()
    {
        this.reset();
    }

    /// <summary>
    /// 정보 리셋
    /// </summary>
    public void reset()
    {
        // Clears per-battle state. The sequence data objects and the end-direction targets are
        // kept, and InitBattleFlowMgr reuses the data objects.
        _triggerList.Clear();
        _curFlowState = FlowState.None;
        _curSequenceName = string.Empty;
        _bIsEndMission = false;
        _bIsSuccess = false;
    }

    /// <summary>
    /// 초기화
    /// </summary>
    public void InitBattleFlowMgr(string strSequenceName, SBattle.eDifficulty _diff, Defines.E_EPISODE_TYPE _type)
    {
        reset();

        _sbattle = SBattle._this;

        // The name joins the sequence name and the difficulty's integer value. For example, Stage1
        // with value 2 gives Stage1_2, and the add-data is read from Stage1_2_add.
        _curSequenceName = string.Format("{0}_{1}", strSequenceName, ((int)_diff).ToString());
        Debug.Log("DEV InitBattleFlowMgr = " + _curSequenceName);

        //sequence 스크립트 읽어오기
        if (_curSequenceData == null)
        {
            _curSequenceData = new SequenceData();
        }
        _curSequenceData.GetSequenceData(_curSequenceName);

        // add데이터
        if (_curSequenceAddData == null)
        {
            _curSequenceAddData = new SequenceAddData();
        }
        _curSequenceAddData.GetSequenceAddData(_curSequenceName + "_add");

        //트리거 영역
        _triggerList.Clear();
        int iTriggerGroupId = 0;
        // Trigger objects are parented under SBattle's TriggerAreaGroup child.
        Transform parentTransform = _sbattle.gameObject.transform.FindChild("TriggerAreaGroup");
        foreach (KeyValuePair<int, SequenceAddData.STTriggerAreaData> var in _curSequenceAddData.data.listTriggerAreaData)
        {
            iTriggerGroupId = var.Key;
            SequenceAddData.STTriggerAreaData data = var.Value;

            // Type 0 makes a sphere trigger whose X and Z sizes are both the radius. Any other
            // type makes a box whose sizes are half its extents; for example, a box size x of 10
            // gives 5.
            GameObject triggerGameObject = new GameObject(string.Format("TriggerArea{0}", iTriggerGroupId));
            TriggerArea triggerArea = triggerGameObject.AddComponent<TriggerArea>();
            triggerArea._iAreaUniqueId = iTriggerGroupId;

            // 구(Sphere) 영역
            if (data.iType == 0)
            {
                SphereCollider sphereCollider = triggerGameObject.AddComponent<SphereCollider>();
                sphereCollider.isTrigger = true;
                sphereCollider.radius = data.fSphereradius;
                sphereCollider.center = data.v3ColliderCenter;

                triggerArea._fX_Size = data.fSphereradius;
                triggerArea._fZ_Size = data.fSphereradius;
            }
            else
            {
                BoxCollider boxCollider = triggerGameObject.AddComponent<BoxCollider>();
                boxCollider.isTrigger = true;
                boxCollider.size = data.v3BoxSize;
                boxCollider.center = data.v3ColliderCenter;

                triggerArea._fX_Size = data.v3BoxSize.x * 0.5f;
                triggerArea._fZ_Size = data.v3BoxSize.z * 0.5f;
            }

            triggerGameObject.transform.SetParent(parentTransform);
            triggerGameObject.transform.position = data.v3TriggerAreaPos;
            triggerGameObject.transform.rotation = Quaternion.Euler(data.v3TriggerAreaRot);
            // Keys come from the add-data dictionary and the list was cleared above, so Add never
            // meets a duplicate.
            _triggerList.Add(iTriggerGroupId, triggerArea);
        }

        //시퀀스 매니저 데이터 초기화
        _sequenceMgr = SequenceManager.instance;
        // The sequence manager is reset, given the new data and stepped once before the flow
        // enters Ready_Sequence.
        _sequenceMgr.ResetSequence();
        _sequenceMgr.InitializeSequence(_curSequenceData);

        //시퀀스 준비(Ready)
        _sequenceMgr.UpdateSequence();
        CurFlowState = FlowState.Ready_Sequence;
    }

    /// <summary>
    /// sequence 업데이트
    /// </summary>
    public void Update()
    {
        switch (_curFlowState)
        {
            case FlowState.None:
                {
                }
                break;

            //시작 연출 전의 마지막 준비
            case FlowState.Ready_Sequence:
                {
                    // Waits until the player side is active. Until then the sequence is not
                    // stepped.
                    if (!BattleTankManager.instance._bPlayerSideActive) return;

                    //로딩이 다 된 상태에서 시작 연출 전의 시퀀스 시작
                    _sequenceMgr.UpdateSequence();

                    //모든 동작(ex. 적군 생성) 끝났을 경우!
                    if (BattleTankManager.instance.IsAllActive)
                    {
                        //시작 연출이 끝났으므로 게임 시작!
                        CurFlowState = FlowState.Update_Sequence;
                    }
                }
                break;

            //시퀀스 진행시 !
            case FlowState.Update_Sequence:
            {
                //시퀀스 진행
                _sequenceMgr.UpdateSequence();

                // Battle time and the sequence wait and countdown timers advance only outside
                // command state and when 3D objects are not all paused. In command state, only
                // _fWaitDeltaTime_CM is set.
                if (_sbattle.IsStateCommand == false)
                {
                    if (!PauseManager.instance.IsOBJECT_3D_AllPause())
                    {
                        GameManager.instance.BattleData._fCurrentTime += Time.deltaTime;
                        SequenceManager.instance._fWaitDeltaTime = Time.deltaTime;
                        if (SequenceManager.instance._fCurTimeCountDownUI > 0.0f)
                        {
                            SequenceManager.instance._fCurTimeCountDownUI -= Time.deltaTime;
                        }
                    }
                }
                else
                {
                    SequenceManager.instance._fWaitDeltaTime_CM = Time.deltaTime;
                }

                //게임 종료 조건을 체크
                _bIsEndMission = IsEndMission();
                // Once the mission has ended, the flow stays in End_Sequence, whose branch does
                // nothing, so the end check and the log run only once.
                if (_bIsEndMission == true)
                {
                    //종료 상태로 변경
                    CurFlowState = FlowState.End_Sequence;
                    BattleNetManager.instance.AddLog_EndBattle(_bIsSuccess);
                }
                else
                {
                    // Reserved bonus enemies are created only while the mission is still going.
                    _sequenceMgr.Create_ReservedBonusEnemy();
                }
            }
            break;

            //시퀀스 일시 중지 !
            case FlowState.Pause_Sequence:
                {
                }
                break;

            //미션 끝낸 후
            case FlowState.End_Sequence:
                {
                }
                break;

            //이어하기 이후
            case FlowState.Continue_Sequence:
                {
                    // Waits five Update calls after a continue. It then resumes Update_Sequence,
                    // sets the battle state to ATTACK and hides BattleFadeOut.
                    ++_iContinueDelay;
                    if (_iContinueDelay >= 5)
                    {
                        CurFlowState = FlowState.Update_Sequence;
                        _iContinueDelay = 0;
                        SBattle._this._eBattleState = SBattle.E_BATTLE_STATE.ATTACK;
                        BattleFadeOut.StopFade();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 배틀 끝 조건 체크
    /// </summary>
    /// <returns></returns>
    protected bool IsEndMission()
    {
        // Success requires that no skill scene is playing. If one is, false is returned and the
        // check repeats on the next Update. Failure ends the mission at once. FadeOutStart
        // receives 0 for success and 1 for failure.
        if (SequenceManager.instance.IsEnd)
        {
            //발사 연출중이 아닐 때 가능
            if (!SBattle._this._uiAttack._skillGauge.IsSkillSceneing())
            {
                //게임 성공음 시작
                _bIsSuccess = true;
                SBattle._this.FadeOutStart(0);
                return true;
            }
        }
        else if (SequenceManager.instance.IsFailed)
        {
            _bIsSuccess = false;
            SBattle._this.FadeOutStart(1);
            return true;
        }
        return false;
    }
}
