/*
 * Two banner views. CellEventBanner shows a banner Param's image on its button and forwards
 * clicks. CellEventBannerList looks the Param up by id through BaseBannerManager. Both fill
 * strImageUrl's placeholder with the lowercase language code and prefix "img/".
 */
using UnityEngine;
using UnityEngine.UI;

public class CellEventBanner : MonoBehaviour
{
	public		Button		_btnBanner;
	public		BaseBannerByteData.Param		_stBanner;
	public		Image		_imgNew;


	public		void		Enter(BaseBannerByteData.Param stBanner)
	{
		_stBanner					= stBanner;

		// For example, a strImageUrl of "ev_{0}.png" with the language code "en" becomes
		// "img/ev_en.png".
		AppUI.SetImageByLocal(_btnBanner.gameObject, "img/" + string.Format(stBanner.strImageUrl, App.language.GetLowerText()), false);
	}

	/// <summary>
	/// Each call adds another click listener, and func's return value is ignored.
	/// </summary>
	public		void	AddListener(System.Func<RectTransform, bool> func)
	{
		_btnBanner.onClick.AddListener
		(
			delegate()
			{
				func(GetComponent<RectTransform>());
			}
		);
	}

}

public class CellEventBannerList : MonoBehaviour
{
	public		SMission.STEventBannerData		_stData;

	public		Image		_imgBanner;

	public		void		Enter(SMission.STEventBannerData stData)
	{
		_stData					= stData;

		BaseBannerByteData.Param stBanner					= BaseBannerManager.GetBannerData(stData.iBannerId);

		AppUI.SetImageByLocal(_imgBanner.gameObject, "img/" + string.Format(stBanner.strImageUrl, App.language.GetLowerText()), false);
	}
}
