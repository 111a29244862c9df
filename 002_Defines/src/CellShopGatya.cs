/*
 * Shows one bonus gacha level as a selectable button. The static _cellLast and _stGatyaLast
 * together keep at most one level selected across all cells. Enter draws a level's state, Out
 * resets the cell for reuse, and Selected moves the selection to this cell and returns its level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Defines;

	public class CellShopGatya : MonoBehaviour
	{
		public Button	_btnCell = null;

		public Text		_text1 = null;
		public Text		_text2 = null;
		public Text		_text3 = null;

		[HideInInspector]
		public STGatyaBonusLevelData _stGatya = null;

		public static CellShopGatya	_cellLast = null;
		public static STGatyaBonusLevelData _stGatyaLast = null;

		// Use this for initialization
		void Start () {
			AppUI.SetText(_text1, TextManager.Get(8603, TextManager.E_TYPE.TEXT));
		}

		
		public void Enter(STGatyaBonusLevelData stGatya) {
			_stGatya = stGatya;
			// Closed levels are disabled and grayed here. Enter never re-enables them, so Out must
			// run before a cell is reused.
			if(false == stGatya.OpenFlag) {
				_btnCell.enabled = false;
				AppUI.SetGrayColor(_btnCell.image);
			}

			// _text1 appears only when no count remains.
			if(0 == stGatya.RemainedCount) {
				_text1.enabled = true;
			}
			else {
				_text1.enabled = false;
			}

			// A selected level's button is not interactable, so it cannot be chosen twice.
			_btnCell.interactable = !_stGatya.bSelected;

			AppUI.SetText(_text2, TextManager.Get(41, TextManager.E_TYPE.TEXT).strText + stGatya.Level);
			AppUI.SetText(_text3, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stGatya.RemainedCount);
		}

		public void Out() {
			_btnCell.enabled = true;
			AppUI.SetDefaultColor(_btnCell.image);
			_btnCell.interactable = true;
			_text1.enabled = false;

			AppUI.SetText(_text2, string.Empty);
			AppUI.SetText(_text3, string.Empty);
		}

		/// <summary>
		/// Clears the flag on both the previous cell and the previous data. The data may outlive
		/// its cell when cells are recycled. This cell and its data then become the remembered
		/// selection.
		/// </summary>
		public int Selected() {
			if(null != _cellLast) {
				_cellLast._stGatya.bSelected = false;
				_cellLast._btnCell.interactable = true;
			}
			if(null != _stGatyaLast) {
				_stGatyaLast.bSelected = false;
			}

			_stGatya.bSelected = true;
			_btnCell.interactable = false;
			_cellLast = this;
			_stGatyaLast = _stGatya;

			return _stGatya.Level;
		}

		public void AddListener(System.Func<RectTransform, bool> func) {
			GetComponent<Button>().onClick.AddListener(() => {
				func(GetComponent<RectTransform>());
			});
		}
	}

	/// <summary>
	/// Copies Level, OpenFlag and RemainedCount from a plain level record and adds a selection
	/// flag, which starts false.
	/// </summary>
	public class STGatyaBonusLevelData : BonusGatyaLevelData {
		public bool bSelected = false;

		public STGatyaBonusLevelData(BonusGatyaLevelData data) {
			Level = data.Level;
			OpenFlag = data.OpenFlag;
			RemainedCount = data.RemainedCount;
		}
	}
