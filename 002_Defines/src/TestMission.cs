/*
 * Fills chapter, mission, raid and event structures with fixed test data. Each public method
 * either appends to a list passed by ref or assigns fields on a response passed by ref. Awake sets
 * the act and mission counts and creates the private mission list, so it must run before
 * SetMission. _iJoinUser and _iMyRaidPoint come from the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestMission : MonoBehaviour {

	/// <summary>
	/// Set in Awake; only this class or subclasses can reassign it.
	/// </summary>
	public static TestMission _this { get; protected set; }

	public int _iActCount;
	public int _iMissionCount;

	List<Defines.STStoryMission> _listMission;

	public int _iMyRaidPoint;
	public int _iJoinUser;

	void Awake()
	{
		_this = this;
		// These assignments overwrite any values set in the inspector.
		_iActCount = 4;
		_iMissionCount = 10;
		_listMission = new List<Defines.STStoryMission>();
	}

	public void SetChapter(ref List<Defines.STChapter> listChapter)
	{
		// Chapters are added in descending order, act 4 first, each with missions from 10 down to
		// 1. The episode id is 101 + mission + 100 × act, so act 4 mission 10 gives 511 and act 1
		// mission 1 gives 202.
		for (int i_Act = _iActCount; i_Act > 0; i_Act--) {
			Defines.STChapter stChapter = new Defines.STChapter();
			stChapter.listMission = new List<Defines.STBaseMission>();
			stChapter.iChapter = i_Act;

			for (int i_Mission = _iMissionCount; i_Mission > 0; i_Mission--) {
				Defines.STBaseMission stMission = new Defines.STBaseMission();

				stMission.iEpisodeId = 101 + i_Mission + (100 * i_Act);
				stMission.iRewardId = 100;
				stMission.IsForcedMission = false;
				stMission.iChapter = stChapter.iChapter;

				stChapter.listMission.Add(stMission);
			}

			listChapter.Add(stChapter);
		}
	}

	public void SetMission()
	{
		// Adds ten entries, all with episode 101, to the private list.
		for (int i = 0; i < _iMissionCount; i++) {
			MissionData data = new MissionData();
			data.EpisodeId = 101;
			_listMission.Add(new Defines.STStoryMission(data));
		}
	}

	public void SetRaidMission(ref List<Defines.STBaseMission> listMission)
	{
		// Writes the shared player's suid, so code elsewhere that reads SharedData sees 9981
		// afterwards.
		SharedData.stPlayer.lSuid = 9981;
		List<bool> listState = new List<bool>();
		List<byte> rank = new List<byte>();
		bool IsState = false;

		// Builds state true, false, true and ranks 1, 2, 3. In this method neither list is used
		// afterwards.
		for (int i = 0; i < 3; i++) {
			IsState = !IsState;
			listState.Add(IsState);

			byte ranking = (byte)(1 + i);
			rank.Add(ranking);
		}

		for (int i = 0; i < 20; i++) {
			RaidMissionListData data = new RaidMissionListData();
			data.EndDate = System.DateTime.Now;
			data.HpCur = 100;
			data.HpMax = 1000;
			data.JoinCount = System.Convert.ToInt16(50);
			data.Level = System.Convert.ToInt16(150);
			data.OwnerName = "TestOwner";
			data.OwnerSuid = (9981 + i);
			data.RaidMissionSn = 123456;
			data.RaidMissionState = 0;
			data.EpisodeId = 103;
			Defines.STRaidMission stMission = new Defines.STRaidMission(data);
			stMission.IsCompleteMission = true;
			stMission.iEventState = 0;

			// Only the first entry (OwnerSuid 9981 + 0) matches, so exactly one raid is marked as
			// the player's own.
			if(SharedData.stPlayer.lSuid == data.OwnerSuid)
			{
				stMission.IsMyRaidMission = true;
			}

			listMission.Add(stMission);
		}
	}

	public void SetMyRaidInfo(ref int iMyRaidPoint, ref List<Defines.STBaseMission> listData)
	{
		// Only the point total is copied; listData is left untouched.
		iMyRaidPoint = _iMyRaidPoint;
	}

	public void SetRaidMissionInfo(ref GetRaidMissionInfoRes res)
	{
		// Replaces any existing RaidMission on the response.
		res.RaidMission = new RaidMissionInfoData();
		res.RaidMission.MvpPoint = 10000;
		res.RaidMission.MvpUserName = "TestMvp";
		res.RaidMission.TotalPoint = 100000;
	}

	public void SetRaidJoinList(ref RaidJoinListRes res)
	{
		res.RaidJoinList = new List<RaidUnitedFriendListData>();

		for (int i = 0; i < _iJoinUser; i++) {
			RaidUnitedFriendListData data = new RaidUnitedFriendListData();
			data.Level = 100;
			data.Name = "kkkk";
			data.TitleId = 1;
			data.CommanderImageId = System.Convert.ToInt16(1);
			data.ContributionPoint = 100 + i;
			data.FriendSuid = 9981 + i;
			data.TotalDamage = 500 + i;

			// The last two entries get rank 2 and damage 10, and the third from last gets rank 1
			// and damage 50. With _iJoinUser at 2, only the two rank-2 overrides apply; at 0, the
			// list stays empty.
			if(i == (_iJoinUser - 1))
			{
				data.Rank = 2;
				data.TotalDamage = 10;
			}

			if(i == (_iJoinUser - 2))
			{
				data.Rank = 2;
				data.TotalDamage = 10;
			}

			if(i == (_iJoinUser - 3))
			{
				data.Rank = 1;
				data.TotalDamage = 50;
			}
			res.RaidJoinList.Add(data);
		}
	}

	public void SetEventMission(ref List<Defines.STBaseMission> listMission, ref List<Defines.STBaseMission> listDaily)
	{
		List<bool> listState = new List<bool>();
		List<byte> rank = new List<byte>();
		bool IsState = false;

		for (int i = 0; i < 3; i++) {
			IsState = !IsState;
			listState.Add(IsState);

			byte ranking = (byte)(1 + i);
			rank.Add(ranking);
		}

		// Indices 0 to 10 become daily missions and 11 to 19 become event missions. listMission
		// receives 9 event and 6 daily entries (state 1, indices 5 to 10), and listDaily receives
		// all 11 dailies.
		for (int i = 0; i < 20; i++)
		{
			Defines.STBaseMission stMission = null;

			if(i > 10)
			{
				MissionData data = new MissionData();
				// The same listState and rank List instances are assigned to every generated
				// entry.
				data.ClearState = listState;
				data.Rank = rank;
				data.EpisodeId = 103;
				stMission = new Defines.STEventMission(data);
				stMission.iEventState = 0;
				listMission.Add(stMission);
			}
			else
			{
				DailyMissionData data = new DailyMissionData();
				data.ClearState = listState;
				data.Rank = rank;
				data.EpisodeId = 5001;
				if(i < 5)
				{
					data.State = 0;
				}
				else
				{
					data.State = 1;
				}

				data.DailyId = (byte)i;
				data.EndDate = System.DateTime.Now;
				stMission = new Defines.STDailyMission(data);
				stMission.iEventState = 1;

				if(data.State == 1)
				{
					listMission.Add(stMission);
					listDaily.Add(stMission);
				}
				else
				{
					listDaily.Add(stMission);
				}
			}
		}
	}

	/// <summary>
	/// Has no body, so calling it does nothing.
	/// </summary>
	public void SetDropObject()
	{
	}
}
