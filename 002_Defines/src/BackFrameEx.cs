using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The back-button frame shared by the screens. It waits off screen at y 350 and slides to its
/// laid-out position; the screen that is open routes the back button to its own handler.
/// </summary>
public class BackFrameEx : MonoBehaviour
{
	public Button _btnBack;

	/// <summary>
	/// Anchored position from the layout, used by TweenIn to return.
	/// </summary>
	private Vector2 _v2PosOrgin;

	void Awake()
	{
		_v2PosOrgin = gameObject.GetComponent<RectTransform>().anchoredPosition;

		// Starts off screen at y 350, the same spot TweenOut moves to; NaN leaves x as it is.
		AppUI.SetAnchoredPos(gameObject.GetComponent<RectTransform>(), float.NaN, 350f);
	}

	/// <summary>
	/// Replaces the back button's handler, so only the screen that called last gets the tap.
	/// </summary>
	public void SetBackAddListener(UnityAction action)
	{
		_btnBack.onClick.RemoveAllListeners();
		_btnBack.onClick.AddListener(action);
	}

	public void TweenIn()
	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", _v2PosOrgin.y,
			"time", 0.5f
		));
	}

	public void TweenOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", 350f,
			"time", 0.5f
		));
	}
}
