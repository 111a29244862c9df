using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top bar of the parts screens: the names of the weapon, turret and leg parts in use, the row of
/// the part kind being chosen marked, and a clock. It waits off screen at y 350 and slides to its
/// laid-out position.
/// </summary>
public class OrganizePartsTopBar : MonoBehaviour
{
	public Text _txtWeapon, _txtTop, _txtLeg;
	public Image _imgWeaponSelect, _imgTopSelect, _imgLegSelect;
	public Text _textTime;

	private Vector2 _v2PosOrgin;

	void Awake()
	{
		_v2PosOrgin = gameObject.GetComponent<RectTransform>().anchoredPosition;
		AppUI.SetAnchoredPos(gameObject.GetComponent<RectTransform>(), float.NaN, 350f);
	}

	public void Init()
	{
		AppUI.SetText(_txtWeapon, string.Empty);
		AppUI.SetText(_txtTop, string.Empty);
		AppUI.SetText(_txtLeg, string.Empty);
	}

	/// <summary>
	/// With one id, only the row of ePartsType is filled from it; with three, every row is filled
	/// (weapon, turret, leg). An id of 0 clears its row.
	/// </summary>
	public void Set(Defines.E_PARTS_TYPE ePartsType, int iPartsId)
	{
		switch (ePartsType)
		{
			case Defines.E_PARTS_TYPE.WEAPON: SetWeapon(iPartsId); break;
			case Defines.E_PARTS_TYPE.TOP: SetTop(iPartsId); break;
			case Defines.E_PARTS_TYPE.LEG: SetLeg(iPartsId); break;
		}
		SetSelect(ePartsType);
	}

	public void Set(Defines.E_PARTS_TYPE ePartsType, int iWeaponId, int iTopId, int iLegId)
	{
		SetWeapon(iWeaponId);
		SetTop(iTopId);
		SetLeg(iLegId);
		SetSelect(ePartsType);
	}

	private void SetWeapon(int iId)
	{
		TankWeaponData.Param param = (0 < iId) ? TeamDatabase.GetTankWeaponData(iId) : null;
		AppUI.SetText(_txtWeapon, (null != param) ? param.GetName() : string.Empty);
	}

	private void SetTop(int iId)
	{
		TankTopData.Param param = (0 < iId) ? TeamDatabase.GetTankTopData(iId) : null;
		AppUI.SetText(_txtTop, (null != param) ? param.GetName() : string.Empty);
	}

	private void SetLeg(int iId)
	{
		TankLegData.Param param = (0 < iId) ? TeamDatabase.GetTankLegData(iId) : null;
		AppUI.SetText(_txtLeg, (null != param) ? param.GetName() : string.Empty);
	}

	private void SetSelect(Defines.E_PARTS_TYPE ePartsType)
	{
		if (null != _imgWeaponSelect) _imgWeaponSelect.gameObject.SetActive(Defines.E_PARTS_TYPE.WEAPON == ePartsType);
		if (null != _imgTopSelect) _imgTopSelect.gameObject.SetActive(Defines.E_PARTS_TYPE.TOP == ePartsType);
		if (null != _imgLegSelect) _imgLegSelect.gameObject.SetActive(Defines.E_PARTS_TYPE.LEG == ePartsType);
	}

	void Update()
	{
		System.DateTime now = System.DateTime.Now;
		AppUI.SetText(_textTime, string.Format("{0}:{1:d2}", now.Hour, now.Minute));
	}

	public void TweenIn()
	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", _v2PosOrgin.y,
			"time", 0.5f
		));
	}

	public void TweenOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", 350f,
			"time", 0.5f
		));
	}
}
