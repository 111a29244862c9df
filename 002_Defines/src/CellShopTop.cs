/*
 * Shows a shop banner. The image path is "img/" plus strImg, with the lowercase language code
 * substituted for {0}. Out blanks the banner, and AddListener22 forwards clicks with the cell's
 * RectTransform.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Defines;


	public class CellShopTop : MonoBehaviour
	{
		public Image		_imgBanner = null;

		[HideInInspector]
		public ShopTopByteData.Param _stShopTop = null;

		public void Enter(ShopTopByteData.Param stShopTop) {
			_stShopTop = stShopTop;
			AppUI.SetImageByLocal(_imgBanner.gameObject, "img/" + string.Format(stShopTop.strImg, App.language.GetLowerText()), false, null);
		}

		public void Out()
		{
			AppUI.SetTransparence(_imgBanner);
		}

		public void AddListener22(System.Func<RectTransform, bool> func) {
			GetComponent<Button>().onClick.AddListener(() => {
				func(GetComponent<RectTransform>());
			});
		}
	}
