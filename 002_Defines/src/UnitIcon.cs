/*
 * Draws one marker on a battle command map for a tank, a field object, a trigger area or a
 * boss-skill sign, as chosen by _iconType. SetIcon is the entry point. It sends the work to one
 * SetIcon_* method, which reads the target's position and facing, picks and loads the marker
 * sprite, and reports whether anything can be drawn. SetIcon then converts that position to map
 * coordinates through the assigned BattleUICommand and, when asked, turns the image to match the
 * facing. Loaded sprites are cached per style in _goIconSprite, and _iCurCommandMapIconNum records
 * the custom icon number applied last, so the image is rebuilt only when a style slot is empty or
 * that number changes.
 */
using UnityEngine;
using UnityEngine.UI;
using ga.util;

/// <summary>
/// 유닛 아이콘
/// </summary>
public class UnitIcon : StageSize
{
    /// <summary>
    /// Selects which of the four target fields SetIcon reads; only the matching field needs to be
    /// assigned.
    /// </summary>
    public enum IconType
    {
        Tank,
        Object,
        Area,
        BossSign,
    }

    /// <summary>
    /// Sprite styles; each value is also the index of its cached sprite in _goIconSprite, so the
    /// six values match the array length of six.
    /// </summary>
    protected enum eIconType
    {
        normal,
        direction,
        normal_outline,
        direction_outline,
        direction_dead,
        direction_outline_dead,
    }

    /// <summary>
    /// Numbered to match the genre integers passed as iTankType; 9 has no case in
    /// SetUnitTypeSprite_EnemyTank, so it ends with the type badge hidden.
    /// </summary>
    protected enum eTankType
    {
        Brw_Type = 1,
        Sht_Type = 2,
        Hnd_Type = 3,
        Ast_Type = 4,
        Bst_Type = 5,
        Rok_Type = 6,
        Mis_Type = 7,
        Snp_Type = 8,
        NowNone_Type = 9,
        Ser_Type = 10,
        Sup_Type = 11,
    }


    ////////////////////////////////////////////////////////////////
    // Variables

    public IconType _iconType;
    /// <summary>
    /// Supplies the terrain-to-map conversions; it must be set through the BattleUICommand property
    /// before SetIcon runs, because SetIcon and the area and sign methods call it directly.
    /// </summary>
    protected BattleUICommand _battleUICommand;

    /// <summary>
    /// Main marker image; the SetUnitIconSprite_* methods swap its sprite and SetIcon sets its
    /// local rotation.
    /// </summary>
    public Image _imgTank;
    /// <summary>
    /// Secondary badge showing an enemy's tank category; it is hidden for every target except enemy
    /// tanks whose searched type is 3 or more.
    /// </summary>
    public Image _imgTankType;

    /// <summary>
    /// Targets assigned at runtime; only the one matching _iconType is read.
    /// </summary>
    [HideInInspector]
    public Tank _tank;
    [HideInInspector]
    public TriggerArea _triggerArea;
    [HideInInspector]
    public FieldObject _fieldObject;
    [HideInInspector]
    public BossSkillBase.CMSign _bossSign;


    /// <summary>
    /// Cache of loaded sprites, one slot per eIconType value; area icons always use slot 0.
    /// </summary>
    protected Sprite[] _goIconSprite = new Sprite[6];
    /// <summary>
    /// Last non-zero searched type from BattleTankManager, reused when it reports 0; it is 0 until
    /// a non-zero result arrives.
    /// </summary>
    protected int _iSearchedType;
    /// <summary>
    /// Custom icon number applied last, where 0 means the built-in sprites; a change in the
    /// target's number forces the image to be rebuilt.
    /// </summary>
    protected int _iCurCommandMapIconNum;
    [HideInInspector]
    public bool _bEnableSetActive = true;


    ////////////////////////////////////////////////////////////////
    // Propertys
    public BattleUICommand BattleUICommand { set { _battleUICommand = value; } }


    ////////////////////////////////////////////////////////////////
    // Functions

    /// <summary>
    /// 일반 오브젝트 아이콘 이미지 설정
    /// </summary>
    protected void SetUnitIconSprite_FieldObject(FieldObject fieldObject, Image img)
    {
        // Objects have no facing, so only the two non-directional styles are used, giving cache
        // index 0 or 2.
        eIconType eSpriteSet = fieldObject._bIsOutLineIcon 
            ? eIconType.normal_outline : eIconType.normal;
        int i = (int)eSpriteSet;

        // Reload only when this style has no cached sprite or the object's custom icon number
        // differs from the one applied last.
        if (_goIconSprite[i] == null || _iCurCommandMapIconNum != fieldObject._iCommandMapIconNum)
        {
            if (fieldObject._iCommandMapIconNum == 0)
            {
                if (fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
                    _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/object_normal", typeof(Sprite));
                else
                    _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemyObject_normal", typeof(Sprite));

                // For outlined objects the switch replaces the plain sprite just loaded into this
                // slot with the highlighted variant.
                switch (eSpriteSet)
                {
                    case eIconType.normal:
                        {
                            if (fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/object_normal", typeof(Sprite));
                            else
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemyObject_normal", typeof(Sprite));

                        }
                        break;
                    case eIconType.normal_outline:
                        {
                            if (fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/object_Important", typeof(Sprite));
                            else
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemyObject_Important", typeof(Sprite));
                        }
                        break;
                }
            }
            else
            {
                // A non-zero number selects a custom image file named after it, e.g. 7 gives
                // img/cmobject_7.png, which is set directly on the image's GameObject instead of
                // going into the cache.
                AppUI.SetImageByLocal(img.gameObject, string.Format("img/cmobject_{0}.png", fieldObject._iCommandMapIconNum));
            }

            _iCurCommandMapIconNum = fieldObject._iCommandMapIconNum;
        }

        // Only built-in sprites are assigned here, so a custom image set by AppUI.SetImageByLocal
        // is left in place.
        if (fieldObject._iCommandMapIconNum == 0 && img.sprite != _goIconSprite[i])
            img.sprite = _goIconSprite[i];
    }

    /// <summary>
    /// 플레이어 아군, NPC 탱크 아이콘 이미지 설정
    /// </summary>
    protected void SetUnitIconSprite_PlayerNPCTank(Tank tank, Image img)
    {
        // 이미지 설정
        eIconType eSpriteSet;
        // Outlined tanks get the highlighted set. The dead variants apply only to ids 0 to 4, the
        // ids with pc01 to pc05 sprites; a dead tank with any other id keeps its live sprite.
        if (!tank._bIsOutLineIcon)
        {
            if (_tank._iTankId < 5 && _tank.IsDead)
                eSpriteSet = eIconType.direction_dead;
            else
                eSpriteSet = eIconType.direction;
        }
        else
        {
            if (_tank._iTankId < 5 && _tank.IsDead)
                eSpriteSet = eIconType.direction_outline_dead;
            else
                eSpriteSet = eIconType.direction_outline;
        }
        int i = (int)eSpriteSet;

        // 이미지 갯수 체크
        if (_goIconSprite[i] == null || _iCurCommandMapIconNum != _tank._iCommandMapIconNum)
        {
            // Player tanks always use the built-in sprites, even when a custom icon number is set.
            if (_tank._iCommandMapIconNum == 0 || _tank.IsPlayerTank())
            {
                switch (eSpriteSet)
                {
                    case eIconType.direction:
                        {
                            // Ids 0 to 4 map to pc01 through pc05, e.g. id 2 loads pc03_normal;
                            // any other id gets the npc sprite.
                            if (_tank._iTankId == 0)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc01_normal", typeof(Sprite));
                            else if(_tank._iTankId == 1)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc02_normal", typeof(Sprite));
                            else if (_tank._iTankId == 2)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc03_normal", typeof(Sprite));
                            else if (_tank._iTankId == 3)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc04_normal", typeof(Sprite));
                            else if (_tank._iTankId == 4)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc05_normal", typeof(Sprite));
                            else
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/npc_normal", typeof(Sprite));
                        }
                        break;
                    case eIconType.direction_outline:
                        {
                            if (_tank._iTankId == 0)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc01_Important", typeof(Sprite));
                            else if (_tank._iTankId == 1)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc02_Important", typeof(Sprite));
                            else if (_tank._iTankId == 2)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc03_Important", typeof(Sprite));
                            else if (_tank._iTankId == 3)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc04_Important", typeof(Sprite));
                            else if (_tank._iTankId == 4)
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc05_Important", typeof(Sprite));
                            else
                                _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/npc_Important", typeof(Sprite));
                        }
                        break;
                    case eIconType.direction_dead:
                        {
                            // The dead sprites carry no id, so all five ids share them.
                            _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc_normal_dead", typeof(Sprite));
                        }
                        break;
                    case eIconType.direction_outline_dead:
                        {
                            _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/pc_Important_dead", typeof(Sprite));
                        }
                        break;
                }
            }
            else
            {
                // Custom NPC image chosen by number, e.g. 3 gives img/cmnpc_3.png.
                AppUI.SetImageByLocal(img.gameObject, string.Format("img/cmnpc_{0}.png", _tank._iCommandMapIconNum));
            }

            _iCurCommandMapIconNum = _tank._iCommandMapIconNum;
        }

        // Same condition as the built-in branch above, so a custom image is never overwritten.
        if ((_tank._iCommandMapIconNum == 0 || _tank.IsPlayerTank()) && img.sprite != _goIconSprite[i])
            img.sprite = _goIconSprite[i];
    }

    /// <summary>
    /// 적군 탱크 아이콘 이미지 설정
    /// </summary>
    protected void SetUnitIconSprite_EnemyTank(Image img, int iSearchedType, bool bIsOutLineIcon)
    {
        // Searched types 2 and 4 use the direction sprites, which SetIcon_Tank also rotates; every
        // other type, including 3 and a reused last value, shows a location sprite with no facing.
        eIconType eSpriteSet = eIconType.normal;
        
        switch (iSearchedType)
        {
            case 2: // 적탱크, 분대장으로 가능한 모든 대상 
            case 4: // 방어대상탱크
                eSpriteSet = bIsOutLineIcon ? eIconType.direction_outline : eIconType.direction;
                break;
            default:
                eSpriteSet = bIsOutLineIcon ? eIconType.normal_outline : eIconType.normal;
                break;
        }
        int i = (int)eSpriteSet;
        
        // Same cache test as the other sprite methods: reload on an empty slot or a changed custom
        // icon number.
        if (_goIconSprite[i] == null || _iCurCommandMapIconNum != _tank._iCommandMapIconNum)
        {
            if (_tank._iCommandMapIconNum == 0)
            {
                switch (eSpriteSet)
                {
                    case eIconType.normal:
                        _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemy_normal_location", typeof(Sprite));
                        break;
                    case eIconType.direction:
                        _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemy_normal_direction", typeof(Sprite));
                        break;
                    case eIconType.normal_outline:
                        _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemy_Important_location", typeof(Sprite));
                        break;
                    case eIconType.direction_outline:
                        _goIconSprite[i] = (Sprite)Resources.Load("img/battle/cmd/enemy_Important_direction", typeof(Sprite));
                        break;

                }
            }
            else
            {
                // Custom enemy images come in two files per number: cmtank_c_ for the location
                // styles and cmtank_t_ for the direction styles. For example, number 5 with
                // searched type 2 gives img/cmtank_t_5.png.
                if (eSpriteSet == eIconType.normal || eSpriteSet == eIconType.normal_outline)
                {
                    AppUI.SetImageByLocal(img.gameObject, string.Format("img/cmtank_c_{0}.png", _tank._iCommandMapIconNum));
                }
                else
                {
                    AppUI.SetImageByLocal(img.gameObject, string.Format("img/cmtank_t_{0}.png", _tank._iCommandMapIconNum));
                }
            }

            _iCurCommandMapIconNum = _tank._iCommandMapIconNum;
        }

        if (_tank._iCommandMapIconNum == 0 && img.sprite != _goIconSprite[i])
            img.sprite = _goIconSprite[i];
    }

    protected void SetUnitTypeSprite_EnemyTank(Image img, int iSearchedType, int iTankType)
    {
        // Types 0 to 2 hide the badge. Both the GameObject and the Image component are switched
        // off, and the path below turns both back on.
        if(iSearchedType < 3)   // 3 이상일 때만 탱크 타입 이미지 표시
        {
            _imgTankType.gameObject.SetActive(false);
            _imgTankType.enabled = false;

            return;
        }

        _imgTankType.gameObject.SetActive(true);
        _imgTankType.enabled = true;

        // A badge sprite already present is kept, so the category image is loaded once per icon
        // and a later change in iTankType does not replace it.
        if (img.sprite != null)
            return;

        // An integer outside the enum still casts; it matches no case and leaves spr null.
        eTankType eSpriteSet = (eTankType)iTankType;
        Sprite spr = null;

        switch (eSpriteSet)
        {
            case eTankType.Brw_Type:  // 적 타입 : 격파계  
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Brw", typeof(Sprite));
                break;
            case eTankType.Sht_Type:  // 적 타입 : 사격계
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Sht", typeof(Sprite));
                break;
            case eTankType.Hnd_Type:  // 적 타입 : 핸드러 
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Hnd", typeof(Sprite));
                break;
            case eTankType.Ast_Type:  // 적 타입 : 공격계 
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Ast", typeof(Sprite));
                break;
            case eTankType.Bst_Type:  // 적 타입 : 강습계
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Bst", typeof(Sprite));
                break;
            case eTankType.Rok_Type:  // 적 타입 : 로데오계
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Rok", typeof(Sprite));
                break;
            case eTankType.Mis_Type:  // 적 타입 : 미사일계
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Mis", typeof(Sprite));
                break;
            case eTankType.Snp_Type:  // 적 타입 : 스나이퍼 
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Snp", typeof(Sprite));
                break;
            case eTankType.Ser_Type:  // 적 타입 : 상급타입 
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Sch", typeof(Sprite));
                break;
            case eTankType.Sup_Type:  // 적 타입 : 지원계
                spr = (Sprite)Resources.Load("img/battle/cmd/enemy_type_Sup", typeof(Sprite));
                break;
        }

        // With no matching category, e.g. 0 or 9, the badge turned on above is hidden again.
        if (spr != null)
        {
            img.sprite = spr;
        }
        else
        {
            _imgTankType.gameObject.SetActive(false);
            _imgTankType.enabled = false;
        }
    }

    /// <summary>
    /// 탱크 아이콘 설정
    /// </summary>
    protected bool SetIcon_Tank(ref bool bRotApply, ref Vector3 vLocalPos, ref Vector3 vForward)
    {
        // A missing tank hides the whole icon and tells SetIcon to skip positioning.
        if (_tank == null)
        {
            SetActive(false);
            return false;
        }

        // Position and facing are copied out so SetIcon can place and rotate the icon.
        vLocalPos = _tank.transform.localPosition;
        vForward = _tank.transform.forward;

        // There are three branches: player tank, enemy tank, and every other side, which is drawn
        // like an NPC. Player and other-side tanks always rotate.
        if (_tank.IsPlayerTank())
        {
            _imgTankType.gameObject.SetActive(false);
            _imgTankType.enabled = false;

            bRotApply = true;
            SetUnitIconSprite_PlayerNPCTank(_tank, _imgTank);
        }
        else if (_tank._eTankSide == Defines.E_TANK_SIDE.ENEMY)
        {
            int iSearchedType = SingletonMono<BattleTankManager>.instance.GetSearchedType(_tank);
            if (iSearchedType == 0)     // 0이 나왔다면 괜찮은 값이 없으니 마지막 값을 다시 사용
            {
                iSearchedType = _iSearchedType;
            }
            else                        // 0이 아니라면 마지막 값을 저장 한다.
            {
                _iSearchedType = iSearchedType;
            }

            SetUnitIconSprite_EnemyTank(_imgTank, iSearchedType, _tank._bIsOutLineIcon);

            // The category comes from the weapon genre unless the top genre is 4 or 5, which
            // override it with Ser_Type (10) or Sup_Type (11). For example, weapon genre 3 with
            // top genre 5 gives 11.
            int iTankType = _tank._stWeaponData.iGenre;
            if (_tank._stTopData.iGenre == 4)     //54m 계열 & 상급 계열 예외처리
            {
                iTankType = (int)(eTankType.Ser_Type);
            }
            else if (_tank._stTopData.iGenre == 5)     //54m 계열 & 상급 계열 예외처리
            {
                iTankType = (int)(eTankType.Sup_Type);
            }

            SetUnitTypeSprite_EnemyTank(_imgTankType, iSearchedType, iTankType);

            // Enemies rotate only for the direction-style types 2 and 4; otherwise bRotApply keeps
            // the value passed in by the caller.
            if (iSearchedType == 2 || iSearchedType == 4)
            {
                bRotApply = true;
            }
        }
        else
        {
            _imgTankType.gameObject.SetActive(false);
            _imgTankType.enabled = false;

            bRotApply = true;
            SetUnitIconSprite_PlayerNPCTank(_tank, _imgTank);
        }
        
        return true;
    }

    /// <summary>
    /// 오브젝트 아이콘을 설정
    /// </summary>
    protected bool SetIcon_FieldObject(ref bool bRotApply, ref Vector3 vLocalPos, ref Vector3 vForward)
    {
        if (_fieldObject == null)
        {
            SetActive(false);
            return false;
        }

        // Objects are never rotated and report a fixed forward vector.
        bRotApply = false;

        vLocalPos = _fieldObject.transform.localPosition;
        vForward = Vector3.forward;

        _imgTankType.gameObject.SetActive(false);
        _imgTankType.enabled = false;

        SetUnitIconSprite_FieldObject(_fieldObject, _imgTank);
        return true;
    }

    /// <summary>
    /// 에어리어 아이콘을 설정
    /// </summary>
    protected bool SetIcon_Area(ref bool bRotApply, ref Vector3 vLocalPos, ref Vector3 vForward)
    {
        if (_triggerArea == null)
        {
            SetActive(false);
            return false;
        }

        bRotApply = true;

        vLocalPos = _triggerArea.transform.localPosition;
        vForward = _triggerArea.transform.forward;

        _imgTankType.gameObject.SetActive(false);
        _imgTankType.enabled = false;

        // 이미지 갯수 체크
        if (_goIconSprite[0] == null || _iCurCommandMapIconNum != _triggerArea._iCommandMapIconNum)
        {
            // Areas use cache slot 0 for every style; a non-zero number loads img/cmarea_N.png
            // onto the image instead.
            if (_triggerArea._iCommandMapIconNum == 0)
            {
                _goIconSprite[0] = (Sprite)Resources.Load("img/battle/cmd/TargetArea", typeof(Sprite));
            }
            else
            {
                AppUI.SetImageByLocal(_imgTank.gameObject, string.Format("img/cmarea_{0}.png", _triggerArea._iCommandMapIconNum));
            }

            _iCurCommandMapIconNum = _triggerArea._iCommandMapIconNum;
        }

        if (_triggerArea._iCommandMapIconNum == 0 && _imgTank.sprite != _goIconSprite[0])
            _imgTank.sprite = _goIconSprite[0];


        // 영역 사이즈 이미지에 맞게 변경.
        Transform icon = gameObject.transform.FindChild("icon");
        RectTransform rtTrans = icon.gameObject.GetComponent<RectTransform>();
        // Trigger sizes are doubled, so they act as half-extents, and are then scaled by the
        // terrain-to-map ratio. For example, sizes 5 and 3 with a ratio of 2 give a sizeDelta of
        // 20 by 12 on the child named icon.
        float fWidth = _triggerArea._fX_Size * 2.0f;
        float fHeight = _triggerArea._fZ_Size * 2.0f;
        float fScale = _battleUICommand.TerrainDistance_To_CommandMapDistance();
        rtTrans.sizeDelta = new Vector2(fWidth * fScale, fHeight * fScale);

        return true;
    }

    /// <summary>
    /// 보스 스킬의 기믹 아이콘을 설정.
    /// </summary>
    protected bool SetIcon_BossSign(ref bool bRotApply, ref Vector3 vLocalPos, ref Vector3 vForward)
    {
        if (_bossSign == null)
        {
            SetActive(false);
            return false;
        }

        bRotApply = true;

        vLocalPos = _bossSign.vPos;
        vForward = _bossSign.vForward;

        _imgTankType.gameObject.SetActive(false);
        _imgTankType.enabled = false;

        // The sign texture, e.g. a strTexture of abc giving img/abc.png, is loaded only while the
        // image has no sprite, so the step runs once per icon.
        if (_imgTank.sprite == null)
        {
            AppUI.SetImageByLocal(_imgTank.gameObject, string.Format("img/{0}.png", _bossSign.strTexture));
        }

        // 영역 사이즈 이미지에 맞게 변경.
        Transform icon = gameObject.transform.FindChild("icon");
        RectTransform rtTrans = icon.gameObject.GetComponent<RectTransform>();
        // Same half-extent sizing as areas, using the sign's own X and Z sizes.
        float fWidth = _bossSign.fXSize * 2.0f;
        float fHeight = _bossSign.fZSize * 2.0f;
        float fScale = _battleUICommand.TerrainDistance_To_CommandMapDistance();
        rtTrans.sizeDelta = new Vector2(fWidth * fScale, fHeight * fScale);

        return true;
    }


    public void SetIcon()
    {
        // These defaults cover an _iconType outside the four cases: nothing is positioned or
        // rotated and the icon is left as it was.
        bool bSetRenderable = false;
        bool bRotApply = false;
        Vector3 vLocalPos = Vector3.zero;
        Vector3 vForward = Vector3.zero;

        switch (_iconType)
        {
            case IconType.Tank:
                bSetRenderable = SetIcon_Tank(ref bRotApply, ref vLocalPos, ref vForward);
                break;
            case IconType.Object:
                bSetRenderable = SetIcon_FieldObject(ref bRotApply, ref vLocalPos, ref vForward);
                break;
            case IconType.Area:
                bSetRenderable = SetIcon_Area(ref bRotApply, ref vLocalPos, ref vForward);
                break;
            case IconType.BossSign:
                bSetRenderable = SetIcon_BossSign(ref bRotApply, ref vLocalPos, ref vForward);
                break;
        }

        

        // A SetIcon_* method that returned false has already hidden the icon, so neither position
        // nor rotation is touched.
        if (bSetRenderable)
        {
            float fIconMapPosX = 0;
            float fIconMapPosY = 0;
            // Only x and y of the map position are used, and z is 0, so the icon stays in the
            // map's plane.
            Vector2 vMapPos = _battleUICommand.TerrainPos_To_CommandMapPos(vLocalPos, true);
            fIconMapPosX = vMapPos.x;
            fIconMapPosY = vMapPos.y;
            gameObject.transform.localPosition = new Vector3(fIconMapPosX, fIconMapPosY, 0.0f);

            if (bRotApply)
            {
                // Facing is flattened onto the ground plane and measured from +Z, so the rotation
                // is about the world Y axis. Its y component is moved into z with the sign
                // flipped, and x and y are cleared, which turns the yaw into an in-plane roll of
                // the image. For example, forward +X gives (0, 0.707, 0, 0.707) and then (0, 0,
                // -0.707, 0.707), a turn of -90 degrees.
                Vector3 vRtLook = vForward;
                vRtLook.y = 0.0f;
                Vector3 vUpPos = new Vector3(0.0f, 0.0f, 1.0f);
                Quaternion q = Quaternion.FromToRotation(vUpPos, vRtLook);
                if (q.x < 1.0f)
                {
                    q.z = -(q.y);
                }
                else
                {
                    q.z = 180.0f;
                }
                q.x = 0.0f;
                q.y = 0.0f;
                _imgTank.transform.localRotation = q;
            }
        }
    }

    /// <summary>
    /// 활성화를 설정
    /// </summary>
    public void SetActive(bool bActive)
    {
        // Toggles the whole icon GameObject; each SetIcon_* method calls it with false when its
        // target is null.
        gameObject.SetActive(bActive);
    }

    /// <summary>
    /// 제거
    /// </summary>
    public void Destory()
    {
        // Destroys only the main image's GameObject, not the icon's own, and clears the field so a
        // repeated call does nothing.
        if (_imgTank != null)
        {
            Destroy((_imgTank.gameObject));
            _imgTank = null;
        }
    }
}
