using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Defines;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TitleSelectLogin : NUIBaseScene 
{
    public GameObject btnParents;
    public GameObject btnAndroid_Gpgs;
    public GameObject btnIos_GC;
    
    private string tempAuthCode = string.Empty;
    private bool authenticated;
    private bool gpgSystemInited;
    private static Dictionary<string, int> apn;

	public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        refreshBtnUIs();
	}

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch (strLastScene)
        {
            case "TestFindGuest":
                break;
        }
    }
    
    public void processGoogleLogin()
    {
        Loading.ShowSpin(false);

        btnParents.SetActive(false);
        
        initGPGService();
        processLoginGPGS();
    }

    public void processGameCenterLogin()
    {
        Loading.ShowSpin(false);
        btnParents.SetActive(false);
    }

    public void refreshBtnUIs()
    {
        bool btnParentVisible = false;

        if (SharedData.authData.eUserType == UserType.SNS_PLATFORM_GOOGLE || 
            SharedData.authData.eUserType == UserType.SNS_PLATFORM_GAMECENTER)
        {
            btnParentVisible = false;
        }
        else
        {
            btnParentVisible = true;
        }

        btnParents.SetActive(btnParentVisible);
        btnAndroid_Gpgs.SetActive(true);
        btnIos_GC.SetActive(false);
    }

    private void initGPGService()
    {
        if (gpgSystemInited)
        {
            return;
        }

        gpgSystemInited = true;
		PlayGamesClientConfiguration config = new
			PlayGamesClientConfiguration.Builder()
			// 서버 측에서 auth code를 쓸것이 아니면 false를 주어야 합니다.
			.RequestServerAuthCode(false)
			// 안드로이드 측에서 id token이 필요 없다면 RequestIdToken()를 호출하지 마십시오.
			.RequestIdToken()
			.Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

    private void processLoginGPGS()
    {
        Social.localUser.Authenticate((bool success) =>
                                      {
                                          if (success)
                                          {
                                              authenticated = true;

                                              if (PlayGamesPlatform.Instance.GetServerAuthCode().Length == 0)
                                              {
                                                  PlayGamesPlatform.Instance.SignOut();
                                                  processLoginGPGS();
                                              }else{
                                                  PlayerPrefs.SetInt("usertype", (int)UserType.SNS_PLATFORM_GOOGLE);
                                                  SharedData.authData.strUserToken = PlayGamesPlatform.Instance.GetServerAuthCode();
                                                  
                                                  STitle._this.SetTitleState(STitle.E_TITLE_STATE.S200_LOGIN);
                                              }
                                          }
                                          else
                                          {
                                              
                                              authenticated = false;
                                              PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "NE Google Login Fail, Plz retry", PopupError.E_ACTION.NONE);

                                              Loading.HideSpin(false);
                                              btnParents.SetActive(true);
                                          }
                                      });
    }

    private void processLoginGameCenter()
    {
        Social.localUser.Authenticate((bool success) =>
                                      {
                                          if (success)
                                          {
                                              authenticated = true;
                                             
                                              PlayerPrefs.SetInt("usertype", (int)UserType.SNS_PLATFORM_GAMECENTER);
                                              SharedData.authData.strUserToken = Social.localUser.id;
                                              STitle._this.SetTitleState(STitle.E_TITLE_STATE.S200_LOGIN);
                                          }
                                          else
                                          {
                                              authenticated = false;
                                              PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "NE IOS Login Fail, Plz retry", PopupError.E_ACTION.NONE);
                                              Loading.HideSpin(false);
                                              btnParents.SetActive(true);
                                          }
                                      });
    }

    #region Public Method
	public void		OnClick_LoginGPGS()
	{
        SharedData.authData.eUserType = UserType.SNS_PLATFORM_GOOGLE;
		processGoogleLogin();
	}

    public void OnClick_LoginGameCenter()
    {
        SharedData.authData.eUserType = UserType.SNS_PLATFORM_GAMECENTER;
        processGameCenterLogin();
    }
	
	public void		OnClick_LoginGuest()
	{
		btnParents.SetActive(false);

        #if UNITY_ANDROID
		SharedData.authData.strUserToken = SystemInfo.deviceUniqueIdentifier;
        #else
        SharedData.authData.strUserToken = AppUtils.Instance.GetAdId2( App.platformType == "01" , true );
        #endif

		SharedData.authData.eUserType = UserType.GUEST;

		STitle._this.SetTitleState(STitle.E_TITLE_STATE.S200_LOGIN);
	}
	#endregion
}
