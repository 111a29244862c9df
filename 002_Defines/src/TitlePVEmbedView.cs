using UnityEngine;

public class TitlePVEmbedView : MonoBehaviour
{
	public MediaPlayerCtrl	curMovieCtrl;
	public string	pvFile_Kor = string.Empty;
	public string	pvFile_Eng = string.Empty;
	public string	pvFile_Jpn = string.Empty;
	public string	pvFile_Base = string.Empty;

	public void openPV()
	{

		int isViewPV = PlayerPrefs.GetInt("viewPV", 0);

		if(isViewPV != 0)
		{
			endPVProcess();
		}else{

			PlayerPrefs.SetInt("viewPV", 1);
			PlayerPrefs.Save();
			
			#if UNITY_EDITOR

			#elif UNITY_ANDROID

			if(curMovieCtrl != null)
			{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				curMovieCtrl.m_strFileName	= pvFile_Kor;
			}else if(Application.systemLanguage == SystemLanguage.English){
				curMovieCtrl.m_strFileName	= pvFile_Eng;
			}else if(Application.systemLanguage == SystemLanguage.Japanese){
				curMovieCtrl.m_strFileName	= pvFile_Jpn;
			}else{
				curMovieCtrl.m_strFileName	= pvFile_Base;
			}
			}

			#elif UNITY_IOS

			if(curMovieCtrl != null)
			{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				curMovieCtrl.m_strFileName	= pvFile_Kor;
			}else if(Application.systemLanguage == SystemLanguage.English){
				curMovieCtrl.m_strFileName	= pvFile_Eng;
			}else if(Application.systemLanguage == SystemLanguage.Japanese){
				curMovieCtrl.m_strFileName	= pvFile_Jpn;
			}else{
				curMovieCtrl.m_strFileName	= pvFile_Base;
			}
			}

			#else
				
			#endif

			if(curMovieCtrl != null)
			{
				gameObject.SetActive(true);
				curMovieCtrl.gameObject.SetActive(true);

		        curMovieCtrl.OnEnd = () =>
			    {
				    endPVProcess();
		        };

			}else{
				endPVProcess();
			}
		}

	}

	private void endPVProcess()
	{
		if(curMovieCtrl != null)
		{
			curMovieCtrl.Stop ();
		}

		gameObject.SetActive(false);
		STitle._this.SetTitleState(STitle.E_TITLE_STATE.S199_LOGIN_Select);
	}
	
	public void OnClick_PVEmbedView()
	{
		endPVProcess();
	}
}
