/*
 * Shows the player's adjutant unit as a gently pulsing portrait. SetAdjutant looks the unit up
 * among owned units and loads its sprite; OnCompleteSprite then swaps in the sprite and, if a
 * body-parts bundle file exists, loads it as a child of the portrait. Dragging plays a left or
 * right animation with a voice line, and a click plays a touch voice after setting the notice
 * text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class UnitRecruitFameAdjutant : MonoBehaviour
{
	private const float SCALE = 1f;

	[HideInInspector] public Button _btnChar;
	public Image _imgCharacter;
	private bool _bTouchDrag;

	private float _fChar;

	private bool _bLoadComplete;
	private int _iImgId;
	private GameObject _goBodyParts;

	void Start()
	{
		_btnChar = _imgCharacter.GetComponent<Button>();
		_btnChar.interactable = false;
	}
	/// <summary>
	/// Sin of a phase growing 1.5 per second moves the scale between 0.99 and 1.01, one full pulse
	/// about every 4.2 seconds.
	/// </summary>
	void Update()
	{
		_fChar += Time.deltaTime * (1.5f);
		float offset = Mathf.Sin(_fChar);
		AppUI.SetLocalScale(_imgCharacter.transform, 1f + offset * 0.01f, 1f + offset * 0.01f, 1f);
	}

	public void SetImage(Sprite sprite)
	{
		_imgCharacter.sprite = sprite;
		_imgCharacter.SetNativeSize();
	}

	/// <summary>
	/// Uses the previous evolution image when bEvolutionImgFlag is false and a previous id above 0
	/// exists. An unknown serial shows an error and leaves the old image in place.
	/// </summary>
	public void SetAdjutant(long lAdjutantSn)
	{
		_bLoadComplete = false;

		Defines.STUnitData stUnitData = SharedData.tableMyUnit.Find(lAdjutantSn);

		if (stUnitData == null)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "SetAdjutant error : " + lAdjutantSn, PopupError.E_ACTION.NONE);
			return;
		}

        _iImgId = stUnitData.iImgId;
        if (!stUnitData.bEvolutionImgFlag && 0 < stUnitData.iPrevEvolutionImageId)
            _iImgId = stUnitData.iPrevEvolutionImageId;

        AppUI.LoadSpriteByAB(string.Format("u{0}s.png", _iImgId), OnCompleteSprite);
	}

	/// <summary>
	/// Any earlier body parts are destroyed before the new ones load. The coroutine starts only
	/// while this object is active, because Unity cannot start coroutines on an inactive object.
	/// </summary>
	void OnCompleteSprite(Sprite sprite, object obj)
	{
		SetImage(sprite);

        if (null != _goBodyParts)
        {
            DestroyImmediate(_goBodyParts);
        }

		string strFile = string.Format("{0}/img/u{1}p.{2}", Application.persistentDataPath, _iImgId, App.GetOS());
		if (File.Exists(strFile) && gameObject.activeSelf)
		{
			StartCoroutine(CoLoadBodyParts(_iImgId, strFile));
		}
        

		_btnChar.interactable = true;

		_bLoadComplete = true;
	}

	IEnumerator CoLoadBodyParts(int iImgId, string strFile, float fPivotX = 0.5f, float fPivotY = 0.5f)
	{
		WWW www = new WWW("file:///" + strFile);
		while (!www.isDone)
			yield return null;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError(string.Format("<color=#ff0000>No Image : {0}</color>", strFile));
			yield break;
		}

		// The bundle must contain a prefab named "pf"; it is parented without keeping world
		// position so it lines up with the portrait.
		GameObject goPf = www.assetBundle.LoadAsset<GameObject>("pf");

		_goBodyParts = GameObject.Instantiate(goPf) as GameObject;
		_goBodyParts.transform.SetParent(_imgCharacter.transform, false);

		_goBodyParts.name = "BodyParts";

		_goBodyParts.SetActive(false);
		_goBodyParts.SetActive(true);

		PrefabBodyParts bodyParts = _goBodyParts.GetComponent<PrefabBodyParts>();

		bodyParts.SetPreStartParams(new object[] { iImgId });

		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;

		yield return null;
	}

	public void OnBeginDrag()
	{
		_bTouchDrag = true;
	}
	public void OnEngDrag()
	{
		_bTouchDrag = false;
	}

	/// <summary>
	/// A positive horizontal delta plays the left motion and anything else plays the right one. Any
	/// playing voice is stopped first so the scratch voice does not overlap it.
	/// </summary>
	public void OnDrag(BaseEventData eventData)
	{
		Animator ani = _imgCharacter.transform.parent.GetComponent<Animator>();

		PointerEventData pointerEventData = eventData as PointerEventData;
		if (pointerEventData.delta.x > 0)
		{
			ani.SetInteger("Left", 1);
			ani.Play("Adjutant_Motion_Left");
		}
		else
		{
			ani.SetInteger("Right", 1);
			ani.Play("Adjutant_Motion_Right");
		}


		SoundManager.instance.Stop(SoundManager.E_SOUND_CATEGORY.VOICE, -1f);
		SoundOutputManager.PlayVoice(SharedData.stPlayer.lAdjutantUnitSn, SoundData.ADJUTANT.SCRATCH);
	}

	/// <summary>
	/// A click that ends a drag is ignored, and so is a click while the adjutant list is open.
	/// </summary>
	public void OnClickCharacter()
	{
		if (_bTouchDrag)
			return;

		if (AdjutantList._this != null)
			return;

		Debug.Log("OnClickCharacter");

		Loading.ShowSpin();

        int iVoiceValue = ChangeUnitTopText();

		SoundOutputManager.PlayVoice(SharedData.stPlayer.lAdjutantUnitSn, iVoiceValue);

        BaseAdjutant._this.TweenOut();
	}

    /// <summary>
    /// The text id is 120000 plus 50 per library id above 1, plus the touch voice value. For
    /// library id 3 that is 120100 plus the voice value. A missing text shows an error, and the
    /// voice value is returned either way.
    /// </summary>
    public int ChangeUnitTopText()
    {
        int iVoiceValue = SoundData.ADJUTANT.TOUCH;
        Defines.STUnitData stUnitData = SharedData.tableMyUnit.Find(SharedData.stPlayer.lAdjutantUnitSn);
        int iUnitText = 120000 + ((stUnitData.iLibId - 1) * 50) + iVoiceValue;

        UnitTextByteData.Param param = UnitTextManager.Get(stUnitData.iLibId, iUnitText);
        if (param != null)
            PopupNotice._strUnitText = UnitTextManager.Get(stUnitData.iLibId, iUnitText).strText;
        else
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>unittoptext.pp is null\n LibId : {0}, Sound : {1}</color>", stUnitData.iLibId, iUnitText), PopupError.E_ACTION.NONE);

        return iVoiceValue;
    }
}
