/*
 * Fills one row of the unit-evolution list from an adapter entry. Name, level, experience gauge
 * and lock icon are set at once, while the unit icon and rarity are drawn later by a coroutine.
 * Greyed entries are made unclickable. Leave cancels the pending icon, so a cell left before the
 * delay never draws it.
 */
using UnityEngine;	
using UnityEngine.UI;
using System.Collections;
using Defines;

public class CellEVUnit : MonoBehaviour
{
	public SUnitEvolution.EfficientAdapter.STData _stData;
	public Image _imgCell;
	public Image _imgIcon;
	public Image _imgGage;
	public Text _txtName;
	public Text _txtLevel;
	public Image _imgRarity;
	public Text _txtCost;
	public Image _imgUsed;
	public Button _btnCell;
	public Button _btnDetail;
	public Image _imgLock;
	/// <summary>
	/// Shared by every cell and loaded once by the first Awake. Index 0 is locked and index 1 is
	/// unlocked.
	/// </summary>
	static Sprite[]	_asprLock;
	Coroutine _routine;

	void Awake()
	{
		if (_asprLock == null)
		{
			_asprLock		= new Sprite[2];
			_asprLock[0]	= AppUI.LoadSprite("img/organize/locked");
			_asprLock[1]	= AppUI.LoadSprite("img/organize/unlocked");
		}
	}

	public void Enter(SUnitEvolution.EfficientAdapter.STData stData)
	{
		_stData = stData;
		AppUI.SetText(_txtName, stData.stUnit.GetName());

        // The level cap grows by 100 per iLevelRaise: 0 gives 100, and 2 gives 300.
        int iMaxLevel = stData.stUnit.iLevelRaise*100 + 100;
        AppUI.SetText(_txtLevel, TextManager.Get(11).strText + stData.stUnit.iLevel.ToString() + "/ " + iMaxLevel.ToString());

		ExpByteData.Param param = ExpManager.Get(stData.stUnit.iLevel);
		// Shows progress inside the current level. For example, min 100, max 200 and exp 150 give
		// 0.5. The float casts keep the division from truncating to 0.
		_imgGage.fillAmount = (float)(stData.stUnit.iExp - param.iMinExp) / (float)(param.iMaxExp - param.iMinExp);
		AppUI.SetImage(_imgLock, _asprLock[stData.stUnit.bLock ? 0 : 1], true);
		_routine = StartCoroutine(coImage());

		SetColor(_stData.bCheck);

		if (_stData.bUsed)
			AppUI.SetImage(_imgUsed, string.Format("img/common/Selected_{0}", App.language.GetLowerText()), true);
		else
			AppUI.SetTransparence(_imgUsed);

		// Greyed cells cannot be clicked. The else branch restores clicking and colours when the
		// cell is entered with other data.
		if (stData.IsGrayScale)
		{
			GetComponent<Button>().interactable = false;

			AppUI.SetGrayColor(_imgCell);
			AppUI.SetGrayColor(_imgIcon);
			AppUI.SetGrayColor(_imgRarity);
			AppUI.SetGrayColor(_imgGage);
			AppUI.SetGrayColor(_imgLock);
			AppUI.SetGrayColor(_imgUsed);
		}
		else
		{
			GetComponent<Button>().interactable = true;

			AppUI.SetDefaultColor(_imgCell);
			AppUI.SetDefaultColor(_imgIcon);
			AppUI.SetDefaultColor(_imgRarity);
			AppUI.SetDefaultColor(_imgGage);
			AppUI.SetDefaultColor(_imgLock);
			AppUI.SetDefaultColor(_imgUsed);
		}
	}

	IEnumerator coImage()
	{
		yield return new WaitForSeconds(Define.DRAW_ICON_TIME_IN_LIST);
		AppUI.SetItemImage(_imgIcon, E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId());
		AppUI.SetImage(_imgRarity, _stData.stUnit.GetRarityPath(), true);
	}

	public void OnClickDetail()
	{
		if (null != SUnitEvolution._this)
		{
            Loading.ShowSpin(false);
			SUnitEvolution._this.TweenOut();
            PreviewTank previewTank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>();
            previewTank.GetPreviewTank();
			// The evolution scene is tweened out and the preview tank is prepared before the
			// detail sub-scene opens over it with this unit.
			App.sceneManager.AddSubScene(SUnitEvolution._this.gameObject, "UnitDetail/SUnitDetail", true, false, _stData.stUnit);
		}
	}

	public void Leave()
	{
		if (_routine != null)
		{
			StopCoroutine(_routine);
		}
		AppUI.SetTransparence(_imgIcon);
	}

	public void SetColor(bool bChecked)
	{
		if (bChecked)
		{
			AppUI.SetColor(_imgCell, Color.green);
		}
		else
		{
			AppUI.SetColor(_imgCell, Color.white);
		}
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		// Each call adds another listener. The handler receives this cell's RectTransform, and its
		// bool result is ignored.
		_btnCell.onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}

	public void AddListenerDetail(System.Func<RectTransform, bool> func)
	{
		_btnDetail.onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}
}
