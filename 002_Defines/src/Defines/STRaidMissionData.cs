/*
 * Holds the serial number, event id, episode id and difficulty identifying one raid mission; the
 * only constructor requires all four values, so there is no empty instance.
 */
namespace Defines
{
    public class STRaidMissionData
    {
        public long lRaidMissionSn;
        public int iRaidMissionEventId;
        public int iRaidMissionEpisodeId;
        public int iRaidMissionDifficulty;

        public STRaidMissionData(long lRaidMissionSn, int iRaidMissionEventId, int iRaidMissionEpisodeId, int iRaidMissionDifficulty)
        {
            this.lRaidMissionSn = lRaidMissionSn;
            this.iRaidMissionEventId = iRaidMissionEventId;
            this.iRaidMissionEpisodeId = iRaidMissionEpisodeId;
            this.iRaidMissionDifficulty = iRaidMissionDifficulty;
        }
    }
}
