/*
 * Creates one toggle of a vertical group from a prefab. The copy is parented, joined to the
 * parent's ToggleGroup, labelled from text id 12012 plus its index and placed 60 units lower per
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendToggle : MonoBehaviour
{
    #region [기본 함수들]
    #endregion
	
	#region [외부 호출 함수들]
    /// <summary>
    /// 토클 버튼 그룹을 만든다
    /// </summary>
    /// <param name="goPrefab"></param>
    /// <param name="goParent"></param>
    /// <param name="iCount"></param>
    /// <returns></returns>
    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iCount)
    {
        GameObject goResult = GameObject.Instantiate(goPrefab);

        goResult.name = "toggle"+iCount;
        goResult.transform.SetParent(goParent.transform);

        AppUI.SetLocalPosition(goResult.transform, 0f, 0f);

        Toggle tg = goResult.GetComponent<Toggle>();

        tg.group = goParent.GetComponent<ToggleGroup>();

        Text txt = goResult.transform.FindChild("Text").GetComponent<Text>();

        AppUI.SetText(txt, string.Format(TextManager.Get(12012+iCount, TextManager.E_TYPE.TEXT).strText));

        // Index 0 lands at (-82, 86) and index 2 at (-82, -34); this replaces the zero position
        // set earlier.
        AppUI.SetLocalPosition(goResult.transform, -82, 86+ iCount * -60); 
        return goResult;
    }
	#endregion

	#region [내부 함수들]
	#endregion

	#region [버튼 리스너 함수]
	#endregion
}
