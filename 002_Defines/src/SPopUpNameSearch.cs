/*
 * A friend-search popup that scales in from zero, wires its search button according to the search
 * type it is given, and sends the name field's text with that type code as a friend search
 * request. Closing scales it back to zero before destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ga.util;

public class SPopUpNameSearch : NUIPopupScene
{
	public InputField _ipfName;
	public Button _btnSearch;
	
	public override bool OnPreDestroy()
	{		
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_off);		
		iTween.ScaleTo(gameObject, iTween.Hash("x",0 , "y", 0, "time", TWEEN_TIME) );
    	Invoke("OnDestroy", TWEEN_TIME);
		return true;
		
	}
	
	public override void OnDestroy()
	{
		Loading.HideSpin();
		Destroy(gameObject);
		return;		
	}	
	
	public override void PreStart(object[] aoParam)
	{		
		AppUI.SetLocalScale(gameObject.transform, 0.0f, 0.0f, float.NaN );		
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME, "oncompletetarget", gameObject, "oncomplete", "OnTweenInScale") );
			
		// Listeners are cleared first so they don't stack. Type 1 allows 10 characters and type 2
		// allows 15; any other type leaves the button with no listener.
		if(null != aoParam)
		{
			int iSearchType = (int)aoParam[0];			
			_btnSearch.onClick.RemoveAllListeners();	
			
			InputField ipfDetect = transform.FindChild("InputField").GetComponent<InputField>();
			
			switch(iSearchType)
			{
				case 1:
					ipfDetect.characterLimit = 10;	
					_btnSearch.onClick.AddListener(()=> {OnClickcSearch(_btnSearch.transform);});
					break;
				case 2:
					ipfDetect.characterLimit = 15;	
					_btnSearch.onClick.AddListener(()=> {OnClickSUIDSearch(_btnSearch.transform);});				
					break;
				default:
					break;
			}
		}
			SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_on);	
		return;
	}
	
	/// <summary>
	/// Returns true unconditionally; within this popup the spinner is hidden only by OnDestroy or
	/// OnTweenInScale.
	/// </summary>
	public bool OnClickcSearch(Transform tr)
	{
		Loading.ShowSpin();
		ProtoHandler._this.ReqFriendSearch(_ipfName.text, 1);		
		return true;
	}
	
	public bool OnClickSUIDSearch(Transform tr)
	{
		Loading.ShowSpin();
		ProtoHandler._this.ReqFriendSearch(_ipfName.text, 2);		
		return true;
	}	
	
	public void OnClickBG()
	{
		Loading.ShowSpin();
		App.sceneManager.BackScene();
		return;
	}
	
	/// <summary>
	/// Called by iTween when the scale-in set up in PreStart completes.
	/// </summary>
	void OnTweenInScale()
	{
		Loading.HideSpin();
		return;
	}
}
