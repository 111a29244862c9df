/*
 * Holds the long serial number of one unit for a level raise.
 */
namespace Defines
{
    public class STUnitLevelRaise
    {
        public long lUnitsn;
    }
}
