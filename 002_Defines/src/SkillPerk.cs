/*
 * Holds one tank's skill and perk state: active-skill slots with cooldowns, registered unit perk
 * entries built from skill groups, four lists of currently applied perk effects, bit masks that
 * block actions, and a queue of delayed effect-and-sound plays. Skill groups fetched from
 * SkillManager are expanded into one root entry with child entries, stored either in the
 * registered list or inside a skill slot. UpdateSkillPerk is the per-frame driver: it ticks
 * cooldowns, expires monitored groups, runs the When and effect updates, plays queued sounds and
 * clears the attacker list. The On... methods forward game events to the matching __on..._When or
 * _What handlers, and some also notify every tank known to BattleTankManager. InitSkillPerk must
 * run before any call that reaches the owner tank.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using util = ga.util;

public partial class SkillPerk
{
    /// <summary>
    /// Set to true by __removeSkillPerk whenever an applied effect whose iSkillPerkIndex is 52 is
    /// removed.
    /// </summary>
    public bool _bRemoved_What52 = false;


    /// <summary>
    /// Each entry waits for its fCurTime to run down in UpdateSkillPerk, then plays its effect and
    /// sound once and is dropped.
    /// </summary>
    private List<SkillPerkEffectSound> _skillPerkEffectSoundList = new List<SkillPerkEffectSound>();                         // 사운드재생을 위한 스킬펄크리스트([eRecv_SkillData.eCondition.None] 펄크에 해당)
    /// <summary>
    /// Registered perk entries: each skill group adds one root entry (parents == null) followed by
    /// its child entries. Several lookups, and the life countdown, act only on roots.
    /// </summary>
    private List<UnitSkillPerkData> _unitSkillPerkDataList = new List<UnitSkillPerkData>();
    private List<DelaySkillPerk> _delaySkillPerkList = new List<DelaySkillPerk>();
    private List<TankSkill> _skillList = new List<TankSkill>();                                                             // 스킬 슬롯

    private List<SkillPerkEff> _curConstSkillPerkEff = new List<SkillPerkEff>();                                            // 현재 상시 적용된 스킬 펄크
    private List<SkillPerkEff> _curTempSkillPerkEff = new List<SkillPerkEff>();                                             // 현재 상시 잠시 적용된 스킬 펄크
    private List<SkillPerkEff> _curIfSkillPerkEff = new List<SkillPerkEff>();                                               // 현재 조건부로 적용된 스킬 펄크
    private List<SkillPerkEff> _curOnceSkillPerkEff = new List<SkillPerkEff>();                                             // 현재 일시적으로 적용된 스킬 펄크

    protected Tank _ownerTank = null;
    protected FieldObject _ownerFieldObject = null;
    /// <summary>
    /// Emptied at the end of every UpdateSkillPerk, so it only holds attackers seen since the
    /// previous update.
    /// </summary>
    public List<Tank> _attackMeTankList = new List<Tank>();                                                                 // 나를 공격한 탱크 리스트(한프레임당 나를 최대 2번 공격[PLAYER_ATTACK, PLAYER_DAMAGED], 마이매치일 경우 공격자가 중복으로 나올수 있다.)
    /// <summary>
    /// Tested together with _uActionValue_Sleep by IsNotUse. Only the Sleep mask decides IsSleep.
    /// </summary>
    protected uint _uActionValue = 0;                                                                                       // 행동에 관한 불가 값(eActionValueType를 bit OR 연산 해서 산출된다.)
    protected uint _uActionValue_Sleep = 0;                                                                                 // 행동에 관한 불가 값(eActionValueType를 bit OR 연산 해서 산출된다.)

    /// <summary>
    /// Advanced by GetNewSkillSerial, which wraps it before it can overflow.
    /// </summary>
    protected int _iCurSkillSerial = 1;                                                                                     // 사용스킬의 시리얼을 정하기 위해서

    protected List<List<Tank>> _whom1TankListList = new List<List<Tank>>();                                                 // 누구 in 1 체크시에 사용
    protected List<Tank> _curWhom1TankList;

    /// <summary>
    /// _ownerTank and _ownerFieldObject stay null until InitSkillPerk is called.
    /// </summary>
    public SkillPerk()
    {
        _attackMeTankList.Clear();
        _iCurSkillSerial = 1;
    }

    /// <summary>
    /// Queues a delayed effect play. When the new effect and an existing entry both have iWhenType
    /// 3 and a positive iSe5, an entry with the same iSe5 makes the call return without queuing, so
    /// one sound is never queued twice. Each other such entry adds 2 seconds of stagger. Example:
    /// two queued entries with other sounds give fCurTime = 0.5 + 2 × 2 = 4.5 s. An effect that
    /// doesn't qualify always waits 0.5 s.
    /// </summary>
    public void AddSkillPerkEffectSound(SkillData.Param effectData, SkillPerkEff eff)                                       // 사운드재생을 위한 스킬펄크리스트([eRecv_SkillData.eCondition.None] 펄크에 해당)
    {
        int iTemp = 0;
        for (int i = 0, iMax = _skillPerkEffectSoundList.Count; i < iMax; ++i)
        {
            // iTemp counts only entries that pass this test, so the stagger applies only among
            // qualifying effects.
            if (eff.skillData != null && eff.skillData.iWhenType == 3 && eff.skillData.iSe5 > 0 && _skillPerkEffectSoundList[i].eff.skillData != null && _skillPerkEffectSoundList[i].eff.skillData.iWhenType == 3 && _skillPerkEffectSoundList[i].eff.skillData.iSe5 > 0)
            {
                ++iTemp;

                if (_skillPerkEffectSoundList[i].eff.skillData.iSe5 == eff.skillData.iSe5)
                {
                    return;
                }
            }
        }

        SkillPerkEffectSound skillPerkEffectSound = new SkillPerkEffectSound();
        skillPerkEffectSound.fCurTime = 0.5f + (float)(2.0f * iTemp);
        skillPerkEffectSound.effectData = effectData;
        skillPerkEffectSound.eff = eff;
        _skillPerkEffectSoundList.Add(skillPerkEffectSound);
    }
    /// <summary>
    /// Plays an effect on one node of the given tank and a sound clip, then logs the play through
    /// BattleNetManager. Preview tanks play nothing and log nothing.
    /// </summary>
    protected void __playPerkEffectSound(Tank tank, Tank.GameObjectNodeType nodeType, string strEffect, int iSoundClipId, float fEffectScale = 1f, SkillPerkEff eff = null)
    {
        if (_ownerTank._eTankSide == Defines.E_TANK_SIDE.PREVIEW)
        {
            return;
        }

        var targetNode = tank.GetNode_GameObject(nodeType);

        if (targetNode != null)
        {
            // The returned slot is stored on eff so that __removeSkillPerk can stop this effect
            // later.
            int iEffectSlot = util.SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, targetNode, fEffectScale);
            if (eff != null) eff.iEffectSlot = iEffectSlot;
        }

        // The sound plays even when the node was not found; targetNode is then passed as null.
        if (0 < iSoundClipId)
        {
            util.SingletonMono<SoundManager>.instance.Play(iSoundClipId, targetNode, false);
        }

        // 좌우 무기 발사구 별도 이펙트의 경우
        if (nodeType == Tank.GameObjectNodeType.eWeapon_Effe)
        {
            // The mirrored right-side copy is fired and forgotten: its slot is not stored on eff,
            // so removal code cannot stop it.
            targetNode = tank.GetNode_GameObject(Tank.GameObjectNodeType.eWeaponR_Effe);
            if (targetNode != null)
            {
                util.SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, targetNode, fEffectScale);
            }
        }
        else if (nodeType == Tank.GameObjectNodeType.eLeg_EffL)
        {
            targetNode = tank.GetNode_GameObject(Tank.GameObjectNodeType.eLeg_EffR);
            if (targetNode != null)
            {
                util.SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, targetNode, fEffectScale);
            }
        }

        util.Singleton<BattleNetManager>.instance.AddLog_SkillData(tank, nodeType, strEffect, iSoundClipId, fEffectScale);
    }
    /// <summary>
    /// Returns only a root entry, because children carry parents != null. Returns null when no root
    /// matches both the type and the value.
    /// </summary>
    protected UnitSkillPerkData __getUnitSkillPerkData(UnitSkillPerkData.eType type, int iTypeValue)
    {
        return _unitSkillPerkDataList.Find(item => (item.type == type && item.iTypeValue == iTypeValue && null == item.parents));
    }

    public List<TankSkill> GetSkillList()
    {
        return _skillList;
    }
    /// <summary>
    /// Looks up by list position, not by TankSkill.iSlotIndex. The two agree only if skills were
    /// added in slot order starting at 0. An out-of-range index returns null.
    /// </summary>
    public TankSkill GetSkill(int iSlotIndex)
    {
        if (0 > iSlotIndex || _skillList.Count <= iSlotIndex)
        {
            return null;
        }

        return _skillList[iSlotIndex];
    }
    /// <summary>
    /// Puts the slot back on full cooldown, shortened by the owner tank's reduction percent.
    /// Example: iCoolTime 30 with 25% gives (int)7.5 = 7, so fCurCoolTime becomes 23. The cast
    /// truncates, so the cut is rounded down.
    /// </summary>
    public void ResetSkillCooltime(int iSlotIndex)
    {
        if (0 > iSlotIndex || _skillList.Count <= iSlotIndex)
        {
            return;
        }

        if (0 < _ownerTank._iSkillCoolTime_ReducePer)
        {
            int iReduceCoolTime = (int)((float)_skillList[iSlotIndex].skillGroup.iCoolTime * (float)_ownerTank._iSkillCoolTime_ReducePer / 100f);
            _skillList[iSlotIndex].fCurCoolTime = _skillList[iSlotIndex].skillGroup.iCoolTime - iReduceCoolTime;
        }
        else
        {
            _skillList[iSlotIndex].fCurCoolTime = _skillList[iSlotIndex].skillGroup.iCoolTime;
        }
    }

    /// <summary>
    /// Dry run of the checks in AddUnitSkillGroupPerk. Missing group data gives false. iAddType 1
    /// refuses a group that is already registered. iAddType 2 refuses only if the group is
    /// registered and some applied effect still carries its group ID. Any other iAddType passes.
    /// </summary>
    public bool IsAbleAddUnitSkillGroupPerk(int iSkillGroupIndex, int iAddType)
    {
        SkillGroupData.Param skagp = util.Singleton<SkillManager>.instance.GetSkillGroupData(iSkillGroupIndex);
        if (null == skagp)
        {
            return false;
        }
        else
        {
            if (1 == iAddType)
            {
                UnitSkillPerkData data = _unitSkillPerkDataList.Find(item => item.skillGroup.iIndex == iSkillGroupIndex);
                if (null != data)
                {
                    return false;
                }
            }
            else if (2 == iAddType)
            {
                UnitSkillPerkData data = _unitSkillPerkDataList.Find(item => item.skillGroup.iIndex == iSkillGroupIndex);
                if (null != data)
                {
                    if (true == __IsExistApplySkill_By_SkillGroupIndex(iSkillGroupIndex))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Registers every skill of a group as perk entries. With iAddType 2, an existing registration
    /// with no live applied effects is deleted first, so the group is rebuilt fresh. Returns true
    /// even when the group yields no entries.
    /// </summary>
    public bool AddUnitSkillGroupPerk(int iUnitIndex, int iSkillGroupIndex, int iAddType = 0, UnitSkillPerkData.eType type = UnitSkillPerkData.eType.None, int iTypeValue = -1)
    {
        var skillGroupData = util.Singleton<SkillManager>.instance.GetSkillGroupData(iSkillGroupIndex);
        if (null == skillGroupData)
        {
            return false;
        }
        else
        {
            if (1 == iAddType)
            {
                UnitSkillPerkData data = _unitSkillPerkDataList.Find(item => item.skillGroup.iIndex == iSkillGroupIndex);
                if (null != data)
                {
                    return false;
                }
            }
            else if (2 == iAddType)
            {
                UnitSkillPerkData data = _unitSkillPerkDataList.Find(item => item.skillGroup.iIndex == iSkillGroupIndex);
                if (null != data)
                {
                    if (true == __IsExistApplySkill_By_SkillGroupIndex(iSkillGroupIndex))
                    {
                        return false;
                    }
                    else
                    {
                        DeleteUnitSkillGroupPerk(iSkillGroupIndex);
                    }
                }
            }
        }

        // prevData is assigned only at i == 0, so all later skills become children of that first
        // root rather than a chain. Each child has parents = root, and the root's childList holds
        // them all.
        UnitSkillPerkData prevData = null;
        UnitSkillPerkData curData = null;

        // 스킬 그룹에 연결되어 있는 스킬을 체크
        for (int i = 0, iMax = skillGroupData.iSkillIndex.Length; i < iMax; ++i)
        {
            // The skill index array ends at the first non-positive value or at the first index
            // with no skill data. Later indices are ignored.
            if (0 >= skillGroupData.iSkillIndex[i])
            {
                break;
            }

            var skillData = util.Singleton<SkillManager>.instance.GetSkillData(skillGroupData.iSkillIndex[i]);
            if (null == skillData)
            {
                break;
            }

            curData = new UnitSkillPerkData();
            curData.iUnitIndex = iUnitIndex;

            curData.skillGroup = skillGroupData;
            curData.skillData = skillData;
            curData.fAge = 0;
            curData.bHasAgeIf = false;
            curData.bUpdateEnable = false;
            curData.bEnable = false;
            // Position of this skill inside its group: 0 for the root.
            curData.iSkillGroupIndex = i;
            // Starts the life countdown that __updateSkillLife runs on the root.
            curData.fCurLife = skillGroupData.fMonitoringTime;
            curData.type = type;
            curData.iTypeValue = iTypeValue;

            if (i == 0)
            {
                curData.parents = null;
                prevData = curData;
            }
            else
            {
                curData.parents = prevData;

                prevData.childList.Add(curData);
            }

            // These iWhenType values mark the entry as needing per-frame evaluation. The second
            // group below also sets bHasAgeIf. All other values leave both flags false.
            if (4 == curData.skillData.iWhenType ||
                8 == curData.skillData.iWhenType ||
                23 == curData.skillData.iWhenType ||
                24 == curData.skillData.iWhenType ||
                25 == curData.skillData.iWhenType ||
                27 == curData.skillData.iWhenType ||
                29 == curData.skillData.iWhenType ||
                31 == curData.skillData.iWhenType ||
                37 == curData.skillData.iWhenType
                )
            {
                curData.bUpdateEnable = true;
            }
            else if (26 == curData.skillData.iWhenType ||
                     28 == curData.skillData.iWhenType ||
                     30 == curData.skillData.iWhenType ||
                     32 == curData.skillData.iWhenType
                    )
            {
                curData.bUpdateEnable = true;
                curData.bHasAgeIf = true;
            }

            _unitSkillPerkDataList.Add(curData);
        }

        return true;
    }
    public void ResetUnitPerk()
    {
        _unitSkillPerkDataList.Clear();
    }
    /// <summary>
    /// Removes every registered entry of the group, both root and children, then removes its
    /// applied effects and rebuilds the owner's stats once. The index is stepped back after each
    /// RemoveAt so the element that shifted into place is still checked.
    /// </summary>
    public void DeleteUnitSkillGroupPerk(int iSkillGroupIndex)
    {
        for (int i = 0; i < _unitSkillPerkDataList.Count; ++i)
        {
            if (_unitSkillPerkDataList[i].skillGroup.iIndex == iSkillGroupIndex)
            {
                _unitSkillPerkDataList.RemoveAt(i);
                --i;
            }
        }

        __removeApplySkill_By_SkillGroupIndex(iSkillGroupIndex);

        _ownerTank.ReBuildCapa(false);
    }

    /// <summary>
    /// Creates an active-skill slot that is ready at once (cooldown 0). Its perk entries go into
    /// the slot's own skillList, not into _unitSkillPerkDataList. They are tagged ActiveSkill with
    /// the slot index as type value. The slot is appended even if the group has no valid skills.
    /// Missing group data adds nothing.
    /// </summary>
    public void AddSkill(int iUnitIndex, int iSkillGroupIndex, int iSlotIndex)
    {
        var skillGroupData = util.Singleton<SkillManager>.instance.GetSkillGroupData(iSkillGroupIndex);
        if (null == skillGroupData)
        {
            return;
        }

        TankSkill tankSkill = new TankSkill();
        tankSkill.iSlotIndex = iSlotIndex;
        tankSkill.fCurCoolTime = 0f;
        tankSkill.iUnitIndex = iUnitIndex;
        tankSkill.skillGroup = skillGroupData;

        _skillList.Add(tankSkill);

        UnitSkillPerkData prevData = null;
        UnitSkillPerkData curData = null;

        // 스킬 그룹에 연결되어 있는 스킬을 체크
        for (int i = 0, iMax = skillGroupData.iSkillIndex.Length; i < iMax; ++i)
        {
            if (0 >= skillGroupData.iSkillIndex[i])
            {
                break;
            }

            var skillData = util.Singleton<SkillManager>.instance.GetSkillData(skillGroupData.iSkillIndex[i]);
            if (null == skillData)
            {
                break;
            }

            curData = new UnitSkillPerkData();
            curData.iUnitIndex = iUnitIndex;

            curData.skillGroup = skillGroupData;
            curData.skillData = skillData;
            curData.fAge = 0;
            curData.bHasAgeIf = false;
            curData.bUpdateEnable = false;
            curData.bEnable = false;
            curData.iSkillGroupIndex = i;
            curData.fCurLife = skillGroupData.fMonitoringTime;

            curData.type = UnitSkillPerkData.eType.ActiveSkill;
            curData.iTypeValue = iSlotIndex;

            // Same root-plus-children layout as in AddUnitSkillGroupPerk.
            if (i == 0)
            {
                curData.parents = null;
                prevData = curData;
            }
            else
            {
                curData.parents = prevData;

                prevData.childList.Add(curData);
            }

            tankSkill.skillList.Add(curData);
        }
    }

    /// <summary>
    /// These properties return the live lists, so a caller's changes alter the applied state
    /// directly. Removal should go through RemoveSkillPerk to keep icons and effects in step.
    /// </summary>
    public List<SkillPerkEff> CurConstSkillPerkEff
    {
        get { return _curConstSkillPerkEff; }
    }

    public List<SkillPerkEff> CurTempSkillPerkEff
    {
        get { return _curTempSkillPerkEff; }
    }

    public List<SkillPerkEff> CurIfSkillPerkEff
    {
        get { return _curIfSkillPerkEff; }
    }

    public List<SkillPerkEff> CurOnceSkillPerkEff
    {
        get { return _curOnceSkillPerkEff; }
    }


    /// <summary>
    /// Removes the element at iRemoveIndex. A caller looping forward must step its index back
    /// afterwards.
    /// </summary>
    public void RemoveSkillPerk(List<SkillPerkEff> list, int iRemoveIndex)
    {
        __removeSkillPerk(list, iRemoveIndex);
    }
    /// <summary>
    /// Stops the effect only if its slot is still in use and the slot's GameObject is named
    /// strEffect5, so a slot now showing a different effect keeps playing. It then drops the buff
    /// icon, raises _bRemoved_What52 for perk index 52, and finally removes the element.
    /// </summary>
    protected void __removeSkillPerk(List<SkillPerkEff> list, int iRemoveIndex)
    {
        SkillPerkEff skillefect = list[iRemoveIndex];
        if (null != skillefect)
        {
            EffectManager em = util.SingletonMono<EffectManager>.instance;
            if (em.IsUsingEffectSlot(skillefect.iEffectSlot))
            {
                GameObject go = em.GetEffectGameObject(skillefect.iEffectSlot);
                if (null != go && go.name == skillefect.skillData.strEffect5)
                {
                    em.StopEffect(skillefect.iEffectSlot, true);
                    skillefect.iEffectSlot = -1;
                }
            }
        }

        if (null != _ownerTank._tankBuffGroup)
        {
            _ownerTank._tankBuffGroup.RemoveBuffIcon(skillefect, TankBuffGroup.eBuffType_NonSkillPerkEff.eNone);
        }

        if (skillefect.iSkillPerkIndex == 52)
        {
            _bRemoved_What52 = true;
        }

        list.RemoveAt(iRemoveIndex);
    }
    /// <summary>
    /// The buff icon is added only for effects that carry skillData. The effect is appended either
    /// way.
    /// </summary>
    protected void __addSkillPerk(List<SkillPerkEff> list, SkillPerkEff eff)
    {
        if (null != _ownerTank._tankBuffGroup && null != eff.skillData)
        {
            _ownerTank._tankBuffGroup.AddBuffIcon(eff, TankBuffGroup.eBuffType_NonSkillPerkEff.eNone);
        }

        list.Add(eff);
    }
    /// <summary>
    /// Empties the four lists directly, without __removeSkillPerk. Buff icons are not removed,
    /// running effects are not stopped, and _bRemoved_What52 is not set.
    /// </summary>
    public void ResetSkillPerkEff()
    {
        _curConstSkillPerkEff.Clear();
        _curTempSkillPerkEff.Clear();
        _curIfSkillPerkEff.Clear();
        _curOnceSkillPerkEff.Clear();
    }
    /// <summary>
    /// Re-applies each effect in the constant, temporary and conditional lists through
    /// ApplyWhat_SkillPerk with false. The once list is left out, as are null entries.
    /// </summary>
    public void RebuildSkillPerkEff()
    {
        SkillPerkEff skillefect = null;

        for (int i = 0; i < _curConstSkillPerkEff.Count; ++i)
        {
            skillefect = _curConstSkillPerkEff[i];
            if (null != skillefect)
            {
                ApplyWhat_SkillPerk(skillefect, false);
            }
        }

        for (int i = 0; i < _curTempSkillPerkEff.Count; ++i)
        {
            skillefect = _curTempSkillPerkEff[i];
            if (null != skillefect)
            {
                ApplyWhat_SkillPerk(skillefect, false);
            }
        }

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillefect = _curIfSkillPerkEff[i];
            if (null != skillefect)
            {
                ApplyWhat_SkillPerk(skillefect, false);
            }
        }
    }
    /// <summary>
    /// Matches on skillData.iId across the constant, temporary and conditional lists. Effects only
    /// in the once list are not found.
    /// </summary>
    public bool IsAppliedSkillPerk(int iSkillIndex)
    {
        SkillPerkEff skillefect = null;

        for (int i = 0; i < _curConstSkillPerkEff.Count; ++i)
        {
            skillefect = _curConstSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                return true;
            }
        }

        for (int i = 0; i < _curTempSkillPerkEff.Count; ++i)
        {
            skillefect = _curTempSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                return true;
            }
        }

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillefect = _curIfSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Removes every applied effect of that skill ID from the three lists, stepping back after each
    /// removal. The owner's stats are rebuilt once at the end, even if nothing matched.
    /// </summary>
    public void RemoveApplySkill(int iSkillIndex)
    {
        SkillPerkEff skillefect = null;

        for (int i = 0; i < _curConstSkillPerkEff.Count; ++i)
        {
            skillefect = _curConstSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                __removeSkillPerk(_curConstSkillPerkEff, i);
                --i;
            }
        }

        for (int i = 0; i < _curTempSkillPerkEff.Count; ++i)
        {
            skillefect = _curTempSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                __removeSkillPerk(_curTempSkillPerkEff, i);
                --i;
            }
        }

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillefect = _curIfSkillPerkEff[i];
            if (null != skillefect && skillefect.skillData.iId == iSkillIndex)
            {
                __removeSkillPerk(_curIfSkillPerkEff, i);
                --i;
            }
        }

        _ownerTank.ReBuildCapa(false);
    }
    /// <summary>
    /// Matches on the effect's iSkillGroupID, not on a skill ID. IsAbleAddUnitSkillGroupPerk and
    /// AddUnitSkillGroupPerk use it to refuse re-adding a group that is still in effect.
    /// </summary>
    protected bool __IsExistApplySkill_By_SkillGroupIndex(int iSkillGroupIndex)
    {
        SkillPerkEff skillefect = null;

        for (int i = 0; i < _curConstSkillPerkEff.Count; ++i)
        {
            skillefect = _curConstSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                return true;
            }
        }

        for (int i = 0; i < _curTempSkillPerkEff.Count; ++i)
        {
            skillefect = _curTempSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                return true;
            }
        }

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillefect = _curIfSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Removes all applied effects of a group from the constant, temporary and conditional lists.
    /// It does not rebuild the owner's stats; DeleteUnitSkillGroupPerk and __releaseSkillGroup do
    /// that afterwards.
    /// </summary>
    protected void __removeApplySkill_By_SkillGroupIndex(int iSkillGroupIndex)
    {
        EffectManager em = util.SingletonMono<EffectManager>.instance;
        SkillPerkEff skillefect = null;

        for (int i = 0; i < _curConstSkillPerkEff.Count; ++i)
        {
            skillefect = _curConstSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                if (em.IsUsingEffectSlot(skillefect.iEffectSlot))
                {
                    GameObject go = em.GetEffectGameObject(skillefect.iEffectSlot);
                    if (null != go && go.name == skillefect.skillData.strEffect5)
                    {
                        em.StopEffect(skillefect.iEffectSlot, true);
                        // The slot is cleared here, so the same test inside __removeSkillPerk does
                        // not stop it a second time.
                        skillefect.iEffectSlot = -1;
                    }
                }

                __removeSkillPerk(_curConstSkillPerkEff, i);
                --i;
            }
        }

        for (int i = 0; i < _curTempSkillPerkEff.Count; ++i)
        {
            skillefect = _curTempSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                if (em.IsUsingEffectSlot(skillefect.iEffectSlot))
                {
                    GameObject go = em.GetEffectGameObject(skillefect.iEffectSlot);
                    if (null != go && go.name == skillefect.skillData.strEffect5)
                    {
                        em.StopEffect(skillefect.iEffectSlot, true);
                        skillefect.iEffectSlot = -1;
                    }
                }

                __removeSkillPerk(_curTempSkillPerkEff, i);
                --i;
            }
        }

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillefect = _curIfSkillPerkEff[i];
            if (null != skillefect && skillefect.iSkillGroupID == iSkillGroupIndex)
            {
                if (em.IsUsingEffectSlot(skillefect.iEffectSlot))
                {
                    GameObject go = em.GetEffectGameObject(skillefect.iEffectSlot);
                    if (null != go && go.name == skillefect.skillData.strEffect5)
                    {
                        em.StopEffect(skillefect.iEffectSlot, true);
                        skillefect.iEffectSlot = -1;
                    }
                }

                __removeSkillPerk(_curIfSkillPerkEff, i);
                --i;
            }
        }
    }

    /// <summary>
    /// The no-search flag is cleared on eff.ownerTank, which can be a different tank from this
    /// SkillPerk's owner. iWhenType 33 removes only the applied effects and keeps the group
    /// registered. Any other value deletes the whole group through DeleteUnitSkillGroupPerk.
    /// </summary>
    protected void __releaseSkillGroup(SkillPerkEff eff)
    {
        int iSkillGroupId = eff.iSkillGroupID;

        eff.ownerTank._bIsNosearchToEnemy = false;

        if (33 == eff.skillData.iWhenType)  // 조건부 ApplyWhat
        {
            __removeApplySkill_By_SkillGroupIndex(iSkillGroupId);
            _ownerTank.ReBuildCapa(false);
        }
        else
        {
            DeleteUnitSkillGroupPerk(iSkillGroupId);
        }
    }

    public bool IsSleep()
    {
        // True as soon as any bit of the sleep mask is set.
        return (0 < _uActionValue_Sleep) ? (true) : (false);
    }
    /// <summary>
    /// True only when every bit of type is set in one of the two masks. Example: a type of 0b0110
    /// is blocked by a mask of 0b0111 but not by one of 0b0100.
    /// </summary>
    public bool IsNotUse(eActionValueType type)
    {
        if (((_uActionValue & (uint)type) == (uint)type) ||
            ((_uActionValue_Sleep & (uint)type) == (uint)type))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks only the conditional list, as IsTitai does.
    /// </summary>
    public bool IsMarking()
    {
        return IsApply_What(_curIfSkillPerkEff, eSkillPerk_What.Marking);
    }

    public bool IsTitai()
    {
        return IsApply_What(_curIfSkillPerkEff, eSkillPerk_What.Titai);
    }

    /// <summary>
    /// Must be called before UpdateSkillPerk, the removal methods and the event handlers, because
    /// they dereference _ownerTank.
    /// </summary>
    public void InitSkillPerk(Tank ownerTank, FieldObject ownerFieldObject)
    {
        _ownerTank = ownerTank;
        _ownerFieldObject = ownerFieldObject;
    }
    /// <summary>
    /// The counter is incremented before it is returned. After int.MaxValue it wraps to 1 and then
    /// becomes 2, so the first value issued and each value after a wrap is 2.
    /// </summary>
    public int GetNewSkillSerial()
    {
        if (int.MaxValue == _iCurSkillSerial)
        {
            _iCurSkillSerial = 1;
        }

        ++_iCurSkillSerial;
        return _iCurSkillSerial;
    }

    /// <summary>
    /// Returns a fresh object that is not yet in any list. Callers add it through __addSkillPerk.
    /// </summary>
    public SkillPerkEff GetNewSkillPerkEff()
    {
        SkillPerkEff skillPerkEff = new SkillPerkEff();

        return skillPerkEff;
    }

    /// <summary>
    /// Counts down only root entries that are currently enabled and whose group's fMonitoringTime
    /// is non-negative; a negative time means no expiry. At zero the root and its children are
    /// disabled, and fCurLife is not refilled here. Example: fMonitoringTime 5 at 0.016 s per frame
    /// expires after about 313 frames.
    /// </summary>
    protected void __updateSkillLife(float fDeltaTime)
    {
        UnitSkillPerkData data = null;
        for (int i = 0; i < _unitSkillPerkDataList.Count; ++i)
        {
            data = _unitSkillPerkDataList[i];

            if (null != data.parents)
            {
                continue;
            }
            if (0 > data.skillGroup.fMonitoringTime)
            {
                continue;
            }
            if (false == data.bIsWhenEnable)
            {
                continue;
            }

            data.fCurLife -= fDeltaTime;
            if (0 >= data.fCurLife)
            {
                data.bIsWhenEnable = false;

                for (int k = 0; k < data.childList.Count; ++k)
                {
                    data.childList[k].bIsWhenEnable = false;
                }
            }
        }
    }
    /// <summary>
    /// Order matters: cooldowns, then group expiry, then When triggers, then effect updates, so
    /// triggers never see a group that expired this frame.
    /// </summary>
    public virtual void UpdateSkillPerk(float fDeltaTime)
    {
        for (int i = 0; i < _skillList.Count; ++i)
        {
            // The ready sound (clip 76160) plays only when a tick carries the cooldown below zero,
            // and the value is then clamped to 0. A tick that lands exactly on 0 clears the
            // cooldown without the sound.
            if (0 < _skillList[i].fCurCoolTime)
            {
                _skillList[i].fCurCoolTime -= fDeltaTime;
                if (0 > _skillList[i].fCurCoolTime)
                {
                    _skillList[i].fCurCoolTime = 0f;

                    util.SingletonMono<SoundManager>.instance.Play(76160, null, false);
                }
            }
        }

        __updateSkillLife(fDeltaTime);
        __updateSkillPerk_When(fDeltaTime);
        __updateSkillPerkEff(fDeltaTime);

        // 사운드재생을 위한 스킬펄크리스트([eRecv_SkillData.eCondition.None] 펄크에 해당)
        SkillPerkEffectSound skillPerkSoundEffect = null;
        // Null entries are dropped and the index is stepped back so the next entry is not skipped.
        for (int i = 0; i < _skillPerkEffectSoundList.Count; ++i)
        {
            skillPerkSoundEffect = _skillPerkEffectSoundList[i];
            if (null == skillPerkSoundEffect)
            {
                _skillPerkEffectSoundList.RemoveAt(i);
                --i;
                continue;
            }

            // 사운드재생을 위한 스킬펄크리스트([eRecv_SkillData.eCondition.None] 펄크에 해당)
            skillPerkSoundEffect.fCurTime -= fDeltaTime;
            if (0f >= skillPerkSoundEffect.fCurTime)
            {
                if (_skillPerkEffectSoundList.Count < i + 1)
                {
                    Debug.LogError("skillPerkEffectSound Error!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }

                // Removal happens before the play, and --i below keeps the loop on the entry that
                // shifted into this index.
                _skillPerkEffectSoundList.Remove(skillPerkSoundEffect);
                
                float fEffectScale;
                if (_ownerTank.IsPlayerTank())
                {
                    // Player tanks scale the effect by the mean size of their three parts.
                    // Example: sizes 1.0, 1.2 and 0.8 give 1.0. Enemies take fEffectSize from
                    // their EnemyData row.
                    fEffectScale = (_ownerTank._stLegData.fSize + _ownerTank._stTopData.fSize + _ownerTank._stWeaponData.fSize) / 3f;
                }
                else    // [enemy]
                {
                    EnemyData.Param param = EnemyManager.Get(_ownerTank._iEnemyDataId);
                    fEffectScale = param.fEffectSize;
                }

                __playPerkEffectSound(_ownerTank, skillPerkSoundEffect.effectData.effNode5, skillPerkSoundEffect.effectData.strEffect5, skillPerkSoundEffect.effectData.iSe5, fEffectScale, skillPerkSoundEffect.eff);
                --i;
            }
        }

        // Cleared last, after all When and What handlers of this frame have read it.
        _attackMeTankList.Clear();
    }

    public void OnStart_For_BuffTime(bool bExcept_BattleStart = false)
    {
    }

    /// <summary>
    /// These handlers forward game events to the matching When (trigger) or What (effect) handler,
    /// unchanged.
    /// </summary>
    public void OnGetUnit()
    {
        __onGetUnit_When();
    }

    public void OnRideTank()
    {
        __onRideTank_When();
    }

    public void OnBattleStart()
    {
        __onBattleStart_When();
    }

    public void OnBattleEnd()
    {
        __onBattleEnd_When();
    }

    public void OnBattling()
    {
        __onBattling_When();
    }

    public void OnAttack()
    {
        __onAttack_When();
    }

    public void OnAttackDamaged(int iDamage)
    {
        __onAttackDamaged_What(iDamage);
    }

    /// <summary>
    /// After the owner's own after-attack effects run, every tank's SkillPerk that is not null is
    /// told that this owner attacked.
    /// </summary>
    public void OnAttack_After()
    {
        __onAttack_After_What();

        SkillPerk attackList = null;
        List<BattleTankManager.BattleTankInfo> tankList = util.SingletonMono<BattleTankManager>.instance.GetTankList();
        for (int i = 0, iMax = tankList.Count; i < iMax; ++i)
        {
            attackList = tankList[i].tank.GetSkillPerk();
            if (null == attackList)
            {
                continue;
            }

            attackList.OnAttack_SkillOwner(_ownerTank);
        }
    }

    public int OnAttack_GetRealTimeAccuracyAddPercentage(Tank targetTank)
    {
        return __onAttack_GetRealTimeAccuracyAddPercentage(targetTank);
    }

    public int OnAttack_GetRealTimeCriticalPercentAddPercentage(Tank targetTank)
    {
        return __onAttack_GetRealTimeCriticalPercentAddPercentage(targetTank);
    }

    public void OnAttackDamage(ref int iOutAddDamage, ref float fOutAddDamageRate, int iAttackDamage, Tank targetTank)
    {
        __onAttackDamage_What(ref iOutAddDamage, ref fOutAddDamageRate, iAttackDamage, targetTank);
    }

    public void OnDamaged_AttackerAccuracyCalc()
    {
        __onDamaged_AttackerAccuracyCalc_What();
    }

    public bool OnAvoid_For_NormalAttack_What(Tank tankAttacker)
    {
        return __onAvoid_For_NormalAttack_What(tankAttacker);
    }
    public bool OnAvoid_For_OtherAttack_What(Tank.DamageType eDamageType)
    {
        return __onAvoid_For_OtherAttack_What(eDamageType);
    }

    public void OnDamaged_When(int iOriginDamage, int iRounds)
    {
        __onDamaged_When(iOriginDamage, iRounds);
    }

    public void OnDamaged(ref bool bNoDamage, ref int iAddDamage, ref float fAddDamageRate, int iOriginDamage, int iRounds, Tank tankAttacker, Tank.DamageType eDamageType)
    {
        __onDamaged_What(ref bNoDamage, ref iAddDamage, ref fAddDamageRate, iOriginDamage, iRounds, tankAttacker, eDamageType);
    }
    public void OnDamaged_Last(ref int iAddDamage, ref float fAddDamageRate, int iOriginDamage)
    {
        __onDamaged_Last_What(ref iAddDamage, ref fAddDamageRate, iOriginDamage);
    }
    public void OnSetDamage_Last(int iDamage, Tank tankAttacker, Tank.DamageType eDamageType)
    {
        __onSetDamage_Last_What(iDamage, tankAttacker, eDamageType);
    }

    public void OnHitStopCalc(ref int iAddPercentage)
    {
        __onHitStopCalc_What(ref iAddPercentage);
    }
    public void OnHitStopCalc_Attacker(ref int iAddTimePercentage)
    {
        __onHitStopCalc_Attacker_What(ref iAddTimePercentage);
    }
    public void OnHitStop()
    {
        __onHitStop_When();
    }
    public void OnBrokenCalc_Attacker(ref int iLeg, ref int iTop, ref int iWeapon)
    {
        __onBrokenCalc_Attacker_What(ref iLeg, ref iTop, ref iWeapon);
    }
    public void OnBroken()
    {
        __onBroken_When();
    }

    /// <summary>
    /// Triggers are evaluated before effects for the same destruction event.
    /// </summary>
    public void OnTankDestroyed(Tank attackerTank, Tank destroyedTank)
    {
        __onTankDestroyed_When(attackerTank, destroyedTank);
        __onTankDestroyed_What(attackerTank, destroyedTank);
    }

    public void OnHP()
    {
        __onHP_When();
    }

    public void OnMoving()
    {
        __onMoving_When();
    }

    public void OnSearchArea()
    {
        __onSearchArea_When();
    }

    public void OnReinforcement()
    {
        __onReinforcement_When();
    }

    /// <summary>
    /// Only player tanks react. Conditional effects with perk index 32 to 35 can set the
    /// attack-range flag (iValue1 9 or 10) or the search-range flag (iValue1 20). The flags are
    /// only ever set to true, so values the caller passes in otherwise stay as they were. Any
    /// match, including perk 635, triggers one stat rebuild.
    /// </summary>
    public void OnOrderChange(ref bool bIsSearchRange, ref bool bIsAttackRange)
    {
        if (false == _ownerTank.IsPlayerTank())
        {
            return;
        }

        bool bIsChanged = false;
        SkillPerkEff skillPerkEff = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            skillPerkEff = _curIfSkillPerkEff[i];
            if (32 == skillPerkEff.iSkillPerkIndex ||
                33 == skillPerkEff.iSkillPerkIndex ||
                34 == skillPerkEff.iSkillPerkIndex ||
                35 == skillPerkEff.iSkillPerkIndex)
            {
                if (9 == skillPerkEff.iValue1 ||
                    10 == skillPerkEff.iValue1)
                {
                    bIsAttackRange = true;
                }
                if (20 == skillPerkEff.iValue1)
                {
                    bIsSearchRange = true;
                }

                bIsChanged = true;
            }
            else if (635 == skillPerkEff.iSkillPerkIndex)
            {
                bIsChanged = true;
            }
        }

        if (true == bIsChanged)
        {
            _ownerTank.ReBuildCapa(false);
        }
    }

    /// <summary>
    /// The ban result comes from the owner's own skill trigger, computed before any other tank is
    /// notified. Every tank's SkillPerk that is not null is then told this owner used an active
    /// skill.
    /// </summary>
    public bool OnSkill(int iSkillGroupIndex, int iSlotIndex)
    {
        bool bIsTankSkillBan = __onSkill_When(iSkillGroupIndex, iSlotIndex);

        SkillPerk skillList = null;
        List<BattleTankManager.BattleTankInfo> tankList = util.SingletonMono<BattleTankManager>.instance.GetTankList();
        for (int i = 0, iMax = tankList.Count; i < iMax; ++i)
        {
            skillList = tankList[i].tank.GetSkillPerk();
            if (null == skillList)
            {
                continue;
            }

            skillList.OnActiveSkill_SkillOwner(_ownerTank);
        }

        return bIsTankSkillBan;
    }

    public bool OnUsingIteme(int iSkillGroupIndex, int iSlotIndex)
    {
        return __onUsingItem_When(iSkillGroupIndex, iSlotIndex);
    }

    /// <summary>
    /// Returns the result of __onUsing_From_BossSkill_When for the given boss perk entry.
    /// </summary>
    public bool OnUsing_From_BossSkill(UnitSkillPerkData bossPerk)
    {
        return __onUsing_From_BossSkill_When(bossPerk); ;
    }
}
