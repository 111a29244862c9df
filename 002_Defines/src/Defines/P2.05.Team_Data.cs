/*
 * Holds one long serial number for a team list entry.
 */
namespace Defines
{
    public class STTeamList
    {
        public long lSn;
    }
}
