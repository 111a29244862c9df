/*
 * Shows web pages in a native UniWebView below a header bar and routes messages from the page back
 * to the game. InstantiatePrefab creates one inactive instance and stores it in _this. OpenWebView
 * then rebuilds the view, wires its page, key, close and message events, and records the view
 * type, which later sets the frame size and how closing works. Page messages can open a video link
 * outside the app, close the view, or follow an announcement's redirect. Closing hides and
 * destroys the view and deactivates this object, but announcement mode may keep it open for the
 * next announcement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SWebview : MonoBehaviour
{
    public static SWebview _this = null;

    public GameObject _goHeader;
    public Text _text;
    public Text _textError;
    public E_TYPE _eType;

    private EventAnnounceData _stAnnounce = null;
    private UniWebView _uniWebView;
    
    public enum E_TYPE
    {
        DEFAULT =0,
        Ranking,
        ANNOUNCE,
        Notice
    }

    public static void InstantiatePrefab(GameObject goParent)
    {
        GameObject goPrefab = Resources.Load("Prefab/SWebview") as GameObject;
        GameObject go = GameObject.Instantiate(goPrefab) as GameObject;

        go.name = "webview";

        go.transform.SetParent(goParent.transform);
        go.transform.localPosition = Vector3.zero;
        _this = go.GetComponent<SWebview>();
        _this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The native view is hidden while the app is paused and shown again on resume.
    /// </summary>
    public void OnApplicationPause(bool bPause)
    {
        if (false == bPause)
        {
            if (_uniWebView != null)
                _uniWebView.Show();
        }
        else
        {
            if (_uniWebView != null)
                _uniWebView.Hide();
        }
    }

    void initWebView()
    {
        gameObject.SetActive(true);

        // Any previous view is destroyed first, so at most one WebViewObject exists under this
        // object.
        if (null != _uniWebView)
        {
            DestroyImmediate(_uniWebView.gameObject);
            _uniWebView = null;
        }

        GameObject go = new GameObject();
        go.transform.SetParent(gameObject.transform);
        go.name = "WebViewObject";
        _uniWebView = go.AddComponent<UniWebView>();

        _uniWebView.Show();
        _uniWebView.SetBackButtonEnabled(true);

        _uniWebView.OnPageFinished += (view, statusCode, errorMessage) => {

            // Hides the spinner shown by OpenWebView whether or not the load succeeded. On
            // failure, the view is hidden and the error message is put in the error text instead.
            Loading.HideSpin(false);
            if (statusCode == 200)
            {
                SetEdgeInsets();
            }
            else
            {
                _uniWebView.Hide();
                _textError.text = errorMessage;
                Debug.LogError("OnLoadComplete failed: " + errorMessage);
            }
        };

        _uniWebView.OnKeyCodeReceived += (view, keycode) => {

            Loading.HideSpin(false);
            OnClickClose();
        };

        
        // Returning false stops UniWebView from closing itself, which leaves the teardown to
        // OnClickClose.
        _uniWebView.OnShouldClose += (view) => {

            OnClickClose();
            return false;
        };

        // Links that use these schemes are delivered to OnMessageReceived instead of being loaded.
        _uniWebView.AddUrlScheme("obsanor");
        _uniWebView.AddUrlScheme("hagane");

        _uniWebView.OnMessageReceived += (view, message) => {

            string msg2 = message.RawMessage;

            Debug.Log("OnReceivedMessage  " + msg2);
            //video
            if (msg2.Contains("youtu"))
            {
                string msg3 = msg2.Remove(0, "obsanor://".Length);
                Application.OpenURL(msg3);
            }
            //public
            else if (msg2.Contains("window.close"))
            {
                OnClickClose();
            }
            //공지사항.
            else if (msg2.Contains("announce.close"))
            {
                OnClickClose();
            }
            //공지사항.
            else if (msg2.Contains("announcebanner.click"))
            {
                // _stAnnounce is set only by OpenWebView in ANNOUNCE mode or by OnClickClose, so
                // this branch expects one to be present.
                Debug.LogError("ReqSetLastEventAnnounce " + _stAnnounce.AnnounceSn);

                string strScene;
                int iNotice;
                App.sceneManager.Parsing(_stAnnounce.RedirectInfo, out strScene, out iNotice);
                // An iNotice of -1 means a plain scene change, and any other value is passed along
                // with "Notice" to the new scene.
                if(-1 == iNotice)
                    App.sceneManager.ChangeScene(strScene);
                else
                    App.sceneManager.ChangeScene(strScene, false, "Notice", iNotice);

            }
        };
    }

    void Start()
    {
    }

    public UniWebView OpenWebView(E_TYPE eType = E_TYPE.DEFAULT, string strHeader = "", EventAnnounceData stAnnounce = null)
    {
        Loading.ShowSpin(false);

        initWebView();

        AppUI.SetText(_text , strHeader);

        _eType = eType;
        switch (eType)
        {
            case E_TYPE.DEFAULT:
                break;
            // Only ANNOUNCE stores the announcement; every other type leaves _stAnnounce as it
            // was.
            case E_TYPE.ANNOUNCE:
                _stAnnounce = stAnnounce;
                break;
        }

        return _uniWebView;
    }

    private void SetEdgeInsets()
    {
        Debug.Log("SetEdgeInsets");

        bool bHeader = true;

        switch (_eType)
        {
            // Announcements use the full screen with no gap for the header.
            case E_TYPE.ANNOUNCE:
                bHeader = false;
                break;
        }

        if(bHeader)
        {
            // The header strip takes 0.109375 of the screen height, rounded up, and the page fills
            // the area below it; for example, a 1280-pixel-high screen gives a 140-pixel header.
            float fCal = (int)Mathf.Ceil(0.109375f * Screen.height);

            Debug.Log("SetEdgeInsets 1 = " + fCal);

            _uniWebView.Frame = new Rect(0, fCal, Screen.width, Screen.height - fCal);
        }
        else
        {
            Debug.Log("SetEdgeInsets 2");

            _uniWebView.Frame = new Rect(0, 0, Screen.width, Screen.height);
        }
    }

    public void OnClickClose()
    {
        Debug.Log("OnClickClose");

        switch (_eType)
        {
            case E_TYPE.ANNOUNCE:
            {
                Debug.Log("ReqSetLastEventAnnounce " + _stAnnounce.AnnounceSn);

                // In announcement mode, the view stays open when the first queued announcement has
                // AnnounceType 82 and closes otherwise. SBase, when present, then shows the next
                // announcement, and the one it returns becomes the current one.
                if (0 < SBase._listAnnounce.Count)
                {
                    _stAnnounce = SBase._listAnnounce[0];
                    if (_stAnnounce.AnnounceType != 82)
                    {
                        webviewClose();
                    }
                    if (SBase._this)
                    {
                        _stAnnounce = SBase._this.ShowAnnounce();
                    }
                }
                else
                    webviewClose();

                break;
            }
            default:
                webviewClose();
                break;
        }
    }

    void webviewClose()
    {
        Debug.Log("webviewClose");

        // Works even when no view exists, and both paths end with this object inactive.
        if (null != _uniWebView)
        {
            _uniWebView.Hide();
            DestroyImmediate(_uniWebView.gameObject);
        }

        _uniWebView = null;
        gameObject.SetActive(false);
    }
}
