/*
 * Plays the raid intro screen. StartProduction sets the music, episode text, level and boss image,
 * and only after that does Update scroll the two warning stripes in opposite directions and pulse
 * the danger sign and the touch prompt. A touch shows the spinner and sets the raid scene's
 * temporary time to -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaidProduction : MonoBehaviour
{
	public RawImage	  _imgEmergencyLine1;
	public RawImage	  _imgEmergencyLine2;
	public Image 	  _imgDangerSign;
	public Image	  _imgBoss;
	public Text		  _txtDescription;
	public Text		  _txtLevel;
	public Image	  _imgTouchScreen;


	/// <summary>
	/// Update does nothing until StartProduction sets this flag.
	/// </summary>
	private bool	  _IsStartProduction = false;
	/// <summary>
	/// False while the two images fade out, true while they fade in.
	/// </summary>
	private bool	  _IsAlpha = false;

    //레이드 연출 시작
    public void StartProduction(Defines.STRaidMission stRaid)
    {
        SoundManager.instance.StopAll();
        SoundManager.instance.Play((int)Defines.E_BGM.MISSION_READY, null, false, -1);
        AppUI.SetText(_txtDescription, TextManager.Get(stRaid.iEpisodeId, TextManager.E_TYPE.EPISODE));

        // The level text and boss image are set only when the raid and its setting row both exist.
        if (!ReferenceEquals(stRaid, null))
        {
            RaidSettingData.Param stRaidSetting = RaidSettingDataManager.Get(stRaid.iEventId);

            if (!ReferenceEquals(stRaidSetting, null))
            {
                AppUI.SetText(_txtLevel, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + stRaidSetting.iLevel);
                AppUI.SetImageByLocal(_imgBoss.gameObject, string.Format("img/{0}.png", stRaidSetting.strIconid));
            }
        }

		_IsStartProduction = true;
		Loading.HideSpin();
	}

	//터치시 시작.
	public void OnClickTouchScreen()
	{
		Loading.ShowSpin();
		if(null != SRaidMission._this)
		{
			SRaidMission._this._fTemporaryPDTime = -1;
		}
	}

	void Update()
	{
		if(_IsStartProduction)
		{
			Rect rc1 = _imgEmergencyLine1.uvRect;
			// Offsets change by 0.1 per second of game time, positive for one stripe and negative
			// for the other.
			rc1.x = Time.time*0.1f;
			_imgEmergencyLine1.uvRect = rc1;

			Rect rc2 = _imgEmergencyLine2.uvRect;
			rc2.x = -Time.time*0.1f;
			_imgEmergencyLine2.uvRect = rc2;


	        Color cDangerSign = _imgDangerSign.color;
	        Color cTouchScreen = _imgTouchScreen.color;
	        if (!_IsAlpha)
	        {
	            // Alpha changes by 2 per second, so each fade takes about half a second. The
	            // danger sign's alpha decides when to turn, and the touch prompt follows it.
	            cDangerSign.a -= Time.deltaTime * 2;
	            cTouchScreen.a -= Time.deltaTime * 2;
	            if (cDangerSign.a <= 0) _IsAlpha = true;
	        }
	        else
	        {
	            cDangerSign.a += Time.deltaTime * 2;
	            cTouchScreen.a += Time.deltaTime * 2;
	            if (cDangerSign.a >= 1) _IsAlpha = false;
	        }
	        _imgDangerSign.color = cDangerSign;
	        _imgTouchScreen.color = cTouchScreen;
        }
	}
}
