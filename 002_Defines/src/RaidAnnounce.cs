/*
 * Shows a player's photo, name and message for five seconds, then hides itself and restores the
 * photo's starting sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaidAnnounce : MonoBehaviour {
	public Image _imgPhoto;
	public Text _strPlayerName;
	public Text _strMessage;
	protected Sprite _transSprite;

	protected float	_fCurAge	= 0f;
	protected float	_fLife = 5f;

	public bool IsPlaying()
	{
		return gameObject.activeSelf;
	}

	public void PlayRaidAnnounce(string strPlayerName, string strMessage, int iUnitID)
	{

		UnitByteData.Param data = TeamDatabase.GetUnit(iUnitID);
		// Unknown unit ids fall back to image id 0.
		int iPhotoUnitID = (data == null) ? 0 : data.iImgId;
		
		gameObject.SetActive(true);
		_fCurAge = 0f;
		AppUI.SetItemImage( _imgPhoto, Defines.E_OBJECT_KIND.UNIT, iPhotoUnitID );
		_strPlayerName.text = strPlayerName;
		_strMessage.text = strMessage;	
	}

	public void StopRaidAnnounce()
	{
		_imgPhoto.sprite = _transSprite;
		gameObject.SetActive(false);
	}


	void Start()
	{
		// Caches the prefab's sprite so StopRaidAnnounce can put it back after SetItemImage
		// replaced it.
		_transSprite = _imgPhoto.sprite;
		gameObject.SetActive(false);
	}



	void Update()
	{
		// Runs only while active; PlayRaidAnnounce resets the age, so a new message restarts the
		// five seconds.
		_fCurAge += Time.deltaTime;
		
		if( _fCurAge >= _fLife )
		{
			StopRaidAnnounce();
		}
	}
	
}
