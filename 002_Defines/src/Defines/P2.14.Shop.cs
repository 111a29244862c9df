/*
 * Holds an unverified goods count and id, filled either from an UnverifiedGoodsData record or,
 * through Set, from a reward object's count and id.
 */
namespace Defines
{
    public class STUnverifiedGoodsData
    {
        public int iGoodsCount;     // 상품개수
        public int iGoodsId;        // 상품번호

        public STUnverifiedGoodsData()
        { }

        public STUnverifiedGoodsData(UnverifiedGoodsData goods)
        {
            iGoodsCount = goods.GoodsCount;
            iGoodsId = goods.GoodsId;
        }

        public void Set(RewardObjectData goods)
        {
            iGoodsCount = goods.ObjectCount;
            iGoodsId = goods.ObjectId;
        }
    }
}
