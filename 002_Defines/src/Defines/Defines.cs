/*
 * Keeps client-side copies of player state (fuel, level and exp, post-battle results, currencies
 * and parties), each filled from a server message by a Set method or constructor. Level fields are
 * not copied straight: STPlayer and STResultPlayer clamp levels to PlayerExpMgr's max level and
 * look up cumulative exp thresholds there, so PlayerExpMgr.instance must be ready before those
 * calls. STResultPlayer.Set reads its "before" values from SharedData.stProperty, stPlayer and
 * stFuel at call time, and it writes the new material total back into SharedData.stProperty.
 * STPropertyData caps material through its property setter and answers currency-count queries by
 * object kind.
 */
using UnityEngine;
using System.Collections;
using System;

namespace Defines
{
	public class STFuelData
	{
		public int iMaxFuel;
		public int iRestFuel;
		public int iFuelTankCount;
		public DateTime dtNextCharge;
		public int iFuelChargeMinute;
		
		public STFuelData()
		{
			
		}
		
		/// <summary>
		/// Copies each response field one-to-one with no checks. Nothing here advances iRestFuel or
		/// dtNextCharge over time, so the values stay as received until the next response.
		/// </summary>
		public void Set(GetFuelRes res)
		{
			iMaxFuel=res.MaxFuel;
			iRestFuel=res.RestFuel;
			dtNextCharge=res.NextCharge;
			iFuelTankCount=res.FuelTankCount;
			iFuelChargeMinute=res.FuelChargeMinute;
		}
	}

    /// <summary>
    /// 플레이어 기본 정보
    /// </summary>
	public class STPlayer
	{
		public long lAdjutantUnitSn;
		public int iBaseId;
		/// <summary>
		/// Both thresholds come from PlayerExpMgr.GetTotalExp: the total for the current level
		/// here, and the total for the next level in iNextLevelUpExp.
		/// </summary>
		public int iCurrentLevelMinExp;
		public int iExp;
		public int iFriendSlot;
		public int iItemSlot;
		public int iLevel;
		public string strName;
		public int iNextLevelUpExp;
		public int iPartsSlot;
		public int iPartySlot;
		public bool bPersonality;
		public long lSuid;
		public int iTrainingSlot;
		/// <summary>
		/// The constructor sizes these three bit sets from Define counts with every bit false, and
		/// no Set overload in this class touches them.
		/// </summary>
		public BitArray	abitTutorialBitCheck;
		public BitArray	abitTutorialLimitFunction;
		public BitArray	abitSawDrama;
		public int iUnitCost;
		public int iUnitSlot;
		public int iTitleId;
		public int iKeepUnitSlot;
		public int iKeepPartsSlot;
        public int iMaxLevel;
		public int iAddSuccessionRate;

		public STPlayer()
		{
			abitTutorialBitCheck = new BitArray(Define.TUTORIAL_BITCHECK_COUNT, false);
			abitTutorialLimitFunction = new BitArray(Define.TUTORIAL_LIMITFUNCTION_COUNT, false);
			abitSawDrama = new BitArray(Define.SAW_DRAMA_COUNT, false);
		}
		/// <summary>
		/// Copies the server fields, then clamps iLevel before looking up thresholds. Example: with
		/// max level 100 and a server level of 105, iLevel becomes 100 and the thresholds are
		/// GetTotalExp(100) and GetTotalExp(101). At max level this overload still queries the
		/// level above the max.
		/// </summary>
		public void Set(Player proto)
		{
			lAdjutantUnitSn = proto.AdjutantUnitSn;
			iBaseId = proto.BaseId;
			iFriendSlot = proto.FriendSlot;
			iItemSlot = proto.ItemSlot;
			iLevel = proto.Level;
			strName = proto.Name;
			iPartsSlot = proto.PartsSlot;
			iPartySlot = proto.PartySlot;
			bPersonality = proto.Personality;
			lSuid = proto.Suid;
			iTitleId = proto.TitleId;
			iTrainingSlot = proto.TrainingSlot;
			iExp = proto.Exp;
            iMaxLevel = PlayerExpMgr.instance.GetPlayerMaxLv();
            if (iLevel >= iMaxLevel)
            {
                iLevel = iMaxLevel;
            }
            else
            {
            }
            iCurrentLevelMinExp = PlayerExpMgr.instance.GetTotalExp(iLevel);
            iNextLevelUpExp = PlayerExpMgr.instance.GetTotalExp(iLevel + 1);
			iUnitCost = proto.UnitCost;
			iUnitSlot = proto.UnitSlot;
			iKeepUnitSlot=proto.UnitKeepSlot;
			iKeepPartsSlot=proto.PartsKeepSlot;
            iMaxLevel = PlayerExpMgr.instance.GetPlayerMaxLv();
		}

        /// <summary>
        /// Updates only level, exp and thresholds from a battle result. The level is stored
        /// unclamped, but any level at or above the max sets iNextLevelUpExp to
        /// iCurrentLevelMinExp. Example: with max 50 and AfterLevel 50, both values are
        /// GetTotalExp(50).
        /// </summary>
        public void Set(ResultPlayer result)
        {
            iLevel          = result.AfterLevel;
            iExp            = result.AfterExp;
            iMaxLevel       = PlayerExpMgr.instance.GetPlayerMaxLv();
            iCurrentLevelMinExp = PlayerExpMgr.instance.GetTotalExp(result.AfterLevel);

            if (iLevel >= iMaxLevel)
            {
                iNextLevelUpExp = iCurrentLevelMinExp;
            }
            else
            {
                iNextLevelUpExp = PlayerExpMgr.instance.GetTotalExp(result.AfterLevel+1);
            }
        }

		/// <summary>
		/// Does the same as the ResultPlayer overload, but reuses thresholds already computed by
		/// STResultPlayer.Set instead of calling GetTotalExp again. Here iCurrentLevelMinExp is the
		/// after-level total.
		/// </summary>
		public void Set(STResultPlayer result)
		{
			iLevel			    = result.iAfterLv;
			iExp			    = result.iAfterExp;
            iMaxLevel           = PlayerExpMgr.instance.GetPlayerMaxLv();
			iCurrentLevelMinExp = result.iCurrentLevelMinExp;

            if (iLevel >= iMaxLevel)
            {
                iNextLevelUpExp = iCurrentLevelMinExp;
            }
            else
            {
                iNextLevelUpExp = result.iAfterNextLevelUpExp;
            }
		}
	}

    /// <summary>
    /// 게임 결과 후 플레이어 정보
    /// </summary>
	public class STResultPlayer : STPlayer
	{
		public int iBeforeLv;
		public int iAfterLv;
		public int iBeforeExp;
		public int iAfterExp;
		public int iBeforeNextLevelUpExp;
		public int iAfterNextLevelUpExp;
		public int iBeforeLevelMinExp;

		public int iAfterMaterial;
		public int iBeforeMaterial;

		public int iBeforePartsSlot;
		public int iBeforeUnitSlot;
		
		public int iBeforeMaxFuel;
		public int iAfterMaxFuel;

		public int iPlayerBuffExpUp;
		public int iMaterialBuffup;

		/// <summary>
		/// These hold the level whose cumulative exp serves as the "next" threshold. At max level
		/// they equal the max itself, so the threshold collapses to that level's own total.
		/// </summary>
		protected int __iBeforeNextLv;
		protected int __iAfterNextLv;

        public float fClearTime;
        public float fRemainHp;

		public STResultPlayer() : base()
		{

		}

		/// <summary>
		/// Records before and after values for level, exp, material, slots and max fuel, clamping
		/// both levels to the max. Example: with max 60, before 59 and after 61, the after level
		/// becomes 60 and both next levels become 60. Both next thresholds are then
		/// GetTotalExp(60), and iBeforeLevelMinExp is GetTotalExp(59).
		/// </summary>
		public void Set(ResultPlayer proto, int iGainMaterial, int iPlayerExpUp, int iMaterialup)
		{
			iBeforeLv = proto.BeforeLevel;
			iBeforeExp = proto.BeforeExp;
			iAfterLv = proto.AfterLevel;
			iAfterExp = proto.AfterExp;
			iPlayerBuffExpUp = iPlayerExpUp;
			iMaterialBuffup = iMaterialup;
			iMaxLevel = PlayerExpMgr.instance.GetPlayerMaxLv();
			if (iAfterLv >= iMaxLevel)
			{
				iAfterLv = iMaxLevel;
				__iAfterNextLv = iMaxLevel;
			}
			else
			{
				__iAfterNextLv = iAfterLv + 1;
			}
			if (iBeforeLv >= iMaxLevel)
			{
				iBeforeLv = iMaxLevel;
				__iBeforeNextLv = iMaxLevel;
			}
			else
			{
				__iBeforeNextLv = iBeforeLv + 1;
			}
			
			iBeforeNextLevelUpExp = PlayerExpMgr.instance.GetTotalExp(__iBeforeNextLv);
			iAfterNextLevelUpExp = PlayerExpMgr.instance.GetTotalExp(__iAfterNextLv);
			iBeforeLevelMinExp = PlayerExpMgr.instance.GetTotalExp(iBeforeLv);
			
			iCurrentLevelMinExp = PlayerExpMgr.instance.GetTotalExp(iAfterLv);
			
			// This changes the shared property total, so each call adds the gain again. The
			// iMaterial setter caps the stored value, so iAfterMaterial can exceed it: with a cap
			// of 1000, 990 before and a gain of 20, iAfterMaterial is 1010 but 1000 is stored.
			iBeforeMaterial = SharedData.stProperty.iMaterial;
			iAfterMaterial = iBeforeMaterial + iGainMaterial;
			SharedData.stProperty.iMaterial = iAfterMaterial;
			
			// Slot and fuel "before" values come from the current shared player and fuel objects,
			// so those must still hold pre-battle data. The after max fuel comes from the clamped
			// after level.
			iBeforePartsSlot = SharedData.stPlayer.iPartsSlot;
			iBeforeUnitSlot = SharedData.stPlayer.iUnitSlot;
			
			iBeforeMaxFuel = SharedData.stFuel.iMaxFuel;
			iAfterMaxFuel = PlayerExpMgr.instance.GetMaxFuel(iAfterLv);
		}
	}

    /// <summary>
    /// 플레이어의 자산정보
    /// </summary>
    public class STPropertyData
    {
        public int iFame;
        public int iFp;
        public int iEventPoint;

        /// <summary>
        /// This is the backing store for iMaterial, and only writes made through the property are
        /// capped.
        /// </summary>
        private int iMaterialInner;

        public int iMaterial
        {
            get
            {
                return iMaterialInner;
            }
            set
            {
                // Mathf.Min caps only the upper end: values above MATERIAL_LIMIT_MAX become the
                // limit, and negative values pass through unchanged.
                iMaterialInner = Mathf.Min(Define.MATERIAL_LIMIT_MAX, value);
            }
        }

        public int iGachaTicket;
        public int iSSRGachaTicket;

        /// <summary>
        /// 유료 다마하가네 지불비용에 사용
        /// 합계 다마하가네는 유료+무료 합계
        /// </summary>
        public int iTamahaganePaid;
        public int iTamahaganeFree;
        /// <summary>
        /// The total is computed from the paid and free parts on every read, so there is no stored
        /// sum to keep in step.
        /// </summary>
        public int iTamahagane
        {
            get
            {
                // 유료+무료 합계는 항상 참조
                return (iTamahaganePaid + iTamahaganeFree);
            }
            private set
            {
            }
        }

        public int iGatyaBonus;

        /// <summary>
        /// Material goes through the capping setter, while paid and free amounts are stored
        /// separately. iGatyaBonus is not set here.
        /// </summary>
        public void Set(PropertyData proto)
        {
            iFame = proto.Fame;
            iFp = proto.Fp;
            iMaterial = proto.Material;

            iTamahaganePaid = proto.PaidTamahagane;
            iTamahaganeFree = proto.FreeTamahagane;

            iGachaTicket = proto.GatyaTicket;
            iSSRGachaTicket = proto.SSRGatyaTicket;
            iEventPoint = proto.EventPoint;
        }

        public void Set(ResultPlayer result)
        {
        }

        /// <summary>
        /// 미인증 재화 이외의 재화를 가져온다(미인증은 별도 추가)
        /// 구매 대상 Index가 들어오는데 실제 재화 value는 Property에서 가져옴
        /// item table 재화는 inventory에서 가져옴
        /// 합계 다마하가네(유+무료)는 유료+무료 합계를 보여줄 것
        /// </summary>
        public int GetCount(E_OBJECT_KIND eObjectKind, int iPriceItemID = 0)
        {
            // This is 0 whenever no case finds a value, including CASH and any item lookup that
            // fails.
            int iReturn = 0;

            // Property-backed cases read SharedData.stProperty, not this instance's fields, so
            // every instance gives the same answer.
            switch (eObjectKind)
            {
                case E_OBJECT_KIND.CASH: // .. 캐시는 미인증 재화 아래에서 처리. 다른 재화는 Property에
                    break;
                case E_OBJECT_KIND.TAMAHAGANE:
                    iReturn = SharedData.stProperty.iTamahagane;
                    break;
                case E_OBJECT_KIND.TAMAHAGANE_PAID:
                    iReturn = SharedData.stProperty.iTamahaganePaid;
                    break;
                case E_OBJECT_KIND.FP:
                    iReturn = SharedData.stProperty.iFp;
                    break;
                case E_OBJECT_KIND.FAME:
                    iReturn = SharedData.stProperty.iFame;
                    break;
                case E_OBJECT_KIND.EVENT_POINT:
                    iReturn = SharedData.stProperty.iEventPoint;
                    break;
                case E_OBJECT_KIND.MATERIAL:
                    iReturn = SharedData.stProperty.iMaterial;
                    break;
                case E_OBJECT_KIND.GATYA_TICKET:
                    iReturn = SharedData.stProperty.iGachaTicket;
                    break;
                case E_OBJECT_KIND.SSR_GATYA_TICKET:
                    iReturn = SharedData.stProperty.iSSRGachaTicket;
                    break;
                case E_OBJECT_KIND.UNVERIFIED_GOODS: // .. 미인증 재화 처리
                    {
                        // Unverified goods are looked up by iPriceItemID in the shared table, and
                        // a missing entry leaves the result at 0.
                        STUnverifiedGoodsData unverifiedGoods = SharedData.tableUnverifiedGoods.Find(iPriceItemID);
                        if (unverifiedGoods != null)
                        {
                            iReturn = unverifiedGoods.iGoodsCount;
                        }
                    }
                    break;
                default: // .. 다른 재화 소비 아이템이라면 인벤토리 참조
                    // Any other kind is treated as an inventory item. List.Find returns only the
                    // first entry whose id equals iPriceItemID, so counts from duplicate entries
                    // are not added together.
                    STInventory inventoryFind = SharedData.stInventoryList.tableInven.GetList().Find(
                                (item) =>
                                {
                                    return item.iItemId == iPriceItemID;
                                });
                    if (inventoryFind != null)
                    {
                        iReturn = inventoryFind.iItemCount;
                    }
                    break;
            }

            return iReturn;
        }
    }

    /// <summary>
    /// 부대정보
    /// </summary>
    [System.Serializable]
    public class STPartyData
    {
        public long lPartySn;
        public int iPartyNo;
        public string strPartyComment;
        public E_MISSION_COMPOSITION eMissionCompositionType;
        public long lFriendTeamSn;

        /// <summary>
        /// There are three team slots, indices 0 to 2, filled from TeamSn1 through TeamSn3.
        /// aiTeamStats follows the same order.
        /// </summary>
        public long[] alTeamSn = new long[3];
        public int[] aiTeamStats = new int[3];

        public string strCorpsName = string.Empty;

        public STPartyData()
        {
        }
        /// <summary>
        /// This copies scalars and team serials into this object's own arrays, so the copy shares
        /// no array with the source. aiTeamStats is not copied and stays all zero.
        /// </summary>
        public STPartyData(STPartyData data)
        {
            lPartySn = data.lPartySn;
            iPartyNo = data.iPartyNo;
            strCorpsName = data.strCorpsName;
            eMissionCompositionType = data.eMissionCompositionType;
            lFriendTeamSn = data.lFriendTeamSn;
            strPartyComment = data.strPartyComment;

            for (int i = 0; i < 3; i++)
            {
                alTeamSn[i] = data.alTeamSn[i];
            }
        }

        public STPartyData(PartyData proto)
        {
            strPartyComment = proto.PartyName;
            lPartySn = proto.PartySn;
            iPartyNo = proto.PartyNo;
            alTeamSn[0] = proto.TeamSn1;
            alTeamSn[1] = proto.TeamSn2;
            alTeamSn[2] = proto.TeamSn3;
            // .. 팀 상태
            aiTeamStats[0] = proto.TeamState1;
            aiTeamStats[1] = proto.TeamState2;
            aiTeamStats[2] = proto.TeamState3;
            eMissionCompositionType = (E_MISSION_COMPOSITION)proto.PartyType;
            lFriendTeamSn = proto.FriendTeamSn;
            // A friend team serial of zero or less is treated as unset and replaced by the first
            // team's serial. Example: FriendTeamSn 0 with TeamSn1 12 gives 12.
            if (lFriendTeamSn <= 0)
            {
                lFriendTeamSn = alTeamSn[0];
            }
            // The display name is the party number followed by text entry 6 from TextManager; for
            // example, party 2 gives "2" plus that text.
            strCorpsName = iPartyNo + TextManager.Get(6, TextManager.E_TYPE.TEXT).strText;
        }
    }

}
