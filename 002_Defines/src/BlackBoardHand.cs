/*
 * A pointer image that starts hidden, is placed by Show, and bobs five units above and below the
 * stored y every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackBoardHand : MonoBehaviour
{
	private const float SPEED = 7f;

	private float _fY;
	private Vector2 _v2Pos;
	private Image _imgHand;

	void Awake( )
	{
		if( null == _imgHand )
		{
			_imgHand = GetComponent<Image>( );
			Hide( );
		}
	}

	public void Show( Vector2 v2Pos )
	{
		if( null != _imgHand )
		{
			_imgHand.enabled = true;
		}
		else
		{
			_imgHand = GetComponent<Image>( );
			_imgHand.enabled = true;
		}

		_v2Pos = v2Pos;
		AppUI.SetAnchoredPos( _imgHand.rectTransform, v2Pos.x, v2Pos.y );

	}

	public void Hide( )
	{
		_imgHand.enabled = false;
	}

	void Update( )
	{
		// The phase grows 7 radians per second, so one bob takes about 0.9 seconds.
		_fY += Time.deltaTime * SPEED;
		float fAddY = Mathf.Sin( _fY ) * 5f;
		float fY = ( _v2Pos.y + fAddY );
		AppUI.SetLocalPosition( transform, y: fY );
	}
}
