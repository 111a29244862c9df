/*
 * Animates a pulsing marker: in each 2-second cycle the range image grows from 0.2 to full scale
 * over 1.5 s, then stays hidden at 0.2 for 0.5 s; Start loads a numbered icon when _iIconNumber is
 * positive.
 */
using UnityEngine;

public class EventPointUI : MonoBehaviour
{
    public RectTransform _rtRangeUI;
    public UnityEngine.UI.Image _imgRangeUI;
	public float _fLife = 0.0f;
	public float _fCurAge = 0.0f;
	public int _iIconNumber = 0;
	public Vector3 _vPos;
	protected float _fTime = 0.0f;

	void Start()
	{
		if (_iIconNumber > 0)
		{
            AppUI.SetImageByLocal(_imgRangeUI.gameObject, string.Format("img/com_mark_{0}.png", _iIconNumber), false);
		}
	}

	void Update()
	{
		float fScale = 0.0f;

		_fTime += Time.deltaTime;
		if (_fTime >= 1.5f)
		{
			_imgRangeUI.enabled = false;
			if (_fTime >= 2f)
			{
				_fTime = 0f;
			}
			fScale = 0.2f;
		}
		else
		{
			_imgRangeUI.enabled = true;
			float fRate = _fTime / 1.5f;
			fScale = 0.2f + fRate * 0.8f;
		}

		_rtRangeUI.transform.localScale = new Vector3(fScale, fScale, 1f);
	}
}
