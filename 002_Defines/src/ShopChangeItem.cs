/*
 * Fills a grid of item cells from a shop-top record's listShopPop ids, showing each item's icon
 * and how many the player holds, and enlarges the panel when more than four items are shown.
 * SetChangeItem first hides the container's old cells, then either reuses cells cached in _dicCell
 * under the key "c" plus the index or clones the template _goCell into a two-column layout. Icons
 * come from _dicSprite when already loaded; otherwise a local load is started, and
 * OnCompleteSprite caches the sprite and sets it on the Image passed along with the request.
 * _baseHeight keeps the panel's first height, so repeated calls resize from the same base.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopChangeItem : MonoBehaviour
{
    public Text _textTitle;
    public GameObject _goPos;
    public GameObject _goCell;

    private Dictionary<string, Sprite> _dicSprite = new Dictionary<string, Sprite>();
    private Dictionary<string, GameObject> _dicCell = new Dictionary<string, GameObject>();
    /// <summary>
    /// NaN means the base height has not been captured yet; the first resize stores the panel's
    /// original height here so later calls do not add growth on top of growth.
    /// </summary>
    private float _baseHeight = float.NaN;

	public void SetChangeItem(ShopTopByteData.Param parmaShopTop)
    {
        
        if(null == parmaShopTop){
            return;
        }
        AppUI.SetText(_textTitle,TextManager.Get(8053));

        Vector3 pos = _goCell.transform.localPosition;
        for (int i = 0; i < _goPos.transform.childCount; i++) {

            Transform child = _goPos.transform.GetChild(i);
            // Children named Text or line are left alone; every other child, including cells from
            // an earlier call, is hidden and only re-shown below for indices still in use.
            if (child.name.CompareTo("Text") == 0 || child.name.CompareTo("line") == 0) { continue; }

            child.gameObject.SetActive(false);
        }

        // num is the row height in pixels; rePos is half of it (22), used to shift the panel and
        // the list by half of the added height.
        int num = 44;
        int rePos = num/2;

        int iMax = parmaShopTop.listShopPop.Count;
        for (int i=0; i<iMax; i++){

            GameObject cell = null;
            string key = "c" + i;
            if(_dicCell.ContainsKey(key)){
                cell = _dicCell[key];
                cell.SetActive(true);
            }else{
                // Index 0 uses the template itself as the first cell; later cells go by column i%2
                // (140 px apart) and row i/2 (44 px down), e.g. i=3 gives x+140 and y-44.
                if(i != 0){
                    cell = GameObject.Instantiate(_goCell) as GameObject;
                    cell.transform.SetParent(_goPos.transform);
                    AppUI.SetLocalPosition(cell.transform,pos.x+(i%2)*140,pos.y+ (-num)*(i/2));
                }else{
                    cell = _goCell;
                }
               
                cell.SetActive(true);
                cell.name    = key;
                _dicCell.Add(cell.name,cell);
            }

            int itemId = parmaShopTop.listShopPop[i];
            int itemNum = 0;

            switch (parmaShopTop.eObjectKind)
            {
                case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
                    {
                        Defines.STUnverifiedGoodsData data = SharedData.tableUnverifiedGoods.Find(itemId);
                        if (data != null) { itemNum = data.iGoodsCount; }
                    }break;

                default:
                    {
                        Defines.STInventory data = SharedData.stInventoryList.GetByItemId(itemId);
                        if (data != null) { itemNum = data.iItemCount; }
                    }break;
            }

            // The cell's first child holds the icon Image and its second child holds the count
            // Text.
            Transform idx = cell.transform.GetChild(0);
            Image img = idx.GetComponent<Image>();
            string spName = string.Format("chit{0}.png",itemId);
            if(_dicSprite.ContainsKey(spName)){

                AppUI.SetImage(img,_dicSprite[spName]);

            }else{
                
                // The Image is passed as the callback state so OnCompleteSprite knows which image
                // to fill once loading ends.
                AppUI.LoadSpriteByLocal(spName,OnCompleteSprite,img);
            }

            idx = cell.transform.GetChild(1);
            AppUI.SetText(idx.GetComponent<Text>(),itemNum.ToString("n0"));
        }

        if (4 < iMax) {

            // Extra rows beyond the first two: 5 or 6 items give 1, and 7 items give 1+1=2, so the
            // panel grows by 88 and its anchored y becomes -232+44.
            int num2 = (iMax % 2) + (iMax - 4) / 2;   //２個増える毎に 44増える
            Debug.LogError(num2);
            RectTransform rtTop = this.gameObject.GetComponent<RectTransform>();
            if (float.IsNaN(_baseHeight)) { _baseHeight = rtTop.sizeDelta.y; }
            AppUI.SetSizeDelta(rtTop, float.NaN, (_baseHeight + (num * num2)));
            AppUI.SetAnchoredPos(rtTop, float.NaN, -232 + (num2 * rePos));

            RectTransform rtList = _goPos.GetComponent<RectTransform>();
            AppUI.SetAnchoredPos(rtList, float.NaN, (num2 * rePos));
        }
    }
    private void OnCompleteSprite(Sprite sprite, System.Object obj = null){

        // A sprite already cached is not added again, which keeps Dictionary.Add from throwing
        // when two loads finish for the same name.
        if (!_dicSprite.ContainsKey(sprite.name))
        {
            _dicSprite.Add(sprite.name, sprite);
        }

        AppUI.SetImage((Image)obj, sprite);
    }
}
