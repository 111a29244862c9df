/*
 * Builds one category button from a prefab, places it in a two-column grid by its index and fills
 * its icon and label. The caller then passes a callback to AddListener, which runs it with the
 * button's RectTransform on each click.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AutoCategory : MonoBehaviour {

	public Button _btnThis;

	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iCount, bool IsSearch)
	{
		GameObject obj = (GameObject)GameObject.Instantiate(goPrefab);
		obj.name = "Category" + iCount;
		obj.transform.SetParent(goParent.transform);

		float x = 0;
		float y = 0;

			// Even indices go to the left column at x = -128, odd ones to the right at x = 151.
			// Integer division sets the row, so i = 2 gives y = -40, while i = 3 gives (3-2)/2 =
			// 0, so y = 25.
			if(iCount % 2 == 0)
			{
				x = -128;
				y = 25 - (65 * (iCount / 2));

			}
			else
			{
				x = 151;
				y = 25 - (65 *  ( (iCount - 2) / 2 ));
			}
			AppUI.SetAnchoredPos(obj.GetComponent<RectTransform>(), x, y);

		Image imgIcon = obj.transform.FindChild("icon").GetComponent<Image>();
		Text txtName = obj.transform.FindChild("Text").GetComponent<Text>();

		Sprite spr = null;

		if(IsSearch == false)
		{
			spr = SharedData.GetGenreW(iCount + 1);
			// Label ids: index 1 uses 31001, index 0 uses 33010, and any other index uses 33010 +
			// i - 1, so index 3 uses 33012.
			if(iCount == 1)
			{
				AppUI.SetText(txtName, TextManager.Get(31000 + iCount, TextManager.E_TYPE.TEXT));
			}
			else if(iCount == 0)
			{
				AppUI.SetText(txtName, TextManager.Get(33010, TextManager.E_TYPE.TEXT));
			}
			else
			{
				AppUI.SetText(txtName, TextManager.Get(33010 + iCount - 1, TextManager.E_TYPE.TEXT));
			}
		}
		else
		{
			// The search variant ignores the index and always uses the same sprite and text id.
			spr = SharedData.GetGenreT(4);
			AppUI.SetText(txtName, TextManager.Get(33003, TextManager.E_TYPE.TEXT));
		}
		AppUI.SetImage(imgIcon, spr);

		AppUI.SetLocalScale(obj.transform, 1, 1, 1);

		return obj;
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		// Each call adds one more listener, and the callback's bool result is discarded.
		_btnThis.onClick.AddListener(
			()=>
			{
				func(GetComponent<RectTransform>());
			}
		);
	}
}
