/*
 * Shows the raid result: the top three damage dealers and the player's own entry in four cells,
 * then a popup with the bonus earned when the player confirms. Start sorts the mission scene's
 * attending friends by total damage and finds the player's entry. It marks ranks 1 to 3 and the
 * raid owner on the top three and on the player, then builds cells 0 to 3 with the player last.
 * OnClickConfirm turns the flags kept in _my into result text and bonus points, hides the frame
 * and cells, and opens a popup in the mission scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class RaidRewardAttend : MonoBehaviour
{
	public static RaidRewardAttend _this;

	/// <summary>
	/// Display flags for one result cell, next to the friend entry it shows.
	/// </summary>
	public class STRewardRaidFriend
	{
		public bool 					IsMvp;
		public bool						IsSecondMvp;
		public bool 					IsThirdMvp;
		public bool 					IsMine;
		public bool						IsDirector;

		public Defines.STRaidFriendListData		stFriendData;
	}

	public Text				_txtConfirm;
	public Text				_txtResult;

	/// <summary>
	/// The player's own entry, built in Start and read by OnClickConfirm.
	/// </summary>
	private STRewardRaidFriend   _my;
	public static GameObject InstantiatePrefab(GameObject goParent, GameObject goPrefab)
	{
		GameObject goNew = (GameObject)GameObject.Instantiate(goPrefab);
		goNew.name = "RaidRewardAttend";
		goNew.transform.SetParent(goParent.transform);
		return goNew;
	}

	void Awake()
	{
		_this = this;
	}

    void Start()
    {
        AppUI.SetText(_txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtResult, TextManager.Get(43027, TextManager.E_TYPE.TEXT));

        // Without the mission scene no cells are built and _my stays null.
        if(SMission._this != null)
        {
            List<Defines.STRaidFriendListData> arrayRankFriends = SMission._this._listAttendFriends;

            // Sorts the shared list in place, so the mission scene's own list is reordered too.
            arrayRankFriends.Sort(new SortContributionPoint());

            int iRaidId = SMission._this._stCurrentClickRaid.iRaidMissionId;

            int iFriends = arrayRankFriends.Count;

            List<STRewardRaidFriend> arrayFriends = new List<STRewardRaidFriend>();

            //---------------------- 기본 내 정보 ---------------------
            Defines.STRaidFriendListData me = GetMyData(arrayRankFriends);

            STRewardRaidFriend myInfo = new STRewardRaidFriend();

            myInfo.stFriendData = me;

            myInfo.IsMine = true;

            if (myInfo.stFriendData.lSuid == SMission._this._stCurrentClickRaid.lOwnerSuid)
            {
                myInfo.IsDirector = true;
            }

            // Slots 0 to 2 take the top three by damage. A slot past the end of the list still
            // gets an entry with no friend data, so there are always three entries before the
            // player's.
            for (int i = 0; i < 3; i++)
            {
                STRewardRaidFriend friends = new STRewardRaidFriend();

                switch (i)
                {
                    case 0:
                        {
                            // Flags come from iRank, not from the sort position. Slot 0 can only
                            // be marked MVP, while slots 1 and 2 can take any of ranks 1 to 3.
                            if (arrayRankFriends[0].iRank == 1)
                            {
                                friends.IsMvp = true;
                            }
                            friends.stFriendData = arrayRankFriends[0];

                            if (arrayRankFriends[0].lSuid == myInfo.stFriendData.lSuid && arrayRankFriends[0].iRank == 1)
                            {
                                myInfo.IsMvp = true;
                            }

                            arrayFriends.Add(friends);
                            break;
                        }
                    case 1:
                        {
                            if (iFriends > 1)
                            {
                                if (arrayRankFriends[1].iRank == 1)
                                {
                                    friends.IsMvp = true;
                                }
                                else if (arrayRankFriends[1].iRank == 2)
                                {
                                    friends.IsSecondMvp = true;
                                }
                                else if (arrayRankFriends[1].iRank == 3)
                                {
                                    friends.IsThirdMvp = true;
                                }

                                friends.stFriendData = arrayRankFriends[1];

                                // When the player sits in this slot, both the player's cell and
                                // the list entry get the same rank flag.
                                if (arrayRankFriends[1].lSuid == myInfo.stFriendData.lSuid)
                                {
                                    if (arrayRankFriends[1].iRank == 1)
                                    {
                                        myInfo.IsMvp = true;
                                        me.IsMvp = true;
                                    }
                                    else if (arrayRankFriends[1].iRank == 2)
                                    {
                                        myInfo.IsSecondMvp = true;
                                        me.IsSecondMvp = true;
                                    }
                                    else if (arrayRankFriends[1].iRank == 3)
                                    {
                                        myInfo.IsThirdMvp = true;
                                        me.IsThirdMvp = true;
                                    }
                                }

                                arrayFriends.Add(friends);
                            }
                            else
                            {
                                arrayFriends.Add(friends);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (iFriends > 2)
                            {
                                if (arrayRankFriends[2].iRank == 1)
                                {
                                    friends.IsMvp = true;
                                }
                                else if (arrayRankFriends[2].iRank == 2)
                                {
                                    friends.IsSecondMvp = true;
                                }
                                else if (arrayRankFriends[2].iRank == 3)
                                {
                                    friends.IsThirdMvp = true;
                                }

                                friends.stFriendData = arrayRankFriends[2];

                                if (arrayRankFriends[2].lSuid == myInfo.stFriendData.lSuid)
                                {
                                    if (arrayRankFriends[2].iRank == 1)
                                    {
                                        myInfo.IsMvp = true;
                                        me.IsMvp = true;
                                    }
                                    else if (arrayRankFriends[2].iRank == 2)
                                    {
                                        myInfo.IsSecondMvp = true;
                                        me.IsSecondMvp = true;
                                    }
                                    else if (arrayRankFriends[2].iRank == 3)
                                    {
                                        myInfo.IsThirdMvp = true;
                                        me.IsThirdMvp = true;
                                    }
                                }

                                arrayFriends.Add(friends);
                            }
                            else
                            {
                                arrayFriends.Add(friends);
                            }
                            break;
                        }
                }
            }

            for (int i = 0, l = arrayFriends.Count; i < l; ++i)
            {
                // Entries with no friend data are skipped; any top-three entry whose id matches
                // the raid owner is marked as director.
                if (null != arrayFriends[i] && null != arrayFriends[i].stFriendData &&
                    arrayFriends[i].stFriendData.lSuid == SMission._this._stCurrentClickRaid.lOwnerSuid)
                {
                    arrayFriends[i].IsDirector = true;
                }
            }

            _my = myInfo;

            // The player's entry goes last, at index 3. With two attendees, slots 0 and 1 hold
            // them, slot 2 is empty and the player is at 3.
            arrayFriends.Add(myInfo);

            for (int i = 0; i < 4; ++i)
            {
                GameObject goCellAttendReward = CellRewardAttend.InstantiatePrefab(gameObject, i);
                CellRewardAttend cell = goCellAttendReward.GetComponent<CellRewardAttend>();
                cell.SetCell(arrayFriends[i], iRaidId);
            }
        }
    }
		
    /// <summary>
    /// Linear search by the player's id. Returns null when the player is not in the list.
    /// </summary>
    Defines.STRaidFriendListData GetMyData(List<Defines.STRaidFriendListData> list)
    {
        for (int i = 0, iCount = list.Count; i < iCount; ++i)
        {
            if (list[i].lSuid == SharedData.stPlayer.lSuid)
            {
                return list[i];
            }
        }
        return null;
    }

    public class SortContributionPoint : IComparer<Defines.STRaidFriendListData>
    {
        /// <summary>
        /// Orders by total damage, highest first. Ties compare equal, and List.Sort does not keep
        /// their original order.
        /// </summary>
        public int Compare(Defines.STRaidFriendListData a, Defines.STRaidFriendListData b)
        {
            if (a.iTotalDamage > b.iTotalDamage)
                return -1;
            if (b.iTotalDamage > a.iTotalDamage)
                return 1;

            return 0;
        }
    }

    public void OnClickConfirm()
	{
        // The setting row is looked up by the raid mission id.
        RaidSettingData.Param stRaidSetting = RaidSettingDataManager.Get(SMission._this._stCurrentClickRaid.iRaidMissionId);

		string strResultText = string.Empty;
		int iTotalPoint = 0;
		// Each later check overwrites the earlier ones. A rank sets the rank text and bonus, owner
		// alone replaces both, and owner with a rank joins both texts and adds both bonuses: an
		// MVP bonus of 50 plus a discover bonus of 30 gives 80.
		if(_my.IsMvp || _my.IsSecondMvp || _my.IsThirdMvp)
		{
			strResultText = TextManager.Get(43023, TextManager.E_TYPE.TEXT).strText;

			if(_my.IsMvp)
				iTotalPoint = stRaidSetting.iMvpBonusPoint;

			if(_my.IsSecondMvp)
				iTotalPoint = stRaidSetting.iSvpBonusPoint;

			if(_my.IsThirdMvp)
				iTotalPoint = stRaidSetting.iSvpBonusPoint;

		}
		if(_my.IsDirector)
		{
			strResultText = TextManager.Get(43024, TextManager.E_TYPE.TEXT).strText;
			iTotalPoint = stRaidSetting.iDiscoverPoint;
		}

		if((_my.IsMvp && _my.IsDirector) || (_my.IsSecondMvp && _my.IsDirector) || (_my.IsThirdMvp && _my.IsDirector))
		{
			strResultText = TextManager.Get(43023, TextManager.E_TYPE.TEXT).strText + "," + TextManager.Get(43024, TextManager.E_TYPE.TEXT).strText;
			if(_my.IsMvp && _my.IsDirector)
			{
				iTotalPoint = stRaidSetting.iMvpBonusPoint + stRaidSetting.iDiscoverPoint;
			}
			else if(_my.IsSecondMvp && _my.IsDirector)
			{
				iTotalPoint = stRaidSetting.iSvpBonusPoint + stRaidSetting.iDiscoverPoint;
			}
			else if(_my.IsThirdMvp && _my.IsDirector)
			{
				iTotalPoint = stRaidSetting.iSvpBonusPoint + stRaidSetting.iDiscoverPoint;
			}
		}
		string strResultMsg = string.Empty;

		// Any rank or owner flag picks the messages that mention a bonus. A raid that is neither
		// successful nor failed leaves the message empty.
		if(_my.IsMvp || _my.IsDirector || _my.IsSecondMvp || _my.IsThirdMvp)
		{
			if(SMission._this._stCurrentClickRaid.IsSuccess)
				strResultMsg = TextManager.Get(43021, TextManager.E_TYPE.TEXT).strText;
			else if(SMission._this._stCurrentClickRaid.IsFailed)
				strResultMsg = TextManager.Get(43022, TextManager.E_TYPE.TEXT).strText;
		}
		else
		{
			if(SMission._this._stCurrentClickRaid.IsSuccess)
				strResultMsg = TextManager.Get(43025, TextManager.E_TYPE.TEXT).strText;
			else if(SMission._this._stCurrentClickRaid.IsFailed)
				strResultMsg = TextManager.Get(43026, TextManager.E_TYPE.TEXT).strText;
		}



		// Hides the result frame and the four cells, found by the names cell0 to cell3, before the
		// popup opens.
		transform.FindChild("Frame").gameObject.SetActive(false);

		for(int i=0; i<4; ++i)
		{
			GameObject goCell = transform.FindChild(string.Format("cell{0}", i)).gameObject;
			goCell.SetActive(false);
		}

		// The points shown as the base are the total contribution minus the bonus. With 200
		// contribution and an 80 bonus, the message gets 120, the result text and 80.
		int iMyPoint = SMission._this._stMyRaidData.iContributionPoint;
        iMyPoint = iMyPoint - iTotalPoint;

        PopupMetal popup = PopupMetal.InstantiatePopup(SMission._this.gameObject, string.Format(strResultMsg, iMyPoint, strResultText, iTotalPoint), null, false, Defines.E_POPUP.YES);
        popup.name = "resultPopup";
	}
}
