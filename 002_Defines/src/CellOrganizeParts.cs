/*
 * Draws one part cell in a parts list: lock icon, grade stars, rarity, development level, size
 * label, equip state and, after a delay, the part icon. The first Awake loads the lock and
 * cell-background sprites into static arrays that every cell shares. Enter fills the cell from an
 * STData and starts CoImage; Out hides it and stops that coroutine, so a cell can be reused for
 * another row. For set parts, the rarity, level, size and stars come from the weapon, top or leg
 * in the set, chosen by SOrganizeParts._this._iCategory.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using Defines;

public class CellOrganizeParts : MonoBehaviour
{
    public NUIButton _btnCell;
    public Image _imgStar;
    public Image _imgRarity;
    public Image _imgIcon;
    public Button _btnLock;
    public Text _txtEquip;
    public Text _txtDevLv;
    public Text _txtSize;

    enum E_PARTS_GENRE_WEAPON { NEAR = 1, SHOTGUN = 2, PISTOL = 3, IMP = 4, PASTAR = 5, ROCKET = 6, MISSILE = 7, SNIPER = 8 };
    enum E_PARTS_GENRE_TOPLEG { TANK = 1, MULTY = 2, TWOLEG = 3, OPPOSITE = 4 };

    // 재료들, 파츠 종류에 상관없이 공통으로 쓰일 것
    static Sprite[] _asprCell = null;
    /// <summary>
    /// Loaded together with the other arrays under the _asprLock null check; index 0 is locked and
    /// 1 unlocked, matching the bLock ? 0 : 1 lookups.
    /// </summary>
    static Sprite[] _asprLock = null;
    static Sprite[] _asprRarity = null;
    static Sprite[] _asprRarity2 = null;

    /// <summary>
    /// The row shown now; the listener lambdas read this field when they fire, so they see whatever
    /// the latest Enter stored.
    /// </summary>
    public SOrganizeParts.EfficientAdapter.STData _stData;
    void Awake()
    {
        // Only the first cell to wake loads the sprites; later cells find _asprLock set and reuse
        // the same static arrays.
        if(null == _asprLock)
        {
            _asprLock = new Sprite[2];
            _asprLock[0] = AppUI.LoadSprite("img/organize/locked");
            _asprLock[1] = AppUI.LoadSprite("img/organize/unlocked");

            _asprCell = new Sprite[3];
            _asprCell[0] = AppUI.LoadSprite("img/organize/cell_part 1");
            _asprCell[1] = AppUI.LoadSprite("img/organize/cell_part_select");
            _asprCell[2] = AppUI.LoadSprite("img/organize/cell_part_equiped");
            
            _asprRarity = new Sprite[5];
            _asprRarity[0] = AppUI.LoadSprite("img/common/rarity_p_c");
            _asprRarity[1] = AppUI.LoadSprite("img/common/rarity_p_r");
            _asprRarity[2] = AppUI.LoadSprite("img/common/rarity_p_hr");
            _asprRarity[3] = AppUI.LoadSprite("img/common/rarity_p_l");
            _asprRarity[4] = AppUI.LoadSprite("img/common/rarity_p_u");
            
            _asprRarity2 = new Sprite[5];
            _asprRarity2[0] = AppUI.LoadSprite("img/common/rarity_p_c2");
            _asprRarity2[1] = AppUI.LoadSprite("img/common/rarity_p_r2");
            _asprRarity2[2] = AppUI.LoadSprite("img/common/rarity_p_hr2");
            _asprRarity2[3] = AppUI.LoadSprite("img/common/rarity_p_l2");
            _asprRarity2[4] = AppUI.LoadSprite("img/common/rarity_p_u2");
        }
    }

    public void Enter(SOrganizeParts.EfficientAdapter.STData stData)
    {
        gameObject.SetActive(true);
        _stData = stData;

        // 초기 진입시 본인 자신의 잠금 여부에 맞게 UI 출력
        var stParts = SharedData.tableMyParts.Find(stData.lPartsSn);
        // If the serial is not in the table the lock sprite is left as it was, which for a reused
        // cell is the previous row's.
        if (stParts != null)
            AppUI.SetImage(_btnLock.image, _asprLock[(stParts.bLock == true) ? 0 : 1]);

        // Stars fill in fifths of the grade: grade 3 gives 0.6, grade 5 fills completely.
        _imgStar.fillAmount = (float)_stData.stParts.iGrade * 0.2f;
        // The icon stays hidden until CoImage's delay has passed.
        _imgIcon.enabled = false;

        int iDevLv = 0;
        switch(stData.stParts.ePartsType)
        {
            case Defines.E_PARTS_TYPE.WEAPON:
                {
                    var stWeapon = TeamDatabase.GetTankWeaponData(stData.stParts.iId);
                    iDevLv = stWeapon.iDevelopLevel;
                    CalScale(stWeapon);
                }
                break;
            case Defines.E_PARTS_TYPE.TOP:
                {
                    var stTop = TeamDatabase.GetTankTopData(stData.stParts.iId);
                    iDevLv = stTop.iDevelopLevel;
                    CalScale(null, stTop);
                }
                break;
            case Defines.E_PARTS_TYPE.LEG:
                {
                    var stLeg = TeamDatabase.GetTankLegData(stData.stParts.iId);
                    iDevLv = stLeg.iDevelopLevel;
                    CalScale(null, null, stLeg);
                }
                break;
            case Defines.E_PARTS_TYPE.SET:
                {
                    // Only the ids are looked up here; rarity, level and size for a set are filled
                    // in by CoImage.
                    int iWeaponId = 0, iTopId = 0, iLegId = 0;
                    TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, stData.stParts.iId);
                }
                break;
        }
        
        // 파츠별 레어도 출력
        if (stData.stParts.ePartsType != Defines.E_PARTS_TYPE.SET)
        {
            SetRarity(stData.stParts.eRarity);
            AppUI.SetText(_txtDevLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + iDevLv.ToString());
        }

        // 파츠셀 출력
        SetEquipType();
        SetCellImage(stData);
        
        // Kept so Out can stop the pending icon load.
        _routine = StartCoroutine(CoImage());
    }

    public void CalScale(TankWeaponData.Param stWeapon = null, TankTopData.Param stTop = null, TankLegData.Param stLeg = null)
    {
        // The first non-null argument gives the size. Then [0.7, 0.85) shows text 26052, [0.85, 1)
        // shows 26053, and anything else shows 26054, including under 0.7 or no argument at all
        // (size 0). For example 0.9 shows 26053.
        float fSize = 0f;

        if (stWeapon != null)
            fSize = stWeapon.fSize;
        else if (stTop != null)
            fSize = stTop.fSize;
        else if (stLeg != null)
            fSize = stLeg.fSize;

        if (fSize >= 0.7f && fSize < 0.85f)
            AppUI.SetText(_txtSize, TextManager.Get(26052, TextManager.E_TYPE.TEXT));
        else if (fSize >= 0.85f && fSize < 1f)
            AppUI.SetText(_txtSize, TextManager.Get(26053, TextManager.E_TYPE.TEXT));
        else
            AppUI.SetText(_txtSize, TextManager.Get(26054, TextManager.E_TYPE.TEXT));
    }

    Coroutine _routine = null;
    IEnumerator CoImage()
    {
        // A cell that is Out before this wait ends never loads its icon.
        yield return new WaitForSeconds(Defines.Define.DRAW_ICON_TIME_IN_LIST);

        _imgIcon.enabled = true;
        Defines.E_PARTS_TYPE ePartsType = _stData.stParts.ePartsType;
        if(ePartsType == E_PARTS_TYPE.SET)
        {
            int iDevLv = 0;
            var tbSetParts = TeamDatabase.GetTankSetData(_stData.stParts.iId);
            // Categories 1, 2 and 3 take the set's weapon, top or leg; any other value sets
            // nothing but the level text, which then shows 0.
            switch (SOrganizeParts._this._iCategory)
            {
                case 1:
                    int iWeaponId = 0;
                    TeamDatabase.GetTankWeaponID_From_Set(ref iWeaponId, _stData.stParts.iId);
                    var stWeapon = TeamDatabase.GetTankWeaponData(iWeaponId);
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", tbSetParts.strIconId, _stData.stParts.iTextureNum), false);
                    iDevLv = stWeapon.iDevelopLevel;
                    SetRarity(stWeapon.eRarity);
                    CalScale(stWeapon);
                    _imgStar.fillAmount = (float)stWeapon.iGrade * 0.2f;
                    break;
                case 2:
                    int iTopId = 0;
                    TeamDatabase.GetTankTopID_From_Set(ref iTopId, _stData.stParts.iId);
                    var stTop = TeamDatabase.GetTankTopData(iTopId);
                    iDevLv = stTop.iDevelopLevel;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", tbSetParts.strIconId, _stData.stParts.iTextureNum), false);
                    SetRarity(stTop.eRarity);
                    CalScale(null, stTop);
                    _imgStar.fillAmount = (float)stTop.iGrade * 0.2f;
                    break;
                case 3:
                    int iLegId = 0;
                    TeamDatabase.GetTankLegID_From_Set(ref iLegId, _stData.stParts.iId);
                    var stLeg = TeamDatabase.GetTankLegData(iLegId);
                    iDevLv = stLeg.iDevelopLevel;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", tbSetParts.strIconId, _stData.stParts.iTextureNum), false);
                    SetRarity(stLeg.eRarity);
                    CalScale(null, null, stLeg);
                    _imgStar.fillAmount = (float)stLeg.iGrade * 0.2f;
                    break;
            }
            AppUI.SetText(_txtDevLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + iDevLv.ToString());          
        }
        else
        {
            AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", _stData.stParts.strIconId, _stData.stParts.iTextureNum), true);
        }
    }

    public void Out()
    {
        gameObject.SetActive(false);
        
        // Hides first, then stops the pending coroutine if one was started.
        if (_routine != null)
            StopCoroutine(_routine);
    }

    public void SetRarity(Defines.E_PARTS_RARITY eRarity)
    {
        // Converts the rarity into the icon key AppUI.SetImage loads.
        var iRarityIconIndex = SharedData.GetPartsRarity1(eRarity);
        AppUI.SetImage(_imgRarity, iRarityIconIndex, true);
    }

    // 파츠셀 출력
    public void SetCellImage(SOrganizeParts.EfficientAdapter.STData stData)
    {
        // Cell sprite index: 0 normal, 1 selected, 2 equipped. Equipped always wins; otherwise use
        // by another team forces 0 even when clicked. Example: clicked, used by another team, not
        // equipped gives 0 and a disabled button.
        int idxType = 0;
        // 선택중인지 체크
        if (stData.bNowClick == true)
            idxType = 1;

        // 다른 팀에 장착중 파트 체크
        if (stData.bUseToOtherTeam == true)
        {
            idxType = 0;
            // 장착중인 파트가 아니면 유닛마다 move가 안 되도록
            _btnCell.interactable = (_stData.bEquiped == true);
        }
        else
        {
            _btnCell.interactable = true;
        }

        // 장착중인 파트 체크
        if (stData.bEquiped == true)
            idxType = 2;

        AppUI.SetImage(_btnCell.image, _asprCell[idxType], true);
    }

    // 잠금 버튼 및 장착중 텍스트 갱신--------------------------------------------

    // 잠금 설정
    public void ReDrawAboutLock()
    {
        if(null != _btnLock)
        {
            // Re-reads bLock from the parts table by serial, so it reflects a toggle made after
            // Enter.
            var stParts = SharedData.tableMyParts.Find(_stData.lPartsSn);
            AppUI.SetImage(_btnLock.image, _asprLock[(stParts.bLock == true) ? 0 : 1], true);
        }
    }

    // 장착중 설정
    public void SetEquipType()
    {
        // Does nothing unless the organize screen exists; equipped text takes precedence over the
        // other-team text, and neither clears the label.
        if ((null != SOrganizeParts._this))
        {
            if (_stData.bEquiped == true)
            {
                AppUI.SetText(_txtEquip, TextManager.Get((int)Constant_DB.TEXT.ORGANIZE_EQUIPED, TextManager.E_TYPE.TEXT));
            }
            else if (_stData.bUseToOtherTeam == true)
            {
                AppUI.SetText(_txtEquip, TextManager.Get(3503, TextManager.E_TYPE.TEXT));
            }
            else 
            {
                AppUI.SetText(_txtEquip, string.Empty);
            }
        }
    }

	public void AddListner(System.Func<RectTransform, bool> func)
	{
		// Each call adds one more listener; the callback gets this cell's RectTransform.
		_btnCell.onClick.AddListener(() => { func(GetComponent<RectTransform>()); });	
	}

    public void AddListenerDetail(System.Func<Defines.TankParts, Defines.E_PARTS_TYPE, long,bool> func2)
    {
        // On long press it passes the part, its type and its serial as they are in _stData at that
        // moment.
        _btnCell.onLongPress.AddListener(() => { func2(_stData.stParts, _stData.stParts.ePartsType, _stData.lPartsSn); });
    }

    public void AddListenerLock(System.Func<SOrganizeParts.EfficientAdapter.STData, bool> func)
    {
        // The callback gets the whole row data; its bool result is ignored.
        _btnLock.onClick.AddListener(() => { func(_stData);});
    }
}
