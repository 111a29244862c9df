/*
 * Displays one illustration from a local asset bundle. The file name of the path passed in,
 * without its extension, names both the bundle under drama and the texture inside it. The view is
 * enlarged to a minimum size and centred vertically in the list.
 */
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class SGalleryIllustrator : NUIBaseScene
{
	public Image _img = null;
	public RectTransform _rtList = null;
	public RectTransform _rtContent = null;



	public SGalleryIllustrator()
	{

	}
	public override bool OnPreDestroy()
	{
		Destroy(gameObject);
		return true;
	}
	public override void PreStart(params object[] aoParam)
	{
		StartCoroutine(CoStart2(aoParam));
	}
	IEnumerator CoStart2(params object[] aoParam)
	{
		string strUrl = (string)aoParam[0];
		
		strUrl = Path.GetFileNameWithoutExtension(strUrl);
		WWW	www	= new WWW(string.Format("file:///{0}/drama/{1}.{2}",
							  Application.persistentDataPath, strUrl, App.GetOS()));
		
		while(!www.isDone) yield return null;
		
		
		Texture2D	tex2D	= (Texture2D)www.assetBundle.LoadAsset(strUrl, typeof(Texture2D));
		Sprite		sprite	= Sprite.Create(tex2D, new Rect(0, 0, tex2D.width, tex2D.height), Vector2.zero, 100);
		AppUI.SetImage(_img, sprite, true);
		Vector2		v2Size	= _img.rectTransform.sizeDelta;
		// The image is raised to 1136 by 640 only when both sides are smaller; an image smaller on
		// only one side keeps its size.
		if(1136 > v2Size.x && 640 > v2Size.y)
		{
			v2Size.x	= 1136;
			v2Size.y	= 640;
		}
		AppUI.SetSizeDelta(_img.rectTransform, v2Size.x, v2Size.y);
		AppUI.SetSizeDelta(_rtContent, v2Size.x, v2Size.y);
		
		float	y	= (_rtList.sizeDelta.y - _rtContent.sizeDelta.y) / 2;
		AppUI.SetAnchoredPos(_rtContent, AppUI.X_UNTOUCH, y);
		
		// Unload(false) frees the bundle but keeps the loaded texture that the sprite uses.
		www.assetBundle.Unload(false);
		Loading.HideSpin(false);
	}
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		// 되돌아 가기.
		App.sceneManager.BackScene();
	}
}
