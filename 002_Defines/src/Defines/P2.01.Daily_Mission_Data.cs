/*
 * Builds a daily mission entry from a server DailyMissionData record. It merges that record with
 * the episode table row for the same episode id, which supplies the fuel costs and both reward
 * lists on the shared mission base.
 */
namespace Defines
{
    public class STDailyMission : STBaseMission
    {
        public System.DateTime CurrentDate;         // 컨텐츠 개방일시
        public System.DateTime EndDate;             // 종료일시 (유니티 로컬 시간)
        public int iDailyId;                        // 일일미션 id
        public int iState;                          // 개방상태
        public int iGenre;                          // 장르 (Normal, Hard, Hell)

        public STDailyMission()
        { }

        public STDailyMission(DailyMissionData data)
        {
            bAlreadyGetReward = data.AllClearRewardFlag;
            bAlreadyGetSRankReward = data.AllSRankClearRewardFlag;

            // The episode row supplies the per-stage fuel costs and both reward lists; every other
            // field comes from data.
            EpisodeData.Param param = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(data.EpisodeId);

            listClearState = data.ClearState;
            // Fuel costs are appended in the fixed order iConsumeFuel0, iConsumeFuel,
            // iConsumeFuel2, iConsumeFuel3, so index 0 of listConsumeFuel holds iConsumeFuel0.
            listConsumeFuel.Add((short)param.iConsumeFuel0);
            listConsumeFuel.Add((short)param.iConsumeFuel);
            listConsumeFuel.Add((short)param.iConsumeFuel2);
            listConsumeFuel.Add((short)param.iConsumeFuel3);
            iEpisodeId = data.EpisodeId;
            listRanks = data.Rank;

            // 일반, 하드, 헬 공용 데이터
            iDailyId = data.DailyId;                // originalData -> EpisodeId

            EndDate = data.EndDate;                 // endData -> endDataTime
            iState = data.State;

            // 일일 미션의 장르(종류) N, H, Hell...
            iGenre = data.Genre;

            // Rewards are appended in table order, regular ones to listRewardObject and S-rank
            // ones to listRewardObjectSRank; an empty array adds nothing.
            for (int i = 0, max = param.aReward.Length; i < max; i++)
            {
                listRewardObject.Add(param.aReward[i]);
            }
            for (int i = 0, max = param.aSReward.Length; i < max; i++)
            {
                listRewardObjectSRank.Add(param.aSReward[i]);
            }
        }
    }
}
