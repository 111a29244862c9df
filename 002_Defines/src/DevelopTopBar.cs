/*
 * Top bar showing the material count, parts count over total, and a clock refreshed each frame;
 * Awake saves the placed position and moves the bar to y 350, from where TweenIn slides it back in
 * half a second and TweenOut returns it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DevelopTopBar : MonoBehaviour
{
	
	public Text			_textMaterial;		// 소재
	public Text			_textParts;			// 파츠
	public Text			_textTime;			// 시간

	private Vector2		_v2PosOrgin;

	void Awake()
	{
		_v2PosOrgin = gameObject.GetComponent<RectTransform>().anchoredPosition;

		AppUI.SetAnchoredPos(
		       gameObject.GetComponent<RectTransform>(),
		       float.NaN, 350f);
	}

	public void Set(int iMaterial, int iParts, int iPartsTotal)
	{
		// The "n0" format adds group separators and no decimals.
		AppUI.SetText(_textMaterial, iMaterial.ToString("n0"));
		AppUI.SetText(_textParts, iParts + "/" + iPartsTotal);
	}

	void Update()
	{
		DateTime dtNow = DateTime.Now;
		AppUI.SetText(_textTime, string.Format("{0}:{1:d2}", dtNow.Hour, dtNow.Minute));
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
