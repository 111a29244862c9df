/*
 * Builds and fills one category header cell for a friend-mission list. InstantiatePrefab creates,
 * names and parents a copy, and Enter stores the row data, picks the label text by mission
 * composition and tints the button. AddListener forwards clicks together with the cell's
 * RectTransform. The two button sprites live in a static array that every instance's Awake loads
 * again, so SetColor relies on at least one Awake having run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellFriendMissionCategory : MonoBehaviour
{
    //==========================[object]========================//
    //======instanceObject======//
    //public
    public FriendCategoryList.EfficientAdapter.STData _stData;
    public Text _txtCategory;

    //==========================[value]========================//
    //======instanceValue======//
    //==========================[function]========================//
    //======instanceFunc======//
    //public
    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iIdx)
    {
        GameObject goObject = Instantiate(goPrefab);
        // The index is appended to the object name, e.g. iIdx 4 gives
        // "CellFriendMissionCategory4".
        goObject.transform.name = "CellFriendMissionCategory" + iIdx;
        goObject.transform.SetParent(goParent.transform);

        // Only x is given (80); y and z are passed as NaN.
        AppUI.SetLocalPosition(goObject.transform,
            80f,
            float.NaN,
            float.NaN);
        return goObject;
    }
    public void Enter(FriendCategoryList.EfficientAdapter.STData stData)
    {
        _stData = stData;

        // Enter applies the same x of 80 as InstantiatePrefab, so a cell placed any other way
        // still ends up at that x.
        AppUI.SetLocalPosition(gameObject.transform,
            80f,
            float.NaN,
            float.NaN);

        if (stData.eMissionComposition == Defines.E_MISSION_COMPOSITION.eFriend_Daily)
        {
            AppUI.SetText(_txtCategory, TextManager.Get(2761, TextManager.E_TYPE.TEXT));
        }
        else if (stData.eMissionComposition == Defines.E_MISSION_COMPOSITION.eFor_SubMission)
        {
            AppUI.SetText(_txtCategory, TextManager.Get(2705, TextManager.E_TYPE.TEXT));
        }
        else
        {
            // Other compositions take consecutive text IDs from the row index: iIdx 0 reads 2701
            // and iIdx 3 reads 2704.
            AppUI.SetText(_txtCategory, TextManager.Get(2701 + stData.iIdx, TextManager.E_TYPE.TEXT));
        }

        SetColor(stData.bChecked);
    }

    public void SetColor(bool IsCheck)
    {
        // Index 1 is the checked sprite and index 0 the unchecked one, matching the order in which
        // Awake loads them.
        Sprite sprColor = (IsCheck == true) ? _asprButton[1] : _asprButton[0];

        AppUI.SetImage(GetComponent<Image>(), sprColor, false);
    }

    public void AddListener(Func<RectTransform, bool> func)
    {
        // The bool returned by func is discarded, and each call adds one more listener, so
        // registering twice runs func twice per click.
        GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
    }

    //private
    private void Awake()
    {
        // The array is static, so each new cell replaces the shared array and every cell reads
        // whatever the latest Awake loaded.
        _asprButton = new Sprite[2];
        _asprButton[0] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_a");
        _asprButton[1] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_b");
    }

    //==========================[object]========================//
    //======staticObject======//
    private static Sprite[] _asprButton;
}
