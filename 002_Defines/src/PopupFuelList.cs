/*
 * Lists the held fuel items whose effect is a fixed or percentage fuel gain, each with how many
 * would cover a requested fuel amount. Awake creates the adapter and binds it to the list view.
 * PreStart fills _listData from the shared inventory and asks the adapter to rebuild, after which
 * EnterShuttle binds entries to pooled cells. Clicking a cell hides this list and opens PopupFuel
 * for that entry. PopupFuel later reactivates or closes the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PopupFuelList : NUIGameScene
{
	/// <summary>
	/// Set in Awake. The adapter uses it to reach the click handler and the scrollbar.
	/// </summary>
	public static PopupFuelList _this { get; protected set; }

	/// <summary>
	/// Feeds the list view. Ten pooled cells of width 100 are rebound to data positions as they
	/// scroll in and out.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		public List<STData> _listData = new List<STData>();

		public EfficientAdapter()
		{
		}

		public void SetData(List<STData> listData)
		{
			// Stores the caller's list by reference rather than copying it.
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			return 10;
		}

		public override float getShuttleWidth()
		{
			return 100.0f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// The loaded prefab is cached in the caller's ref slot, so later calls skip
			// Resources.Load.
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/CellFuelList")).GetComponent<RectTransform>();
			}

			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
            RectTransform rt = GameObject.Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;

			CellFuelList cell = rt.GetComponent<CellFuelList>();
            // Each pooled cell reports clicks to OnClickCell through the static instance.
            cell.AddListener(PopupFuelList._this.OnClickCell);

			return rt;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellFuelList cell = rtCell.GetComponent<CellFuelList>();
			cell.Enter(_listData[iPosition]);
			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellFuelList cell = rtCell.GetComponent<CellFuelList>();
			cell.Out();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			Loading.HideSpin();

			// When the content fits without vertical scrolling, the scrollbar is made
			// non-interactive.
			if(false == GetScrollView().IsScrollAbleVertical())
			{
				PopupFuelList._this._scrollbar.interactable = false;
			}
		}

		public class STData
		{
			public bool bChecked = false;
            public Defines.STInventory stInven;
			/// <summary>
			/// Items of this kind needed to reach the requested fuel, rounded up.
			/// </summary>
			public int iNeedFuelTankCnt;
		}
	}

	[HideInInspector]
	public EfficientAdapter _adapter;
	public NUIListViewRaidReward _listView;
	public List<EfficientAdapter.STData> _listData;

	public Scrollbar _scrollbar;
	public Text _txtTop;
	public Text _txtBottom;
	public Text _txtConfirm;

	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return true;
	}

	protected override void Awake()
	{
		_this = this;

		base.Awake();

		_adapter = new EfficientAdapter();
        _listData = new List<EfficientAdapter.STData>();
		_adapter.SetScrollView(_listView);
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

        int iNeedFuel = 0;

		// The first parameter picks the header text. The second is the fuel amount to reach and is
		// read only when parameters exist; otherwise the target stays zero.
		if(0 < aoParam.Length)
		{
			Defines.E_POPUP_FUEL ePopupKind = (Defines.E_POPUP_FUEL)(int)aoParam[0];

			switch(ePopupKind)
			{
				default:
					{
						AppUI.SetText(_txtTop, TextManager.Get(1222, TextManager.E_TYPE.TEXT));
					}
				break;

				case Defines.E_POPUP_FUEL.NEEDCOUNT:
					{
						AppUI.SetText(_txtTop, TextManager.Get(1223, TextManager.E_TYPE.TEXT));
					}
				break;
			}

            iNeedFuel = (int)aoParam[1];
        }

        List<Defines.STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();

        for (int i = 0, cnt = listInven.Count; i < cnt; i++)
        {
            Defines.STInventory stInven = listInven[i];

			ItemByteData.Param stParam = stInven.GetItem();

			switch(stParam.eEffectType)
			{
				case Defines.E_ITEM_EFFECT_TYPE.VALUE:
				case Defines.E_ITEM_EFFECT_TYPE.PERCENT:
				{
					// Entries holding no items are skipped. This break leaves only the switch, so
					// the loop goes on to the next entry.
					if(stInven.iItemCount == 0)
					{
						break;
					}

        			EfficientAdapter.STData stData = new EfficientAdapter.STData();
            		stData.stInven = stInven;

					// Shortfall between the target and the current fuel.
					int iValue = iNeedFuel - SharedData.stFuel.iRestFuel;

					switch(stParam.eEffectType)
					{
						case Defines.E_ITEM_EFFECT_TYPE.VALUE:
						{
							// Ceiling division: a shortfall of 150 with a tank value of 40 gives 3
							// remainder 30, so 4 tanks. With a zero or negative shortfall the
							// remainder test never adds one.
							stData.iNeedFuelTankCnt = iValue / stParam.iEffectValue;

							if(0 < iValue % stParam.iEffectValue)
							{
								stData.iNeedFuelTankCnt++;
							}
						}
						break;

						case Defines.E_ITEM_EFFECT_TYPE.PERCENT:
						{
							// Per-tank gain as a share of max fuel. Max 1000 at 10 percent gives
							// 100, so a shortfall of 150 needs 2 tanks.
							int iPerValue = (int)((float)SharedData.stFuel.iMaxFuel * (float)stParam.iEffectValue * 0.01f);

							stData.iNeedFuelTankCnt = iValue / iPerValue;

							if(0 < iValue % iPerValue)
							{
								stData.iNeedFuelTankCnt++;
							}
						}
						break;
					}

					_listData.Add(stData);
					break;
				}
			}
        }

		AppUI.SetText(_txtBottom, string.Format(TextManager.Get(1221, TextManager.E_TYPE.TEXT).strText, SharedData.stFuel.iRestFuel), -1);
		
		AppUI.SetText(_txtConfirm, TextManager.Get(5, TextManager.E_TYPE.TEXT));

		_adapter.SetData(_listData);
		// Rebuilds the list. OnCompleteDataSetChanged then hides the spinner and sets the
		// scrollbar state.
		_adapter.notifyDataSetChanged(true);
	}

    public bool OnClickCell(CellFuelList cell)
    {
		Debug.Log(cell.name);
		Loading.ShowSpin();

		// The list is hidden rather than closed while PopupFuel is open. PopupFuel's PreStart
		// receives the chosen inventory entry as its first parameter.
		_this.gameObject.SetActive(false);
		App.sceneManager.AddSubScene(transform.parent.gameObject, "SMission/PopupFuel", true, false, cell._stData.stInven);

		return false;
    }

	public void OnClickConfirm()
	{
		App.sceneManager.BackSceneImmediate();
	}
}
