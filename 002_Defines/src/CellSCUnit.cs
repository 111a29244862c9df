/*
 * Draws one row of the succession unit list: the lock icon, the perk names, a "selected" badge
 * and, after a short delay, the unit icon and rarity. Clicking the lock asks for a lock toggle
 * unless the unit is a partner or flagged as unable to unlock. The detail button opens the unit
 * detail over the succession scene.
 */
using UnityEngine;	
using UnityEngine.UI;
using System.Collections;
using Defines;

public class CellSCUnit : MonoBehaviour
{
	public Image _imgIcon;
	public Text _txtPerk1;
	public Text _txtPerk2;
	public Text _txtPerk3;
	public Image _imgUsed;
	public Image _imgRarity;
	static Sprite[] _sprLock;
	public Image _imgLock;
	Coroutine _routine;
	public SUnitSuccession.EfficientAdapter.STData _stData;

	void Awake()
	{
		if (_sprLock == null)
		{
			_sprLock = new Sprite[3];
			_sprLock[0] = AppUI.LoadSprite("img/organize/locked");
			_sprLock[1] = AppUI.LoadSprite("img/organize/unlocked");
			_sprLock[2] = AppUI.LoadSprite("img/unitmanage/Friendship/heartx2_color");
		}
	}

	public void Enter(SUnitSuccession.EfficientAdapter.STData stData)
	{
		_stData = stData;
		if (stData.stUnit.bLock)
			AppUI.SetImage(_imgLock, _sprLock[0]);
		else
			AppUI.SetImage(_imgLock, _sprLock[1]);

		// All three perk labels are blanked first, so slots holding -1 stay empty. Each other id
		// is written by position to the child Perk1, Perk2 and so on, so the array must not be
		// longer than the number of Perk children.
		int iLength = stData.stUnit.aiPerkId.Length;
		Text txtPer1	= transform.FindChild("Perk1").GetComponent<Text>();
		Text txtPer2	= transform.FindChild("Perk2").GetComponent<Text>();
		Text txtPer3	= transform.FindChild("Perk3").GetComponent<Text>();
		AppUI.SetText(txtPer1, string.Empty);
		AppUI.SetText(txtPer2, string.Empty);
		AppUI.SetText(txtPer3, string.Empty);

		for (int iIndex = 0; iIndex < iLength; ++iIndex)
		{
			if (stData.stUnit.aiPerkId[iIndex] != -1)
			{
				string strPerkName = string.Empty;
				Text txt = transform.FindChild(string.Format("Perk{0}", iIndex + 1)).GetComponent<Text>();
				stData.stUnit.GetSkillName(stData.stUnit.aiPerkId[iIndex], ref strPerkName);
				AppUI.SetText(txt, strPerkName);
			}
		}

		_routine = StartCoroutine(coImage());

        SetColor(stData.bCheck);

        if (stData.bUsed)
        {
            // Japanese uses the unsuffixed Selected sprite; every other language appends its
            // lower-case code.
            if (App.language.Get() != Language.E_LANGUAGE.JPN)
            {
                AppUI.SetImage(_imgUsed, string.Format("img/common/Selected_{0}", App.language.GetLowerText()), true);
            }
            else
            {
                AppUI.SetImage(_imgUsed, "img/common/Selected", true);
            }
        }
        else
            AppUI.SetTransparence(_imgUsed);
	}

	IEnumerator coImage()
	{
		yield return new WaitForSeconds(Define.DRAW_ICON_TIME_IN_LIST);
		AppUI.SetItemImage(_imgIcon, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId());
		AppUI.SetImage(_imgRarity, _stData.stUnit.GetRarityPath(), true);
	}

	public void Leave()
	{
		AppUI.SetTransparence(_imgIcon);
		// Stops the icon coroutine started in Enter, so a cell left before the delay never draws
		// its icon.
		StopCoroutine(_routine);
	}

	public void OnClickLock()
	{
		// Partner units (iPartnerFlag 1) ignore the click. Otherwise the request carries the unit
		// serial and the inverse of the current lock.
		if(_stData.stUnit.iPartnerFlag != 1)
		{
			if(!_stData.stUnit.bUnableToUnlock)
				ProtoHandler._this.ReqUnitLock(_stData.stUnit.lUnitSn, !_stData.stUnit.bLock);
			else
			{
				// 대발동 상태에서 잠금 상태의 유닛을 지우려고 하는 경우의 해제 불가 대처
				AppUI.Toast(TextManager.Get(13047).strText, 3.0f, E_TOAST_TYPE.DEFAULT, true);
			}
		}
	}

	public void OnClickDetail()
	{
		if (null != SUnitSuccession._this)
		{
			SUnitSuccession._this.TweenOut();
			SUnitSuccession._this.TweenOutRight();
			App.sceneManager.AddSubScene(SUnitSuccession._this.gameObject, "UnitDetail/SUnitDetail", true, false, _stData.stUnit);
		}
	}

	public void SetColor(bool bChecked)
	{
		if (bChecked)
		{
			AppUI.SetColor(GetComponent<Image>(), new Color(0f, 1f, 0f, 1f));
		}
		else
		{
			AppUI.SetColor(GetComponent<Image>(), new Color(1f, 1f, 1f, 1f));
		}
	}
}
