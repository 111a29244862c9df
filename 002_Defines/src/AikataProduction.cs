/*
 * Plays a card presentation for one unit. SetCharacter fills the frame, portrait, card sprite,
 * names and rarity badge, moves the object under ProductionCanvas, and one second later adds a
 * close button on that canvas. Pressing the button jumps the Animator forward, restarts the sakura
 * particles and stops all sound. ProductionEnd removes the canvas and resumes the scene music.
 * _this points at the instance that woke last.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class AikataProduction : MonoBehaviour
{
	public Image _imgFrame;
	public Image _imgCharacter;
	public Image _imgCard;
	public Text _txtPlayerName;
	public STUnitData _stUnit;
	public static AikataProduction _this { get; protected set; }

	/// <summary>
	/// Created by CreateSkipButton. OnClickSkip dereferences it, so it is valid only after that
	/// delayed call has run.
	/// </summary>
	Button _btnSkip;
	public Image _imgRarity;
	public Text _txtUnitName;

	void Awake()
	{
		_this = this;
	}

	public void SetCharacter(STUnitData stUnit)
	{
		Debug.LogGreen("set");
		_stUnit = stUnit;
	
		// 액자 이미지
		E_RARITY_CARD eRarity = stUnit.eRarity;
		string strRarity = ExtractionByRarity(eRarity);
		AppUI.SetImageByAB(_imgFrame, SharedData.wwwCardFrame, strRarity);

		// 캐릭터 이미지
		AppUI.SetImageByLocal(_imgCharacter.gameObject, string.Format("img/u{0}c.jpg", stUnit.iImgId));

		// 카드 이미지
		AppUI.LoadSpriteByAB(string.Format("u{0}s.png", stUnit.iImgId), OnCompleteSprite);

		// 캐릭터 이름
		AppUI.SetText(_txtUnitName, stUnit.GetName());

		// 레어, 울트라레어, 프로토타입
		AppUI.SetImage(_imgRarity, stUnit.GetRarityPath());

		// 마스터 이름
		AppUI.SetText(_txtPlayerName, SharedData.stPlayer.strName);

		// Set the transform's parent to ProductionCanvas
		if (null != GameObject.Find("ProductionCanvas"))
			this.transform.SetParent(GameObject.Find("ProductionCanvas").transform);

		// Generate a close button
		this.Invoke("CreateSkipButton", 1.0f);
	}

	/// <summary>
	/// Called by name through Invoke one second after SetCharacter, so renaming it silently stops
	/// the button from appearing. ProductionCanvas must still exist when it runs, because the
	/// canvas transform becomes the button's parent.
	/// </summary>
	public void CreateSkipButton()
	{
		GameObject objCanvas = GameObject.Find("ProductionCanvas");
		_btnSkip = HighLayerButtonManager.InitHighLayerButton(473.0f, 235.0f, 160, "img/common/CloseButton", OnClickSkip, string.Empty, "AiKataCloseButton").GetComponent<Button>();
		_btnSkip.gameObject.SetActive(true);
		_btnSkip.transform.SetParent(objCanvas.transform);
	}

	public void OnClickSkip(params object[] aoParam)
	{
		// The start offset is 30 frames at Define.FRAME_RATE, passed as Animator.Play's
		// normalized-time argument; for example, at 30 fps it is (1/30)*30 = 1.0.
		this.GetComponent<Animator>().Play("Base Layer.aikata_engage_ani", 0, (1.0f / Define.FRAME_RATE) * 30);

		ParticleSystem particleTimedSakura	= this.transform.FindChild("effect/aikata_sakura").GetComponent<ParticleSystem>();
		ParticleSystem particleShortSakura	= this.transform.FindChild("effect/aikata_sakura_2").GetComponent<ParticleSystem>();

		// The timed sakura is set to start one second after Play. If it is already running, it is
		// stopped and cleared first, so the restart begins empty. The short burst is only stopped.
		particleTimedSakura.startDelay = 1.0f;
		if (particleTimedSakura.isPlaying)
		{
			particleTimedSakura.Stop();
			particleTimedSakura.Clear();
		}
		particleShortSakura.Stop();
		particleTimedSakura.Play();

		_btnSkip.gameObject.SetActive(false);

		// 전체 사운드 Stop
		ga.util.SingletonMono<SoundManager>.instance.StopAll();
	}

	/// <summary>
	/// Acts only if ProductionCanvas exists. It hides the lock overlay on Friendship and plays the
	/// BGM named after the second child of Canvas/scene, so GetChild(1) needs at least two
	/// children. It then destroys aikata_engage and the canvas, which also removes the skip button
	/// parented there.
	/// </summary>
	public void ProductionEnd()
	{

        if (null != GameObject.Find("ProductionCanvas"))
        {
            GameObject objButton = GameObject.Find("Friendship");
            if (null != objButton)
            {
                GameObject objImgLock = objButton.transform.FindChild("imgProductionLock").gameObject;
                if (null != objImgLock)
                {
                    objImgLock.SetActive(false);
                }
            }
            GameObject objCanvasScene = GameObject.Find("Canvas/scene").transform.GetChild(1).gameObject;

            if (null != objCanvasScene)
            {
                SoundOutputManager.PlayBGM(objCanvasScene.transform.name);
            }
			GameObject.Destroy(GameObject.Find("aikata_engage"));
            GameObject.Destroy(GameObject.Find("ProductionCanvas"));
        }
	}

	void OnCompleteSprite(Sprite sprite, object obj)
	{
		_imgCard.sprite = sprite;
		_imgCard.SetNativeSize();
	}

	/// <summary>
	/// Maps a rarity to a frame sprite name, "cf" plus a number. A converted value of 3+4k gives
	/// cf(2+2k); any other value v gives cf(2*(v/4)+1). Examples: raw 17 becomes 17-6-4 = 7, giving
	/// cf4 at nIndex 1. Raw 14 becomes 4, giving cf3. Raw 4 becomes 0, giving cf1. If no match
	/// occurs before UNIT_RARITY_ARRAY_Count(), the method returns null.
	/// </summary>
	string ExtractionByRarity(E_RARITY_CARD eRarity)
	{
		// 0 ~ 23까지의 수로 변경.
		int nConvertCardRarity = (int)eRarity - (6 * ((int)eRarity / 10)) - 4;
		for (int nIndex = 0; nIndex < Define.UNIT_RARITY_ARRAY_Count(); ++nIndex)
		{
			if (nConvertCardRarity == (3 + (nIndex * 4)))	// 레어도 다음 나올 것은 전부 3
			{
				return string.Format("cf{0}", 2 + (nIndex * 2));
			}
			else if (nConvertCardRarity == nIndex)
			{
				return string.Format("cf{0}", (nIndex / 4) + ((nIndex / 4) + 1));
			}
		}
		return null;
	}
}
