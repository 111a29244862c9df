/*
 * Singleton that owns the item table, five battle-bag slot states, the list of slot uses to send
 * to the server, and a cache of skill perk trees built from skill groups. Init must run first: it
 * loads ItemByteData and allocates the slot array, the use list and the perk cache, which the
 * other methods dereference without null checks. SetBattleBagSlotInfo fills the slots from server
 * slot data and resolves each item through Get. AddSlotItem_Using appends timestamped uses, and
 * ReqBattleBagSlotItemUsing sends them through ProtoHandler. GetItemSkillPerk builds a
 * root-with-children perk tree per skill group and caches it until ResetItemSkillPerk or Init
 * clears it.
 */
using System;
using System.Collections.Generic;

public class ItemManager : ga.util.Singleton<ItemManager>
{
    private ItemByteData _stData;
	/// <summary>
	/// When the list already exists, Init clears it instead of replacing it, so anyone holding a
	/// reference keeps seeing the same list.
	/// </summary>
	public List<BattleItem> _battleBagSlotItemUsingList = null;

    /// <summary>
    /// Indexes 0 to 4 correspond to ItemSlot1 to ItemSlot5 of the server slot data.
    /// </summary>
    private BattleBagSlotInfo[] _battleBagSlotItemInfo = null;
    public class BattleBagSlotInfo
    {
        public enum E_BagSlotState
        {
            eEmpty					= 0,	//!< 아이템 없음.
            eUsed					= 1,	//!< 아이템 사용 준비 완료. ReqBattleBagSlotItemUsing
            eUseable				= 2,	//!< 사용 가능.
            eAutoUse				= 3,	//!< 투 스탯 오토 사용 아이템.
            eLocked					= 4,	//!< 잠겨 있는 슬롯.
        }

        /// <summary>
        /// Holds the raw server slot value: a positive value is an item id, and -2 marks a locked
        /// slot.
        /// </summary>
        public int iItemDataIndex = 0;											//!< 새로운 배틀 가방으로 세팅될때까지 고정.
        public ItemByteData.Param itemData = null;
        public E_BagSlotState curState = E_BagSlotState.eEmpty;
        /// <summary>
        /// Set to the item's iUsage when a slot is filled, and to 0 when the slot holds no item.
        /// </summary>
        public int iCurRemainingCount;																			//!< 배틀 중에서 사용하는 게 아니라 일시적인 표시용도.
    }

    private Dictionary<int, SkillPerk.UnitSkillPerkData>	_itemSkillPerkDataList = null;	//!< 아이템의 스킬 리스트
    
    //----------------- Method Zone
    //! Item
	public ItemByteData.Param Get(int iId)
    {
        // Returns null when the id is not in the table.
        ItemByteData.Param stParam = _stData.param.Find(iId);

        return stParam;
    }

    public Table<int, ItemByteData.Param> GetTable()
    {
        return _stData.param;
    }

    /// <summary>
    /// Scans in table order and returns the first parts item whose iEffectValue equals the index,
    /// or null if there is none.
    /// </summary>
    public ItemByteData.Param GetColor(int iColorIdx)
    {
        int iCount = _stData.param.GetCount();
        for(int i = 0 ; i < iCount ; ++i)
        {
            ItemByteData.Param stParam = _stData.param.GetList()[i];
            if(stParam.itemCategory == ItemByteData.ItemCategory.ePartsItem && stParam.iEffectValue == iColorIdx)
            {
                return stParam;
            }
        }


        return null;
    }

	public void AddSlotItem_Using(int iSlotIndex)
	{
		BattleItem stSBI = new BattleItem();
		// Slot numbers sent to the server are 1-based, so slot index 0 becomes SlotNumber 1.
		int iTmp = iSlotIndex + 1;
		stSBI.SlotNumber = (byte)iTmp;
		stSBI.UseTime = new DateTime(SharedData.lServerTimeTick);
		_battleBagSlotItemUsingList.Add(stSBI);
	}

	//!< 전투 중에 전투 가방 슬롯에서 아이템 사용하는 거 및
	//!< 전투가 클리어 됐을 때에 아이템 바로 사용함.
	public void ReqBattleBagSlotItemUsing(int iEpisodeId, long lRaidMissionSn, byte bDifficulty, int iPartyNumber)
	{
		//!< 사용하지 않는 배틀 가방 슬롯 아이템 정보는 보낼 필요가 없음.
		if (_battleBagSlotItemUsingList.Count <= 0)
			return;
		// The whole list is sent, and this method does not clear it afterwards.
		ProtoHandler._this.ReqUseItemBattle(iEpisodeId, lRaidMissionSn, bDifficulty, _battleBagSlotItemUsingList, (byte)iPartyNumber);
	}


	//!< 배틀 가방 아이템 슬롯 state 표시 및 예외 처리용도로 쓰이는 함수.
	public void SetBattleBagSlotInfo(ItemSlotData data, bool bIsUsingItem = false)
	{

        // The same steps repeat for each of the five slots. The state is cast straight from the
        // server value. When the id is positive but Get finds nothing, itemData becomes null while
        // iCurRemainingCount keeps its previous value.
        _battleBagSlotItemInfo[0].iItemDataIndex = data.ItemSlot1;
        _battleBagSlotItemInfo[0].curState = (BattleBagSlotInfo.E_BagSlotState)data.ItemSlotState1;
        if (data.ItemSlot1 > 0)
        {
            _battleBagSlotItemInfo[0].itemData = Get(data.ItemSlot1);
            if (_battleBagSlotItemInfo[0].itemData != null)
            {
                _battleBagSlotItemInfo[0].iCurRemainingCount = _battleBagSlotItemInfo[0].itemData.iUsage;
            }
        }
        else
        {
            // Only -2 overrides the server state to locked. For example, ItemSlot1 = 0 with state
            // 2 leaves the slot eUseable with no item and a count of 0.
            if (data.ItemSlot1 == -2)
            {
                _battleBagSlotItemInfo[0].curState = BattleBagSlotInfo.E_BagSlotState.eLocked;
            }

            _battleBagSlotItemInfo[0].itemData = null;
            _battleBagSlotItemInfo[0].iCurRemainingCount = 0;
        }

        _battleBagSlotItemInfo[1].iItemDataIndex = data.ItemSlot2;
        _battleBagSlotItemInfo[1].curState = (BattleBagSlotInfo.E_BagSlotState)data.ItemSlotState2;
        if (data.ItemSlot2 > 0)
        {
            _battleBagSlotItemInfo[1].itemData = Get(data.ItemSlot2);
            if (_battleBagSlotItemInfo[1].itemData != null)
            {
                _battleBagSlotItemInfo[1].iCurRemainingCount = _battleBagSlotItemInfo[1].itemData.iUsage;
            }
        }
        else
        {
            if (data.ItemSlot2 == -2)
            {
                _battleBagSlotItemInfo[1].curState = BattleBagSlotInfo.E_BagSlotState.eLocked;
            }

            _battleBagSlotItemInfo[1].itemData = null;
            _battleBagSlotItemInfo[1].iCurRemainingCount = 0;
        }

        _battleBagSlotItemInfo[2].iItemDataIndex = data.ItemSlot3;
        _battleBagSlotItemInfo[2].curState = (BattleBagSlotInfo.E_BagSlotState)data.ItemSlotState3;
        if (data.ItemSlot3 > 0)
        {
            _battleBagSlotItemInfo[2].itemData = Get(data.ItemSlot3);
            if (_battleBagSlotItemInfo[2].itemData != null)
            {
                _battleBagSlotItemInfo[2].iCurRemainingCount = _battleBagSlotItemInfo[2].itemData.iUsage;
            }
        }
        else
        {
            if (data.ItemSlot3 == -2)
            {
                _battleBagSlotItemInfo[2].curState = BattleBagSlotInfo.E_BagSlotState.eLocked;
            }

            _battleBagSlotItemInfo[2].itemData = null;
            _battleBagSlotItemInfo[2].iCurRemainingCount = 0;
        }

        _battleBagSlotItemInfo[3].iItemDataIndex = data.ItemSlot4;
        _battleBagSlotItemInfo[3].curState = (BattleBagSlotInfo.E_BagSlotState)data.ItemSlotState4;
        if (data.ItemSlot4 > 0)
        {
            _battleBagSlotItemInfo[3].itemData = Get(data.ItemSlot4);
            if (_battleBagSlotItemInfo[3].itemData != null)
            {
                _battleBagSlotItemInfo[3].iCurRemainingCount = _battleBagSlotItemInfo[3].itemData.iUsage;
            }
        }
        else
        {
            if (data.ItemSlot4 == -2)
            {
                _battleBagSlotItemInfo[3].curState = BattleBagSlotInfo.E_BagSlotState.eLocked;
            }

            _battleBagSlotItemInfo[3].itemData = null;
            _battleBagSlotItemInfo[3].iCurRemainingCount = 0;
        }

        _battleBagSlotItemInfo[4].iItemDataIndex = data.ItemSlot5;
        _battleBagSlotItemInfo[4].curState = (BattleBagSlotInfo.E_BagSlotState)data.ItemSlotState5;
        if (data.ItemSlot5 > 0)
        {
            _battleBagSlotItemInfo[4].itemData = Get(data.ItemSlot5);
            if (_battleBagSlotItemInfo[4].itemData != null)
            {
                _battleBagSlotItemInfo[4].iCurRemainingCount = _battleBagSlotItemInfo[4].itemData.iUsage;
            }
        }
        else
        {
            if (data.ItemSlot5 == -2)
            {
                _battleBagSlotItemInfo[4].curState = BattleBagSlotInfo.E_BagSlotState.eLocked;
            }

            _battleBagSlotItemInfo[4].itemData = null;
            _battleBagSlotItemInfo[4].iCurRemainingCount = 0;
        }
	}

	//!< 전투 가방 정보 추출
	public BattleBagSlotInfo GetBattleBagSlotInfo(int iSlotIndex)
	{
		// Has no bounds check, so only 0 to 4 are valid.
		return _battleBagSlotItemInfo[iSlotIndex];
	}


	public override void Init()
    {
        _stData = new ItemByteData();

        // The count of five matches the five ItemSlot fields copied in SetBattleBagSlotInfo.
        _battleBagSlotItemInfo = new BattleBagSlotInfo[5];
		for (int i = 0; i < 5; i++)
		{
			_battleBagSlotItemInfo[i] = new BattleBagSlotInfo();
		}

        if (_battleBagSlotItemUsingList == null)
        {
		    _battleBagSlotItemUsingList = new List<BattleItem>();
        }
        else
        {
            _battleBagSlotItemUsingList.Clear();
        }

        // Each Init creates a new dictionary, which discards any perks cached before.
        _itemSkillPerkDataList = new Dictionary<int, SkillPerk.UnitSkillPerkData>();
    }

	//필요 없는 경우가 많아서 초기화 분리함.
	public void ResetItemSkillPerk()
	{
		_itemSkillPerkDataList.Clear();
	}
	//!< 아이템으로부터 얻어지는 상태 정보 생성
	public SkillPerk.UnitSkillPerkData GetItemSkillPerk(int iSkillGroupIndex)
	{
		// 이미 존재하는 정보이면 다시 만들지 않는다.
		if(_itemSkillPerkDataList.ContainsKey(iSkillGroupIndex))
		{
			// A repeat call returns the same cached root object, not a new tree.
			return _itemSkillPerkDataList[iSkillGroupIndex];
		}

		// 스킬 정보를 얻어온다.
		SkillGroupData.Param skillGroupInfo =  SkillManager.instance.GetSkillGroupData(iSkillGroupIndex);
		if(skillGroupInfo == null)
		{
			// Nothing is cached for an unknown group, so later calls look it up again.
			return null;
		}
		
		SkillPerk.UnitSkillPerkData result = null;
		SkillPerk.UnitSkillPerkData temp = null;
		// Stops at the first non-positive index or the first unresolved skill. For example, {10,
		// 11, 0, 12} builds 10 as the root and 11 as its child, and 12 is never reached.
		for (int i = 0; i < skillGroupInfo.iSkillIndex.Length; ++i)
		{
			if(skillGroupInfo.iSkillIndex[i] <= 0)
			{
				break;
			}

			SkillData.Param sInfo = SkillManager.instance.GetSkillData(skillGroupInfo.iSkillIndex[i]);
			if(sInfo == null)
			{
				break;
			}

			temp = new SkillPerk.UnitSkillPerkData();
			temp.iUnitIndex = 0;
			temp.skillGroup = skillGroupInfo;
			temp.skillData = sInfo;
			temp.fAge = 0.0f;
			temp.bHasAgeIf = false;
			temp.bUpdateEnable = false;
			temp.bEnable = false;
			// Stores the position within the group, not the group index passed in.
			temp.iSkillGroupIndex = i;
			temp.fCurLife = skillGroupInfo.fMonitoringTime;
			// The first skill becomes the root and every later one becomes a direct child of that
			// root, so the tree is one level deep.
			if (i == 0)
			{
				temp.parents = null;
				result = temp;
			}
			else
			{
				temp.parents = result;
				result.childList.Add(temp);
			}
		}

		// Only a built tree is cached. If the first skill fails, the result stays null and the
		// next call tries again.
		if(result != null)
		{
			_itemSkillPerkDataList.Add(iSkillGroupIndex, result);
		}


		return result;
	}
}
