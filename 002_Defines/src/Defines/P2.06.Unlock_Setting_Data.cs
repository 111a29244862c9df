/*
 * Copies an UnlockSetting record's maximum count, remaining count and genre into plain fields; the
 * parameterless constructor leaves all three at zero.
 */
namespace Defines
{
    public class STUnlockSetting
    {
        public int iMaxCount;
        public int iRemianCount;
        public int iGenre;

        public STUnlockSetting()
        { }

        public STUnlockSetting(UnlockSetting proto)
        {
            iMaxCount = proto.MaxCount;
            iRemianCount = proto.RemainCount;
            iGenre = proto.Genre;
        }
    }
}
