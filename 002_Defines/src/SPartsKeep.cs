/*
 * Lets the player pick parts to move between the main parts table and the keep table, working
 * alongside the parts management screen reached through SPartsManage._this. Each cell toggle adds
 * or removes a part serial in _listKeep. The screen's _eKeep mode decides which request
 * OnClickKeep sends and which slot limits DrawText shows. When the server answers, the matching
 * Res method moves the listed parts between the SharedData tables, clears the selection and
 * redraws the counts. The panel slides in during PreStart and slides out on back, then destroys
 * itself after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SPartsKeep : NUIBaseScene
{
	public static SPartsKeep _this { get; private set; }
	public GameObject _goKeep = null;
	public GameObject _goInformation = null;
	
	public Button _btnKeep = null;
	public Text _txtKeep = null;
	public Text _txt1 = null;
	public Text _txt2 = null;
	public Text _txt3 = null;

	/// <summary>
	/// Serials of the parts currently ticked. It is sent as the request body and read again by the
	/// response handlers, so it must stay unchanged while a request is pending.
	/// </summary>
	List<long> _listKeep = null;

	/// <summary>
	/// Returns _this instead of a component of go, so it depends on the new copy's Awake having set
	/// _this during Instantiate. args is unused.
	/// </summary>
	public static SPartsKeep InstantiatePrefab(GameObject goPrefab, Transform trParent, params object[] args)
	{
		GameObject go = Instantiate(goPrefab) as GameObject;
		go.name = "SPartsKeep";
		go.transform.SetParent(trParent);
		go.transform.localPosition = new Vector3(-565, 0, 0);

		return _this.GetComponent<SPartsKeep>();
	}
	/// <summary>
	/// Starts the slide-out, which schedules OnDestroy. Returning false leaves destruction to that
	/// timer.
	/// </summary>
	public override bool OnPreDestroy()
	{
		TweenOut();

		return false;
	}
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		if (strLastScene == "SPartsDetail")
		{
			TweenInObjects();
		}
	}
	protected override void Awake()
	{
		// Set before base.Awake so the static handle exists as soon as the instance does.
		_this = this;

		base.Awake();

		_listKeep = new List<long>();
	}
	public override void PreStart(object[] aoParam)
	{
		// The keep button stays off until OnClickCell records at least one selection.
		_btnKeep.interactable = false;
		AppUI.SetText(_txtKeep, TextManager.Get(4).strText);

		List<CellPartsManage> list = SPartsManage._this._adapter._listCell;
		for (int i = 0, _i = list.Count; i < _i; i++)
		{
			// Equipped parts get their cell buttons disabled here, so they can never be added to
			// _listKeep.
			if (list[i]._stData.bEquiped == true)
			{
				list[i]._btnCell.interactable = false;
			}
		}

		TweenIn();
		DrawText();
		Loading.HideSpin();
	}
	/// <summary>
	/// DEFAULT mode uses texts 13071–13073 and ALL_KEEP uses 13074–13076. In both modes the
	/// remaining-slot line turns red when no slots are left.
	/// </summary>
	public void DrawText()
	{
		int iKeepCnt = _listKeep.Count;
		int remainCnt = 0;

		switch (SPartsManage._this._eKeep)
		{
			case Defines.E_PARTS_KEEP.DEFAULT:
			{
				AppUI.SetText(_txt1, TextManager.Get(13071).strText);
				AppUI.SetText(_txt2, string.Format(TextManager.Get(13072).strText, iKeepCnt));

				remainCnt = GetRemainCnt();

				if (remainCnt == 0)
				{
					AppUI.SetText(_txt3, string.Format("<color=#ff0000>" + TextManager.Get(13073).strText + "</color>", remainCnt));
				}
				else
				{
					AppUI.SetText(_txt3, string.Format(TextManager.Get(13073).strText, remainCnt));
				}
			} 	break;

			case Defines.E_PARTS_KEEP.ALL_KEEP:
			{
				AppUI.SetText(_txt1, TextManager.Get(13074).strText);
				AppUI.SetText(_txt2, string.Format(TextManager.Get(13075).strText, iKeepCnt));

				remainCnt = GetRemainCnt();

				if (remainCnt == 0)
				{
					AppUI.SetText(_txt3, string.Format("<color=#ff0000>" + TextManager.Get(13076).strText + "</color>",remainCnt));
				}
				else
				{
					AppUI.SetText(_txt3, string.Format(TextManager.Get(13076).strText, remainCnt));
				}
			} 	break;
		}
	}
	/// <summary>
	/// Remaining slots are capacity minus stored parts minus the current selection. For example, in
	/// DEFAULT mode with 50 keep slots, 45 kept parts and 3 ticked, the result is 2. ALL_KEEP does
	/// the same sum using the main parts slots and table.
	/// </summary>
	public int GetRemainCnt()
	{
		int iKeepCnt = _listKeep.Count;
		int remainCnt = 0;
		
		switch (SPartsManage._this._eKeep)
		{
			case Defines.E_PARTS_KEEP.DEFAULT:
			{
				remainCnt = SharedData.stPlayer.iKeepPartsSlot - SharedData.tableMyPartsKeep.GetCount() - iKeepCnt;

			} 	break;
			
			case Defines.E_PARTS_KEEP.ALL_KEEP:
			{
				remainCnt = SharedData.stPlayer.iPartsSlot - SharedData.tableMyParts.GetCount() - iKeepCnt;

			} 	break;
		}

		return remainCnt;
	}


	public void RenewCount()
	{
		_listKeep.Clear();
		DrawText();
	}
	public override void OnClickBack(bool bHardwareBackButton=false)
	{
		App.sceneManager.BackScene2(bHardwareBackButton);
		this.OnPreDestroy();
	}
	public void OnClickCell(bool bChecked, SPartsManage.EfficientAdapter.STData stData)
	{
		// Remove drops only the first matching serial, so each toggle must pair with one earlier
		// add.
		if (bChecked)
		{
			_listKeep.Add(stData.lPartsSn);
		}
		else
		{
			_listKeep.Remove(stData.lPartsSn);
		}
		
		if (_listKeep.Count == 0)
		{
			_btnKeep.interactable = false;
		}
		else
		{
			_btnKeep.interactable = true;
		}

		DrawText();
	}
	public void OnClickKeep()
	{
		int iKeepCnt = _listKeep.Count;
		// An empty selection returns before the spinner is shown. Otherwise the spinner stays up
		// until a Res handler hides it.
		if (iKeepCnt == 0)
		{
			return;
		}

		Loading.ShowSpin();

		switch (SPartsManage._this._eKeep)
		{
			case Defines.E_PARTS_KEEP.DEFAULT:
			{
				ProtoHandler._this.ReqPartsKeepIn(_listKeep);
			}	break;

			case Defines.E_PARTS_KEEP.ALL_KEEP:
			{
				ProtoHandler._this.ReqPartsKeepOut(_listKeep);
			}	break;
		}
	}
	public void OnClickRightKeep()
	{
		_btnKeep.interactable = false;

		RenewCount();
	}
	public void TweenIn()
	{
		AppUI.SetLocalPosition(this.transform, -565, float.NaN, float.NaN);
		iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
	}
	public void TweenOut(bool bDestory = true)
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("x", -752, "time", TWEEN_TIME, "delay", TWEEN_DELAY));

		if (bDestory)
		{
			// OnDestroy is invoked by name after 0.4 seconds, so the slide-out is still playing
			// when the panel is removed.
			Invoke("OnDestroy", 0.4f);
		}
	}
	public void TweenOutObejcts()
	{
		iTween.MoveTo(_goInformation, iTween.Hash("x", -893, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		iTween.MoveTo(_goKeep, iTween.Hash("x", -1156, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
	}
	public void TweenInObjects()
	{
		iTween.MoveTo(_goInformation, iTween.Hash("x", -229, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		iTween.MoveTo(_goKeep, iTween.Hash("x", -492, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
	}
	public void ResPartsKeepIn(PartsKeepInRes res)
	{
		// Every listed serial is looked up in tableMyParts, moved to tableMyPartsKeep, and marked
		// with bKeep set to true.
		for (int i = 0, iCnt = _listKeep.Count; i < iCnt; i++)
		{
			Defines.STPartsData data = SharedData.tableMyParts.Find(_listKeep[i]);
			
			SharedData.tableMyParts.Remove(data.lPartsSn, data);
			data.bKeep = true;
			SharedData.tableMyPartsKeep.Add(data.lPartsSn, data);
		}

		// Clearing the last cell and redrawing list colours refreshes the management list after
		// its contents change.
		SPartsManage._this._stLastCellData = null;
		SPartsManage._this.RedrawListColor(true);

		_listKeep.Clear();
		DrawText();

		Loading.HideSpin();
	}
	public void ResPartsKeepOut(PartsKeepOutRes res)
	{
		// Mirrors ResPartsKeepIn, moving parts from the keep table back to the main table and
		// clearing bKeep.
		for (int i = 0, iCnt = _listKeep.Count; i < iCnt; i++)
		{
			Defines.STPartsData data = SharedData.tableMyPartsKeep.Find(_listKeep[i]);
			
			SharedData.tableMyPartsKeep.Remove(data.lPartsSn, data);
			data.bKeep = false;
			SharedData.tableMyParts.Add(data.lPartsSn, data);
		}
		
		SPartsManage._this._stLastCellData = null;
		SPartsManage._this.RedrawListColor(true);

		_listKeep.Clear();
		DrawText();

		Loading.HideSpin();

	}
}
