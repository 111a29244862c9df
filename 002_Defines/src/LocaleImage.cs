/*
 * Unless the language is Japanese, swaps the object's sprite for a localized one at start. The
 * "_jpn" in the sprite name is replaced by "_" plus the lower-case language text, or that suffix
 * is appended, and the result is loaded from image_path.
 */
using UnityEngine;

public class LocaleImage : MonoBehaviour
{
    public string image_path = null;

	// Use this for initialization
	void Start ()
	{
        if (App.language.Get() == Language.E_LANGUAGE.JPN)
            return;

        string strLanguage = "_" + App.language.GetLowerText();
        string strTargetName = string.Empty;

        //Image component
        if(null != GetComponent<UnityEngine.UI.Image>())
        {
            UnityEngine.UI.Image image = GetComponent<UnityEngine.UI.Image>();

            if (image.sprite.name.Contains("_jpn"))
                strTargetName = image.sprite.name.Replace("_jpn", strLanguage);
            else
                strTargetName = image.sprite.name + strLanguage;

            string strImagePath = image_path + "/" + strTargetName;

            AppUI.SetImage(image, strImagePath, true);
        }
        //SpriteRenerer component
        else if(null != GetComponent<SpriteRenderer>())
        {
            SpriteRenderer image = GetComponent<SpriteRenderer>();

            if (image.sprite.name.Contains("_jpn"))
                strTargetName = image.sprite.name.Replace("_jpn", strLanguage);
            else
                strTargetName = image.sprite.name + strLanguage;

            string strImagePath = image_path + "/" + strTargetName;

            // If the localized sprite is missing from Resources, the original stays and a warning
            // is logged.
            Sprite sprite = (Sprite)Resources.Load(strImagePath, typeof(Sprite));
            if (null != sprite)
                image.sprite = sprite;
            else
                Debug.LogWarning(strTargetName + " is null");
        }
	}
}
