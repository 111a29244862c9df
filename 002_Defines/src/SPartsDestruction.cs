using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Parts scrapping panel, opened over the parts list (SPartsManage or SPartsDetail). Ticked parts
/// add up the material they give back; Destruction sends them to the server, which removes them
/// and returns the player's material.
/// </summary>
public class SPartsDestruction : NUIBaseScene
{
	public static SPartsDestruction _this { get; private set; }

	public Button _btnDestruction = null;
	public Text _txtDestruction = null;
	public Text _txtMaterial = null;
	public Text _txtCount = null;

	/// <summary>
	/// Set once parts have been scrapped in this panel, so that the refreshed list selects its
	/// first cell again.
	/// </summary>
	[HideInInspector] public bool _bDestroyScene = false;

	private List<long> _listDestruction = null;
	private int _iAddMaterial = 0;
	private bool _bLastPartScrapped = false;

	public override bool OnPreDestroy()
	{
		TweenOut();
		return false;
	}

	protected override void Awake()
	{
		_this = this;
		base.Awake();
		_listDestruction = new List<long>();
	}

	public override void PreStart(object[] aoParam)
	{
		_btnDestruction.interactable = false;
		AppUI.SetText(_txtDestruction, TextManager.Get(13034, TextManager.E_TYPE.TEXT).strText);

		// Equipped and locked parts cannot be ticked.
		if (null != SPartsManage._this)
		{
			List<CellPartsManage> list = SPartsManage._this._adapter._listCell;
			for (int i = 0, _i = list.Count; i < _i; i++)
			{
				if (list[i]._stData.bEquiped || list[i]._stData.bLock)
					list[i]._btnCell.interactable = false;
			}
		}

		TweenIn();
		DrawText();
		Loading.HideSpin();
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		switch (strLastScene)
		{
			case "PopupBoard":
				// The confirmation for rare parts: Yes sends the request.
				if ((bool)aParam[0])
					SendDestruction();
				break;
		}
	}

	private void DrawText()
	{
		AppUI.SetText(_txtMaterial, TextManager.Get(23, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddMaterial);
		AppUI.SetText(_txtCount, _listDestruction.Count.ToString());
	}

	public void RenewCount()
	{
		_listDestruction.Clear();
		_iAddMaterial = 0;
		_btnDestruction.interactable = false;
		DrawText();
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		App.sceneManager.BackScene2(bHardwareBackButton, _bLastPartScrapped);
		OnPreDestroy();
	}

	public void OnClickCell(bool bChecked, SPartsManage.EfficientAdapter.STData stData)
	{
		if (stData.bLock || stData.bEquiped)
			return;

		if (bChecked)
		{
			if (!_listDestruction.Contains(stData.lPartsSn))
			{
				_listDestruction.Add(stData.lPartsSn);
				_iAddMaterial += stData.stParts.iMaterialBack;
			}
		}
		else if (_listDestruction.Remove(stData.lPartsSn))
		{
			_iAddMaterial -= stData.stParts.iMaterialBack;
		}

		_btnDestruction.interactable = (0 != _listDestruction.Count);
		DrawText();
	}

	public void OnClickRightKeep()
	{
		RenewCount();
	}

	/// <summary>
	/// Rare parts (UNIQUE or above, or grade 4 or above) ask first; others are sent at once.
	/// </summary>
	public void OnClickDestruction()
	{
		if (0 == _listDestruction.Count)
			return;

		for (int i = 0; i < _listDestruction.Count; i++)
		{
			Defines.STPartsData stParts = SharedData.tableMyParts.Find(_listDestruction[i]);
			if (null == stParts)
				continue;

			Defines.TankParts tankParts = TeamDatabase.tableParts.Find(stParts.iPartsId);
			if (null != tankParts && (Defines.E_PARTS_RARITY.UNIQUE <= tankParts.eRarity || 4 <= tankParts.iGrade))
			{
				PopupBoard.InstantiatePopup(gameObject, TextManager.Get(3512, TextManager.E_TYPE.TEXT).strText);
				return;
			}
		}

		SendDestruction();
	}

	private void SendDestruction()
	{
		Loading.ShowSpin();
		ProtoHandler._this.ReqPartsDestruction(_listDestruction);
	}

	public void ResPartsDestruction(PartsDestructionRes res)
	{
		int iPartsId = 0;
		for (int i = 0, iCnt = _listDestruction.Count; i < iCnt; i++)
		{
			Defines.STPartsData data = SharedData.tableMyParts.Find(_listDestruction[i]);
			if (null == data)
				continue;

			iPartsId = data.iPartsId;
			SharedData.tableMyParts.Remove(data.lPartsSn, data);
		}

		SharedData.stProperty.iMaterial = res.Material;

		// Tells the detail screen that it has no part left to show.
		_bLastPartScrapped = (0 != iPartsId && null == SharedData.tableMyParts.GetList().Find(st => st.iPartsId == iPartsId));
		_bDestroyScene = true;

		if (null != SPartsManage._this)
		{
			SPartsManage._this._stLastCellData = null;
			SPartsManage._this.RedrawList(SPartsManage._this._eParts);
		}

		RenewCount();
		Loading.HideSpin();
	}

	public void TweenIn()
	{
		AppUI.SetLocalPosition(transform, -565, float.NaN, float.NaN);
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
	}

	public void TweenOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", -752, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		Invoke("OnDestroy", 0.4f);
	}
}
