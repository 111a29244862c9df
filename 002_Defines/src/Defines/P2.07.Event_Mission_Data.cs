/*
 * Builds event mission entries for the shared mission base from three sources: another
 * STEventMission, an EventMissionData record, or a plain MissionData record. The two record
 * constructors pull fuel costs, rewards and the forced-mission flag from the episode table row for
 * the episode id. The EventMissionData one also reads the unlock item requirement from the event
 * mission table.
 */
namespace Defines
{

    public class STEventMission : STBaseMission
    {
        public bool bOpenFlag;              // 이벤트 개방여부(true : 열림 false : 닫힘)
        public int iNeedItemCount;          // 해금에 필요한 아이템 개수(종류아님)
        public int iCurrentItemCount;       // 현재보유중인 개수
        public int iNeedItemId;             // 해금을 하기 위해 필요한 번호

        public STEventMission()
        { }

        /// <summary>
        /// Carries over fuel, episode id, ranks, S-rank rewards, reward id, forced flag and both
        /// reward flags; the list fields end up referencing the same list objects as data, so
        /// changing one changes both.
        /// </summary>
        public STEventMission(STEventMission data)
        {
            listConsumeFuel = data.listConsumeFuel;

            iEpisodeId = data.iEpisodeId;

            listRanks = data.listRanks;

            listRewardObjectSRank = data.listRewardObjectSRank;

            iRewardId = data.iRewardId;
            IsForcedMission = data.IsForcedMission;
            bAlreadyGetReward = data.bAlreadyGetReward;
            bAlreadyGetSRankReward = data.bAlreadyGetSRankReward;
        }

        public STEventMission(EventMissionData proto)
        {
            bAlreadyGetReward = proto.AllClearRewardFlag;
            bAlreadyGetSRankReward = proto.AllSRankClearRewardFlag;

            bOpenFlag = proto.OpenFlag;
            EventMissionByteData.Param param = EventMissionDataManager.getEventMissionData(proto.EpisodeId);
            // When the event table has no row for the episode, the unlock item id and both item
            // counts stay at zero.
            if (param != null)
            {
                iNeedItemId = param.iItemId;
                iNeedItemCount = param.iObjectCount;
                iCurrentItemCount = proto.TotalCount;
            }

            listClearState = proto.ClearState;

            iEpisodeId = proto.EpisodeId;
            ListNeedFuel = proto.NeedFuel;

            EpisodeData.Param param2 = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId);

            // A missing episode row leaves fuel costs, rewards, ranks and the forced-mission flag
            // at their defaults.
            if (param2 != null)
            {
                listConsumeFuel.Add((short)param2.iConsumeFuel0);
                listConsumeFuel.Add((short)param2.iConsumeFuel);
                listConsumeFuel.Add((short)param2.iConsumeFuel2);
                listConsumeFuel.Add((short)param2.iConsumeFuel3);

                for (int i = 0, max = param2.aReward.Length; i < max; i++)
                {
                    listRewardObject.Add(param2.aReward[i]);
                }
                for (int i = 0, max = param2.aSReward.Length; i < max; i++)
                {
                    listRewardObjectSRank.Add(param2.aSReward[i]);
                }

                listRanks = proto.Rank;
                // The forced-mission flag is the episode row's bPrepared value, fetched by a
                // second lookup of the same id.
                IsForcedMission = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).bPrepared;
            }
        }

        /// <summary>
        /// Performs the same episode-table fill as the EventMissionData constructor, but without
        /// the event unlock fields, bOpenFlag or ListNeedFuel.
        /// </summary>
        public STEventMission(MissionData proto)
        {
            bAlreadyGetReward = proto.AllClearRewardFlag;
            bAlreadyGetSRankReward = proto.AllSRankClearRewardFlag;

            listClearState = proto.ClearState;

            iEpisodeId = proto.EpisodeId;
            EpisodeData.Param param = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId);
            listConsumeFuel.Add((short)param.iConsumeFuel0);
            listConsumeFuel.Add((short)param.iConsumeFuel);
            listConsumeFuel.Add((short)param.iConsumeFuel2);
            listConsumeFuel.Add((short)param.iConsumeFuel3);

            for (int i = 0, max = param.aReward.Length; i < max; i++)
            {
                listRewardObject.Add(param.aReward[i]);
            }
            for (int i = 0, max = param.aSReward.Length; i < max; i++)
            {
                listRewardObjectSRank.Add(param.aSReward[i]);
            }

            listRanks = proto.Rank;

            IsForcedMission = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).bPrepared;
        }
    }
}
