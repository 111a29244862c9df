/*
 * Runs the steps of scripted battle sequences: spawning player and enemy tanks, removing enemies,
 * switching the mission step, keeping numbered counters, and testing conditions on time, counters
 * and tanks of either side. Each handler works on the sequence at _listSequence[iIndex] and moves
 * it on by incrementing iCurrentChart when its step is finished. Condition checks share one shape:
 * advance and return true when the condition holds, return false with the chart untouched while
 * the tested side is not yet active, and otherwise return what Goto_Label gives for the step's
 * label pair. Shared state lives in GameManager.BattleData, BattleTankManager's tank lists and
 * _listCounter.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// シーケンスを管理
/// </summary>
public partial class SequenceManager : ga.util.Singleton<SequenceManager>
{
    // プレイヤー側の生成処理
    private void SetPlayer(int iIndex, SequenceData.Param data)
    {
        // Maps the one-based tank number in iParam1 onto one of the five sortie slots. For
        // example, 1 gives slot 0, 5 gives slot 4, and 6 wraps back to slot 0.
        int index = (data.iParam1 - 1) % 5;

        // An empty slot, or a slot whose unit is not set to appear, creates nothing. The chart
        // still advances, so the sequence moves on instead of waiting on this step.
        if (SharedData.aTeamSorie[index] == null || !SharedData.aTeamSorie[index].bAppearance)
        {
            // Skipping still counts as finishing the step.
            _listSequence[iIndex].iCurrentChart++;
            return;
        }

        // The new object is named from the one-based number, for example "TankP3". It is parented
        // under the scene object "Tanks" before any position is applied.
        GameObject newObj = new GameObject();
        newObj.name = "TankP" + data.iParam1;
        // The parent is looked up by name on every call, so a "Tanks" object must exist in the
        // scene when player tanks are spawned.
        GameObject parentObj = GameObject.Find("Tanks");
        newObj.transform.SetParent(parentObj.transform);

        // Position data is keyed by the one-based number in iParam1, not by the wrapped slot
        // index.
        SequenceAddData.STPosData posData = _battleFlowMgr.GetPosData(data.iParam1);
        if (posData == null)
        {
            // With no position entry, an error popup is shown on "RootCanvas" and the step is
            // still marked done, so the sequence is not blocked.
            PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in SequenceAdd data", data.iParam1), PopupError.E_ACTION.NONE);
            _listSequence[iIndex].iCurrentChart++;
            return;
        }
        // tank component
        Tank t = newObj.AddComponent<Tank>();
        // This is set after SetParent, so the stored position and rotation are relative to the
        // "Tanks" parent rather than to world space.
        t.transform.localPosition = posData.v3Pos;
        // v3Rot holds Euler angles in degrees, turned into a rotation here.
        t.transform.localRotation = Quaternion.Euler(posData.v3Rot);

        // Parameters are handed over positionally in an object array: side, the battle's 3D camera
        // object, the sortie slot index and the sortie party id.
        t.SetParams(new object[] { Defines.E_TANK_SIDE.PLAYER, SBattle._this._camera3D.gameObject, index, SharedData.iPartyIdSortie });


        // 兵装、パーツをセットする
        SharedData.aTeamSorie[index].tank = t;
        // HPバーの生成
        TankHP.InstantiatePrefab(t, data.iParam1, true);
        // The chart advances only after the tank is linked back to its sortie slot and its HP bar
        // is created.
        _listSequence[iIndex].iCurrentChart++;
    }

    //===================================================================================================
    /// <summary>
    /// 敵側の生成
    /// </summary>
    /// <param name="iIndex"></param>
    /// <param name="data"></param>
    //===================================================================================================
    private bool SetEnemy(int iIndex, SequenceData.Param data)
    {
        //--------------------------------------------------------
        // 敵を出現させている最中か処理
        //--------------------------------------------------------
        _bSetEnemyNow = true;
        _bSetEnemyNow = false;

        // The total enemy count is raised before the position lookup.
        ga.util.Singleton<GameManager>.instance.BattleData._iEnemyCount++;

        // An iParam3 of 1 marks this enemy as a mission target. The same test is passed on to
        // CreateTank as its mission flag.
        if (data.iParam3 == 1)
        {
            // The mission target count drives the target number shown in the battle header.
            ga.util.Singleton<GameManager>.instance.BattleData._iMissionEnemyCount++;
        }


        // SBattle._this can be null, so the header update is guarded. The counters above are still
        // raised when it is null.
        if (null != SBattle._this)
        {
            // The header shows the running mission enemy total after this increment.
            SBattle._this._uiHeader.SetTextTargetCount(ga.util.Singleton<GameManager>.instance.BattleData._iMissionEnemyCount);
        }
        // Position data is keyed by iParam1, the same value CreateTank receives as its third
        // argument.
        SequenceAddData.STPosData posData = _battleFlowMgr.GetPosData(data.iParam1);
        if (posData == null)
        {
            // With no position entry, an error popup is shown and no tank is created, but the
            // chart still advances below.
            PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in SequenceAdd data", data.iParam1), PopupError.E_ACTION.NONE);
        }
        else
        {
            // iParam2 and iParam4 go to CreateTank unchanged. iParam3 is reduced to a bool, true
            // only for exactly 1.
            CreateTank(eCteateTankType.Enemy_Tank, Defines.E_TANK_SIDE.ENEMY, data.iParam1, data.iParam2, posData.v3Pos, posData.v3Rot, data.iParam3 == 1 ? true : false, 0, data.iParam4);
        }
        _listSequence[iIndex].iCurrentChart++;
        // Every path ends here, so the step always reports success.
        return true;
    }

    // ◆◆◆ 敵側の生成 ここから
    /// <summary>
    /// 順序一定、リスポーン戦闘不能時、敵が生成される
    /// </summary>
    private bool SetEnemy_Order(int iIndex, int iParam1, int iParam2, int i_Param3)
    {
        _listSequence[iIndex].iCurrentChart++;
        return true;
    }

    /// <summary>
    /// 順序一定、戦闘不能時リスポーン時、敵を生成する
    /// </summary>
    private bool SetEnemy_OrderReinforce(int iIndex, int iParam1, int iParam2, int i_Param3)
    {
        _listSequence[iIndex].iCurrentChart++;
        return true;
    }

    /// <summary>
    /// 継続的、リスポーン有効範囲内で、敵を生成する
    /// </summary>
    private bool SetEnemy_Loop(int iIndex, int iParam1, int iParam2, int i_Param3)
    {
        _listSequence[iIndex].iCurrentChart++;
        return true;
    }

    /// <summary>
    /// 継続的、戦闘不能時リスポーン時、敵を生成する
    /// </summary>
    private bool SetEnemy_LoopReinforce(int iIndex, int iParam1, int iParam2, int i_Param3)
    {
        _listSequence[iIndex].iCurrentChart++;
        return true;
    }
    // ◆◆◆ 敵側の生成ここまで



    //===================================================================================================
    // ◆◆◆ 敵側の倒れ演出開始 ここから
    //===================================================================================================

    /// <summary>
    /// 敵側の逃走開始
    /// </summary>
    /// <param name="iIndex"></param>
    /// <param name="iParam1"></param>
    /// <param name="iParam2"></param>
    private void EscapeEnemy(int iIndex, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // 特殊効果の再生
        //--------------------------------------------------------
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);

        // Only a tank that reports itself as an enemy tank is treated as found. Any other tank at
        // that index is discarded.
        if (t != null && !t.IsEnemyTank())
        {
            t = null;
        }

        if (t != null)
        {
            //--------------------------------------------------------
            // 出現フラグと、死亡フラグを見る
            //--------------------------------------------------------
            if (!t.IsNotAppearance && !t.IsDead)
            {
                // Counts are lowered only for a tank that has appeared and is not already dead.
                ga.util.Singleton<GameManager>.instance.BattleData._iEnemyCount--;

                // The mission count and the header are lowered only for tanks flagged as mission
                // targets, matching how SetEnemy raised them.
                if (t._bIsMissionCount)
                {
                    ga.util.Singleton<GameManager>.instance.BattleData._iMissionEnemyCount--;
                    SBattle._this._uiHeader.SetTextTargetCount(ga.util.Singleton<GameManager>.instance.BattleData._iMissionEnemyCount);
                }

                // The second argument is true exactly when an effect number was given in iParam2.
                t.Dead(false, iParam2 > 0 ? true : false);
                // 倒れ演出
                if (iParam2 > 0)
                {
                    // The effect name is built from iParam2. For example, 3 gives
                    // "enemy_effect_3". The effect plays at the tank's world position.
                    string strEffect = string.Format("enemy_effect_{0}", iParam2);
                    ga.util.SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, t.gameObject.transform.position, 1.0f);
                }
            }
        }
        // The chart advances whether or not a tank was found or removed.
        _listSequence[iIndex].iCurrentChart++;
    }

    //===================================================================================================
    // ◆◆◆ 倒れ演出開始 ここまで
    //===================================================================================================


    // ミッション設置
    protected void ChangeMissionStep(int iIndex, int iParam1, int iParam2, int iParam3)
    {
        // The previous mission type is kept only to decide whether the text gets a prefix.
        MissionType oldMissionType = _curMissionType;
        // iParam1 is cast straight to MissionType. iParam2 picks the mission text and iParam3 is
        // the value put into it.
        _curMissionType = (MissionType)iParam1;
        _curMissionTextID = iParam2;
        _curMissionValue = iParam3;

        string strMissionText;

        // A prefix from mission text id 1 is used only when a mission type other than the default
        // was already set. The first mission of a battle gets no prefix.
        if (oldMissionType != default(MissionType))
        {
            strMissionText = TextManager.Get(1, TextManager.E_TYPE.MISSION).strText;
            // The new mission's text is used as a format string with the mission value as {0}. For
            // example, a text with "{0}" and a value of 5 reads "5" in that place.
            strMissionText += string.Format(TextManager.Get(_curMissionTextID, TextManager.E_TYPE.MISSION).strText, _curMissionValue);
        }
        else
        {
            strMissionText = string.Format(TextManager.Get(_curMissionTextID, TextManager.E_TYPE.MISSION).strText, _curMissionValue);
        }

        // Both per-step defeat tallies restart at zero, so defeats before this change do not count
        // toward the new step.
        ga.util.Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyDefeat = 0;
        ga.util.Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyFieldObjectDefeat = 0;

        _listSequence[iIndex].iCurrentChart++;
    }

    //====================================================================================================
    // シーケンスカウンター
    //====================================================================================================

    // カウンタ設定
    private void Set_Count(int iIndex, int iParam1, int iParam2)
    {
        // Counters are found by id with FindIndex. It returns -1 when no counter has that id.
        int index = _listCounter.FindIndex(delegate (Counter item)
        {
            return item.iCountId == iParam1;
        });
        // A missing counter is created with the given value. An existing one is overwritten, so
        // each id keeps a single entry.
        if (index < 0)
        {
            // 登録
            _listCounter.Add(new Counter(iParam1, iParam2));
        }
        else
        {
            _listCounter[index].iValue = iParam2;
        }
        _listSequence[iIndex].iCurrentChart++;
    }

    // カウンタ加算
    private void Calc_CountAddSub(int iIndex, int iParam1, int iParam2)
    {
        // Same id lookup as Set_Count.
        int index = _listCounter.FindIndex(delegate (Counter item)
        {
            return item.iCountId == iParam1;
        });
        // A missing counter starts at iParam2, the same result as adding iParam2 to zero.
        if (index < 0)
        {
            // 登録
            _listCounter.Add(new Counter(iParam1, iParam2));
        }
        else
        {
            // A negative iParam2 subtracts. For example, 3 with -1 becomes 2.
            _listCounter[index].iValue += iParam2;
        }
        _listSequence[iIndex].iCurrentChart++;
    }

    // カウンタ乗算
    private void Calc_CountMultiply(int iIndex, int iParam1, int iParam2)
    {
        int index = _listCounter.FindIndex(delegate (Counter item)
        {
            return item.iCountId == iParam1;
        });
        // A missing counter is created at 0 and the multiplication is skipped. The result matches
        // 0 times iParam2.
        if (index < 0)
        {
            // 登録
            _listCounter.Add(new Counter(iParam1, 0));
        }
        else
        {
            // For example, 4 with an iParam2 of 3 becomes 12.
            _listCounter[index].iValue *= iParam2;
        }
        _listSequence[iIndex].iCurrentChart++;
    }

    // カウンタ除算
    private void Calc_CountDivide(int iIndex, int iParam1, int iParam2)
    {
        int index = _listCounter.FindIndex(delegate (Counter item)
        {
            return item.iCountId == iParam1;
        });
        if (index < 0)
        {
            // A missing counter is created at 0, the same result as dividing zero.
            _listCounter.Add(new Counter(iParam1, 0));
        }
        else
        {
            // Integer division truncates toward zero. For example, 7 / 2 gives 3 and -7 / 2 gives
            // -3. An iParam2 of 0 throws DivideByZeroException.
            _listCounter[index].iValue /= iParam2;
        }
        _listSequence[iIndex].iCurrentChart++;
    }

    // カウンタ数値確認(指定した値以上か)
    private bool Check_CountOver(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        int index = _listCounter.FindIndex(delegate (Counter item)
        {
            return item.iCountId == iParam1;
        });
        // The comparison is inclusive. For example, a counter at 5 passes a threshold of 5.
        if (index >= 0)
        {
            if (_listCounter[index].iValue >= iParam2)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }
        else
        {
            // A missing counter is only warned about, not created, and the check falls through to
            // the label jump.
            Debug.LogWarning("[SequenceManager : SequenceData call in Check_CountOver] Warning\nm_Counter.m_CountId:" + iParam1 + " was not found.");
        }

        // Failing checks return the result of Goto_Label with this step's label pair.
        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 時刻経過確認
    private bool Check_TimePassage(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        // Compares total battle time against iParam1, inclusive. For example, 30 passes once
        // _fCurrentTime reaches 30.0.
        if (ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime >= iParam1)
        {
            _listSequence[iIndex].iCurrentChart++;

            return true;
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 時刻経過中間確認
    private bool Check_TimePassageMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        // Time is measured from this sequence's fSaveTime, not from battle start. Example:
        // fSaveTime 20, current 27.5, iParam1 5 passes, because 7.5 >= 5.
        if (ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime - _listSequence[iIndex].fSaveTime >= iParam1)
        {
            _listSequence[iIndex].iCurrentChart++;

            return true;
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // ◆◆◆ 敵側の条件確認 ここから
    // 敵側の条件確認 指定した数以上生存しているか
    private bool CheckEnemy_Alive(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            // While the enemy side is not active, the check returns false without jumping or
            // advancing. The chart position stays on this step.
            return false;
        }

        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            // Counted enemies must have appeared, must not be in their death sequence and must not
            // be bonus enemies.
            if (!item.IsNotAppearance && !item._bDeadSequence && !item._bIsBonusEnemy) // ボーナス対象ならカウントしない
            {
                iCounter++;

                // The loop stops as soon as the count is reached. With an iParam1 of 0, the check
                // still needs at least one qualifying enemy to pass.
                if (iCounter >= iParam1)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        // Too few qualifying enemies, including an empty list, falls through to the label jump.
        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 指定した数以上ダメージを受けているか
    private bool CheckEnemy_Damage(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            // Same side-active gate as the other enemy checks.
            return false;
        }
        
        //--------------------------------------------------------
        // パラメータは、整数型で数字(0～100)が使われているので、
        // fRate(0～1)に変換
        //--------------------------------------------------------
        float fRate = iParam1 / 100f;
        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            // Only bonus enemies are skipped here. Enemies that have not appeared or are dead
            // still count when their HP rate is low enough.
            if (item._bIsBonusEnemy) // ボーナス対象ならカウントしない
            {
                continue;
            }

            // For example, an iParam1 of 30 gives an fRate of 0.3. An enemy at 25% HP counts and
            // one at 31% does not.
            if (item._HP.GetRate() <= fRate)
            {
                iCounter++;

                // iParam2 is how many enemies must be at or below the rate.
                if (iCounter >= iParam2)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 指定敵の指定した数以上ダメージを受けているか
    private bool CheckEnemy_DamageUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        // iParam2 is used directly as the enemy index, with no one-based shift.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam2);
        if (t != null)
        {
            // An inactive tank returns false without a jump, so the check stays on this step. A
            // missing tank takes the jump instead.
            if (!t.IsActive)
            {
                return false;
            }

            float fRate = iParam1 / 100f;
            // For example, an iParam1 of 50 passes once this enemy's HP rate is 0.5 or lower.
            if (t._HP.GetRate() <= fRate)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側を全て倒したか
    private bool CheckEnemy_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        // While _bSetEnemyNow is set, the defeat count is not compared and the check jumps
        // instead.
        if (!_bSetEnemyNow)
        {
            // Compares the mission defeat total with iParam1, inclusive.
            if (ga.util.Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyDefeat >= iParam1)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側を全て倒したかの中間
    private bool CheckEnemy_DefeatMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        if (!_bSetEnemyNow)
        {
            // Defeats are measured from this sequence's iSaveEnemyDefeat rather than from zero.
            if ((ga.util.Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyDefeat - _listSequence[iIndex].iSaveEnemyDefeat) >= iParam1)
            {
                // The baseline moves up by iParam1, not to the current total, so extra defeats
                // carry over. For example, with a baseline of 0, 7 defeats and an iParam1 of 3,
                // the check passes and the baseline becomes 3. The next call sees 4 and passes
                // again, leaving the baseline at 6.
                _listSequence[iIndex].iSaveEnemyDefeat += iParam1;
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 指定敵を倒したか
    private bool CheckEnemy_DefeatUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        if (!_bSetEnemyNow)
        {
            // iParam1 is used directly as the enemy index.
            Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
            if (t != null)
            {
                // An inactive tank returns false with no jump, so the check waits on this step.
                if (!t.IsActive)
                {
                    return false;
                }

                // The check passes only for an enemy that has appeared and entered its death
                // sequence.
                if ((!t.IsNotAppearance) && (t._bDeadSequence))
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側を全て倒したか
    private bool CheckEnemy_Wipe(int iIndex, int iLabel, int iGotoLabel)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        if (!_bSetEnemyNow)
        {
            List<Tank> list = new List<Tank>();
            list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
            bool bJudge = true;
            foreach (Tank item in list)
            {
                // Only mission target enemies decide the wipe.
                if (!item._bIsMissionCount)
                {
                    continue;
                }

                // A single mission enemy that has appeared and is not in its death sequence is
                // enough to fail. Enemies that have not appeared yet do not block the wipe.
                if ((!item.IsNotAppearance) && (!item._bDeadSequence))
                {
                    bJudge = false;

                    break;
                }
            }

            // With no mission enemies in the list, bJudge stays true and the check passes.
            if (bJudge)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }
        
        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定区域に入っているか
    private bool CheckEnemy_InArea(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        // iParam1 selects the trigger area and iParam2 is the number of enemies needed inside it.
        TriggerArea ta = _battleFlowMgr.GetTriggerArea(iParam1);
        if(ta == null)
        {
            // A missing area takes the label jump here, unlike CheckEnemy_InAreaUnique, which
            // returns false.
            return Goto_Label(iIndex, iLabel, iGotoLabel);
        }

        int iCounter = 0;
        foreach (Tank item in ta._listTankEnter)
        {
            // Tanks in the area that have not appeared or are dead are ignored.
            if (item.IsNotAppearance || item.IsDead)
            {
                continue;
            }
            // Only non-bonus tanks on the enemy side count toward the threshold.
            bool bEnter = item._eTankSide == Defines.E_TANK_SIDE.ENEMY && !item._bIsBonusEnemy;
            if (bEnter)
            {
                iCounter++;
                if (iCounter >= iParam2)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定区域に入っているか
    private bool CheckEnemy_InAreaUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        TriggerArea ta = _battleFlowMgr.GetTriggerArea(iParam1);
        if(ta == null)
        {
            // A missing area returns false without jumping, so the check stays on this step.
            return false;
        }

        foreach (Tank item in ta._listTankEnter)
        {
            if (item.IsNotAppearance || item.IsDead)
            {
                continue;
            }

            // The tank must be on the enemy side, with an _iTankId equal to iParam2 with no
            // offset. Bonus enemies are not excluded here.
            bool bEnter = item._eTankSide == Defines.E_TANK_SIDE.ENEMY;
            bEnter = bEnter && (item._iTankId == iParam2);
            if (bEnter)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定位置のX軸より移動しているか
    private bool CheckEnemy_InLineX(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            if (item.IsNotAppearance || item.IsDead || item._bIsBonusEnemy) // ボーナス対象ならカウントしない
            {
                continue;
            }

            bool bPosition = false;
            // iParam2 selects the direction. 0 means at or left of x = iParam1, and 1 means at or
            // right of it.
            switch (iParam2)
            {
                case 0:
                    // For example, with an iParam1 of 10, an enemy at x 9.5 counts when iParam2 is
                    // 0.
                    bPosition = item.transform.position.x <= iParam1;

                    break;

                case 1:
                    bPosition = item.transform.position.x >= iParam1;

                    break;

                default:
                    // Any other iParam2 logs this warning once for each qualifying enemy, and no
                    // enemy is ever counted.
                    Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineX] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                    break;
            }
            if (bPosition)
            {
                iCounter++;
                // i_Param3 is how many enemies must be past the line.
                if (iCounter >= i_Param3)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定位置のX軸より移動しているか
    private bool CheckEnemy_InLineXUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        // The third parameter picks the enemy index directly. iParam1 is the line and iParam2 the
        // direction.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, i_Param3);
        if (t != null)
        {
            // An inactive tank returns false with no jump. A missing or non-qualifying tank takes
            // the jump.
            if (!t.IsActive)
            {
                return false;
            }

            if ((!t.IsNotAppearance) && (!t.IsDead) && !t._bIsBonusEnemy) // ボーナス対象ならカウントしない
            {
                bool bPosition = false;
                switch (iParam2)
                {
                    case 0:
                        // Same direction rule as CheckEnemy_InLineX: 0 means x at or below
                        // iParam1, and 1 means at or above.
                        bPosition = t.transform.position.x <= iParam1;

                        break;

                    case 1:
                        bPosition = t.transform.position.x >= iParam1;

                        break;

                    default:
                        Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineXUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                        break;
                }
                if (bPosition)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定位置のZ軸より移動しているか
    private bool CheckEnemy_InLineZ(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            if (item.IsNotAppearance || item.IsDead || item._bIsBonusEnemy) // ボーナス対象ならカウントしない
            {
                continue;
            }

            bool bPosition = false;
            // The directions are the reverse of the X checks. 0 means z at or beyond iParam1, and
            // 1 means z at or below it.
            switch (iParam2)
            {
                case 0:
                    // For example, with an iParam1 of 20 and an iParam2 of 0, an enemy at z 21
                    // counts and one at z 19 does not.
                    bPosition = item.transform.position.z >= iParam1;

                    break;

                case 1:
                    bPosition = item.transform.position.z <= iParam1;

                    break;

                default:
                    Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineZ] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                    break;
            }
            if(bPosition)
            {
                iCounter++;
                if (iCounter >= i_Param3)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 敵側の条件確認 敵側が指定位置のZ軸より移動しているか
    private bool CheckEnemy_InLineZUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の敵がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bEnemySideActive)
        {
            return false;
        }

        // The enemy index comes from i_Param3 without a one-based shift, as in the X version.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, i_Param3);
        if (t != null)
        {
            if (!t.IsActive)
            {
                return false;
            }

            if ((!t.IsNotAppearance) && (!t.IsDead) && (!t._bIsBonusEnemy)) // ボーナス対象ならカウントしない
            {
                bool bPosition = false;
                switch (iParam2)
                {
                    case 0:
                        // Same reversed direction rule as CheckEnemy_InLineZ.
                        bPosition = t.transform.position.z >= iParam1;

                        break;

                    case 1:
                        bPosition = t.transform.position.z <= iParam1;

                        break;

                    default:
                        Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineZUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                        break;
                }
                if(bPosition)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }
    // ◆◆◆ 敵側の条件確認 ここまで

    // ◆◆◆ 味方側の条件確認 ここから
    // 味方側の条件確認 味方の司令官レベルが指定した以上か
    private bool CheckPlayer_CommanderLevel(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            // While the player side is not active, the check returns false without jumping. All
            // player checks below share this gate.
            return false;
        }

        // The commander level comes from shared player data, not from any tank.
        int iPlayerLevel = SharedData.stPlayer.iLevel;
        // The comparison is inclusive. For example, a level of 10 passes an iParam1 of 10.
        if (iPlayerLevel >= iParam1)
        {
            _listSequence[iIndex].iCurrentChart++;

            return true;
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 指定した数以上生存しているか
    private bool CheckPlayer_Alive(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            // Only tanks that report themselves as player tanks are considered.
            if (!item.IsPlayerTank())
            {
                continue;
            }

            // A player tank counts when it has appeared and is not dead. This uses IsDead, where
            // the enemy version uses _bDeadSequence.
            if ((!item.IsNotAppearance) && (!item.IsDead))
            {
                iCounter++;
                if (iCounter >= iParam1)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 指定した数以上ダメージを受けているか
    private bool CheckPlayer_Damage(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        // For example, an iParam1 of 40 gives an fRate of 0.4.
        float fRate = iParam1 / 100f;
        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            if (!item.IsPlayerTank())
            {
                continue;
            }

            // Player tanks that have not appeared or are dead are not filtered out before the HP
            // test.
            if (item._HP.GetRate() <= fRate)
            {
                iCounter++;
                if (iCounter >= iParam2)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 指定味方の指定した数以上ダメージを受けているか
    private bool CheckPlayer_DamageUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        float fRate = iParam1 / 100f;
        // For example, an iParam2 of 1 looks up player tank index 0.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam2 - 1);//記述#1
        // Unity's bool conversion on a UnityEngine.Object is false for null or destroyed objects.
        if (t)
        {
            if (!t.IsPlayerTank())
            {
                t = null;
            }
        }

        if (t != null)
        {
            if (t._HP.GetRate() <= fRate)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }
    //===記載場所注意===
    //記述#1
    //SequenceManager整理を行ったことにより、iParam2は敵側のIndexになったのですが、
    //クエストの読み込みプレイヤーの8000人を一気になおすのが大変なので、
    //今は応急処置としてタンクIndex適応の為に-1しています。

    // 味方側の条件確認 味方を全て倒しているか
    private bool CheckPlayer_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if (!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        // Unlike the enemy defeat checks, this one does not look at _bSetEnemyNow.
        if (ga.util.Singleton<GameManager>.instance.BattleData._iCurrentPlayerDefeat >= iParam1)
        {
            _listSequence[iIndex].iCurrentChart++;

            return true;
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 指定味方を倒しているか
    private bool CheckPlayer_DefeatUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        // For example, an iParam1 of 2 looks up player tank index 1.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);//記述#1
        if (t)
        {
            if (!t.IsPlayerTank())
            {
                t = null;
            }
        }

        // The check passes only for a player tank that has appeared and entered its death
        // sequence.
        if ((t != null) && (!t.IsNotAppearance) && (t._bDeadSequence))
        {
            _listSequence[iIndex].iCurrentChart++;

            return true;
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 味方側が指定区域に入っているか
    private bool CheckPlayer_InArea(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        int iCounter = 0;
        TriggerArea ta = _battleFlowMgr.GetTriggerArea(iParam1);
        if(ta == null)
        {
            // A missing area takes the label jump.
            return Goto_Label(iIndex, iLabel, iGotoLabel);
        }
        foreach (Tank item in ta._listTankEnter)
        {
            if (item.IsNotAppearance || item.IsDead)
            {
                continue;
            }

            // Only player tanks raise the count. Appeared, living tanks of other sides are skipped
            // without being counted.
            bool bEnter = item.IsPlayerTank();
            if(bEnter)
            {
                iCounter++;
            }
            // The threshold test runs after every listed tank, not just after a count. An iParam2
            // of 0 therefore passes on the first appeared, living tank of either side.
            if (iCounter >= iParam2)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 味方側が指定区域に入っているか
    private bool CheckPlayer_InAreaUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if( !ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive )
        {
            return false;
        }

        TriggerArea ta=_battleFlowMgr.GetTriggerArea(iParam1);
        if(ta == null)
        {
            return Goto_Label(iIndex, iLabel, iGotoLabel);
        }
        List<Tank> list = ta._listTankEnter;
        foreach (Tank item in list)
        {
            if (item.IsNotAppearance || item.IsDead)
            {
                continue;
            }

            bool bEnter = item.IsPlayerTank();
            // The tank id is shifted by one to match the one-based iParam2. For example, an
            // iParam2 of 2 matches _iTankId 1.
            bEnter = bEnter && (item._iTankId + 1 == iParam2);
            if (bEnter)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 味方側が指定位置のX軸より移動しているか
    private bool CheckPlayer_InLineX(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        List<Tank> list = new List<Tank>();
        list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        int iCounter = 0;
        foreach (Tank item in list)
        {
            if (item.IsNotAppearance || item.IsDead)
            {
                continue;
            }

            // Only tanks that report themselves as player tanks are tested against the line.
            if (!item.IsPlayerTank())
            {
                continue;
            }

            bool bPosition = false;
            // Same direction rule as the enemy X check: 0 means x at or below iParam1, and 1 means
            // at or above.
            switch (iParam2)
            {
                case 0:
                    bPosition = item.transform.position.x <= iParam1;

                    break;

                case 1:
                    bPosition = item.transform.position.x >= iParam1;

                    break;

                default:
                    // Any other iParam2 logs this warning once for each qualifying player tank and
                    // never counts one.
                    Debug.LogWarning("[SequenceManager : SequenceData call in CheckPlayer_InLineX] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                    break;
            }
            if (bPosition)
            {
                iCounter++;

                // i_Param3 is how many player tanks must be past the line.
                if (iCounter >= i_Param3)
                {
                    _listSequence[iIndex].iCurrentChart++;

                    return true;
                }
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }

    // 味方側の条件確認 味方側が指定位置のX軸より移動しているか
    private bool CheckPlayer_InLineXUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
    {
        //--------------------------------------------------------
        // シーケンス対象の味方がまだだった場合は、生存数に含めない
        //--------------------------------------------------------
        if(!ga.util.SingletonMono<BattleTankManager>.instance._bPlayerSideActive)
        {
            return false;
        }

        // The player tank number in i_Param3 is one-based. For example, 1 looks up index 0.
        Tank t = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i_Param3-1);//記述#1
        if (t)
        {
            if (!t.IsPlayerTank())
            {
                t = null;
            }
        }

        // The tank must be a player tank that has appeared and is not dead. Otherwise the check
        // jumps.
        if ((t != null) && (!t.IsNotAppearance) && (!t.IsDead))
        {
            bool bPosition = false;
            switch (iParam2)
            {
                case 0:
                    // Same direction rule as CheckPlayer_InLineX.
                    bPosition = t.transform.position.x <= iParam1;

                    break;

                case 1:
					bPosition = t.transform.position.x >= iParam1;

                    break;

                default:
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckPlayer_InLineXUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");

                    break;
            }
            if (bPosition)
            {
                _listSequence[iIndex].iCurrentChart++;

                return true;
            }
        }

        return Goto_Label(iIndex, iLabel, iGotoLabel);
    }
    // ◆◆◆ 味方側の条件確認 ここまで
}
