/*
 * Two scrolling cloud layers: InstantiatePrefab adds the prefab as the parent's second child and
 * fades both layers in from transparent white. Update then shifts their UV offsets every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseCloud : MonoBehaviour
{
	private	const	float			CLOUD_SPEED			= 0.009f;
	private	const	float			CLOUD2_SPEED		= 0.005f;

	public			RawImage		_imgCloudNear;
	public			RawImage		_imgCloudFar;
	
	public static GameObject	InstantiatePrefab( GameObject goParent )
	{
		GameObject	goPrefab		= ( GameObject )Resources.Load( "Prefab/Scene/SBase/Cloud" );
		GameObject	go				= Instantiate< GameObject >( goPrefab );
		go.name						= "cloud";
		go.transform.SetParent( goParent.transform );
		// Sibling index 1 places it directly after the parent's first child in draw order.
		go.transform.SetSiblingIndex( 1 );
		
		BaseCloud	cloud			= go.GetComponent< BaseCloud >();
		AppUI.SetColor( cloud._imgCloudNear, new Color( 1.0f, 1.0f, 1.0f, 0.0f ) );
		AppUI.SetColor( cloud._imgCloudFar, new Color( 1.0f, 1.0f, 1.0f, 0.0f ) );

		// The fade takes 3 s and starts after a 0.5 s delay.
		iTween.ColorTo( cloud._imgCloudNear.gameObject, iTween.Hash( "color", Color.white, "time", 3.0f, "delay", 0.5f ) );
		iTween.ColorTo( cloud._imgCloudFar.gameObject, iTween.Hash( "color", Color.white, "time", 3.0f, "delay", 0.5f ) );

		return	go;
	}

	void Update()
	{
		Rect		rt			= _imgCloudNear.uvRect;
		// Unscaled time keeps the clouds moving when timeScale is 0. The near layer shifts 0.009
		// UV per second, a full texture width in about 111 s; the far layer shifts 0.005, about
		// 200 s.
		rt.x					+= CLOUD_SPEED * Time.unscaledDeltaTime;
		_imgCloudNear.uvRect	= rt;

		rt						= _imgCloudFar.uvRect;
		rt.x					+= CLOUD2_SPEED * Time.unscaledDeltaTime;
		_imgCloudFar.uvRect		= rt;
	}
}
