/*
 * Models inventory items and the player's inventory table. STInventory is filled from an inventory
 * record or a reward object and resolves its item table row lazily. STInventoryList keys entries
 * by inventory serial number and offers lookups by item id and by item effect type. Both lookups
 * read SharedData.stInventoryList's table.
 */
namespace Defines
{
    using System.Collections.Generic;

    public class STInventory
    {
        public long lInventorySn;               // 식별 ID

        public int iItemCount;                  // 아이템 개수
        public int iItemId;                     // 아이템 ID

        public int iObjectKind;                 // 오브젝트 종류
        private ItemByteData.Param itemParam;   // 베이스 데이터 테이블의 아이템 데이터

        public STInventory()
        { }

        public STInventory(InventoryData inven, int iObjectKind)
        {
            lInventorySn = inven.InventorySn;
            iItemCount = inven.ItemCount;
            iItemId = inven.ItemId;
            this.iObjectKind = iObjectKind;
        }

        public STInventory(RewardObjectData objData)
        {
            this.lInventorySn = objData.ObjectSn;
            this.iItemCount = objData.ObjectCount;
            this.iItemId = objData.ObjectId;
            this.iObjectKind = objData.ObjectKind;
        }

        /// <summary>
        /// Caches the item table row on first success; a null result is not cached, so each call
        /// retries the lookup.
        /// </summary>
        public ItemByteData.Param GetItem()
        {
            if (itemParam == null)
            {
                itemParam = ga.util.Singleton<ItemManager>.instance.Get(iItemId);
            }
            return itemParam;
        }
    }

    public class STInventoryList
    {
        public Table<long, STInventory> tableInven;

        public STInventoryList()
        {
            tableInven = new Table<long, STInventory>();
        }

        /// <summary>
        /// Adds each entry keyed by lInventorySn; a null list adds nothing, and how a repeated
        /// serial number is handled depends on Table.Add.
        /// </summary>
        public void Set(List<STInventory> listProto)
        {
            if (listProto != null)
            {
                for (int i = 0; i < listProto.Count; i++)
                {
                    tableInven.Add(listProto[i].lInventorySn, listProto[i]);
                }
            }
        }

        // 계급장(Rank) 자원 체크시 사용
        public STInventory GetByItemId(int iItemId)
        {
            // Returns the first entry in list order with a matching item id, or null if none
            // matches.
            int iSize = SharedData.stInventoryList.tableInven.GetCount();
            List<STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();
            for (int i = 0; i < iSize; i++)
            {
                if (listInven[i].iItemId == iItemId)
                {
                    return listInven[i];
                }
            }
            return null;
        }

        // 유닛 이미지 체인지 아이템을 보유하고 있는 지를 체크하기 위해서 iTEM 중에서 CHANGE_ITEM 만 따로 분류해서 반환.
        public List<STInventory> GetChangeItem()
        {
            List<STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();
            int iSize = listInven.Count;
            List<STInventory> listResult = new List<STInventory>();
            for (int i = 0; i < iSize; i++)
            {
                STInventory stInven = listInven[i];
                ItemByteData.Param param = stInven.GetItem();
                // Entries whose item id has no table row are logged with their index and skipped,
                // and the scan goes on.
                if (param == null)
                {
                    Debug.LogError(i + "stInven.iItemId is null " + stInven.iItemId);
                    continue;
                }
                if (stInven.GetItem().eEffectType == E_ITEM_EFFECT_TYPE.CHANGE_ITEM)
                {
                    listResult.Add(stInven);
                }
            }
            return listResult;
        }
    }
}
