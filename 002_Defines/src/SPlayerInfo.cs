/*
 * Player info popup with four tabs (info, item, title, event buff) that opens on the info tab.
 * PreStart builds the seven info rows by cloning the TextL1/TextR1 pair and labels the tab
 * toggles; the toggles then switch panels through ChangeTab by their object name. Using an item
 * branches to one of two event-buff popups, and backing out first commits a changed title by
 * request, finishing in ResTitleChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class SPlayerinfo : NUIPopupScene
{
    public GameObject _goEventBuf;

    public GameObject _goItem;

    public GameObject _goTitle;
    public GameObject _goInfo;

    public static SPlayerinfo _this { get; private set; }

    public override void PreStart(params object[] aoParam)
    {
        _this = this;

        base.PreStart(aoParam);

        // Right-hand values, one per row, in the same order as the left labels 1102 to 1108; the
        // array must keep seven entries to match the loop. Counts use n0 grouping, and the last
        // row is the experience still needed, for example 1500 - 1200 = 300.
        string[] labelTextR = new string[]
        {
            string.Format("{0}{1}", SharedData.stProperty.iTamahagane.ToString("n0"), TextManager.Get(7, TextManager.E_TYPE.TEXT).strText),
            string.Format("{0}{1}", SharedData.stProperty.iMaterial.ToString("n0"), TextManager.Get(7, TextManager.E_TYPE.TEXT).strText),
            string.Format("{0}{1}", SharedData.stProperty.iFame.ToString("n0"), TextManager.Get(8, TextManager.E_TYPE.TEXT).strText),
            string.Format("{0}{1}", SharedData.stProperty.iFp.ToString("n0"), TextManager.Get(8, TextManager.E_TYPE.TEXT).strText),
            string.Format("{0}/{1}", SharedData.tableMyUnit.GetList().Count.ToString("n0"), SharedData.stPlayer.iUnitSlot.ToString("n0")),
            string.Format("{0}/{1}", SharedData.tableMyParts.GetList().Count.ToString("n0"), SharedData.stPlayer.iPartsSlot.ToString("n0")),
            string.Format("{0}", (SharedData.stPlayer.iNextLevelUpExp-SharedData.stPlayer.iExp).ToString("n0")),
        };

        GameObject goL = _goInfo.transform.FindChild("TextL1").gameObject;
        GameObject goR = _goInfo.transform.FindChild("TextR1").gameObject;

        // Row 0 reuses the template objects; every other row clones them and places them 69 units
        // lower, so row i sits at y = 210 - 69 * i, for example row 6 at -204.
        for (int i = 0; i < 7; ++i)
        {
            GameObject goLeft = goL;
            GameObject goRight = goR;

            if ((0) != i)
            {
                int iIndex = 1 + i;

                goLeft = Instantiate(goL) as GameObject;
                goLeft.name = "TextL" + iIndex;
                goLeft.transform.SetParent(_goInfo.transform);
                RectTransform rt = goLeft.transform.GetComponent<RectTransform>();
                AppUI.SetAnchoredPos(rt, -50f, 210-(69 * i));

                goRight = Instantiate(goR) as GameObject;
                goRight.name = "TextR" + iIndex;
                goRight.transform.SetParent(_goInfo.transform);
                rt = goRight.transform.GetComponent<RectTransform>();
                AppUI.SetAnchoredPos(rt, 70f, 210-(69 * i));
            }

            AppUI.SetText(goLeft.GetComponent<Text>(), TextManager.Get(1102 + i, TextManager.E_TYPE.TEXT));
            AppUI.SetText(goRight.GetComponent<Text>(), labelTextR[i], -1);
        }

        //Item : 1109
        Transform groupTr = GameObject.Find("Group").transform;
        // The toggles are reached through a scene search for an object named Group rather than
        // through a field.
        AppUI.SetText(groupTr.FindChild("tgItem/Label").GetComponent<Text>(), TextManager.Get(1109, TextManager.E_TYPE.TEXT));

        //Title : 1100
        AppUI.SetText(groupTr.FindChild("tgTitle/Label").GetComponent<Text>(), TextManager.Get(1100, TextManager.E_TYPE.TEXT));

        //Info : 1101
        AppUI.SetText(groupTr.FindChild("tgInfo/Label").GetComponent<Text>(), TextManager.Get(1101, TextManager.E_TYPE.TEXT));

        //Event Buff : 28008
        AppUI.SetText(groupTr.FindChild("tgEvemtBuf/Label").GetComponent<Text>(), TextManager.Get(28008, TextManager.E_TYPE.TEXT));

        // Info is the starting tab; the loading spinner is hidden once the popup is filled.
        ChangeTab("tgInfo");

        Loading.HideSpin();
    }

    /// <summary>
    /// Only the exact names tgItem, tgTitle and tgInfo pick those panels; any other name, including
    /// tgEvemtBuf, shows the event-buff panel and calls its SelectedTab each time.
    /// </summary>
    private void ChangeTab(string strName)
    {
        if(0 == strName.CompareTo("tgItem"))
        {
            _goEventBuf.SetActive(false);

            _goItem.SetActive(true);

            _goTitle.SetActive(false);
            _goInfo.SetActive(false);
        }
        else if(0 == strName.CompareTo("tgTitle"))
        {
            _goEventBuf.SetActive(false);

            _goItem.SetActive(false);

            _goTitle.SetActive(true);
            _goInfo.SetActive(false);
        }
        else if(0 == strName.CompareTo("tgInfo"))
        {
            _goEventBuf.SetActive(false);
            
            _goItem.SetActive(false);

            _goTitle.SetActive(false);
            _goInfo.SetActive(true);
        }
        else
        {
            _goEventBuf.SetActive(true);
            _goEventBuf.GetComponent<PlayerEventBuf>().SelectedTab();

            _goItem.SetActive(false);

            _goTitle.SetActive(false);
            _goInfo.SetActive(false);
        }
    }

    public void OnToggle(Toggle tg)
    {
        // A toggle group also fires when a toggle turns off, so only the toggle being switched on
        // changes the tab.
        if (true == tg.isOn)
            ChangeTab(tg.name);
    }

    public bool OnClickUse(CellPlayerItem cell)
    {
        ItemByteData.Param stItem = cell._stItem;

        Defines.STInventory stInven = SharedData.stInventoryList.GetByItemId(stItem.iId);
        Defines.STEventBuffData stEvenBuff = SharedData.tableEventBuff.Find( stItem.iEffectValue );

        // The confirm popup opens only when the buff is in the player's event-buff table and at
        // least one item is held; otherwise PopupPlayerInfoEventBuff1 is shown.
        if (null != stEvenBuff && 0 < stInven.iItemCount)
        {
            PopupPlayerInfoEventBuff2.ShowPopup(gameObject, cell);
        }
        else
        {
            PopupPlayerInfoEventBuff1.ShowPopup(gameObject, cell);
        }

        return (true);
    }

    /// <summary>
    /// When the title panel exists and a different title is picked, leaving waits for the
    /// title-change request; ResTitleChange then stores the title, refreshes the fuel and name
    /// boxes and leaves.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        if (null != PlayerTitle._this)
        {
            if (PlayerTitle._this._iTempTitleId == SharedData.stPlayer.iTitleId)
            {
                App.sceneManager.BackScene();
            }
            else
            {
                Loading.ShowSpin();
                ProtoHandler._this.ReqTitleChange(PlayerTitle._this._iTempTitleId);
            }
        }
        else
        {
            App.sceneManager.BackScene();
        }
    }

    public void ResTitleChange()
    {
        Loading.HideSpin();

        // The new title id is taken from PlayerTitle's pending choice, so PlayerTitle._this must
        // still exist when the reply arrives.
        SharedData.stPlayer.iTitleId = PlayerTitle._this._iTempTitleId;
        BoxFuel._this.SetUIFuel(SharedData.stFuel);
        BoxName._this.SetUI(SharedData.stPlayer);

        App.sceneManager.BackScene();
    }
}
