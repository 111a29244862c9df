using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Party composition screen, opened from SOrganize with the party index. It holds the party's item
/// bag (five slots: -2 locked, -1 empty, otherwise the item category), opens the item screen to
/// fill it, and takes the team and party-slot responses while it is open. Back returns to
/// SOrganize whether anything changed and which party to show.
/// </summary>
public class SPartyCompositionSetting : NUIBaseScene
{
	public static SPartyCompositionSetting _this { get; protected set; }

	public BackFrameEx _backFrame;
	public Button _btnItem;

	[HideInInspector] public int _iPartyIdx = 0;
	[HideInInspector] public List<int> _listItemCategory;
	[HideInInspector] public Defines.STGameStart _stStart;

	private bool _bChanged = false;

	protected override void Awake()
	{
		_this = this;
		base.Awake();

		_stStart = new Defines.STGameStart();
		_listItemCategory = new List<int>();
	}

	/// <summary>
	/// aoParam[0] is the party index as a boxed int.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_iPartyIdx = (int)aoParam[0];

		_backFrame.SetBackAddListener(() => { OnClickBack(); });
		_backFrame.TweenIn();

		Loading.ShowSpin();
		ProtoHandler._this.ReqGetItemSlot((byte)_iPartyIdx);
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		switch (strLastScene)
		{
			case "SItem":
				// The item screen handed its slot list over; it is saved for the party.
				SetItemSlots();
				break;
		}

		_backFrame.SetBackAddListener(() => { OnClickBack(); });
	}

	public void OnClickItem()
	{
		App.sceneManager.AddSubScene(gameObject, "SItem/SItem", true, false);
	}

	public void SetItemSlots()
	{
		ItemSlotData itemSlotData = new ItemSlotData();
		itemSlotData.ItemSlot1 = _listItemCategory[0];
		itemSlotData.ItemSlot2 = _listItemCategory[1];
		itemSlotData.ItemSlot3 = _listItemCategory[2];
		itemSlotData.ItemSlot4 = _listItemCategory[3];
		itemSlotData.ItemSlot5 = _listItemCategory[4];

		ProtoHandler._this.ReqItemSlotUpdate(itemSlotData, (byte)_iPartyIdx);
	}

	/// <summary>
	/// The open-slot count is rebuilt from the categories (locked slots, -2, are not counted) and
	/// picks the bag button image, as the sortie screen does.
	/// </summary>
	public void DrawBag()
	{
		_stStart._iOpendBagSlot = 0;
		for (int i = 0; i < _listItemCategory.Count; i++)
		{
			if (-2 != _listItemCategory[i])
				_stStart._iOpendBagSlot++;
		}

		if (null != _btnItem)
			AppUI.SetImageByLocal(_btnItem.gameObject, string.Format("img/bi{0}1.png", _stStart._iOpendBagSlot), true, null);
	}

	public void ResGetItemSlot(GetItemSlotRes res)
	{
		if (null != res.ItemSlot)
		{
			_listItemCategory.Clear();
			_listItemCategory.Add(res.ItemSlot.ItemSlot1);
			_listItemCategory.Add(res.ItemSlot.ItemSlot2);
			_listItemCategory.Add(res.ItemSlot.ItemSlot3);
			_listItemCategory.Add(res.ItemSlot.ItemSlot4);
			_listItemCategory.Add(res.ItemSlot.ItemSlot5);

			DrawBag();
		}

		Loading.HideSpin();
	}

	public void ResItemSlotUpdate(ItemSlotUpdateRes res)
	{
		ProtoHandler._this.ReqGetItemSlot((byte)_iPartyIdx);
	}

	/// <summary>
	/// The organize screen below keeps the team data; this screen only marks the change and
	/// releases the spinner that the organize screen leaves to it.
	/// </summary>
	public void ResUpdateTeamList(UpdateTeamListRes res)
	{
		if (null != SOrganize._this)
			SOrganize._this.ResUpdateTeamList(res);
		_bChanged = true;
		Loading.HideSpin(false);
	}

	public void ResUpdateTeamSkill(UpdateTeamSkillRes res)
	{
		if (null != SOrganize._this)
			SOrganize._this.ResUpdateTeamSkill(res);
		_bChanged = true;
		Loading.HideSpin(false);
	}

	/// <summary>
	/// A new party slot: currencies, the party and its team records are stored, and the new party
	/// becomes the one this screen shows.
	/// </summary>
	public void ResPartySlotUnlock(PartySlotUnlockRes res)
	{
		SharedData.stProperty.iTamahaganeFree = res.CurrentFreeTamahagane;
		SharedData.stProperty.iTamahaganePaid = res.CurrentPaidTamahagane;

		Defines.STPartyData party = new Defines.STPartyData(res.Party);
		SharedData.listMyParty.Add(party);
		for (int i = 0; i < party.alTeamSn.Length; i++)
		{
			Defines.STTeamData stTeamData = new Defines.STTeamData();
			stTeamData.iTeamState = party.aiTeamStats[i];
			stTeamData.lTeamSn = party.alTeamSn[i];
			SharedData.listMyTeam.Add(stTeamData);
		}

		_iPartyIdx = party.iPartyNo;
		_bChanged = true;
		ProtoHandler._this.ReqGetItemSlot((byte)_iPartyIdx);
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		App.sceneManager.BackScene(_bChanged, _iPartyIdx);
	}
}
