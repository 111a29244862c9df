/*
 * Draws one development-part slot in a grid and controls whether its buttons respond to clicks.
 * InstantiatePrefab places a new cell in a two-row layout. SetCell then fills it from a
 * Defines.STDevelopPart record by looking up level, size, icon, rarity and grade in TeamDatabase
 * for the part type, and reveals the cell after a delay that grows with its index. Lock and
 * Appear_LockButton decide whether the part button can be clicked, depending on the stored lock
 * state and whether DevelopPartsDetroy's destroy mode is active. Sprites for the background and
 * the lock icon are static and shared by every cell.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CellDevelop_10 : NUIObject
{
    public Image _imgIcon;
    public Image _imgRarity;
    public Image _imgLock;
    public Image _imgItemBox;
    public RawImage _imgStarts;
    public Text _txtDevLv;

    public Text _txtSize;

    /// <summary>
    /// A lPartsSn of zero or less marks an empty slot. Several methods below then leave the buttons
    /// alone.
    /// </summary>
    public Defines.STDevelopPart _stDevParts;

    public bool _bClick;
    /// <summary>
    /// Persists between SetCell calls, because SetCell reapplies it through Lock(_IsLock) instead
    /// of resetting it.
    /// </summary>
    public bool _IsLock;

    /// <summary>
    /// Index 1 is used when _bClick is true and index 0 otherwise. The arrays are loaded once by
    /// the first Awake and reused by all cells.
    /// </summary>
    private static Sprite[] _asprCell = null;
    private static Sprite[] _asprLock = null;

    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, Defines.STDevelopPart stDevParts, int iCount)
    {
        GameObject goCell = Instantiate(goPrefab);
        goCell.name = "btnParts" + iCount;
        goCell.transform.SetParent(goParent.transform);
        float fX = 0f;
        float fY = 0f;
        // Lays cells out as two rows of five, 171 units apart. For example, iCount 2 gives x =
        // -344 + 342 = -2 at y = 119, and iCount 7 gives x = -2 at y = -85. Counts above 9
        // continue the second row further right.
        if (iCount < 5) {
			fX = -344 + 171 * iCount;
			fY = 119f;
		} else {
            fX = -344 + 171 * (iCount - 5);
            fY = -85f;
        }
        AppUI.SetLocalPosition(goCell.transform, fX, fY, float.NaN);

        return goCell;
    }

    //=================================================================================
    void Awake()
    {
        // Only _asprCell is tested, but both arrays are filled together, so _asprLock is set
        // whenever _asprCell is.
        if (null == _asprCell)
        {
            _asprCell = new Sprite[2];
            _asprCell[0] = AppUI.LoadSprite("img/organize/cell_part 1");
            _asprCell[1] = AppUI.LoadSprite("img/organize/cell_part_equiped");

            _asprLock = new Sprite[2];
            _asprLock[0] = AppUI.LoadSprite("img/mission/DailyMission/key_lock");
            _asprLock[1] = AppUI.LoadSprite("img/organize/unlocked");
        }
    }

    public void CellClick()
    {
        Sprite spr = _bClick ? _asprCell[1] : _asprCell[0];
        AppUI.SetImage(transform.FindChild("btnParts").GetComponent<Image>(), spr);
        // Only a slot holding a real part is made clickable again. Empty slots keep the disabled
        // button set in SetCell.
        if(_stDevParts.lPartsSn > 0)
        {
            NUIButton nBtn = transform.FindChild("btnParts").GetComponent<NUIButton>();
            nBtn.interactable = true;
        }
    }

    public void Disappear()
    {
        gameObject.SetActive(false);
    }

    public void Appear()
    {
        gameObject.SetActive(true);
    }

    public void Lock(bool bLock)
    {
        Sprite spr;
        _IsLock = bLock;
        // Index 0 is the locked sprite and index 1 the unlocked one.
        spr = bLock ? _asprLock[0] : _asprLock[1];
        AppUI.SetImage(_imgLock, spr);
        NUIButton nbtn = transform.FindChild("btnParts").GetComponent<NUIButton>();
        if (_stDevParts.lPartsSn > 0)
        {
            // In destroy mode a locked part cannot be clicked. Outside destroy mode the button is
            // always enabled, whatever the lock state.
            if (DevelopPartsDetroy._this._IsDestroyActive)
            { 
                nbtn.interactable = !bLock;
            }
            else
            {
                nbtn.interactable = true;
            }
        }
    }

    public void Appear_LockButton(bool Appear)
    {
        // Applies the same click rule as Lock, but reads the stored _IsLock instead of taking a
        // new value. Empty slots are not changed.
        if (_stDevParts.lPartsSn > 0)
        {
            _imgLock.GetComponent<Button>().interactable = Appear;

            NUIButton nbtn = transform.FindChild("btnParts").GetComponent<NUIButton>();
            if (DevelopPartsDetroy._this._IsDestroyActive)
            {
                if (_IsLock)
                {
                    nbtn.interactable = false;
                }
                else
                {
                    nbtn.interactable = true;
                }
            }
            else
            {
                nbtn.interactable = true;
            }
        }
    }

    public void SetCell(Defines.STDevelopPart stDevParts, int iIdx)
    {
        // The cell stays hidden while it is filled, and the Invoke at the end shows it again.
        Disappear();
        _stDevParts = stDevParts;
        int iNameId = stDevParts.iTextureId;
        int iDev = 0;
        float fSize = 0.0f;

        Sprite spr = _bClick ? _asprCell[1] : _asprCell[0];
        AppUI.SetImage(transform.FindChild("btnParts").GetComponent<Image>(), spr);
        _imgItemBox.gameObject.SetActive(false);
        // An empty slot shows the item box and disables both the part button and the lock button.
        if (stDevParts.lPartsSn <= 0)
        {
            _imgItemBox.gameObject.SetActive(true);
            transform.FindChild("btnParts").GetComponent<NUIButton>().interactable = false;
            _imgLock.GetComponent<Button>().interactable = false;
        }  
		
        // For a part type outside these four cases, iDev and fSize stay at 0. The cell then shows
        // level 0 and the size text for values outside both ranges.
        switch (stDevParts.ePartsTypeForProduction)
        {
            case Defines.E_TANK_PARTS.WEAPON:
                {
                    TankWeaponData.Param data = TeamDatabase.GetTankWeaponData(stDevParts.iPartsId);
                    iDev = data.iDevelopLevel;
                    fSize = data.fSize;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", data.strIconId, iNameId));
                    AppUI.SetImage(_imgRarity, SharedData.GetPartsRarity1(data.eRarity));
                    // The star image is clipped to iGrade × 0.2 of its width. For example, grade 3
                    // shows 0.6 of the strip and grade 5 shows all of it.
                    AppUI.SetClip(_imgStarts, new Vector2(data.iGrade * 0.2f, 1));
                }
                break;

            case Defines.E_TANK_PARTS.TOP:
                {
                    TankTopData.Param data = TeamDatabase.GetTankTopData(stDevParts.iPartsId);
                    iDev = data.iDevelopLevel;
                    fSize = data.fSize;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", data.strIconId, iNameId));
                    AppUI.SetImage(_imgRarity, SharedData.GetPartsRarity1(data.eRarity));
                    AppUI.SetClip(_imgStarts, new Vector2(data.iGrade * 0.2f, 1));
                }
                break;

            case Defines.E_TANK_PARTS.LEG:
                {
                    TankLegData.Param data = TeamDatabase.GetTankLegData(stDevParts.iPartsId);
                    iDev = data.iDevelopLevel;
                    fSize = data.fSize;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", data.strIconId, iNameId));
                    AppUI.SetImage(_imgRarity, SharedData.GetPartsRarity1(data.eRarity));
                    AppUI.SetClip(_imgStarts, new Vector2(data.iGrade * 0.2f, 1));
                }
                break;

            // A set draws its level, size, rarity and grade from its weapon part, found through
            // GetTankPartsID_From_Set. Only the icon comes from the set's own data.
            case Defines.E_TANK_PARTS.SET:
                {
                    int iLibIdTop = 0;
                    int iLibIdLeg = 0;
                    int iLibIdWeapon = 0;

                    TankSetData.Param setData = TeamDatabase.GetTankSetData(stDevParts.iPartsId);
                    TeamDatabase.GetTankPartsID_From_Set(ref iLibIdWeapon, ref iLibIdLeg, ref iLibIdTop, stDevParts.iPartsId);

                    TankWeaponData.Param data = TeamDatabase.GetTankWeaponData(iLibIdWeapon);
                    iDev = data.iDevelopLevel;
                    fSize = data.fSize;
                    AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/{0}_{1}.png", setData.strIconId, iNameId));
                    AppUI.SetImage(_imgRarity, SharedData.GetPartsRarity1(data.eRarity));
                    AppUI.SetClip(_imgStarts, new Vector2(data.iGrade * 0.2f, 1));
                }
                break;
        }
        
        CalScale(fSize);
        AppUI.SetText(_txtDevLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText +"."+ iDev);
        // Reapplies the stored lock state so the button's interactable state matches the new part.
        Lock(_IsLock);

        // "Appear" is called by name, so renaming that method silently breaks the reveal. The
        // delay staggers the cells: iIdx 0 appears after 0.3 s and iIdx 4 after 0.7 s.
        Invoke("Appear", 0.3f + 0.1f * iIdx);
    }

    void CalScale(float fSize)
    {
        // The ranges include the lower bound and exclude the upper one. Size 0.7 to under 0.85
        // picks text 26052 and 0.85 to under 1.0 picks 26053. Anything else, for example 0.5 or
        // 1.2, picks 26054.
        if (0.7f <= fSize && fSize < 0.85f)
        {
            AppUI.SetText(_txtSize, TextManager.Get(26052, TextManager.E_TYPE.TEXT));

        }
        else if (0.85f <= fSize && fSize < 1.0f)
        {
            AppUI.SetText(_txtSize, TextManager.Get(26053, TextManager.E_TYPE.TEXT));
        }
        else
        {
            AppUI.SetText(_txtSize, TextManager.Get(26054, TextManager.E_TYPE.TEXT));
        }
    }

    public void RemoveAllListner()
    {
        // Clears only click listeners on btnParts. Listeners added by AddListnerLock and
        // AddListnerDetail stay attached.
        transform.FindChild("btnParts").GetComponent<NUIButton>().onClick.RemoveAllListeners();
    }

    public void AddListnerLock(Func<RectTransform, bool> func)
    {
        // The callback receives this cell's RectTransform, and its bool result is ignored.
        transform.FindChild("btnParts/btnlock").GetComponent<Button>().onClick.AddListener(delegate { func(GetComponent<RectTransform>()); });
    }

    public void AddListner(Func<RectTransform, bool> func)
    {
        transform.FindChild("btnParts").GetComponent<NUIButton>().onClick.AddListener(delegate
        {
            func(GetComponent<RectTransform>());
        });
    }

    public void AddListnerDetail(Func<RectTransform, bool> func)
    {
        // Fires on a long press rather than a click, so the same button can carry both a click and
        // a long-press handler.
        transform.FindChild("btnParts").GetComponent<NUIButton>().onLongPress.AddListener(delegate
        {
            func(GetComponent<RectTransform>());
        });
    }
}
