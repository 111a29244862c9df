/*
 * Swaps the object's SpriteRenderer sprite to the Korean, Japanese or English variant whenever it
 * is enabled and the app language differs from the one last applied.
 */
using UnityEngine;
public class AutoLocalizeEffect : MonoBehaviour
{
    public Sprite curSprite_Kor;
    public Sprite curSprite_Jpn;
    public Sprite curSprite_Eng;

    /// <summary>
    /// Language the current sprite is assumed to show; with the JPN default, a Japanese app keeps
    /// the sprite set in the scene.
    /// </summary>
    public Language.E_LANGUAGE curLanguage = Language.E_LANGUAGE.JPN;

	// Use this for initialization
	void Start () {
  
	}
    
    private void OnEnable()
    {
        if (null == App.language) return;
        if (curLanguage == App.language.Get()) return;
       
        SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();

        if (null != sprite)
        {
            switch(App.language.Get())
            {
                case Language.E_LANGUAGE.KOR:
                    sprite.sprite = curSprite_Kor;
                    break;
                case Language.E_LANGUAGE.JPN:
                    sprite.sprite = curSprite_Jpn;
                    break;
                case Language.E_LANGUAGE.ENG:
                    sprite.sprite = curSprite_Eng;
                    break;
            }
        }
        // Recorded even without a SpriteRenderer or for an unlisted language, so later enables
        // skip the swap.
        curLanguage = App.language.Get();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
