/*
 * Fades the attached Image's alpha down to zero and back up to one, over and over, at two units
 * per second. A full cycle takes about one second.
 */
using UnityEngine;
using UnityEngine.UI;


public class ArrowBlink : MonoBehaviour 
{
	private Image _imgArrow;
	bool _IsAlpha;
	// Use this for initialization
	void Start () 
	{
		_imgArrow = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Color col = _imgArrow.color;
		if (false == _IsAlpha)
		{
			col.a -= Time.deltaTime * 2.0f;
			if (col.a <= 0f)
			{
				_IsAlpha = true;
			}
		}
		else
		{
			col.a += Time.deltaTime * 2.0f;
			if (col.a >= 1f)
			{
				_IsAlpha = false;
			}
		}
		_imgArrow.color = col;
	}
}
