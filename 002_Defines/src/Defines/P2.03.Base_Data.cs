/*
 * Keeps the player's base ids and levels as a list of STBaseGrowthData, rebuilt from server
 * BaseData records.
 */
namespace Defines
{
    using System.Collections.Generic;

    public class STBaseList
    {
        public List<STBaseGrowthData> listBaseId;

        public STBaseList()
        {
            listBaseId = new List<STBaseGrowthData>();
        }

        /// <summary>
        /// Clears the list first, so each call replaces the contents and an empty input leaves it
        /// empty; the parameter shadows the field, hence this.
        /// </summary>
        public void Init3(List<BaseData> listBaseId)
        {
            this.listBaseId.Clear();
            for (int i = 0; i < listBaseId.Count; i++)
            {
                STBaseGrowthData st = new STBaseGrowthData();
                st.iBaseId = listBaseId[i].BaseId;
                st.iBaseLevel = listBaseId[i].Level;
                this.listBaseId.Add(st);
            }
        }
    }

    public class STBaseGrowthData
    {
        public int iBaseId;
        public int iBaseLevel;

        public STBaseGrowthData()
        { }
    }
}
