/*
 * Plays a video page in a full-screen UniWebView created as a child of this object. A page load
 * with any status other than 200, a close request, and every message except StateChange end the
 * view through endPVProcess, which hides and destroys it and moves the title to the login-select
 * state.
 */
using UnityEngine;

public class TitleWebView : MonoBehaviour
{
	private	bool playYoutube = false;
	private	UniWebView	curWebView;

	public void openPV()
	{
		GameObject webViewHolder = new GameObject();
		webViewHolder.transform.SetParent(gameObject.transform);
		webViewHolder.name = "WebView";
		curWebView = webViewHolder.AddComponent<UniWebView>();
		curWebView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
		curWebView.BackgroundColor = Color.black;

		// A status of 200 keeps the view open; any other status closes it.
		curWebView.OnPageFinished += delegate(UniWebView view, int statusCode, string errorMessage) {
			if(statusCode == 200)
			{
			}else{
				endPVProcess();
			}
		};

		// Stops the page's video by script, tears the view down through endPVProcess and returns
		// false, leaving the close to endPVProcess.
		curWebView.OnShouldClose += (view) => {
			curWebView.EvaluateJavaScript("stopVideo();",null);
			endPVProcess();

			return false;
		};

		curWebView.OnMessageReceived += delegate(UniWebView view, UniWebViewMessage message){

			string rawmsg = message.RawMessage;
			Debug.Log("TitleWebView OnMessageReceived = " + rawmsg);

			string command = message.Path;

			// A message with an empty path closes the view at once.
			if(command.Length == 0){
				endPVProcess();
				
				return;
			}

			if(command.Contains("StateChange")){
				//玩家的状态已经发生了改变
				string playstate = message.Args["event"];
				// A StateChange event that does not parse as an integer leaves -1; either way the
				// view stays open.
				int commonState = -1;
				try{commonState = int.Parse(playstate);}catch{}
				
			}else if(command.Contains("Error")){
				endPVProcess();
				//播放出错
				
			}else if(command.Contains("ScreenTouch")){
				endPVProcess();
			}else{
				endPVProcess();
				
			}
			
		};
		
		curWebView.Load("http://203.0.113.55:8080/SoulPlatform/admin/youtubetest?deviceType=0", false);
		curWebView.SetShowSpinnerWhileLoading(true);
		// The frame covers the whole screen at its current size.
		curWebView.Frame = new Rect(0, 0,  Screen.width, Screen.height);
	}
	
	/// <summary>
	/// Uses the curWebView set by openPV, so openPV must run first.
	/// </summary>
	private void endPVProcess()
	{
		curWebView.Hide(false, UniWebViewTransitionEdge.None, 0.4f);
		Destroy(curWebView.gameObject);

		STitle._this.SetTitleState(STitle.E_TITLE_STATE.S199_LOGIN_Select);

	}
}
