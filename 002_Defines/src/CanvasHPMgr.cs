/*
 * Runs the battle HP canvas: keeps the TankHP gauges in depth order, hands out cloned buff icons
 * with lazily loaded sprites, and places per-tank target markers. Awake allocates five marker
 * slots, one per player tank id, and hides each marker. SetTargeted rebuilds which target each
 * marker points at and reparents it under that target's HP gauge. LateUpdate then re-sorts the
 * gauges and shows each linked marker only while its target's gauge is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class CanvasHPMgr : MonoBehaviour
{
    /// <summary>
    /// Filled through AddTankHP; LateUpdate reorders both this list and the gauges' sibling order
    /// every frame.
    /// </summary>
    protected List<TankHP> _hpGaugeList;            // HP게이지

    public RectTransform[]  _rtTargetTeamNo;
    protected Image[]                               _sprTargetTeamNo;
    /// <summary>
    /// Slot i holds the target tank of the player tank whose _iTankId is i; after SetTargeted at
    /// most one of this and _targetNoOwnerFieldObject is set per slot.
    /// </summary>
    protected Tank[]                                _targetNoOwnerTank;
    protected FieldObject[]                         _targetNoOwnerFieldObject;

    protected Vector3[]     _localPos;

    public RectTransform    _rtOrgBuffIcon;
    /// <summary>
    /// Sprite cache indexed by the E_SKILL_ICON value, so every value passed in must be below 9.
    /// </summary>
    protected Sprite[]      _goIconSprite;

    void Awake()
    {
        _hpGaugeList    = new List<TankHP>();

        _goIconSprite   = new Sprite[9];

        _localPos       = new Vector3[5];
        _targetNoOwnerTank          = new Tank[5];
        _targetNoOwnerFieldObject   = new FieldObject[5];
        _sprTargetTeamNo = new Image[5];

        // Needs at least five entries in _rtTargetTeamNo, otherwise this loop throws.
        for (int i = 0; i < 5; ++i)
        {
            _sprTargetTeamNo[i] = _rtTargetTeamNo[i].gameObject.GetComponent<Image>();
            _rtTargetTeamNo[i].gameObject.SetActive(false);
        }
    }
    
    public void AddTankHP(TankHP _hpGauge)
    {
        if (_hpGaugeList != null)
        {
            _hpGaugeList.Add(_hpGauge);
        }
    }

    public Sprite getBuffIconSprite(Defines.E_SKILL_ICON skillIconType)
    {
        if (skillIconType == Defines.E_SKILL_ICON.NONE)
            return null;

        // A sprite is loaded on first request and kept. A value with no case here, or a path
        // Resources.Load cannot find, leaves the slot null, so null is returned and the load is
        // tried again on the next call.
        if (_goIconSprite[(int)skillIconType] == null)
        {
            switch (skillIconType)
            {
                case Defines.E_SKILL_ICON.UP:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf1_up", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.DOWN:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf2_down", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.UP_DOWN:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf3_updown", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.REPAIR:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf4_recovery", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.DOT:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf5_dot", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.Broken_Leg:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf0_browkenleg", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.Broken_Top:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf0_browkentop", typeof(Sprite));
                    break;

                case Defines.E_SKILL_ICON.Broken_Weapon:
                    _goIconSprite[(int)skillIconType] = (Sprite)Resources.Load("img/battle/bf0_browkenwep", typeof(Sprite));
                    break;
            }
        }

        return _goIconSprite[(int)skillIconType];
    }

    public GameObject CreateBuffIcon(Defines.E_SKILL_ICON skillIconType)
    {
        // The template is cloned and the clone activated, so the template itself can stay inactive
        // as a source.
        GameObject goBuffIcon = (GameObject) GameObject.Instantiate(_rtOrgBuffIcon.gameObject);
        goBuffIcon.SetActive(true);

        Image imgBuffIcon = goBuffIcon.GetComponent<Image>();
        imgBuffIcon.sprite = getBuffIconSprite(skillIconType);

        return goBuffIcon;
    }

    public void RemoveBuffIcon(GameObject goBuffIcon)
    {
        GameObject.DestroyObject(goBuffIcon);
    }

    /// <summary>
    /// The template's local x and, below, its width, for laying out icons returned by
    /// CreateBuffIcon.
    /// </summary>
    public float GetBuffIconFirstXPos()
    {
        return _rtOrgBuffIcon.localPosition.x;
    }

    public float GetBuffIconInterval()
    {
        return _rtOrgBuffIcon.sizeDelta.x;
    }

    public void SetTargeted()
    {
        // All markers are hidden and unlinked first, so a tank that no longer has a target loses
        // its marker.
        for (int i = 0; i < 5; ++i )
        {
            _rtTargetTeamNo[i].gameObject.SetActive(false);
            _targetNoOwnerTank[i] = null;
            _targetNoOwnerFieldObject[i] = null;
        }

        int targetedCount = 0;
        float targetedWidth = _rtTargetTeamNo[0].sizeDelta.x;
        Vector3 targetPos = Vector3.zero;
        List<Tank>	aPlayerTeamTankList = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        Tank player = null;
        for (int i = 0; i < aPlayerTeamTankList.Count; ++i)
        {
            player = aPlayerTeamTankList[i];
            if (player.IsDead)
                continue;

            // Only living tanks passing IsPlayerTank get a marker, and a tank target takes
            // priority over a field-object target.
            if (player.IsPlayerTank())
            {
                Tank target_tank = player._AiController.GetReserveTarget_Tank();
                if (target_tank != null)
                {
                    targetedCount = 0;
                    // Counts markers already linked to this same target earlier in the loop, so
                    // they can be spread sideways.
                    for( int j=0; j<5; ++j )
                    {
                        if( _targetNoOwnerTank[j] == target_tank )
                            ++targetedCount;
                    }

                    // _iTankId indexes the five slots and must be in 0..4.
                    _rtTargetTeamNo[player._iTankId].gameObject.SetActive(true);
                    _targetNoOwnerTank[player._iTankId] = target_tank;
                    targetPos = _rtTargetTeamNo[player._iTankId].localPosition;
                    // The offset is width × (count − 2): the first marker on a target sits at −2
                    // widths, the second at −1 and the third at 0.
                    targetPos.x = targetedWidth * (targetedCount-2);
                    _rtTargetTeamNo[player._iTankId].localPosition = targetPos;

                    // With worldPositionStays false, the local position just set stays in place,
                    // now relative to the target's HP gauge.
                    _rtTargetTeamNo[player._iTankId].transform.SetParent(target_tank._tankHP.transform, false);
                }
                else
                {
                    FieldObject fieldObjTarget = player._AiController.GetReserveTarget_FieldObject();
                    if (fieldObjTarget != null)
                    {
                        targetedCount = 0;
                        for (int j = 0; j < 5; ++j)
                        {
                            if (_targetNoOwnerFieldObject[j] == fieldObjTarget)
                                ++targetedCount;
                        }

                        _rtTargetTeamNo[player._iTankId].gameObject.SetActive(true);
                        _targetNoOwnerFieldObject[player._iTankId] = fieldObjTarget;
                        targetPos = _rtTargetTeamNo[player._iTankId].localPosition;
                        targetPos.x = targetedWidth * (targetedCount - 2);
                        _rtTargetTeamNo[player._iTankId].localPosition = targetPos;

                        _rtTargetTeamNo[player._iTankId].transform.SetParent(fieldObjTarget._objectHP.transform, false);
                    }
                }
            }
        }
            

    }

    /// <summary>
    /// The target ring and the drop-item UI are switched together with this canvas.
    /// </summary>
    public void SetActiveCanvasHP(bool bActive)
    {
        SBattle._this._uiAttack._targetRing.SetActiveTargetRing(bActive);
        SBattle._this._dropItemMgr.SetActiveDropItemUI(bActive);
        this.gameObject.SetActive(bActive);
    }

    void LateUpdate()
    {
        // Sorted by descending z from GetHPPos; later siblings draw on top, so gauges with smaller
        // z end up in front.
        _hpGaugeList.Sort(delegate(TankHP a, TankHP b) {
            return (b.GetHPPos().z).CompareTo(a.GetHPPos().z);
        });
        for( int i=0,_size=_hpGaugeList.Count; i<_size; ++i )
        {
            _hpGaugeList[i].transform.SetSiblingIndex( i );
        }

        // A linked slot shows its marker only while its target's HP gauge reports IsEnable;
        // unlinked slots keep the hidden state SetTargeted gave them.
        for (int i = 0; i < 5; ++i)
        {
            if (_targetNoOwnerTank[i] != null)
            {
                _sprTargetTeamNo[i].enabled = _targetNoOwnerTank[i]._tankHP.IsEnable();
            }
            else if (_targetNoOwnerFieldObject[i] != null)
            {
                _sprTargetTeamNo[i].enabled = _targetNoOwnerFieldObject[i]._objectHP.IsEnable();
            }
        }
    }
}
