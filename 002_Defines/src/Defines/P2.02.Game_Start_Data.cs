/*
 * Holds game-start settings: episode, difficulty, teams, and an open bag slot count that defaults
 * to 3.
 */
namespace Defines
{
    using System.Collections.Generic;

    public class STGameStart
    {
        public int iEpisodeId;
        public int iDifficult;
        public List<STTeamData> listTeam = new List<STTeamData>();

        // 인벤토리 슬롯 기본 갯수
        public int _iOpendBagSlot = 3;
    }
}
