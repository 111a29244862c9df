using UnityEngine;

public class Camera2D : BaseMonoBehaviour
{
	public static int m_baseWidth	= (int)Defines.Define.BASE_SCREEN_WIDTH;
	public static int m_baseHeight	= (int)Defines.Define.BASE_SCREEN_HEIGHT;
	public static float m_baseAspect	= (float)m_baseWidth / (float)m_baseHeight;

	public Camera m_uiCamera;

	// 処理
	protected override void _Start()
	{
		// カメラを調整
		AdjustCamera();
	}

	protected override void _Update()
	{
	}

	/// <summary>
	/// カメラ調整
	/// </summary>
	private void AdjustCamera()
	{
		float targetaspect = Defines.Define.BASE_SCREEN_ASPECT;
		// Divides by zero if the screen height is 0; this method has no guard.
		float realaspect = (float)Screen.width/(float)Screen.height;
		// Below 1 the screen is narrower than the base, so bars go top and bottom; above 1, left
		// and right.
		float scale = realaspect / targetaspect;

		// dimensions.x = x position
		// dimensions.y = y position
		// dimensions.width = width size
		// dimensions.height = height size
		Rect dimensions = new Rect(0, 0, 1, 1);
		// 比率が1より小さい場合（横が狭い）
		if( scale < 1 ){
			dimensions.x		= 0;	// 左
			dimensions.width	= 1;	// 右
			// Example: scale 0.8 gives a viewport height of 0.8 centred with 0.1 bars top and
			// bottom.
			dimensions.y		= ( 1.0f - scale ) / 2.0f;		// 下
			dimensions.height	= scale;						// 上
		}
		else // 比率が1より大きい場合（横が広い）
		{
			// Inverted so the same value is the visible width fraction, e.g. scale 1.25 becomes
			// 0.8 with 0.1 side bars.
			scale = 1.0f / scale;
			dimensions.x		= ( 1.0f - scale ) / 2.0f;	// 左
			dimensions.width	= scale;					// 右
			dimensions.y		= 0f;						// 下
			dimensions.height	= 1.0f;						// 上
		}

		// 見えるカメラに設定
		m_uiCamera.rect = dimensions;
	}
}
