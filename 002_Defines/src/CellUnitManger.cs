/*
 * Draws and drives one cell of the unit-management grid in the normal, FIRE and KEEP states of
 * SUnitManage. Enter activates the cell and writes the level, selection sprite, lock or heart
 * button and equip text. The photo and rarity follow after a delay, and Out reverses all of this.
 * OnClickDetail records the cell in _cellLast and starts the state's tween-out. After 0.6 s, it
 * opens the unit detail sub-scene under that state's scene object.
 */
using System;
using UnityEngine;	
using UnityEngine.UI;
using System.Collections;
using Defines;

public class CellUnitManger : MonoBehaviour
{
	static public CellUnitManger _cellLast;

	public Image _imgPhoto;
	public Image _imgRarity;
	public Text _textLv;
	public Text _textEquip;
	public NUIButton _btnCell;
	public Button _btnLock;
	static Sprite[]	_sprLock;
	static Sprite[] _sprBtnImage;
	Coroutine _routine;

	public SUnitManage.EfficientAdapter.STData _stData;
	/// <summary>
	/// The level prefix (text 11), fetched together with the sprites on the first Awake.
	/// </summary>
	static string _str11;

	void Awake()
	{
		if (_sprLock == null)
		{
			_str11 = TextManager.Get(11).strText;

			_sprLock		= new Sprite[3];
			_sprLock[0]		= AppUI.LoadSprite("img/organize/locked");
			_sprLock[1]		= AppUI.LoadSprite("img/organize/unlocked");
			_sprLock[2]		= AppUI.LoadSprite("img/unitmanage/Friendship/heartx2_color");

			_sprBtnImage	= new Sprite[3];
			_sprBtnImage[0]	= AppUI.LoadSprite("img/organize/cell_unit 1");
			_sprBtnImage[1]	= AppUI.LoadSprite("img/organize/cell_unit_select");
			_sprBtnImage[2]	= AppUI.LoadSprite("img/organize/cell_unit_equiped");
		}
	}

	public void Enter(SUnitManage.EfficientAdapter.STData stData)
	{
		gameObject.SetActive(true);

		_stData			= stData;
		STUnitData data	= _stData.stUnit;

		_textLv.enabled = true;
		// For example, level 15 shows as the text-11 prefix, a dot, then 15.
		AppUI.SetText(_textLv, _str11 + "." + data.iLevel);
		RedrawCellColor();
		SetEquipType();
		// Runs after RedrawCellColor, which sets interactable itself. While destruction is active,
		// equipped and partner units are then forced unclickable; reversing the order would undo
		// this.
		if (null != SUnitDestruction._this)
		{
			if (SUnitDestruction._this._bActiveDestruction)
			{
				if (_stData.bUsed || _stData.stUnit.iPartnerFlag == 1)
				{
					_btnCell.interactable = false;
				}
			}
		}

		// The photo stays hidden until CoImage enables it, so the sprite from an earlier Enter
		// does not show during the delay.
		_imgPhoto.enabled = false;
		_routine = StartCoroutine(CoImage());
	}

	public void Out()
	{
		gameObject.SetActive(false);

		_textLv.enabled = false;
		AppUI.SetTransparence(_imgPhoto);
		AppUI.SetTransparence(_imgRarity);
		StopCoroutine(_routine);
	}

	IEnumerator CoImage()
	{
		yield return new WaitForSeconds(Define.DRAW_ICON_TIME_IN_LIST);
		_imgPhoto.enabled = true;
		AppUI.SetItemImage(_imgPhoto, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId());
		AppUI.SetImage(_imgRarity, _stData.stUnit.GetRarityPath());

		// 파트너 유닛일 경우 잠금 버튼을 하얀 하트로 표시하기
		if(_stData.stUnit.iPartnerFlag == 1)
		{
			AppUI.SetImage(_btnLock.image, _sprLock[2]);
		}
		yield return null;
	}

	// Redraw Unit Icon
	public void RedrawIcon()
	{
		AppUI.SetItemImage(_imgPhoto, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId(), true);
	}

	// Handle Lock Type between Preview and Real Lock
	public void RedrawCellColor()
	{
		SetColor(_stData.bChecked);

		// In FIRE, locked units cannot be pressed; in every other state the cell stays pressable.
		switch(SUnitManage._this._eState)
		{
			// 유닛 강화 미리보기일 경우에는 버튼 선택 가능하지만, 실제 잠금상태는 유지되도록
			case E_UNITMANAGE_SCENE_STATE.FIRE:
				{
					_btnCell.interactable	= !_stData.stUnit.bLock;
				}
				break;

			// 유닛 관리에서는 버튼 선택이 항상 가능하도록
			default:
				{
					_btnCell.interactable	= true;
				}
				break;
		}

		// 파트너 유닛일 경우 잠금 버튼을 하얀 하트로 표시하기
		if(_stData.stUnit.iPartnerFlag == 1)
		{
			AppUI.SetImage(_btnLock.image, _sprLock[2]);
		}
		else if(null != _btnLock)
		{
			AppUI.SetImage(_btnLock.image, _sprLock[_stData.stUnit.bLock ? 0 : 1], true);
		}
	}

	public void SetColor(bool bChecked)
	{
		if (null != _btnCell.image)
		{
			if (bChecked)
			{
				AppUI.SetImage(_btnCell.image, _sprBtnImage[1]);
			}
			else
			{
				AppUI.SetImage(_btnCell.image, _sprBtnImage[0]);
			}
		}
	}

	public void SetEquipType()
	{
		//text:3503 장비 중
		if (_stData.bUsed)
			AppUI.SetText(_textEquip, TextManager.Get(3503));
		else
			AppUI.SetText(_textEquip, string.Empty);
	}

	public void SetDestuctionColor(bool bChecked)
	{
		if (bChecked)
		{
			AppUI.SetColor(_btnCell.image, Color.red);
		}
		else
		{
			AppUI.SetColor(_btnCell.image, Color.white);
		}
	}

	public bool OnClickDetail()
	{
		if (null != SUnitManage._this)
		{
		    Loading.ShowSpin(false);
			_cellLast = this;
			SUnitManage._this._lUnitSn = _cellLast._stData.stUnit.lUnitSn;
			switch (SUnitManage._this._eState)
			{
			case E_UNITMANAGE_SCENE_STATE.FIRE:
				SUnitDestruction._this.TweenOutForUnitInfo();
				break;
			case E_UNITMANAGE_SCENE_STATE.KEEP:
				SUnitKeep._this.TweenOutForUnitInfo();
				break;
			default:
				SUnitManage._this.TweenOut("cell");
				break;
			}
			SUnitManage._this.TweenOut("SUnitDetail");
			// GotoUnitDetail is invoked by name after 0.6 s, so the tweens run first; renaming it
			// breaks the call silently. The method always returns true.
			Invoke("GotoUnitDetail", 0.6f);
		}
		return true;
	}

	void GotoUnitDetail()
	{
		// Only one overlay is hidden: the radar chart if it is on, otherwise the stats frame.
		if (SUnitManage._this._bIsRadarChartOn)
			SUnitManage._this._goChart.SetActive(false);
		else if(SUnitManage._this._bIsStatsFrameOn)
			SUnitManage._this._goFrame.SetActive(false);
		// The sub-scene is parented to the scene that matches the current state. In FIRE and KEEP,
		// the SUnitDestruction or SUnitKeep instance must therefore exist.
		switch (SUnitManage._this._eState)
		{
		case E_UNITMANAGE_SCENE_STATE.FIRE:
			App.sceneManager.AddSubScene(SUnitDestruction._this.gameObject, "UnitDetail/SUnitDetail", true, false, _stData.stUnit);
			break;
		case E_UNITMANAGE_SCENE_STATE.KEEP:
			App.sceneManager.AddSubScene(SUnitKeep._this.gameObject, "UnitDetail/SUnitDetail", true, false, _stData.stUnit);
			break;
		default:
			App.sceneManager.AddSubScene(SUnitManage._this.gameObject, "UnitDetail/SUnitDetail", true, false, _stData.stUnit);
			break;
		}
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		_btnCell.onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}

	public void AddListenerLock(Func<SUnitManage.EfficientAdapter.STData, bool> func)
	{
		// The closure reads _stData at click time, so it passes whatever the latest Enter stored.
		_btnLock.onClick.AddListener(() => func(_stData));
	}

	public void AddListenerDetail(Func<bool> func2)
	{
		// Detail opens on a long press of the cell button, not a tap.
		_btnCell.onLongPress.AddListener(() => func2());
	}
}
