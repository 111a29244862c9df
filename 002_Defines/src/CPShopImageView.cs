/*
 * Shows a language-specific shop image in a scrollable content area. Start positions the view and
 * asks AppUI to load the sprite. When the load completes, OnCompleteSprite sizes the content to
 * the sprite, adds an Image child that shows it, fills the caption text and hides the loading
 * spinner. OnClickClose destroys the whole view.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPShopImageView : MonoBehaviour
{
	public RectTransform _rtContent;

	public Transform _trText;
	public Transform _trExit;

	Sprite _sprCPImage;

	public static void InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		GameObject go = Instantiate(goPrefab);
		go.name = "CPShopImageView";
		go.transform.SetParent(goParent.transform);
	}

	void Start()
	{
		AppUI.SetLocalPosition(transform, 138, -17);  
		string lang = App.language.GetLowerText();
		// The file name embeds the lowercase language text, so each language needs its own image
		// file.
		AppUI.LoadSpriteByLocal(string.Format("CP_Shop_Image_{0}.jpg", lang), OnCompleteSprite);
	}

	void OnCompleteSprite(Sprite sprite, object obj)
	{
		_sprCPImage = sprite;

		Rect textArea = _sprCPImage.rect;
		float y = textArea.yMax;
		AppUI.SetSizeDelta(_rtContent, float.NaN, y);
		GameObject kvStandImg = new GameObject();
		kvStandImg.name = "imgCPImage";
		kvStandImg.transform.SetParent(_rtContent.transform);
		AppUI.SetLocalPosition(kvStandImg.transform, 0, 0);
		kvStandImg.AddComponent<RectTransform>();
		kvStandImg.AddComponent<Image>();
		AppUI.SetImage(kvStandImg.GetComponent<Image>(), _sprCPImage, true);

		AppUI.SetText(_trText.GetComponent<Text>(), TextManager.Get(8046, TextManager.E_TYPE.TEXT));

		Loading.HideSpin(false);
	}

	public void OnClickClose()
	{
		Destroy(this.gameObject);
	}
}
