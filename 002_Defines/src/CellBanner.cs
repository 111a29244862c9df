/*
 * Carousel cell that shows one banner image and its "new" mark and reports taps to a callback with
 * its own RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellBanner : MonoBehaviour
{
	public Button _btnBanner;
	public BaseBannerByteData.Param _stBanner;
	public Image _imgNew;

	public void Enter( BaseBannerByteData.Param stBanner )
	{
		_stBanner = stBanner;
		// The image URL is a format string that receives the language code.
		AppUI.SetImageByLocal( _btnBanner.gameObject, "img/" + string.Format( stBanner.strImageUrl, App.language.GetLowerText() ) );
		_imgNew.enabled = stBanner.bNewState;
	}

	public void AddListener( Func<RectTransform,bool> func )
	{
		_btnBanner.onClick.AddListener( () =>
		{
			func.Invoke( GetComponent<RectTransform>() );
		});
	}

}
