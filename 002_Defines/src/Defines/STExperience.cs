/*
 * Captures experience before and after a gain, along with the exp range of each level, for drawing
 * an exp bar of a given length. The unit constructors take levels and exp from the server, derive
 * each level's range from ExpManager, and clamp levels to the unit max level. The player and
 * training constructors take all range values directly from their source.
 */
namespace Defines
{
    public class STExperience
    {
        public int iBeforeExp;
        public int iBeforeLevel;
        public int iBeforeLevelMinExp;
        public int iBeforeLevelMaxExp;
        public int iAfterExp;
        public int iAfterLevel;
        public int iAfterLevelMinExp;
        public int iAfterLevelMaxExp;
        public long lUnitSn;
        public int iBarLength;

        private int iUnitMaxlv;
        private int iBeforeNextLv;
        private int iAfterNextLv;

        public STExperience() { }

        /// <summary>
        /// A level's range runs from its own minimum exp to the minimum exp of the next level. For
        /// example, with max level 50, before level 10 and after level 12, the before range is
        /// Get(10).iMinExp to Get(11).iMinExp and the after range is Get(12).iMinExp to
        /// Get(13).iMinExp.
        /// </summary>
        public STExperience(UseItemUnitRes proto, int iBarLength)
        {

            iAfterExp = proto.UnitLevelData.AfterExp;
            iAfterLevel = proto.UnitLevelData.AfterLevel;
            iBeforeExp = proto.UnitLevelData.BeforeExp;
            iBeforeLevel = proto.UnitLevelData.BeforeLevel;

            iUnitMaxlv = ExpManager.GetUnitMaxLevel();


            // At or above the max level, the level is clamped and the next level is the max
            // itself, so min and max exp come from the same row and the range is empty; for
            // example, after level 52 with max 50 gives both bounds from Get(50).
            if (iAfterLevel >= iUnitMaxlv)
            {
                iAfterLevel = iUnitMaxlv;
                iAfterNextLv = iUnitMaxlv;
            }
            else
            {
                iAfterNextLv = iAfterLevel + 1;
            }

            if (iBeforeLevel >= iUnitMaxlv)
            {
                iBeforeLevel = iUnitMaxlv;
                iBeforeNextLv = iUnitMaxlv;
            }
            else
            {
                iBeforeNextLv = iBeforeLevel + 1;
            }
            iBeforeLevelMinExp = ExpManager.Get(iBeforeLevel).iMinExp;
            iAfterLevelMinExp = ExpManager.Get(iAfterLevel).iMinExp;

            iBeforeLevelMaxExp = ExpManager.Get(iBeforeNextLv).iMinExp;
            iAfterLevelMaxExp = ExpManager.Get(iAfterNextLv).iMinExp;

            lUnitSn = proto.UnitLevelData.UnitSn;

            this.iBarLength = iBarLength;
        }

        /// <summary>
        /// Uses the same derivation as the UseItemUnitRes constructor, reading the flat ResultUnit
        /// fields instead of UnitLevelData.
        /// </summary>
        public STExperience(ResultUnit proto, int iBarLength)
        {
            iAfterExp = proto.AfterExp;
            iAfterLevel = proto.AfterLevel;
            iBeforeExp = proto.BeforeExp;
            iBeforeLevel = proto.BeforeLevel;

            iUnitMaxlv = ExpManager.GetUnitMaxLevel();

            if (iAfterLevel >= iUnitMaxlv)
            {
                iAfterLevel = iUnitMaxlv;
                iAfterNextLv = iUnitMaxlv;
            }
            else
            {
                iAfterNextLv = iAfterLevel + 1;
            }

            if (iBeforeLevel >= iUnitMaxlv)
            {
                iBeforeLevel = iUnitMaxlv;
                iBeforeNextLv = iUnitMaxlv;
            }
            else
            {
                iBeforeNextLv = iBeforeLevel + 1;
            }
            iAfterLevelMaxExp = ExpManager.Get(iAfterNextLv).iMinExp;
            iBeforeLevelMaxExp = ExpManager.Get(iBeforeNextLv).iMinExp;

            iAfterLevelMinExp = ExpManager.Get(iAfterLevel).iMinExp;
            iBeforeLevelMinExp = ExpManager.Get(iBeforeLevel).iMinExp;

            lUnitSn = proto.UnitSn;

            this.iBarLength = iBarLength;
        }

        /// <summary>
        /// Takes the four exp bounds from proto without consulting ExpManager or clamping levels;
        /// lUnitSn stays zero.
        /// </summary>
        public STExperience(STResultPlayer proto, int iBarLength)
        {
            iAfterExp = proto.iAfterExp;
            iAfterLevel = proto.iAfterLv;
            iBeforeExp = proto.iBeforeExp;
            iBeforeLevel = proto.iBeforeLv;

            iAfterLevelMaxExp = proto.iAfterNextLevelUpExp;
            iBeforeLevelMinExp = proto.iBeforeLevelMinExp;
            iBeforeLevelMaxExp = proto.iBeforeNextLevelUpExp;
            iAfterLevelMinExp = proto.iCurrentLevelMinExp;

            this.iBarLength = iBarLength;
        }

        /// <summary>
        /// Like the player constructor, copies all bounds as sent and also copies the unit serial
        /// number; iBarLength is not passed in and stays zero.
        /// </summary>
        public STExperience(TrainingResultUnit proto)
        {
            iAfterExp = proto.AfterExp;
            iAfterLevel = proto.AfterLevel;
            iAfterLevelMaxExp = proto.AfterNextLevelUpExp;
            iBeforeExp = proto.BeforeExp;
            iBeforeLevel = proto.BeforeLevel;
            iBeforeLevelMinExp = proto.BeforeLevelMinExp;
            iBeforeLevelMaxExp = proto.BeforeNextLevelUpExp;
            iAfterLevelMinExp = proto.CurrentLevelMinExp;
            lUnitSn = proto.UnitSn;
        }

        public STExperience(UseItemUnit2Res proto, int iBarLength)
        {
        }
    }
}
