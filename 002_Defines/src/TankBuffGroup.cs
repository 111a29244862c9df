/*
 * Keeps the small row of buff, debuff and broken-part icons shown for one tank in battle.
 * AddBuffIcon and RemoveBuffIcon pick a player or non-player path: the player tank gets a buff row
 * and a debuff row of three icons each, and any other tank gets a single row of six. Every perk
 * added stays in _skillPerkList in add order. When a row is full, the oldest icon's slot is
 * recycled for the newest, and removing a visible icon brings back the latest perk that was pushed
 * out. Icons are created and destroyed through the battle's HP canvas manager, while slot objects
 * are kept and reused; LateUpdate slides each visible icon toward its target index and makes it
 * blink during its last two seconds.
 */
using Defines;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// InitTankBuffGroup must run before any add, remove or frame update does work; LateUpdate returns
/// early until it has set _tank.
/// </summary>
public class TankBuffGroup : MonoBehaviour
{
    /// <summary>
    /// Owning tank; every public call asks it whether the player or the non-player path runs.
    /// </summary>
    protected Tank _tank;
    protected RectTransform _rt;
    /// <summary>
    /// InitTankBuffGroup overwrites this with 3 per row for the player tank and 6 for other tanks.
    /// </summary>
    protected int _iBuffIconSlotMax = 6; // 화면에 표시되는 버프수
    /// <summary>
    /// Number of leading entries of _buffIconSlot that hold a live icon; entries past it are
    /// cleared slots kept for reuse. Kept at or below _iBuffIconSlotMax.
    /// </summary>
    protected int _iCurUsingBuffIconSlotCount;
    /// <summary>
    /// Slots for the single non-player row, or the player's buff row. Index 0 holds the oldest
    /// visible perk.
    /// </summary>
    protected List<TankBuffIconSlot> _buffIconSlot;
    /// <summary>
    /// Counterpart of the count above for the player's debuff row, broken parts included.
    /// </summary>
    protected int _iCurUsingBuffIconSlotCount2;
    /// <summary>
    /// Debuff row slots; created only for the player tank, so it stays null for other tanks.
    /// </summary>
    protected List<TankBuffIconSlot> _buffIconSlot2;
    /// <summary>
    /// Spacing between icon positions, and also the icon's width and height, since add sets
    /// sizeDelta to this value on both axes.
    /// </summary>
    protected float _fIconInterval = 1f;
    /// <summary>
    /// X of index 0. The player row grows leftward from it (x = origin - interval * index), and the
    /// non-player row grows rightward (x = origin + interval * index).
    /// </summary>
    protected float _fIconFirstPos;
    /// <summary>
    /// Every perk added and not yet removed, in add order, including perks pushed out of a full
    /// row; the duplicate check in AddBuffIcon and the non-player refill on removal both read it.
    /// </summary>
    protected List<SkillPerk.SkillPerkEff> _skillPerkList;

    /// <summary>
    /// Player-only per-row perk lists in add order; player removal uses them to choose which hidden
    /// perk comes back. Null for other tanks.
    /// </summary>
    protected List<SkillPerk.SkillPerkEff> _skillPerkList_Buff_Player;
    protected List<SkillPerk.SkillPerkEff> _skillPerkList_Debuff_Player;

    /// <summary>
    /// Broken-part debuffs have no skill data. Their value is stored in iValue1 of a reused effect
    /// and also indexes _nonSkillPerkEffTemp, so Count must stay the last entry.
    /// </summary>
    public enum eBuffType_NonSkillPerkEff
    {
        eNone = -1,
        eBroken_Leg = 0, // 다리 파괴
        eBroken_Top = 1, // 탑 파괴
        eBroken_Weapon = 2, // 웨폰 파괴

        Count = 3
    }

    /// <summary>
    /// One reused effect per broken-part type, created on its first add, so a later remove or
    /// KeepBrokenIcon by type finds the same instance the slot holds.
    /// </summary>
    protected SkillPerk.SkillPerkEff[] _nonSkillPerkEffTemp;

    /// <summary>
    /// Returns the combined list of all current perks, not only the player's.
    /// </summary>
    public List<SkillPerk.SkillPerkEff> GetBufffSkillPerkList_Player()
    {
        return _skillPerkList;
    }

    /// <summary>
    /// True while either row shows at least one icon.
    /// </summary>
    public bool HasBuffDebuffIcon()
    {
        return (_iCurUsingBuffIconSlotCount > 0 || _iCurUsingBuffIconSlotCount2 > 0) ? true : false;
    }

    /// <summary>
    /// Entries with null skill data are broken-part debuffs. This reads the player debuff list,
    /// which InitTankBuffGroup creates only for a player tank.
    /// </summary>
    public int GetBrokenDebuffCount()
    {
        return _skillPerkList_Debuff_Player.Count(p => p.skillData == null);
    }
    /// <summary>
    /// Takes the iIndex-th broken entry in debuff add order and returns its stored type; an index
    /// at or past the count gives eNone.
    /// </summary>
    public eBuffType_NonSkillPerkEff GetBrokenDebuff(int iIndex)
    {
        List<SkillPerk.SkillPerkEff> brokenList = _skillPerkList_Debuff_Player.Where(p => p.skillData == null).ToList();
        if(brokenList.Count <= iIndex)
        {
            return eBuffType_NonSkillPerkEff.eNone;
        }

        return (eBuffType_NonSkillPerkEff)(brokenList[iIndex].iValue1);
    }

    private void Awake()
    {
    }

    /// <summary>
    /// Sets the layout for the kind of tank and links the tank back to this group. The player gets
    /// three icons per row, interval 20 from x 0, plus a second row for debuffs. Other tanks get
    /// six icons in one row, with interval and origin taken from the HP canvas manager.
    /// </summary>
    public void InitTankBuffGroup(Tank tank)
    {
        _tank = tank;
        _tank._tankBuffGroup = this;

        if (_tank.IsPlayerTank() == true)
        {
            _iBuffIconSlotMax = 3;

            _buffIconSlot2 = new List<TankBuffIconSlot>();

            _fIconInterval = 20f;
            _fIconFirstPos = 0f;

            _skillPerkList_Buff_Player = new List<SkillPerk.SkillPerkEff>();
            _skillPerkList_Debuff_Player = new List<SkillPerk.SkillPerkEff>();
        }
        else
        {
            _iBuffIconSlotMax = 6;

            _fIconInterval = SBattle._this._uiCanvasHPMgr.GetBuffIconInterval();
            _fIconFirstPos = SBattle._this._uiCanvasHPMgr.GetBuffIconFirstXPos();

            _skillPerkList_Buff_Player = null;
            _skillPerkList_Debuff_Player = null;
        }

        #region 기존 시스템 정리될 때까지 지워선 안됨
        _buffIconSlot = new List<TankBuffIconSlot>();
        _skillPerkList = new List<SkillPerk.SkillPerkEff>();
        _nonSkillPerkEffTemp = new SkillPerk.SkillPerkEff[(int)eBuffType_NonSkillPerkEff.Count];

        #endregion
    }

    /// <summary>
    /// False only when both categories are among NONE, DAMAGE and DEBUFF and at least one of them
    /// is DAMAGE or DEBUFF. Examples: DEBUFF with NONE gives false; DEBUFF with ETC gives true;
    /// NONE with NONE gives true.
    /// </summary>
    public bool IsBuffIcon(E_SKILL_CATEGORY type1, E_SKILL_CATEGORY type2)
    {
        if (type1 == E_SKILL_CATEGORY.DAMAGE || type1 == E_SKILL_CATEGORY.DEBUFF)
        {
            if (type2 == E_SKILL_CATEGORY.NONE || type2 == E_SKILL_CATEGORY.DAMAGE || type2 == E_SKILL_CATEGORY.DEBUFF)
            {
                return false;
            }
        }
        else
        {
            if (type2 == E_SKILL_CATEGORY.DAMAGE || type2 == E_SKILL_CATEGORY.DEBUFF)
            {
                if (type1 == E_SKILL_CATEGORY.NONE || type1 == E_SKILL_CATEGORY.DAMAGE || type1 == E_SKILL_CATEGORY.DEBUFF)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Appends the perk at the next free index. On a full row it recycles the oldest slot instead,
    /// leaving the oldest perk listed but hidden.
    /// </summary>
    protected void __addBuffIcon_NonPlayer(SkillPerk.SkillPerkEff newPerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        #region icon 파일 정리될 때까지 지워선 안됨
        // Perks whose skill data has no icon are never shown or tracked.
        if (newPerkEff != null && newPerkEff.skillData.eIcon == E_SKILL_ICON.NONE)
        {
            return;
        }

        // A null perk with a type stands for a broken part and is swapped for that type's reused
        // effect.
        if (newPerkEff == null && type != eBuffType_NonSkillPerkEff.eNone)
        {
            if (_nonSkillPerkEffTemp[(int)type] == null)
            {
                newPerkEff = new SkillPerk.SkillPerkEff();
                _nonSkillPerkEffTemp[(int)type] = newPerkEff;
            }
            else
            {
                newPerkEff = _nonSkillPerkEffTemp[(int)type];
            }
            newPerkEff.iValue1 = (int)type;
            // The icon value is the type plus 6. Example: eBroken_Top (1) stores iValue1 1 and
            // icon value 7.
            newPerkEff.iValue2 = 6 + (int)type;
        }

        int iBuffIndex;
        // Broken entries take their icon from iValue2; other entries take it from the skill data.
        E_SKILL_ICON eIcon = (type == eBuffType_NonSkillPerkEff.eNone) ? newPerkEff.skillData.eIcon : (E_SKILL_ICON)newPerkEff.iValue2;
        
        Transform parent = transform;
        TankBuffIconSlot buffSlot = null;
        GameObject newBuffIcon = null;

        // Full row: every slot steps one index toward 0 and the oldest slot is reused at the end.
        // Example with six icons at indices 0 to 5: slots 1 to 5 target 0 to 4, and slot 0 is
        // reused at index 5.
        if (_iCurUsingBuffIconSlotCount >= _iBuffIconSlotMax)
        {
            int iBuffSlotCount = _buffIconSlot.Count;

            if (iBuffSlotCount != _iBuffIconSlotMax)
            {
                Debug.LogError("iBuffSlotCount != _iBuffIconSlotMax");
            }

            for (int i = 1; i < iBuffSlotCount; i++)
            {
                buffSlot = _buffIconSlot[i];
                --buffSlot._iNextIndex;
            }

            buffSlot = _buffIconSlot[0];
            // The loop above has already retargeted the other slots; __update animates them there,
            // while this slot's index is overwritten below.
            buffSlot._iNextIndex = iBuffSlotCount - 1;

            _buffIconSlot.RemoveAt(0);
            _buffIconSlot.Add(buffSlot);

            // On a full row this is max - 1. The reused slot is placed there at once, because both
            // of its indices are set to it below.
            iBuffIndex = _iCurUsingBuffIconSlotCount - 1;
            newBuffIcon = buffSlot._rtBuffIcon.gameObject;
            buffSlot._sprBuffIcon.sprite = SBattle._this._uiCanvasHPMgr.getBuffIconSprite(eIcon);
        }
        else
        {
            // The HP canvas manager creates the icon object, and removal hands it back to the same
            // manager; its button stays off for tanks other than the player's.
            newBuffIcon = SBattle._this._uiCanvasHPMgr.CreateBuffIcon(eIcon);
            newBuffIcon.transform.SetParent(parent, false);

            iBuffIndex = _iCurUsingBuffIconSlotCount;

            Button button = newBuffIcon.GetComponent<Button>();
            button.enabled = false;

            // Reuses a slot that an earlier remove left at the end of the list, or appends a new
            // one.
            if (iBuffIndex >= _buffIconSlot.Count)
            {
                TankBuffIconSlot newBuffSlot = new TankBuffIconSlot();
                _buffIconSlot.Add(newBuffSlot);
            }

            buffSlot = _buffIconSlot[iBuffIndex];
            buffSlot._rtBuffIcon = newBuffIcon.GetComponent<RectTransform>();
            buffSlot._sprBuffIcon = newBuffIcon.GetComponent<Image>();
            buffSlot._rtBuffIcon.sizeDelta = Vector2.one * _fIconInterval;

            ++_iCurUsingBuffIconSlotCount;
            _iCurUsingBuffIconSlotCount = Mathf.Min(_iCurUsingBuffIconSlotCount, _iBuffIconSlotMax);
        }

        #endregion
       
        newBuffIcon.name = newPerkEff.skillData != null ? ("TankBuffIcon_" + newPerkEff.skillData.iId + "_" + newPerkEff.iSkillPerkIndex) : "TankBuffIcon_Broken";

        // Equal current and target indices mean __update holds the icon still; a mark of -1 makes
        // any later blink start by fading out.
        buffSlot._curPerkEff = newPerkEff;
        buffSlot._iCurIndex = iBuffIndex;
        buffSlot._iNextIndex = iBuffIndex;
        buffSlot._iCurMark = -1;

        // Opaque white clears any alpha left over from a blink.
        if (buffSlot._sprBuffIcon != null)
        {
            buffSlot._sprBuffIcon.color = Color.white;
        }

        Vector3 pos = Vector3.zero;
        pos.x = _fIconFirstPos + (_fIconInterval) * iBuffIndex;

        buffSlot._rtBuffIcon.localPosition = pos;

        // Added even when the row was full, so the perk pushed out stays listed and can come back
        // when a visible one is removed.
        _skillPerkList.Add(newPerkEff);
    }

    /// <summary>
    /// Player path: chooses the buff or debuff row, then adds to it the same way as the non-player
    /// path, but new icons enter at the leftmost index and older ones move right.
    /// </summary>
    protected void __addBuffIcon_Player(SkillPerk.SkillPerkEff newPerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        if (newPerkEff != null && newPerkEff.skillData.eIcon == E_SKILL_ICON.NONE)
        {
            return;
        }

        // A null perk means a broken part, which always goes to the debuff row. The row is chosen
        // before the null is swapped for the reused broken effect.
        bool bIsBuff = true;
        if (newPerkEff != null)
        {
            bIsBuff = IsBuffIcon(newPerkEff.skillData.eCategory1, newPerkEff.skillData.eCategory2);
        }
        else
        {
            bIsBuff = false;
        }

        List<TankBuffIconSlot> curBuffSlot = bIsBuff ? _buffIconSlot : _buffIconSlot2;
        // Works on a local copy of the row counter, which is written back to the matching field at
        // the end.
        int iCurUsingBuffIconSlotCount = bIsBuff ? _iCurUsingBuffIconSlotCount : _iCurUsingBuffIconSlotCount2;
        List<SkillPerk.SkillPerkEff> curPerkList = bIsBuff ? _skillPerkList_Buff_Player : _skillPerkList_Debuff_Player;

        #region icon 파일 정리될 때까지 지워선 안됨
        if (newPerkEff == null && type != eBuffType_NonSkillPerkEff.eNone)
        {
            if (_nonSkillPerkEffTemp[(int)type] == null)
            {
                newPerkEff = new SkillPerk.SkillPerkEff();
                _nonSkillPerkEffTemp[(int)type] = newPerkEff;
            }
            else
            {
                newPerkEff = _nonSkillPerkEffTemp[(int)type];
            }
            newPerkEff.iValue1 = (int)type;
            newPerkEff.iValue2 = 6 + (int)type;
        }

        int iBuffIndex;
        E_SKILL_ICON eIcon = (type == eBuffType_NonSkillPerkEff.eNone) ? newPerkEff.skillData.eIcon : (E_SKILL_ICON)newPerkEff.iValue2;

        TankBuffIconSlot buffSlot = null;
        GameObject newBuffIcon = null;

        // Full row example with max 3, slots at indices 0, 1 and 2: slots 1 and 2 step to 0 and 1,
        // and slot 0, the oldest at the origin, is reused at index 2 on the far left.
        if (iCurUsingBuffIconSlotCount >= _iBuffIconSlotMax)
        {
            int iBuffSlotCount = curBuffSlot.Count;

            if (iBuffSlotCount != _iBuffIconSlotMax)
            {
                Debug.LogError("iBuffSlotCount != _iBuffIconSlotMax");
            }

            for (int i = 1; i < iBuffSlotCount; i++)
            {
                buffSlot = curBuffSlot[i];
                --buffSlot._iNextIndex;
            }

            buffSlot = curBuffSlot[0];
            buffSlot._iNextIndex = iBuffSlotCount - 1;

            curBuffSlot.RemoveAt(0);
            curBuffSlot.Add(buffSlot);

            iBuffIndex = iCurUsingBuffIconSlotCount - 1;
            newBuffIcon = buffSlot._rtBuffIcon.gameObject;
            buffSlot._sprBuffIcon.sprite = SBattle._this._uiCanvasHPMgr.getBuffIconSprite(eIcon);

            // Set at once, so the reused icon jumps to the leftmost spot instead of sliding there.
            buffSlot._iCurIndex = iBuffIndex;
            buffSlot._iNextIndex = iBuffIndex;
        }
        else
        {
            newBuffIcon = SBattle._this._uiCanvasHPMgr.CreateBuffIcon(eIcon);
            newBuffIcon.transform.SetParent(transform, false);

            iBuffIndex = iCurUsingBuffIconSlotCount;

            Button button = newBuffIcon.GetComponent<Button>();
            // Player icons are clickable; listeners added from script are cleared first, so a
            // click calls OnClickPlayerBuff once.
            button.enabled = true;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => OnClickPlayerBuff());

            // Each older icon steps one index lower, which is one interval to the right, making
            // room at index max - 1. Example: two icons at indices 1 and 2 move to 0 and 1, and
            // the third enters at 2.
            if (iBuffIndex > 0)
            {
                for (int i = 0; i < iBuffIndex; i++)
                {
                    buffSlot = curBuffSlot[i];
                    --buffSlot._iNextIndex;
                }
            }

            if (iBuffIndex >= curBuffSlot.Count)
            {
                TankBuffIconSlot newBuffSlot = new TankBuffIconSlot();
                curBuffSlot.Add(newBuffSlot);
            }

            buffSlot = curBuffSlot[iBuffIndex];
            buffSlot._rtBuffIcon = newBuffIcon.GetComponent<RectTransform>();
            buffSlot._rtBuffIcon.sizeDelta = Vector2.one * _fIconInterval;
            buffSlot._sprBuffIcon = newBuffIcon.GetComponent<Image>();
            // A new player icon always enters at the leftmost index, max - 1.
            buffSlot._iCurIndex = _iBuffIconSlotMax - 1;
            buffSlot._iNextIndex = _iBuffIconSlotMax - 1;

            iCurUsingBuffIconSlotCount++;
            iCurUsingBuffIconSlotCount = Mathf.Min(iCurUsingBuffIconSlotCount, _iBuffIconSlotMax);
        }

        #endregion
       
        newBuffIcon.name = newPerkEff.skillData != null ? ("TankBuffIcon_" + newPerkEff.skillData.iId + "_" + newPerkEff.iSkillPerkIndex) : "TankBuffIcon_Broken";

        buffSlot._curPerkEff = newPerkEff;
        buffSlot._iCurMark = -1;

        if (buffSlot._sprBuffIcon != null)
        {
            buffSlot._sprBuffIcon.color = Color.white;
        }
        
        Vector3 pos = Vector3.zero;
        // Player x counts leftward from the origin; the debuff row sits one interval below the
        // buff row.
        pos.x = _fIconFirstPos - (_fIconInterval) * buffSlot._iCurIndex;
        pos.y = bIsBuff ? 0f : -(_fIconInterval);

        buffSlot._rtBuffIcon.localPosition  = pos;

        // Tracked both in its row's list and in the combined list; removal takes it out of both.
        curPerkList.Add(newPerkEff);
        _skillPerkList.Add(newPerkEff);

        if (bIsBuff)
        {
            _iCurUsingBuffIconSlotCount = iCurUsingBuffIconSlotCount;
        }
        else
        {
            _iCurUsingBuffIconSlotCount2 = iCurUsingBuffIconSlotCount;
        }
    }

    /// <summary>
    /// Restores full opacity on the player debuff icon of one broken part, ending any blink on it.
    /// Does nothing for other tanks, whose debuff row list is null.
    /// </summary>
    public void KeepBrokenIcon(eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        if (type != eBuffType_NonSkillPerkEff.eNone && _buffIconSlot2 != null)
        {
            SkillPerk.SkillPerkEff perkEff = _nonSkillPerkEffTemp[(int)type];

            for (int i = 0; i < _buffIconSlot2.Count; i++)
            {
                // Cleared slots hold a null perk and a null image, so a type never added can match
                // them, but the image check skips them.
                if (_buffIconSlot2[i]._curPerkEff == perkEff && _buffIconSlot2[i]._sprBuffIcon != null)
                {
                    _buffIconSlot2[i]._sprBuffIcon.color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Entry point for adding. It drops perks with no meaningful category and perks already listed,
    /// then dispatches by tank kind.
    /// </summary>
    public void AddBuffIcon(SkillPerk.SkillPerkEff newPerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        // Together with the next check, this skips the category pairs NONE/NONE, NONE/ETC and
        // ETC/NONE; ETC/ETC passes.
        if (newPerkEff != null &&
            (newPerkEff.skillData.eCategory1 == E_SKILL_CATEGORY.NONE && (newPerkEff.skillData.eCategory2 == E_SKILL_CATEGORY.NONE || newPerkEff.skillData.eCategory2 == E_SKILL_CATEGORY.ETC)))
        {
            return;
        }
        if (newPerkEff != null &&
            (newPerkEff.skillData.eCategory2 == E_SKILL_CATEGORY.NONE && (newPerkEff.skillData.eCategory1 == E_SKILL_CATEGORY.NONE || newPerkEff.skillData.eCategory1 == E_SKILL_CATEGORY.ETC)))
        {
            return;
        }

        // A perk matching an entry's skill data, owner tank and serial is already listed, whether
        // visible or pushed out, and is not added again. Null broken-part calls skip this check.
        if (newPerkEff != null)
        {
            for (int i = 0; i < _skillPerkList.Count; i++)
            {
                if (_skillPerkList[i].skillData == newPerkEff.skillData && _skillPerkList[i].ownerTank == newPerkEff.ownerTank && _skillPerkList[i].iSkillSerial == newPerkEff.iSkillSerial)
                {
                    return;
                }
            }
        }

        if (_tank.IsPlayerTank() == true)
        {
            __addBuffIcon_Player(newPerkEff, type);
        }
        else
        {
            __addBuffIcon_NonPlayer(newPerkEff, type);
        }
    }

    /// <summary>
    /// Non-player removal: frees the perk's icon and drops the perk from _skillPerkList. If hidden
    /// perks exist, the freed slot shows the latest hidden perk instead of being destroyed.
    /// </summary>
    protected void __removeBuffIcon_NonPlayer(SkillPerk.SkillPerkEff removePerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        #region icon 파일 정리될 때까지 지워선 안됨
        // A broken part is found through its reused effect; a type never added resolves to null
        // and the call returns.
        if (removePerkEff == null && type != eBuffType_NonSkillPerkEff.eNone)
        {
            removePerkEff = _nonSkillPerkEffTemp[(int)type];
        }

        if (removePerkEff == null)
        {
            return;
        }

        int iSkillPerkIndex = -1;
        for (int i = 0; i < _skillPerkList.Count; i++)
        {
            if (_skillPerkList[i] == removePerkEff)
            {
                iSkillPerkIndex = i;
                break;
            }
        }

        // Only visible slots are searched; a perk pushed out of the row is just dropped from
        // _skillPerkList at the end.
        int iIconIndex = -1;
        TankBuffIconSlot buffSlot = null;
        for (int i = 0; i < _iCurUsingBuffIconSlotCount; i++)
        {
            buffSlot = _buffIconSlot[i];
            if (buffSlot._curPerkEff == removePerkEff)
            {
                iIconIndex = i;
                break;
            }
        }

        if (iIconIndex >= 0 && buffSlot != null)
        {
            // More listed perks than slots means some are hidden, so the removed perk's slot is
            // recycled rather than destroyed.
            if (_skillPerkList.Count > _iBuffIconSlotMax)
            {
                // Icons left of the removed one shift one index right to fill its gap, which frees
                // index 0.
                for (int i = 0; i < iIconIndex; i++)
                {
                    buffSlot = _buffIconSlot[i];
                    ++buffSlot._iNextIndex;
                }

                SkillPerk.SkillPerkEff newShowPerkEff = null;

                // Slot 0 holds the oldest visible perk, so the entry just before it in add order
                // is the latest one pushed out.
                for (int i = 1; i < _skillPerkList.Count; i++)
                {
                    if (_skillPerkList[i] == _buffIconSlot[0]._curPerkEff)
                    {
                        newShowPerkEff = _skillPerkList[i - 1];
                        break;
                    }
                }

                if (newShowPerkEff != null)
                {
                    E_SKILL_ICON eIcon = newShowPerkEff.skillData != null ? newShowPerkEff.skillData.eIcon : (E_SKILL_ICON)newShowPerkEff.iValue2;

                    buffSlot = _buffIconSlot[iIconIndex];

                    _buffIconSlot.RemoveAt(iIconIndex);
                    _buffIconSlot.Insert(0, buffSlot);

                    buffSlot._sprBuffIcon.sprite = SBattle._this._uiCanvasHPMgr.getBuffIconSprite(eIcon);

                    // Going from index -1 to 0 makes __update slide the icon in from one interval
                    // left of the origin, the x set below.
                    buffSlot._iCurIndex = -1;
                    buffSlot._iNextIndex = 0;

                    buffSlot._rtBuffIcon.gameObject.name = newShowPerkEff.skillData != null ? ("TankBuffIcon_" + newShowPerkEff.skillData.iId + "_" + newShowPerkEff.iSkillPerkIndex) : "TankBuffIcon_Broken";

                    buffSlot._curPerkEff = newShowPerkEff;
                    buffSlot._iCurMark = -1;

                    if (buffSlot._sprBuffIcon != null)
                    {
                        buffSlot._sprBuffIcon.color = Color.white;
                    }

                    Vector3 pos = Vector3.zero;
                    pos.x = _fIconFirstPos - (_fIconInterval);

                    buffSlot._rtBuffIcon.localPosition = pos;
                }
            }
            else
            {
                // No hidden perks: icons right of the gap shift one index left, and the icon is
                // destroyed. Example: five icons, remove index 2; indices 3 and 4 become 2 and 3,
                // and the count drops to 4.
                for (int i = iIconIndex + 1; i < _iCurUsingBuffIconSlotCount; i++)
                {
                    buffSlot = _buffIconSlot[i];
                    --buffSlot._iNextIndex;
                }

                buffSlot = _buffIconSlot[iIconIndex];
                SBattle._this._uiCanvasHPMgr.RemoveBuffIcon(buffSlot._rtBuffIcon.gameObject);
                buffSlot._curPerkEff = null;
                buffSlot._rtBuffIcon = null;
                buffSlot._sprBuffIcon = null;
                buffSlot._iCurIndex = -1;
                buffSlot._iNextIndex = -1;
                _buffIconSlot.RemoveAt(iIconIndex);
                // The emptied slot goes past the visible count, where a later add picks it up for
                // reuse.
                _buffIconSlot.Add(buffSlot);

                --_iCurUsingBuffIconSlotCount;
            }
        }

        #endregion

        if (iSkillPerkIndex >= 0)
        {
            _skillPerkList.RemoveAt(iSkillPerkIndex);
        }
    }

    /// <summary>
    /// Player removal: works on the row the perk belongs to and refills it from that row's own list
    /// of hidden perks.
    /// </summary>
    protected void __removeBuffIcon_Player(SkillPerk.SkillPerkEff removePerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        #region icon 파일 정리될 때까지 지워선 안됨
        if (removePerkEff == null && type != eBuffType_NonSkillPerkEff.eNone)
        {
            removePerkEff = _nonSkillPerkEffTemp[(int)type];
        }

        if (removePerkEff == null)
        {
            return;
        }

        //새로운 전투에서 player 버프버튼을 추가하니 kSkillData가 null로 들어와서 예외처리 추가
        bool bIsBuff = true;
        // A null skill data marks a broken-part entry, and such entries live in the debuff row.
        if (removePerkEff.skillData == null)
        {
            bIsBuff = false;
        }
        else
        {
            bIsBuff = IsBuffIcon(removePerkEff.skillData.eCategory1, removePerkEff.skillData.eCategory2);
        }

        List<TankBuffIconSlot> curBuffSlot = bIsBuff ? _buffIconSlot : _buffIconSlot2;
        int iCurUsingBuffIconSlotCount = bIsBuff ? _iCurUsingBuffIconSlotCount : _iCurUsingBuffIconSlotCount2;
        List<SkillPerk.SkillPerkEff> curPerkList = bIsBuff ? _skillPerkList_Buff_Player : _skillPerkList_Debuff_Player;

        // Searches only this row's list; a perk not found there leaves both perk lists unchanged
        // below.
        int iSkillPerkIndex = -1;
        for (int i = 0; i < curPerkList.Count; i++)
        {
            if (curPerkList[i] == removePerkEff)
            {
                iSkillPerkIndex = i;
                break;
            }
        }

        int iIconIndex = -1;
        TankBuffIconSlot buffSlot = null;
        for (int i = 0; i < iCurUsingBuffIconSlotCount; i++)
        {
            buffSlot = curBuffSlot[i];
            if (buffSlot._curPerkEff == removePerkEff)
            {
                iIconIndex = i;
                break;
            }
        }

        if (iIconIndex >= 0 && buffSlot != null)
        {
            // Older icons sit at lower indices, further right. Each steps one index up, one
            // interval left, to close the gap, and the recycled slot takes the latest hidden perk
            // at index 0.
            if (curPerkList.Count > _iBuffIconSlotMax)
            {
                for (int i = 0; i < iIconIndex; i++)
                {
                    buffSlot = curBuffSlot[i];
                    ++buffSlot._iNextIndex;
                }

                SkillPerk.SkillPerkEff newShowPerkEff = null;

                for (int i = 1; i < curPerkList.Count; i++)
                {
                    if (curPerkList[i] == curBuffSlot[0]._curPerkEff)
                    {
                        newShowPerkEff = curPerkList[i - 1];
                        break;
                    }
                }

                if (newShowPerkEff != null)
                {
                    E_SKILL_ICON eIcon = newShowPerkEff.skillData != null ? newShowPerkEff.skillData.eIcon : (E_SKILL_ICON)newShowPerkEff.iValue2;

                    buffSlot = curBuffSlot[iIconIndex];

                    curBuffSlot.RemoveAt(iIconIndex);
                    curBuffSlot.Insert(0, buffSlot);

                    buffSlot._sprBuffIcon.sprite = SBattle._this._uiCanvasHPMgr.getBuffIconSprite(eIcon);

                    buffSlot._iCurIndex = -1;
                    buffSlot._iNextIndex = 0;

                    buffSlot._rtBuffIcon.gameObject.name = newShowPerkEff.skillData != null ? ("TankBuffIcon_" + newShowPerkEff.skillData.iId + "_" + newShowPerkEff.iSkillPerkIndex) : "TankBuffIcon_Broken";

                    buffSlot._curPerkEff = newShowPerkEff;
                    buffSlot._iCurMark = -1;

                    if (buffSlot._sprBuffIcon != null)
                    {
                        buffSlot._sprBuffIcon.color = Color.white;
                    }

                    // Starts one interval right of x 0, the spot for index -1 with the player
                    // origin of 0, and keeps its row's y; __update then slides it left to index 0.
                    Vector3 pos = buffSlot._rtBuffIcon.localPosition;
                    pos.x = (_fIconInterval);

                    buffSlot._rtBuffIcon.localPosition = pos;
                } // if (newShowPerkEff != null)
            }
            else
            {
                // Player icons pack toward the left end, so older icons right of the gap move one
                // index up. Example: indices 0, 1 and 2, remove 1; the icon at 0 moves to 1,
                // leaving 1 and 2 in use and a count of 2.
                for (int i = 0; i < iIconIndex; i++)
                {
                    buffSlot = curBuffSlot[i];
                    ++buffSlot._iNextIndex;
                }

                buffSlot = curBuffSlot[iIconIndex];
                SBattle._this._uiCanvasHPMgr.RemoveBuffIcon(buffSlot._rtBuffIcon.gameObject);
                buffSlot._curPerkEff = null;
                buffSlot._rtBuffIcon = null;
                buffSlot._sprBuffIcon = null;
                buffSlot._iCurIndex = -1;
                buffSlot._iNextIndex = -1;
                curBuffSlot.RemoveAt(iIconIndex);
                curBuffSlot.Add(buffSlot);

                if (iIconIndex < iCurUsingBuffIconSlotCount)
                {
                    --iCurUsingBuffIconSlotCount;
                }
            } // if (curPerkList.Count > _iBuffIconSlotMax)
        } // if (iIconIndex >= 0 && buffSlot != null)
        #endregion

        // Only a perk found in this row's list is taken out of both lists.
        if (iSkillPerkIndex >= 0)
        {
            curPerkList.RemoveAt(iSkillPerkIndex);
            _skillPerkList.Remove(removePerkEff);
        }

        // Writes the local counter back to the row it was read from.
        if(bIsBuff)
        {
            _iCurUsingBuffIconSlotCount = iCurUsingBuffIconSlotCount;
        }
        else
        {
            _iCurUsingBuffIconSlotCount2 = iCurUsingBuffIconSlotCount;
        }
    }

    public void RemoveBuffIcon(SkillPerk.SkillPerkEff removePerkEff, eBuffType_NonSkillPerkEff type = eBuffType_NonSkillPerkEff.eNone)
    {
        if (_tank.IsPlayerTank() == true)
        {
            __removeBuffIcon_Player(removePerkEff, type);
        }
        else
        {
            __removeBuffIcon_NonPlayer(removePerkEff, type);
        }
    }


    /// <summary>
    /// Per-frame pass over one row's visible slots: it sets visibility, moves icons toward their
    /// target index, pins settled ones to their exact spot, and blinks icons that are about to
    /// expire.
    /// </summary>
    protected void __update(List<TankBuffIconSlot> curBuffSlot, int iCurUsingBuffIconSlotCount, bool bEnable)
    {
        // Speed in units per second per index of distance, so a two-index move runs twice as fast
        // and takes the same time.
        float fSpeed = 200f;
        Vector3 pos = Vector3.zero;

        // Player rows use origin 0 here whatever _fIconFirstPos holds; InitTankBuffGroup also sets
        // it to 0 for the player.
        float fIconXPos = _tank.IsPlayerTank() ? 0f : _fIconFirstPos;
        float fInterval = _fIconInterval;
        TankBuffIconSlot buffSlot = null;
        for (int i = 0; i < iCurUsingBuffIconSlotCount; i++)
        {
            buffSlot = curBuffSlot[i];
            pos = buffSlot._rtBuffIcon.localPosition;

            if (buffSlot._sprBuffIcon != null)
            {
                buffSlot._sprBuffIcon.enabled = bEnable;
            }

            // A slot keeps its old _iCurIndex until it arrives, so the speed factor stays fixed
            // for the whole move.
            if (buffSlot._iCurIndex != buffSlot._iNextIndex)
            {
                if (_tank.IsPlayerTank() == true)
                {
                    // Example: player, interval 20, moving from index 2 to 1: the target is x -20,
                    // starting from -40. It moves right at 200 per second and snaps to -20 once it
                    // would pass it, after about 0.1 s.
                    float nextPos = fIconXPos - (fInterval) * buffSlot._iNextIndex;
                    if (buffSlot._iCurIndex < buffSlot._iNextIndex)
                    {
                        pos.x = buffSlot._rtBuffIcon.localPosition.x - Time.deltaTime * fSpeed * (buffSlot._iNextIndex - buffSlot._iCurIndex);
                        if (pos.x <= nextPos)
                        {
                            pos.x = nextPos;
                            buffSlot._rtBuffIcon.localPosition = pos;
                            buffSlot._iCurIndex = buffSlot._iNextIndex;
                        }
                        else
                        {
                            buffSlot._rtBuffIcon.localPosition = pos;
                        }
                    }
                    else
                    {
                        pos.x = buffSlot._rtBuffIcon.localPosition.x + Time.deltaTime * fSpeed * (buffSlot._iCurIndex - buffSlot._iNextIndex);
                        if (pos.x > nextPos)
                        {
                            pos.x = nextPos;
                            buffSlot._rtBuffIcon.localPosition = pos;
                            buffSlot._iCurIndex = buffSlot._iNextIndex;
                        }
                        else
                        {
                            buffSlot._rtBuffIcon.localPosition = pos;
                        }
                    }
                }
                else
                {
                    // Non-player positions grow rightward, so a lower target index means moving
                    // left.
                    float nextPos = fIconXPos + (fInterval) * buffSlot._iNextIndex;
                    if (buffSlot._iCurIndex > buffSlot._iNextIndex)
                    {
                        pos.x = buffSlot._rtBuffIcon.localPosition.x - Time.deltaTime * fSpeed * (buffSlot._iCurIndex - buffSlot._iNextIndex);
                        if (pos.x <= nextPos)
                        {
                            pos.x = nextPos;
                            buffSlot._rtBuffIcon.localPosition = pos;
                            buffSlot._iCurIndex = buffSlot._iNextIndex;
                        }
                        else
                        {
                            buffSlot._rtBuffIcon.localPosition = pos;
                        }
                    }
                    else
                    {
                        pos.x = buffSlot._rtBuffIcon.localPosition.x + Time.deltaTime * fSpeed * (buffSlot._iNextIndex - buffSlot._iCurIndex);
                        if (pos.x > nextPos)
                        {
                            pos.x = nextPos;
                            buffSlot._rtBuffIcon.localPosition = pos;
                            buffSlot._iCurIndex = buffSlot._iNextIndex;
                        }
                        else
                        {
                            buffSlot._rtBuffIcon.localPosition = pos;
                        }
                    }
                }
            }
            else
            {
                // Settled icons are set back to their exact slot x.
                if (_tank.IsPlayerTank() == true)
                {
                    float fOriPos = fIconXPos - (fInterval) * buffSlot._iCurIndex;
                    if (pos.x != fOriPos)
                    {
                        pos.x = fOriPos;
                        buffSlot._rtBuffIcon.localPosition = pos;
                    }
                }
                else
                {
                    float fOriPos = fIconXPos + (fInterval) * buffSlot._iCurIndex;
                    if (pos.x != fOriPos)
                    {
                        pos.x = fOriPos;
                        buffSlot._rtBuffIcon.localPosition = pos;
                    }
                }

                // Broken entries read the tank's remaining break time by stored type, where 0, 1
                // and 2 match eBroken_Leg, eBroken_Top and eBroken_Weapon; other perks use life
                // minus age.
                float fBrokenTime = 0f;
                if (buffSlot._curPerkEff.skillData == null)
                {
                    if (buffSlot._curPerkEff.iValue1 == 0)
                    {
                        fBrokenTime = _tank.GetLegBrokenTime();
                    }
                    else if (buffSlot._curPerkEff.iValue1 == 1)
                    {
                        fBrokenTime = _tank.GetTopBrokenTime();
                    }
                    else if (buffSlot._curPerkEff.iValue1 == 2)
                    {
                        fBrokenTime = _tank.GetWeaponBrokenTime();
                    }
                }
                else
                {
                    fBrokenTime = buffSlot._curPerkEff.fCurLife - buffSlot._curPerkEff.fCurAge;
                }

                // In the last two seconds, alpha bounces between 0 and 1 at 5 / remaining per
                // second, with _iCurMark giving the direction. Example: with 2 s left a full fade
                // takes 0.4 s; with 0.5 s left it takes 0.1 s. Outside this window alpha is left
                // as it is.
                if (fBrokenTime <= 2f && fBrokenTime > 0f && buffSlot._sprBuffIcon != null)
                {
                    float colorA = buffSlot._sprBuffIcon.color.a;

                    colorA += buffSlot._iCurMark * 5f / fBrokenTime * Time.deltaTime;
                    if (colorA >= 1f)
                    {
                        colorA = 1f;
                        buffSlot._iCurMark = -1;
                    }
                    else if (colorA <= 0f)
                    {
                        colorA = 0f;
                        buffSlot._iCurMark = 1;
                    }

                    Color temp = Color.white;
                    temp.a = colorA;
                    buffSlot._sprBuffIcon.color = temp;
                }
            }


        } // for (int i = 0; i < iCurUsingBuffIconSlotCount; i++)
    }

    /// <summary>
    /// Runs after the frame's updates; both player rows share one visibility flag.
    /// </summary>
    void LateUpdate()
    {
        if (_tank == null)
            return;

        bool bActive = false;
        if (_tank.IsPlayerTank() == true)
        {
            // Player icons are hidden while the battle is in its command state.
            bActive = SBattle._this.IsStateCommand ? (false) : (true);
            __update(_buffIconSlot, _iCurUsingBuffIconSlotCount, bActive);
            __update(_buffIconSlot2, _iCurUsingBuffIconSlotCount2, bActive);
        }
        else
        {
            // Other tanks' icons follow whether their HP display is enabled.
            bActive = _tank._tankHP.IsEnable();
            __update(_buffIconSlot, _iCurUsingBuffIconSlotCount, bActive);
        }
    }

    /// <summary>
    /// One icon position in a row: the perk it shows, its icon object and image, and its animation
    /// state. Slots outlive their icons and are reused.
    /// </summary>
    public class TankBuffIconSlot
    {
        public SkillPerk.SkillPerkEff _curPerkEff;

        public RectTransform _rtBuffIcon;
        public Image _sprBuffIcon;

        /// <summary>
        /// Index the icon is drawn at; it equals _iNextIndex once the icon has settled. Both are -1
        /// on a cleared slot, and a recycled slot starts at -1 so it slides in.
        /// </summary>
        public int _iCurIndex;
        /// <summary>
        /// Target index; add and remove change it, and __update moves the icon there.
        /// </summary>
        public int _iNextIndex;
        /// <summary>
        /// Blink direction: -1 while fading out, 1 while fading in.
        /// </summary>
        public int _iCurMark = -1;
    }

    /// <summary>
    /// Only player icons get this listener; it passes the tank to the player UI's buff info.
    /// </summary>
    public void OnClickPlayerBuff()
    {
        if (_tank.IsPlayerTank() == false)
            return;

        SBattle._this._uiPlayer._buffInfo.SetBuffinfo(_tank);
    }
}
