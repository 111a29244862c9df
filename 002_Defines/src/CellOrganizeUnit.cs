/*
 * Drives one recycled row of the unit organize list. Enter binds an STData record and sets the
 * lock icon, background, equip label and level text. It then starts a delayed coroutine that draws
 * the portrait and rarity, and Out hides the row and stops that coroutine. SetCellImage and
 * SetEquipText read the record's click, other-team, same-group, training and equipped flags to
 * pick a sprite, a button state and a label. Text and sprites sit in static fields that the first
 * cell to wake loads and every later cell shares.
 */
using Defines;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CellOrganizeUnit : MonoBehaviour
{
    public Image _imgPhoto = null;
    public Image _imgRarity = null;
    public Image _imgLock = null;
    public Text _textLv = null;
    public Text _textEquip = null;

    public NUIButton _btnCell = null;
    public Button _btnLock = null;

    public SOrganizeUnit.EfficientAdapter.STData _stData  = null;

    #region [멤버 변수들]
    /// <summary>
    /// Handle of the CoImage run that Enter starts, kept so Out can stop it before the row is
    /// reused for another unit.
    /// </summary>
    private Coroutine _routine = null;		// 이미지 코루틴
	
	#region [언어 셋팅변수들]
	private static string _str11 = null; // 레벨
	#endregion

    /// <summary>
    /// 락 오픈 이미지 인덱스 0:locked,  1:unlocked
    /// </summary>
    private static Sprite[] _sprLock = null;

    /// <summary>
    /// 박스 스프라이트 인덱스. 0:디폴트, 1:튜토리얼 선택 이미지, 2:장착
    /// </summary>
    private static Sprite[] _sprBtnImage = null;
    #endregion

    #region [기본 함수들]

    void Awake()
    {
        // The static label doubles as a load-once flag: only the first cell to wake loads the text
        // and both sprite arrays, and later cells reuse them.
        if (string.IsNullOrEmpty(_str11)) {
			_str11 = TextManager.Get(11, TextManager.E_TYPE.TEXT).strText;

			_sprLock = new Sprite[3];
            _sprLock[0] = AppUI.LoadSprite("img/organize/locked");		// 잠겨있음
            _sprLock[1] = AppUI.LoadSprite("img/organize/unlocked");		// 풀림
            // The third lock sprite is not chosen by lock state; CoImage puts it on the lock
            // button when the unit's partner flag is 1.
            _sprLock[2] = AppUI.LoadSprite("img/unitmanage/Friendship/heartx2_color");	// 파트너

            _sprBtnImage = new Sprite[3];
            _sprBtnImage[0] = AppUI.LoadSprite("img/organize/cell_unit 1");
            _sprBtnImage[1] = AppUI.LoadSprite("img/organize/cell_unit_select");
            _sprBtnImage[2] = AppUI.LoadSprite("img/organize/cell_unit_equiped");
        }

        AppUI.SetTextColor(_textEquip, Color.cyan);
    }


    /// <summary>
    /// 유닛 리스트에 들어간다
    /// </summary>
    /// <param name="stData"></param>
    public void Enter(SOrganizeUnit.EfficientAdapter.STData stData)
    {
        gameObject.SetActive(true);

        // _stData must be assigned before SetCellImage and SetEquipText run, because both read it
        // and not only the argument.
        _stData = stData;
        if (stData.stUnit.bLock == true) {
            AppUI.SetImage(_imgLock, _sprLock[0], false); // 잠겨있음.
        } else {
            AppUI.SetImage(_imgLock, _sprLock[1], false); // 활성화.
        }
        
        SetCellImage(stData);
        SetEquipText();
        
        STUnitData unit = _stData.stUnit;
           
        _textLv.enabled = true;
        // The label is the shared text, a dot and the level, so level 5 gives the text followed by
        // ".5".
        AppUI.SetText(_textLv, _str11 + "." + unit.iLevel);
        _imgPhoto.enabled = false;
        _routine = StartCoroutine(CoImage());

    }

    /// <summary>
    /// 이 스크립트를 가진 오브젝트를 비활성화한다.
    /// </summary>
    public void Out()
    {
        gameObject.SetActive(false);
        _textLv.enabled = false;

        AppUI.SetTransparence(_imgPhoto);
        AppUI.SetTransparence(_imgRarity);

        // Stopping the pending draw keeps a row hidden before the delay ends from later drawing
        // the previous unit's portrait.
        StopCoroutine(_routine);
    }
    
    /// <summary>
    /// 유닛의 이미지를 딜레이후 보여준다.
    /// </summary>
    IEnumerator CoImage()
    {
        // After the list delay, this draws whatever record _stData holds at that moment, not
        // necessarily the one passed to Enter.
        yield return new WaitForSeconds(Define.DRAW_ICON_TIME_IN_LIST);

        _imgPhoto.enabled = true;
        AppUI.SetItemImage(_imgPhoto, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId());
        AppUI.SetImage(_imgRarity, _stData.stUnit.GetRarityPath(), false);
        if (_stData.stUnit.iPartnerFlag == 1)
        {
            AppUI.SetImage(_btnLock.image, _sprLock[2], false);
        }
    }
    #endregion

    #region [외부 호출 함수들]

    /// <summary>
    /// 유닛의 이미지를 다시 그린다.
    /// </summary>
    /// <param name="stUnitData"></param>
    public void RedrawIcon(STUnitData stUnitData)
    {
        // Replaces the unit inside the bound record, which is shared by reference, and redraws
        // only the portrait; rarity, level and lock stay as drawn.
        _stData.stUnit = stUnitData;
        AppUI.SetItemImage(_imgPhoto, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId());
    }

    /// <summary>
    /// Lock 이미지 변경
    /// </summary>
    public void ReDrawAboutLock() {
        if (null != _btnLock) {
            // A locked unit uses sprite 0 and an unlocked one sprite 1; nothing happens when no
            // lock button is assigned.
            AppUI.SetImage(_btnLock.image, _sprLock[_stData.stUnit.bLock ? 0 : 1], true);
        }
    }

    /// <summary>
    /// 클릭했을 떄 컬러 변경
    /// </summary>
    public void SetColor(bool bChecked)
    {
        if (true == bChecked) {
            AppUI.SetImage(_btnCell.image, _sprBtnImage[1], false);
        } else {
            AppUI.SetImage(_btnCell.image, _sprBtnImage[0], false);
        }
    }
    /// <summary>
    /// 버튼이미지 셋팅
    /// </summary>
    public void SetCellImage( SOrganizeUnit.EfficientAdapter.STData stData)
    {
        // Sprite index 0 is default, 1 selected and 2 equipped. A clicked row gets 1 and keeps its
        // clickable state, but equipped overrides everything, so a row both clicked and equipped
        // shows sprite 2.
        int iType = 0;
        if (stData.IsNowClick) {
            iType = 1;
        } else if (stData.IsUseToOtherTeam) {
            iType = 0;
            if (stData.stUnit.bTraining == true) {
                _btnCell.interactable = false;
            } else if (!_stData.IsEquiped && E_UNIT_TYPE.NONE == stData.eUnitJob) {
                _btnCell.interactable = true;
            }
            // This second test overrides the one above: lock-when-empty always disables, otherwise
            // a unit not in training is enabled, so a training unit stays disabled.
            if (stData.IsUsedLock_WhenEmptyTeam == true) {
                _btnCell.interactable = false;
            } else if (stData.stUnit.bTraining == false) {
                _btnCell.interactable = true;
            }
        } else if (stData.IsSameGroupId) {
            iType = 0;
            // A same-group unit is disabled unless equipped; an equipped one keeps whatever
            // clickable state it already had.
            if (!_stData.IsEquiped) {
                _btnCell.interactable = false;
            }
        }else {
            _btnCell.interactable = true;
        }
        if (stData.IsEquiped)
        {
            iType = 2;
        }
        AppUI.SetImage(_btnCell.image, _sprBtnImage[iType], true);
    }

    /// <summary>
    /// EquipText 세팅
    /// </summary>
    public void SetEquipText()
    {
        // The label changes only while the organize unit scene exists, and otherwise keeps its old
        // text. The checks run in priority order: candidate, job, training, other team, same
        // group, then blank.
        if (null != SOrganizeUnit._this) {
            if (E_UNIT_TYPE.NONE != _stData.eCandidate) {
                // Candidate and job labels use text id 2012 plus the enum's integer value, so a
                // value of 3 reads id 2015; the candidate form gets a leading asterisk.
                AppUI.SetText(_textEquip, "*" + TextManager.Get(2012 + (int)_stData.eCandidate, TextManager.E_TYPE.TEXT).strText);
            } else if (E_UNIT_TYPE.NONE != _stData.eUnitJob) {
                AppUI.SetText(_textEquip, TextManager.Get(2012 + (int)_stData.eUnitJob, TextManager.E_TYPE.TEXT).strText);
            } else if (_stData.stUnit.bTraining == true) {
                AppUI.SetText(_textEquip, TextManager.Get(2532, TextManager.E_TYPE.TEXT));
            } else if (true == _stData.IsUseToOtherTeam) {
                AppUI.SetText(_textEquip, TextManager.Get(3503, TextManager.E_TYPE.TEXT));
            } else if (true == _stData.IsSameGroupId) {
                AppUI.SetText(_textEquip, TextManager.Get(3504, TextManager.E_TYPE.TEXT));
            } else {
                AppUI.SetText(_textEquip, string.Empty);
            }
        }
    }
	#endregion

	#region [버튼 리스너 함수]

	/// <summary>
	/// 버튼에 메소스를 추가시킨다.
	/// </summary>
	/// <param name="func"></param>
	public void AddListener(System.Func<RectTransform, bool> func)
    {
        // Each call adds another listener without removing earlier ones, so two calls fire the
        // callback twice; its result is ignored.
        _btnCell.onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
    }

    public void AddListenerDetail(System.Func<RectTransform, bool> func1, System.Func<STUnitData, bool> func2)
    {
        // The long press passes the unit of the record bound at press time, so it follows the
        // latest Enter.
        _btnCell.onLongPress.AddListener(() =>
        {
            func2(_stData.stUnit);
        });
    }
    /// <summary>
    /// 버튼에 메소스를 추가시킨다.
    /// </summary>
    /// <param name="func"></param>
    public void AddListenerLock(System.Func<SOrganizeUnit.EfficientAdapter.STData, bool> func)
    {
        _btnLock.onClick.AddListener(() =>
        {
            func(_stData);
        });
    }
	#endregion
}
