/*
 * On start, fits this camera's viewport to the screen with the base aspect ratio centered, and
 * sizes the orthographic view to match.
 */
using UnityEngine;

/// <summary>
/// LWFのカメラ.
/// </summary>
public class CameraLwf : BaseMonoBehaviour{
		
	// 処理.
	protected override void _Start(){
        Camera i_Camera     =   gameObject.GetComponent<Camera>();
		float fWidth		=	Defines.Define.BASE_SCREEN_WIDTH;
		// This equals the screen aspect divided by the base aspect, written with multiplications
		// instead of nested divisions.
		float fScaleWidth	=	(float)(Screen.width * Defines.Define.BASE_SCREEN_HEIGHT) / 
								(float)(Screen.height * Defines.Define.BASE_SCREEN_WIDTH);
		if( fScaleWidth > 1 ) {
			fWidth			*=	fScaleWidth;
		}
		float fHeight		=	Defines.Define.BASE_SCREEN_HEIGHT;
		float fScaleHeight	=	(float)(Screen.height * Defines.Define.BASE_SCREEN_WIDTH) / 
								(float)(Screen.width * Defines.Define.BASE_SCREEN_HEIGHT);
		if( fScaleHeight > 1 ) {
			fHeight			*=	fScaleHeight;
		}
		float fRateW		=	Defines.Define.BASE_SCREEN_WIDTH / fWidth;
		float fRateH		=	Defines.Define.BASE_SCREEN_HEIGHT / fHeight;
		// The height rate is rounded up to two decimals for the viewport only, so 0.8437 becomes
		// 0.85. orthographicSize still uses the unrounded fRateH.
		float fNewRateH		=	Mathf.Ceil( fRateH * 100 ) / 100;
		Rect i_RectView		=	new Rect( 0, 0, 1, 1 );
		i_RectView.x		=	( 1.0f - fRateW ) / 2.0f;
		i_RectView.width	=	fRateW;
		i_RectView.y		=	( 1.0f - fNewRateH ) / 2.0f;
		i_RectView.height	=	fNewRateH;
		i_Camera.rect		=	i_RectView;

		// Half the base height, scaled by the same height rate the viewport uses.
		i_Camera.orthographicSize	=	( Defines.Define.BASE_SCREEN_HEIGHT / 2.0f ) * fRateH;
	}
}
