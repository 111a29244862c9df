/*
 * Swaps the card shown in an evolution production to the evolved unit, and tears the production
 * down afterwards. Awake caches the production root, the next unit and three sprite renderers
 * under GameObject_CardSet, and hides the Cameras object; the other methods rely on
 * SEvolutionProduction._this existing at that point. ChangeCard replaces the rarity icon, card art
 * and frame. EndGame destroys the production's children, restores cameras and music, clears the
 * evolution scene's production lock and goes back.
 */
using UnityEngine;

public class EvolutionCallBack : MonoBehaviour {

	private GameObject 			_goProduction;
	
	private SpriteRenderer		_sprPrevRarity;
	private SpriteRenderer 		_sprPrevCard;
	private SpriteRenderer		_sprPrevFrame;
	private Defines.STUnitData 	_stNextUnit;

	private GameObject			_goCameras;
	
   	public bool	_IsAlreadySkip;
   	
	public void Awake()
	{
		if(null != SEvolutionProduction._this) 
		{
			Transform	pTrans = base.transform.FindChild("GameObject_CardSet");

			_goProduction 	= SEvolutionProduction._this._goProduction;
			_sprPrevRarity 	= pTrans.FindChild("Rarity").GetComponent<SpriteRenderer>();
			_sprPrevCard 	= pTrans.FindChild("Image_Card").GetComponent<SpriteRenderer>();
			_sprPrevFrame	= pTrans.FindChild("Image_Frame").GetComponent<SpriteRenderer>();
			_stNextUnit		= SEvolutionProduction._this._stNextUnit;

			_goCameras 		= GameObject.Find("Cameras");
			_goCameras.SetActive(false);
		}
		else
		{
			Debug.LogError("EvolutionProduction is Null!");
		}
	}

	public void ChangeCard()
	{
		_IsAlreadySkip = true;
		
		Debug.LogCyan("Change Card!");

		if( (int)_stNextUnit.eRarity > 100 )
			_stNextUnit.eRarity -= 100;

		// Maps rarity 10t+u to 4t+u-4, so each tens group fills four consecutive slots: 10 gives 0
		// and 23 gives 7.
		int iRarity = (int)(_stNextUnit.eRarity) - 6 * ((int)(_stNextUnit.eRarity) / 10) - 4;

		_sprPrevRarity.sprite = (Sprite)Resources.Load( Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY(iRarity) , typeof(Sprite) );

		// The card art loads asynchronously, and OnComplete assigns it to the card renderer later.
		AppUI.LoadSpriteByLocal( string.Format("u{0}c.jpg", _stNextUnit.GetImgId()), OnComplete, null, 0.5f, 0.5f );
		
        string strPath = ExtractionByRarity(_stNextUnit.eRarity);
 
        Texture2D texture   = SharedData.wwwCardFrame.assetBundle.LoadAsset<Texture2D>( strPath );
        Vector2   vSpr      = new Vector2(0.5f, 0.5f);
        Sprite    spr       = Sprite.Create(texture: texture,
                                          rect: new Rect(0, 0, texture.width, texture.height),
                                          pivot: vSpr,
                                          pixelsPerUnit: 100);
        _sprPrevFrame.sprite = spr;
	}

	private void OnComplete( Sprite sprite, System.Object obj=null )
	{
		_sprPrevCard.sprite = sprite;
	}

	public void EndGame()
	{
		Debug.LogCyan("EndGame");

        int iChildCount = _goProduction.transform.childCount;
        // childCount is read once, and Destroy is deferred to the end of the frame, so the child
        // indices stay valid through the loop.
        for (int i = 0; i < iChildCount; i++) 
		{
            Destroy(_goProduction.transform.GetChild(i).gameObject);
		}

		ga.util.SingletonMono<SoundManager>.instance.StopAll();
		_goCameras.SetActive( true );
		
		SoundOutputManager.PlayBGM("SUnitManage");
		
		if( null != SUnitEvolution._this ) 
		{
			SUnitEvolution._this.SetProductionLock(false);
		}
				
		App.sceneManager.BackScene();
	}

	/// <summary>
	/// Uses the same rarity index, and on each pass tests 3+4i before the plain i == index test.
	/// Index 7 matches 3+4·1 and gives "cf4". Given enough array entries, index 5 first matches i
	/// == 5 and gives "cf3", because 5/4 is 1 and 1+2 is 3. Returns null when no i below the array
	/// count matches.
	/// </summary>
	private string ExtractionByRarity(Defines.E_RARITY_CARD eRarity)
	{
		int iRarity = (int)(eRarity) - 6 * ((int)(eRarity) / 10) - 4;
		for (int i = 0; i < Defines.Define.UNIT_RARITY_ARRAY_Count(); i++)
		{
			// 강화전/후 레어는 4*2='8'이다.
			if(iRarity == 3 + 4 * i )
			{
				return string.Format("cf{0}", (2)+(2*i) );
			}
			// 강화전
			if(iRarity == i )
			{
				return string.Format("cf{0}", (i/4) + (i/4 + (1) ) );
			}
		}
		return null;
	}
}
