/*
 * Draws a circular tank radar on a Unity UI. Each frame it takes the ground-plane offset of every
 * tank and field object from the player's selected tank, scales it into the inner radar image, and
 * picks an icon sprite from the object's side, player slot, death state and outline state.
 * SetCamera must run first, because it builds the icon lists and the world-to-radar scale that
 * Update passes to UpdateTankIcon and UpdateFieldObjectIcon. Icons are cloned from a template when
 * first needed and then reused by list index, and objects beyond the radar radius are pinned just
 * outside its rim. Sprites load lazily into a cache keyed by the icon enum, and the head-up or
 * course mode decides whether the inner image or the self-tank marker turns with the tank.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Defines;

/// <summary>
/// Unity calls Update every frame, but it does nothing until SetCamera has supplied a camera and
/// SBattle has a selected tank.
/// </summary>
public class BattleRadar : MonoBehaviour
{
    /// <summary>
    /// Outer frame image, rotated every frame from the camera's local yaw in both radar modes.
    /// </summary>
    public Image _imgFrame;
    /// <summary>
    /// Parent of every cloned icon, so turning it in head-up mode turns all icon positions with it;
    /// in course mode it stays at the zero rotation set by __updateRadarType.
    /// </summary>
    public Image _imgInner;

    /// <summary>
    /// Marker for the selected tank at the radar centre, which has no icon of its own because
    /// UpdateTankIcon hides that tank.
    /// </summary>
    public Image _imgSelfTank;

    /// <summary>
    /// Null until SetCamera runs, and Update returns early while it is null, so no icon list is
    /// touched before the lists exist.
    /// </summary>
    Camera _camera;
    /// <summary>
    /// Each transform list runs parallel to the image list below it: entry i of both belongs to the
    /// same clone, and i matches entry i of the BattleTankManager list for that category.
    /// </summary>
    List<Transform> _listTransIcon_enemy;
    List<Image> _listImage_enemy;
    List<Transform> _listTransIcon_playerNPC;
    List<Image> _listImage_playerNPC;
    List<Transform> _listTransIcon_fieldObject;
    List<Image> _listImage_fieldObject;
    /// <summary>
    /// Template for every radar icon; SetCamera deactivates it, so clones start hidden until an
    /// update activates them.
    /// </summary>
    public Transform _goIconTr;

    /// <summary>
    /// Each value is used directly as an index into _goIconSprite, so the order and the count of 36
    /// members must stay in step with that array's length; most groups of four are normal and
    /// outlined versions of an in-range and a rim icon.
    /// </summary>
    protected enum eIconType
    {
        player1_in,
        player1_in_outLine,
        player1_out,
        player1_out_outline,

        player2_in,
        player2_in_outLine,
        player2_out,
        player2_out_outline,

        player3_in,
        player3_in_outLine,
        player3_out,
        player3_out_outline,

        player4_in,
        player4_in_outLine,
        player4_out,
        player4_out_outline,

        player5_in,
        player5_in_outLine,
        player5_out,
        player5_out_outline,

        npc_in,
        npc_in_outLine,
        npc_out,
        npc_out_outline,

        enemy_in,
        enemy_in_outline,
        enemy_out,
        enemy_out_outline,

        fieldobject_player,
        fieldobject_player_outline,
        fieldobject_enemy,
        fieldobject_enemy_outline,

        player_in_dead,
        player_in_dead_outline,
        player_out_dead,
        player_out_dead_outline
    }
    /// <summary>
    /// Radius in world units: offsets whose squared length is at most 200 * 200 = 40000 are drawn
    /// to scale, and farther ones go to the rim.
    /// </summary>
    protected float _fRaderDistance = 200f;
    protected bool _bIsHeadUpType = true;        //true = headup, false = course type

    /// <summary>
    /// Both scales are set by SetCamera: radar = 160 / (2 * 200) = 0.4 UI units per world unit, and
    /// search range is the inverse, 2.5 world units per UI unit.
    /// </summary>
    protected float _fScale_Radar = 1f;
    protected float _fScale_SearchRange = 1f;

    /// <summary>
    /// Lazily filled cache; a slot stays null until its sprite is first requested.
    /// </summary>
    protected Sprite[] _goIconSprite = new Sprite[36];

    /// <summary>
    /// Loads the sprite for iconType only on its first request and keeps it in the cache. If
    /// Resources.Load finds no sprite, the slot stays null, so the load is tried again on the next
    /// call and the image gets a null sprite.
    /// </summary>
    protected void SetRadarSprite(Image img, eIconType iconType)
    {
        int num = (int)iconType;
        if (_goIconSprite[num] == null)
        {
            switch (iconType)
            {
                case eIconType.player1_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc01_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player1_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc01_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player1_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc01_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player1_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc01_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.player2_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc02_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player2_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc02_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player2_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc02_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player2_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc02_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.player3_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc03_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player3_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc03_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player3_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc03_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player3_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc03_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.player4_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc04_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player4_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc04_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player4_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc04_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player4_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc04_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.player5_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc05_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player5_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc05_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player5_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc05_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player5_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc05_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.npc_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_npc_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.npc_in_outLine:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_npc_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.npc_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_npc_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.npc_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_npc_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.enemy_in:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemy_in_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.enemy_in_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemy_in_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.enemy_out:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemy_out_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.enemy_out_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemy_out_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.fieldobject_player:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_ofject_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.fieldobject_player_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_ofject_target", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.fieldobject_enemy:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemyofject_normal", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.fieldobject_enemy_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_enemyofject_target", typeof(Sprite)) as Sprite;
                    break;

                case eIconType.player_in_dead:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc_in_normal_dead", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player_in_dead_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc_in_target_dead", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player_out_dead:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc_out_normal_dead", typeof(Sprite)) as Sprite;
                    break;
                case eIconType.player_out_dead_outline:
                    _goIconSprite[num] = Resources.Load("img/battle/radar_pc_out_target_dead", typeof(Sprite)) as Sprite;
                    break;
            }
        }
        // The sprite is assigned only when it differs, so an unchanged icon is not reassigned
        // every frame.
        if (img.sprite != _goIconSprite[num])
        {
            img.sprite = _goIconSprite[num];
        }
    }

    /// <summary>
    /// Must be called before Update can draw anything. Calling it again replaces the lists, but it
    /// does not destroy icons cloned earlier.
    /// </summary>
    public void SetCamera(Camera camera)
    {
        _camera = camera;

        _goIconTr.gameObject.SetActive(false);
        _listTransIcon_enemy = new List<Transform>();
        _listImage_enemy = new List<Image>();
        _listTransIcon_playerNPC = new List<Transform>();
        _listImage_playerNPC = new List<Image>();
        _listTransIcon_fieldObject = new List<Transform>();
        _listImage_fieldObject = new List<Image>();
        // The world diameter of 2 * 200 = 400 is mapped onto 160 UI units, which gives the 0.4 and
        // 2.5 factors below.
        float num = 160f;
        float num2 = _fRaderDistance * 2f;
        _fScale_Radar = num / num2;
        _fScale_SearchRange = num2 / num;
    }
    //ListTransIcon : 필드오브젝트 적, 아군
    protected void UpdateFieldObjectIcon(int iIndex, FieldObject fieldObject, float fScaleX, float fScaleY)
    {
        // Dead field objects and those with their renderer off keep their icon but hide it, so its
        // index stays reserved.
        if (fieldObject.IsDead() || !fieldObject.IsEnableRenderer)
        {
            _listTransIcon_fieldObject[iIndex].gameObject.SetActive(false);
            return;
        }
        // The side only chooses between the enemy and the player sprite pair; the position logic
        // is the same for both.
        bool flag = fieldObject._eSide == E_TANK_SIDE.ENEMY;
        _listTransIcon_fieldObject[iIndex].gameObject.SetActive(true);
        // The offset is measured from the selected tank, and height is dropped so that only the
        // horizontal distance decides whether the object is in range.
        Vector3 vector = fieldObject.transform.position - SBattle._this._uiPlayer._tankSelect.transform.position;
        vector.y = 0f;
        // Squared lengths are compared to avoid a square root; for example, an offset of (120, 0,
        // 150) gives 36900 <= 40000, so it is placed at (48, 60) in the inner image.
        if (vector.sqrMagnitude <= _fRaderDistance * _fRaderDistance)
        {
            _listTransIcon_fieldObject[iIndex].localPosition = new Vector3(vector.x * fScaleX, vector.z * fScaleY, 0f);
            // Field object icons never turn, whether they are in range or on the rim.
            _listTransIcon_fieldObject[iIndex].localRotation = Quaternion.identity;
            if (flag)
            {
                SetRadarSprite(_listImage_fieldObject[iIndex], (!fieldObject._bIsOutLineIcon) ? eIconType.fieldobject_enemy : eIconType.fieldobject_enemy_outline);
            }
            else
            {
                SetRadarSprite(_listImage_fieldObject[iIndex], (!fieldObject._bIsOutLineIcon) ? eIconType.fieldobject_player : eIconType.fieldobject_player_outline);
            }
            return;
        }
        // Out of range, the direction is stretched to 200 + 2.5 * 3.5 = 208.75 world units, which
        // is 83.5 UI units after the 0.4 scale: 3.5 UI units past the 80-unit scaled radius, so
        // the icon sits just outside the rim.
        vector = vector.normalized;
        _listTransIcon_fieldObject[iIndex].localRotation = Quaternion.identity;
        vector *= (_fRaderDistance + _fScale_SearchRange * 3.5f);
        _listTransIcon_fieldObject[iIndex].localPosition = new Vector3(vector.x * fScaleX, vector.z * fScaleY, 0f);
        if (flag)
        {
            SetRadarSprite(_listImage_fieldObject[iIndex], (!fieldObject._bIsOutLineIcon) ? eIconType.fieldobject_enemy : eIconType.fieldobject_enemy_outline);
        }
        else
        {
            SetRadarSprite(_listImage_fieldObject[iIndex], (!fieldObject._bIsOutLineIcon) ? eIconType.fieldobject_player : eIconType.fieldobject_player_outline);
        }
    }

    /// <summary>
    /// The transform list is picked by the tank's side, and the image list by bIsEnemy; Update
    /// keeps them consistent by passing true only while walking the enemy list. fScaleX and fScaleY
    /// are both given _fScale_Radar there.
    /// </summary>
    protected void UpdateTankIcon(int iIndex, Tank tank, float fScaleX, float fScaleY, bool bIsEnemy)
    {
        List<Transform> list = (tank._eTankSide != E_TANK_SIDE.PLAYER) ? _listTransIcon_enemy : _listTransIcon_playerNPC;
        // Net tanks are always hidden. Player tanks stay visible even when they are dead or not
        // rendered, because they then get the dead icon, while every other tank is hidden in those
        // cases.
        if (tank.IsNetTank() || (!tank.IsPlayerTank() && (tank.IsDead || !tank.IsEnableRenderer)))
        {
            list[iIndex].gameObject.SetActive(false);
            return;
        }
        // The selected tank is the radar centre and is drawn by _imgSelfTank, so its own list icon
        // is hidden.
        if (SBattle._this._uiPlayer._tankSelect == tank)
        {
            list[iIndex].gameObject.SetActive(false);
            return;
        }
        list[iIndex].gameObject.SetActive(true);
        // Same flattened offset from the selected tank as for field objects; it stays in the inner
        // image's unrotated axes, and head-up mode turns the whole image.
        Vector3 vector = tank.transform.position - SBattle._this._uiPlayer._tankSelect.transform.position;
        vector.y = 0f;
        if (vector.sqrMagnitude <= _fRaderDistance * _fRaderDistance)
        {
            list[iIndex].localPosition = new Vector3(vector.x * fScaleX, vector.z * fScaleY, 0f);
            // The sprite checks run in order: enemy, then a dead tank with id up to 4, then ids 0
            // to 4 each with their own slot icon, and NPC for anything else. Because the dead
            // check comes first, a dead tank with id 2 shows player_in_dead and not player3_in.
            if (bIsEnemy)
            {
                SetRadarSprite(_listImage_enemy[iIndex], (!tank._bIsOutLineIcon) ? eIconType.enemy_in : eIconType.enemy_in_outline);
            }
            else if (tank._iTankId <= 4 && tank.IsDead)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player_in_dead : eIconType.player_in_dead_outline);
            }
            else if (tank._iTankId == 0)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player1_in : eIconType.player1_in_outLine);
            }
            else if (tank._iTankId == 1)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player2_in : eIconType.player2_in_outLine);
            }
            else if (tank._iTankId == 2)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player3_in : eIconType.player3_in_outLine);
            }
            else if (tank._iTankId == 3)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player4_in : eIconType.player4_in_outLine);
            }
            else if (tank._iTankId == 4)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player5_in : eIconType.player5_in_outLine);
            }
            else
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.npc_in : eIconType.npc_in_outLine);
            }
        }
        else
        {
            // On the rim the icon is turned to point outward, and it is placed with the same
            // 208.75 world-unit, 83.5 UI-unit push used for field objects.
            vector = vector.normalized;
            Vector3 v = vector;
            v.y = 0f;
            v = v.normalized;
            // LookRotation of a flat direction yields only a yaw, so the x term is zero and z
            // becomes minus the yaw. For example, a target due east has yaw 90, which gives z =
            // -90 and a position of (83.5, 0).
            Quaternion quaternion = Quaternion.LookRotation(v);
            list[iIndex].localRotation = Quaternion.Euler(-1f * quaternion.eulerAngles.x, 0f, -1f * quaternion.eulerAngles.y);
            vector *= (_fRaderDistance + _fScale_SearchRange * 3.5f);
            list[iIndex].localPosition = new Vector3(vector.x * fScaleX, vector.z * fScaleY, 0f);
            if (bIsEnemy)
            {
                // The rim sprite chain mirrors the in-range one, with the dead check again ahead
                // of the slot ids.
                SetRadarSprite(_listImage_enemy[iIndex], (!tank._bIsOutLineIcon) ? eIconType.enemy_out : eIconType.enemy_out_outline);
            }
            else if (tank._iTankId <= 4 && tank.IsDead)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player_out_dead : eIconType.player_out_dead_outline);
            }
            else if (tank._iTankId == 0)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player1_out : eIconType.player1_out_outline);
            }
            else if (tank._iTankId == 1)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player2_out : eIconType.player2_out_outline);
            }
            else if (tank._iTankId == 2)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player3_out : eIconType.player3_out_outline);
            }
            else if (tank._iTankId == 3)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player4_out : eIconType.player4_out_outline);
            }
            else if (tank._iTankId == 4)
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.player5_out : eIconType.player5_out_outline);
            }
            else
            {
                SetRadarSprite(_listImage_playerNPC[iIndex], (!tank._bIsOutLineIcon) ? eIconType.npc_out : eIconType.npc_out_outline);
            }
        }
    }

    /// <summary>
    /// Each frame it first sets the rotations for the current radar mode, then refreshes the icons
    /// for player-side tanks, enemy tanks and field objects, in that order.
    /// </summary>
    public void Update()
    {
        if (null == _camera || null == SBattle._this._uiPlayer._tankSelect)
        {
            return;
        }
        // Head-up mode: the inner image turns with the tank so that what lies ahead appears above
        // the centre.
        if (_bIsHeadUpType)
        {
            //_imgInner
            Vector3 eulerAngles = Quaternion.AngleAxis(SBattle._this._uiPlayer._tankSelect.transform.rotation.eulerAngles.y, Vector3.forward).eulerAngles;
            // AngleAxis around forward gives about (0, 0, yaw), and keeping the image's existing x
            // tilt turns it only in its own plane. For example, with a tank yaw of 90, an object
            // 10 units east sits at local (4, 0), and the +90 turn moves it to (0, 4), straight
            // up.
            eulerAngles.x = _imgInner.transform.localRotation.eulerAngles.x;
            _imgInner.transform.localRotation = Quaternion.Euler(eulerAngles);
            //_imgFrame
            Vector3 eulerAngles2 = Quaternion.AngleAxis(_camera.transform.localRotation.eulerAngles.y, Vector3.forward).eulerAngles;
            eulerAngles2.x = _imgFrame.transform.localRotation.eulerAngles.x;
            // The frame turns by the camera's yaw relative to the tank, negated; for example, a
            // camera yaw of 120 and a tank yaw of 90 give 30, which becomes 330.
            eulerAngles2.z -= eulerAngles.z;
            eulerAngles2.z = 360f - eulerAngles2.z;
            _imgFrame.transform.localRotation = Quaternion.Euler(eulerAngles2);

            // Setting the world rotation, rather than the local one, keeps the marker upright
            // whatever its parents are turned to.
            _imgSelfTank.transform.rotation = Quaternion.identity;
        }
        else
        {
            //_imgFrame
            Vector3 eulerAngles3 = Quaternion.AngleAxis(_camera.transform.localRotation.eulerAngles.y, Vector3.forward).eulerAngles;
            // Course mode: the frame follows the camera's yaw alone; for example, a yaw of 45
            // gives 360 - 45 = 315.
            eulerAngles3.x = _imgFrame.transform.localRotation.eulerAngles.x;
            eulerAngles3.z = 360f - eulerAngles3.z;
            _imgFrame.transform.localRotation = Quaternion.Euler(eulerAngles3);
            //_imgSelfTank
            Vector3 eulerAngles4 = Quaternion.AngleAxis(SBattle._this._uiPlayer._tankSelect.transform.rotation.eulerAngles.y, Vector3.forward).eulerAngles;
            // In course mode the self-tank marker turns by minus the tank's yaw instead, while the
            // inner image and its icons stay fixed.
            eulerAngles4.x = _imgSelfTank.transform.localRotation.eulerAngles.x;
            eulerAngles4.z = 360f - eulerAngles4.z;
            _imgSelfTank.transform.localRotation = Quaternion.Euler(eulerAngles4);
        }
        if (null != SBattle._this._uiPlayer._tankSelect)
        {
            //update tank
            List<Tank> tankList = BattleTankManager.instance.GetTankList(E_TANK_SIDE.PLAYER);
            // Icon i is tied to tank i in the manager's list, so the icon lists only grow to match
            // the highest index seen.
            for (int i = 0; i < tankList.Count; i++)
            {
                Tank tank = tankList[i];
                if (null != tank)
                {
                    // Missing icons are cloned until the list reaches index i. Clones go under the
                    // inner image so they follow its rotation, and they start inactive like the
                    // template until UpdateTankIcon shows them.
                    while (_listTransIcon_playerNPC.Count < i + 1)
                    {
                        Transform transform = Instantiate<Transform>(this._goIconTr);
                        // The name prefix depends on IsPlayerTank, and the number is 1-based, so
                        // index 0 gets a name ending in 1.
                        transform.name = ((!tank.IsPlayerTank()) ? ("in" + (i + 1).ToString()) : ("ip" + (i + 1).ToString()));
                        transform.SetParent(this._imgInner.transform);
                        _listTransIcon_playerNPC.Add(transform);
                        Image component = transform.gameObject.GetComponent<Image>();
                        _listImage_playerNPC.Add(component);
                    }
                    // Player-side tanks are passed with bIsEnemy false, so they go through the
                    // dead, player-slot and NPC sprite checks.
                    UpdateTankIcon(i, tank, _fScale_Radar, _fScale_Radar, false);
                }
            }

            // Enemy tanks use their own icon and image lists, so their indices are independent of
            // the player-side list.
            tankList = BattleTankManager.instance.GetTankList(E_TANK_SIDE.ENEMY);
            for (int i = 0; i < tankList.Count; i++)
            {
                Tank tank = tankList[i];
                if (null != tank)
                {
                    while (_listTransIcon_enemy.Count < i + 1)
                    {
                        Transform transform = Instantiate<Transform>(this._goIconTr);
                        transform.name = "ie" + (i + 1).ToString();
                        transform.SetParent(this._imgInner.transform);
                        _listTransIcon_enemy.Add(transform);
                        Image component = transform.gameObject.GetComponent<Image>();
                        _listImage_enemy.Add(component);
                    }
                    // Passing true keeps enemy icons on the enemy sprites whatever the tank's id
                    // is.
                    UpdateTankIcon(i, tank, _fScale_Radar, _fScale_Radar, true);
                }
            }

            //update fieldObject
            List<BattleTankManager.BattleFieldObjectInfo> fieldObjectList = BattleTankManager.instance.GetFieldObjectList();
            // Field objects arrive wrapped in BattleFieldObjectInfo, and only the contained
            // FieldObject is used.
            for (int i = 0; i < fieldObjectList.Count; i++)
            {
                FieldObject fieldObject = fieldObjectList[i].fieldObject;
                if (fieldObject != null)
                {
                    while (_listTransIcon_fieldObject.Count < i + 1)
                    {
                        Transform transform = Instantiate<Transform>(this._goIconTr);
                        // The prefix depends on the object's side when its icon is first created;
                        // a later change of side changes its sprite, not its name.
                        transform.name = ((fieldObject._eSide != E_TANK_SIDE.PLAYER) ? ("ieo" + (i + 1).ToString()) : ("ipo" + (i + 1).ToString()));
                        transform.SetParent(this._imgInner.transform);
                        _listTransIcon_fieldObject.Add(transform);
                        Image component = transform.gameObject.GetComponent<Image>();
                        _listImage_fieldObject.Add(component);
                    }
                    UpdateFieldObjectIcon(i, fieldObject, _fScale_Radar, _fScale_Radar);
                }
            }
        }
    }

    /// <summary>
    /// In course mode Update stops turning the inner image, so it is zeroed here; otherwise it
    /// would keep the last head-up yaw. In head-up mode the frame is zeroed, and the next Update
    /// rewrites it.
    /// </summary>
    protected void __updateRadarType()
    {
        if (_bIsHeadUpType)
        {
            //_imgFrame
            _imgFrame.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            //_imgInner
            _imgInner.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }

    /// <summary>
    /// Sets the mode explicitly and applies the matching reset at once, rather than waiting for the
    /// next frame.
    /// </summary>
    public void SetRadarType(bool bHeadup)
    {
        _bIsHeadUpType = bHeadup;
        __updateRadarType();
    }

    /// <summary>
    /// Toggles between head-up and course mode and applies the same reset as SetRadarType.
    /// </summary>
    public void ChangeRadarType()
    {
        _bIsHeadUpType = !_bIsHeadUpType;
        __updateRadarType();
    }
}
