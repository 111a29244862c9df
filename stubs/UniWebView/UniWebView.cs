// Stand-in for UniWebView (the web-view SDK, v3 API): loads nothing. A page asked for "finishes" on the next
// frame with status 404 and its url; no page runs, so no message, close or key event comes from one.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Update drains every queued request in the order made, so a request is reported only to an
/// OnPageFinished handler attached by then and is otherwise dropped; LoadHTMLString reports its
/// baseUrl as the url, and the setters and AddUrlScheme only record their values.
/// </summary>
public enum UniWebViewTransitionEdge { None, Top, Left, Bottom, Right }

public class UniWebViewNativeResultPayload
{
}

public class UniWebViewMessage
{
	public string RawMessage { get; private set; }
	public string Path { get; private set; }
	public Dictionary<string, string> Args { get; private set; }
}

public class UniWebView : MonoBehaviour
{
	public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
	public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool ShouldCloseDelegate(UniWebView webView);
	public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);

	public event PageFinishedDelegate OnPageFinished;
	public event MessageReceivedDelegate OnMessageReceived;
	public event ShouldCloseDelegate OnShouldClose;
	public event KeyCodeReceivedDelegate OnKeyCodeReceived;

	public Rect Frame { get; set; }
	public Color BackgroundColor { get; set; }
	private readonly List<string> m_schemes = new List<string>();
	private readonly Queue<string> m_loads = new Queue<string>();
	private bool m_backButtonEnabled;
	private bool m_showSpinnerWhileLoading;

	public void Load(string url, bool skipEncoding = false, string readAccessURL = null)
	{
		m_loads.Enqueue(url);
	}

	public void LoadHTMLString(string htmlString, string baseUrl, bool skipEncoding = false)
	{
		m_loads.Enqueue(baseUrl);
	}

	public bool Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
	{
		// Runs the handler at once, whatever fade or duration; UniWebView runs it when the show
		// animation ends.
		if (completionHandler != null)
			completionHandler();
		return true;
	}

	public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
	{
		if (completionHandler != null)
			completionHandler();
		return true;
	}

	public void AddUrlScheme(string scheme)
	{
		if (!m_schemes.Contains(scheme))
			m_schemes.Add(scheme);
	}

	public void SetBackButtonEnabled(bool enabled)
	{
		m_backButtonEnabled = enabled;
	}

	public void SetShowSpinnerWhileLoading(bool flag)
	{
		m_showSpinnerWhileLoading = flag;
	}

	/// <summary>There is no page to run the script in: the completion gets nothing back.</summary>
	public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null)
	{
	}

	private void Update()
	{
		while (m_loads.Count > 0)
		{
			string url = m_loads.Dequeue();
			if (OnPageFinished != null)
				OnPageFinished(this, 404, url);
		}
	}
}
