/*
 * Static helpers for Unity UI elements: background and item images are turned from scene names or
 * object kinds into "img/..." paths and handed to ImageByWWW, item names come from TextManager and
 * the item, unit and tank-part lookups, and the rest set text, colors, materials, clipping and
 * transform values. Loading callbacks are passed through, so ImageByWWW decides when an image
 * appears; the transparent sprite is cached here in a static field filled on first use. Most
 * transform and color setters take NaN for "leave as is" and return the previous value so a caller
 * can restore it.
 */
using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class AppUI{
	/// <summary>
	/// Shared by the three SetTransparence overloads; null until the first of them loads it from
	/// Resources, after which each call reuses the same Sprite.
	/// </summary>
	static Sprite _sprTransparence;

	public static void SetBGEnable( GameObject go, bool bEnable ){
		if( null != go ){
			go.SetActive( bEnable );
		}
	}

	/// <summary>
	/// Maps a scene name to a background file stem with no folder or extension; SetBG adds "img/"
	/// and ".jpg". Names not listed fall to "bgoffice".
	/// </summary>
	public static string GetBGName(string strSceneName){//배경

		string strBgUrl = strSceneName;
		switch (strSceneName) {
		case "SBattleResult":
		case "SBase":
		case "SDrama":
			// The player's base id picks the image; a missing record is replaced by a temporary
			// Param with image id 1000, so a file name is still produced.
			BaseByteData.Param baseParam = BasementManager.Get (SharedData.stPlayer.iBaseId);
			if (null == baseParam)
			{ baseParam = new BaseByteData.Param (); baseParam.iImgId = 1000; }
			strBgUrl = "bg"+baseParam.iImgId;
			// Morning and noon keep the plain name; evening and night add a suffix, e.g. image id
			// 1000 in the evening gives "bg1000_sunset". Any other E_DAY value keeps the plain
			// name.
			switch(SharedData.GetDay()){
			case Defines.E_DAY.MORNING:
			case Defines.E_DAY.NOON:
				break;
			case Defines.E_DAY.EVENING:
				strBgUrl += "_sunset";
				break;
			case Defines.E_DAY.NIGHT:
				strBgUrl +="_night";
				break;
			}
			break;

		case "GrowthResult":
		case "SGrowth":
			// As in the case above, image id 1000 is used when no base record is found.
			BaseByteData.Param baseParamGrowth = BasementManager.Get (SharedData.stPlayer.iBaseId);
			if (null == baseParamGrowth)
			{ baseParamGrowth = new BaseByteData.Param (); baseParamGrowth.iImgId = 1000; }
			// Growth scenes use the "bgg" prefix with no time-of-day suffix, e.g. "bgg1000".
			strBgUrl = "bgg"+baseParamGrowth.iImgId;
			break;

		case "SFriend":
			strBgUrl = "bginn";
			break;
			
		case "SShop":
		case "SGallery":
			strBgUrl = "bgshop";
			break;
			
			
		case "SDevelop":
			strBgUrl = "bgdevelop";
			break;
			
		default:
			strBgUrl = "bgoffice";
			break;
		}
		return strBgUrl;
	}

	public static void SetBG( string strSceneName, GameObject go, ImageByWWW.OnComplete onComplete = null ){
		// Instantiated objects carry a "(Clone)" suffix in their name, so it is removed before the
		// lookup; "SBase(Clone)" is matched as "SBase". The image is loaded without native sizing.
		string strName = strSceneName.Replace ("(Clone)", string.Empty);
		string strUrlSubPath = GetBGName (strName);
		SetImageByLocal( go, string.Format("img/{0}.jpg", strUrlSubPath), false, onComplete);
	}
	
	public static void DownLoadImage(string strUrlSubPath, string strFile){
		ImageByWWW.DownloadImage(strUrlSubPath, strFile);
	}

	public static void LoadSpriteByAB( string strFile, ImageByWWW.OnCompleteSprite onComplete, object obj = null, float fPivotX = 0.5f, float fPivotY = 0.5f){
		ImageByWWW.LoadSpriteByAB (strFile, onComplete, obj, fPivotX, fPivotY);
	}
	
	public static void LoadSpriteByLocal( string strFile, ImageByWWW.OnCompleteSprite onComplete, object obj = null, float fPivotX = 0.5f, float fPivotY = 0.5f ){
		ImageByWWW.LoadSpriteByLocal (strFile, onComplete, obj, fPivotX, fPivotY);
	}

	public static void SetImageByLocal( GameObject go, string strFile, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null ){
		ImageByWWW.SetImageByLocal( go, strFile, bNativeSize, onComplete );
	}

	public static void SetImageByLocal_Ex( GameObject go, string strFile, string strBaseFile, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null ){
		// Falls back to strBaseFile only when ImageByWWW reports strFile missing; both calls use
		// the same size flag and callback.
		if( ImageByWWW.checkExistFile(strFile ) ){
			ImageByWWW.SetImageByLocal( go, strFile, bNativeSize, onComplete );
		}else{
			ImageByWWW.SetImageByLocal( go, strBaseFile, bNativeSize, onComplete );
		}
	}

	public static void SetImageByWWW(GameObject go, string strUrlSubPath, string strFile, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null){
		ImageByWWW.SetImageByWWW( go, strUrlSubPath, strFile, bNativeSize, onComplete );
	}

	public static void SetImageByWWW_FullPath(GameObject go, string strUrl, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null){
		// Splits at the last '/': "res/img/a.png" gives path "res/img/" (slash kept) and file
		// "a.png". With no slash the index is -1, so the path is empty and the whole string is the
		// file name.
		int iIdx = strUrl.LastIndexOf('/');
		string strPath = strUrl.Substring ( 0, iIdx+1 );
		string strFile = strUrl.Substring( iIdx+1 );
		ImageByWWW.SetImageByWWW_Fullpath ( go, strPath, strFile, bNativeSize, onComplete ); 
	}

	public static void SetImageByAB( GameObject go, string strFile, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null ){
		ImageByWWW.SetImageByAB( go, strFile, bNativeSize, onComplete );
	}

	public static void SetImageByAB( Image image, WWW www, string strFile, bool bNativeSize = false ){
		// A download without a bundle is logged and the image is left unchanged.
		if( null == www.assetBundle ){
			Debug.LogError( string.Format( "AssetBundle == null : SetImageByAB() : {0}", strFile ) );
			return;
		}
		Texture2D texture = www.assetBundle.LoadAsset<Texture2D>( strFile );
		// The sprite covers the whole texture with its pivot at the bottom-left corner
		// (Vector2.zero) and 100 pixels per unit, unlike the 0.5/0.5 default pivot of the sprite
		// loaders above.
		Sprite tempSprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), Vector2.zero, 100.0f );
		SetImage (image, tempSprite, bNativeSize);
	}

	public static void SetImageTextByWWW(GameObject go, string strLang, string strFile, bool bNativeSize = false, ImageByWWW.OnComplete onComplete = null){
		// Language-specific text images sit under "res/img_text/<strLang>/", e.g. strLang "en"
		// gives "res/img_text/en/".
		SetImageByWWW( go, string.Format( "res/img_text/{0}/", strLang ), strFile, bNativeSize, onComplete );
	}

	public static void SetTransparence( Image image ){
		if( null == _sprTransparence ){
			_sprTransparence = (Sprite)Resources.Load( "img/common/transparence", typeof(Sprite) );
		}
		SetImage( image, _sprTransparence );
	}

	public static void SetTransparence( Sprite sprite ){
		if( null == _sprTransparence ){
			_sprTransparence = (Sprite)Resources.Load( "img/common/transparence", typeof(Sprite) );
		}
		sprite = _sprTransparence;
	}
	
	public static void SetTransparence( RawImage image ){
		if( null == _sprTransparence ){
			_sprTransparence = (Sprite)Resources.Load( "img/common/transparence", typeof(Sprite) );
		}
		image.texture = _sprTransparence.texture;
	}

	public static void SetImage( RawImage image, Texture2D tex, bool bNativeSize = false ){
		image.texture = tex;
		if( bNativeSize){
			image.SetNativeSize();
		}
	}
	
	public static void SetImage( Image image, Sprite sprite, bool bNativeSize = false ){
		image.sprite = sprite;
		if( bNativeSize ){
			image.SetNativeSize();
		}
	}
	
	/// <summary>
	/// Loads from Resources on each call; when no sprite exists at strFile a warning is logged and
	/// the image keeps its current sprite. The same image is returned so calls can be chained.
	/// </summary>
	public static Image SetImage( Image image, string strFile, bool bNativeSize = false ){
		Sprite sprite = (Sprite)Resources.Load( strFile, typeof(Sprite) );
		
		if( null != sprite ){
			image.sprite = sprite;
			if( bNativeSize ){
				image.SetNativeSize();
			}
		}else{
			Debug.LogWarning(strFile+" is null");
		}
		return image;
	}
	
	/// <summary>
	/// Currency-like kinds use their own enum number, e.g. a kind whose value is 5 gives
	/// "img/ic5.png"; items, units, buffs, goods and conversations use iImgId; parts use the part
	/// data's icon id plus iObjectParam. A kind with no case here leaves the name empty, so only
	/// "img/" is passed on.
	/// </summary>
	public static void SetItemImage( Image image, Defines.E_OBJECT_KIND eObjectKind, int iImgId = 0, bool bNativeSize = false, int iObjectParam = 0 ){
		string strFile = string.Empty; 
		switch( eObjectKind ){
		case Defines.E_OBJECT_KIND.TAMAHAGANE:
		case Defines.E_OBJECT_KIND.FAME:
		case Defines.E_OBJECT_KIND.MATERIAL:
		case Defines.E_OBJECT_KIND.FP:
		case Defines.E_OBJECT_KIND.EVENT_POINT:
		case Defines.E_OBJECT_KIND.GATYA_TICKET:
		case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
			strFile = string.Format( "ic{0}.png", (int)eObjectKind);
			break;
		case Defines.E_OBJECT_KIND.ITEM:
			strFile = string.Format( "it{0}.png", iImgId );
			break;
		case Defines.E_OBJECT_KIND.UNIT:
			strFile = string.Format( "u{0}i.jpg", iImgId );
			break;
		case Defines.E_OBJECT_KIND.PARTS:
			int iPartId = iImgId;
			Defines.TankParts partsData = null;
			// The hundred-millions digit of the part id, minus one, gives the part type: 300000007
			// / 100000000 = 3, so E_TANK_PARTS value 2.
			Defines.E_TANK_PARTS eParts = (Defines.E_TANK_PARTS)((iPartId / 100000000) - 1);
			
			switch( eParts ){
			case Defines.E_TANK_PARTS.WEAPON:{
				partsData = TeamDatabase.GetTankWeaponData(iPartId);
				// E.g. icon id "w01" with iObjectParam 2 gives "w01_2.png"; when the lookup
				// returns null the name stays empty.
				if( null != partsData ) strFile = string.Format("{0}_{1}.png", partsData.strIconId, iObjectParam );
				break;
			}
			case Defines.E_TANK_PARTS.TOP:{
				partsData = TeamDatabase.GetTankTopData( iPartId );
				if( null != partsData ) strFile = string.Format("{0}_{1}.png", partsData.strIconId, iObjectParam );
				break;
			}
			case Defines.E_TANK_PARTS.LEG:{
				partsData = TeamDatabase.GetTankLegData( iPartId );
				if( null != partsData ) strFile = string.Format("{0}_{1}.png", partsData.strIconId, iObjectParam );
				break;
			}
			}
			break;
			
		case Defines.E_OBJECT_KIND.TITLE_NAME:
			strFile = string.Format("ic14.png");
			break;
		case Defines.E_OBJECT_KIND.EVENT_BUFF:
			strFile = string.Format("eb{0}.png", iImgId);
			break;
		case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
			strFile = string.Format("ug{0}.png", iImgId);
			break;
		case Defines.E_OBJECT_KIND.CONVERSATION:
			strFile = string.Format("con{0}.png", iImgId);
			break;
		}
		SetImageByLocal( image.gameObject, "img/"+strFile, bNativeSize );
	}
	
	/// <summary>
	/// Same mapping as the int overload with string ids; paid currency gets a per-language icon
	/// named from App.language in lower case. Kinds without a case, CONVERSATION among them, load
	/// just "img/".
	/// </summary>
	public static void SetItemImage( Image image, Defines.E_OBJECT_KIND eObjectKind, string strImgId = "", bool bNativeSize = false ){
		string strFile = string.Empty; 
		switch( eObjectKind ){
		case Defines.E_OBJECT_KIND.TAMAHAGANE_PAID:
			strFile = string.Format( "icon_th2_{0}.png", App.language.GetLowerText() );
			break;
		case Defines.E_OBJECT_KIND.TAMAHAGANE:
		case Defines.E_OBJECT_KIND.FAME:
		case Defines.E_OBJECT_KIND.MATERIAL:
		case Defines.E_OBJECT_KIND.FP:
		case Defines.E_OBJECT_KIND.EVENT_POINT:
		case Defines.E_OBJECT_KIND.GATYA_TICKET:
		case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
			strFile = string.Format( "ic{0}.png", (int)eObjectKind);
			break;
		case Defines.E_OBJECT_KIND.ITEM:
			strFile = string.Format( "it{0}.png", strImgId );
			break;
		case Defines.E_OBJECT_KIND.UNIT:
			strFile = string.Format( "u{0}i.jpg", strImgId );
			break;
		case Defines.E_OBJECT_KIND.PARTS:
			// The part id is already a path: "/img/p12_1.png" becomes "p12_1.png", which then
			// loads as "img/p12_1.png".
			strFile = strImgId.Replace( "/img/", string.Empty );
			break;
		case Defines.E_OBJECT_KIND.TITLE_NAME:
			strFile = "ic14.png";
			break;
		case Defines.E_OBJECT_KIND.EVENT_BUFF:
			strFile = string.Format("eb{0}.png", strImgId);
			break;
		case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
			strFile = string.Format("ug{0}.png", strImgId);
			break;
		}
		SetImageByLocal( image.gameObject, "img/"+strFile, bNativeSize );
	}
	
	/// <summary>
	/// Currency-like kinds take their label from TextManager id 20 plus the kind's enum number,
	/// paid currency from fixed id 37; items, units and parts read names from their data. strAdd is
	/// appended after the name.
	/// </summary>
	public static void SetItemText( Text text, Defines.E_OBJECT_KIND eObjectKind, int iItemId = 0, string strAdd = "" ){
		string strText = string.Empty;
		switch( eObjectKind ){
		case Defines.E_OBJECT_KIND.TAMAHAGANE_PAID:
			strText = TextManager.Get( 37, TextManager.E_TYPE.TEXT ).strText;
			break;
		case Defines.E_OBJECT_KIND.TAMAHAGANE:
		case Defines.E_OBJECT_KIND.FAME:
		case Defines.E_OBJECT_KIND.MATERIAL:
		case Defines.E_OBJECT_KIND.FP:
		case Defines.E_OBJECT_KIND.TITLE_NAME:
		case Defines.E_OBJECT_KIND.EVENT_BUFF:
		case Defines.E_OBJECT_KIND.EVENT_POINT:
		case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
		case Defines.E_OBJECT_KIND.GATYA_TICKET:
		case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
		case Defines.E_OBJECT_KIND.CONVERSATION:
			strText = TextManager.Get( 20+(int)eObjectKind, TextManager.E_TYPE.TEXT ).strText;
			break;
		case Defines.E_OBJECT_KIND.ITEM:
			ItemByteData.Param data = Singleton<ItemManager>.instance.Get( iItemId );
			if( null != data ){
				strText = data.GetName();
			}else{
				// A missing record shows the id with "Is-Null" appended, e.g. 1234 becomes
				// "1234Is-Null".
				strText = iItemId.ToString() + "Is-Null";
			}
			break;
		case Defines.E_OBJECT_KIND.UNIT:
			UnitByteData.Param unitData = TeamDatabase.GetUnit( iItemId );
			if( null != unitData ){
				strText = unitData.GetName();
			}else{
				strText = iItemId.ToString() + "Is-Null";
			}
			break;
		case Defines.E_OBJECT_KIND.PARTS:
			int iPartId = iItemId;
			Defines.TankParts partsData = null;
			// Same part-id decoding as in SetItemImage; a type matching none of the three cases
			// leaves partsData null and shows "<id>Is-NULL".
			Defines.E_TANK_PARTS eParts = (Defines.E_TANK_PARTS)((iPartId / 100000000) - 1);
			
			switch( eParts ){
			case Defines.E_TANK_PARTS.WEAPON:
			{
				partsData = TeamDatabase.GetTankWeaponData(iPartId);
				break;
			}
			case Defines.E_TANK_PARTS.TOP:
			{
				partsData = TeamDatabase.GetTankTopData( iPartId );
				break;
			}
			case Defines.E_TANK_PARTS.LEG:
			{
				partsData = TeamDatabase.GetTankLegData( iPartId );
				break;
			}
			}
			if( null != partsData ){
				strText = partsData.GetName();
			}else{
				strText = iPartId.ToString() + "Is-NULL";
			}
			break;
		}
		SetText( text, strText+strAdd );
	}

	public static void SetText( NUIBMFont text, string strText ) {
		text.text = strText;
	}

	public static void SetText( string strPath, string strText, int iFontSize = -1){
		// GameObject.Find looks the object up by name or hierarchy path and only finds active
		// objects; its Text component then gets the string.
		SetText( GameObject.Find(strPath).GetComponent<Text>(), strText, iFontSize );
	}

	public static void SetText( Text text, string strText, int iFontSize = -1 ){
		text.text = strText;
		// -1 keeps the current font size; any other value is applied.
		if (iFontSize != -1) {
			text.fontSize = iFontSize;
		}
	}

	public static void SetText( Text text, TextManager.Data data ){
		text.text = data.strText;
		if (data.iFontSize != 0) {
			text.fontSize = data.iFontSize;
		}
	}

	public static void SetText( Text text, string strText, TextAnchor anchor ){
		text.text = strText;
		text.alignment = anchor;
	}

	public static void SetTextColor( Text text, Color color ){
		text.color = color;
	}
	
	public static void SetTextColorA( Text text ){
		// Color.clear is black with zero alpha, so the text is hidden while still set.
		text.color = Color.clear;
	}

	public static Sprite LoadSprite( string strFile ){
		return (Sprite)Resources.Load( strFile, typeof(Sprite) );
	}

	public static void SetSlider( Slider slider, float fValue ){
		slider.value = fValue;
	}

	/// <summary>
	/// Shows only the fraction v2ClipUV of the texture, from the uvRect's current origin. Example:
	/// a 200x100 texture with clip (0.5, 1) gets uvRect size 0.5x1 and sizeDelta 100x100. A texture
	/// must already be assigned, since its size is read.
	/// </summary>
	public static void SetClip( RawImage image, Vector2 v2ClipUV ){
		
		// uvRect.size를 변경해서 스트레치 되지 않도록 조정.
		Rect rect = image.uvRect;
		rect.width = v2ClipUV.x;
		rect.height = v2ClipUV.y;
		image.uvRect = rect;
		
		// rectTransform.size.x, y 를 이미지 크기에 uvRect 사이즈를 곱해 비트율 유지.
		RectTransform rt = image.GetComponent<RectTransform>();
		Vector2 v2 = rt.sizeDelta;
		v2.x = image.mainTexture.width  * v2ClipUV.x;
		v2.y = image.mainTexture.height * v2ClipUV.y;
		rt.sizeDelta = v2;
	}
	
	/// <summary>
	/// The full image size comes from the caller instead of the texture; -1 on an axis keeps that
	/// axis of sizeDelta, e.g. size (-1, 300) with clip (0.5, 0.5) sets only the height, to 150.
	/// The uvRect is clipped on both axes either way.
	/// </summary>
	public static void SetClip( RawImage image, Vector2 v2ImageSize, Vector2 v2ClipUV ){
		RectTransform rt = image.GetComponent<RectTransform>();
		if( -1.0f != v2ImageSize.x ){
			Vector2 v2 = rt.sizeDelta;
			v2.x = v2ImageSize.x * v2ClipUV.x;
			rt.sizeDelta = v2;
		}
		if( -1.0f != v2ImageSize.y ){
			Vector2 v2 = rt.sizeDelta;
			v2.y = v2ImageSize.y * v2ClipUV.y;
			rt.sizeDelta = v2;
		}
		
		// uvRect.size를 변경해서 스트레치 되지 않도록 조정.
		Rect rect = image.uvRect;
		rect.width = v2ClipUV.x;
		rect.height = v2ClipUV.y;
		image.uvRect = rect;
	}

	/// <summary>
	/// Treats ichar as a Unicode code point in the precomposed Hangul syllable block starting at
	/// 44032 (U+AC00), where each syllable's offset modulo 28 is its final-consonant index and 0
	/// means none. Example: 44032 gives 0, so false; 44033 gives 1, so true. Code points below the
	/// block give a zero or negative remainder and return false.
	/// </summary>
	public static bool IsHaveJongSung(int ichar){
		int iwhole = ichar - 44032;
		int iJongsung = iwhole % 28;

		return ( 0 < iJongsung ? true : false );
	}

	public static void Toast( string str, float fTime = 3.0f, E_TOAST_TYPE eType = default(E_TOAST_TYPE), bool bRayCast = true ){
		// Needs SRoot._this and its toast to exist; the arguments pass through unchanged.
		SRoot._this._toast.Message ( str, fTime, eType, bRayCast );
	}
	
	public static void ToastHideAll(){
		SRoot._this._toast.HideAll ();
	}

	public static void SetSbling( Transform tr, int iIdx ){
		tr.SetSiblingIndex(iIdx);
	}

	// The value callers pass for an axis the setters below leave unchanged.
	public const float INVALID_SETVAL = float.NaN;
	public const float X_UNTOUCH = float.NaN;

	/// <summary>
	/// NaN, the default for each axis, leaves that axis as it is; IsNaN is needed because NaN never
	/// compares equal, even to itself. The value before the change is returned.
	/// </summary>
	public static Vector2 SetSizeDelta( RectTransform rt, float x = float.NaN, float y = float.NaN ){
		Vector2 v2 = rt.sizeDelta;

		Vector2 v2Old = v2;

		if( false == float.IsNaN( x ) ){
			v2.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			v2.y = y;
		}
		
		rt.sizeDelta = v2;

		return v2Old;
	}

	public static Vector2 SetAnchoredPos( RectTransform rt, float x = float.NaN, float y = float.NaN ){
		Vector2 v2 = rt.anchoredPosition;
		
		Vector2 v2Old = v2;

		if( false == float.IsNaN( x ) ){
			v2.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			v2.y = y;
		}
		
		rt.anchoredPosition = v2;

		return v2Old;
	}

	public static Vector3 SetLocalPosition( Transform tr, float x = float.NaN, float y = float.NaN, float z = float.NaN ){
		Vector3 localPos = tr.localPosition;

		Vector3 v3Old = localPos;

		if( false == float.IsNaN( x ) ){ 
			localPos.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			localPos.y = y;
		}
		
		if( false == float.IsNaN( z ) ){
			localPos.z = z;
		}
		
		tr.localPosition = localPos;

		return v3Old;
	}
	
	public static Vector3 SetLocalScale( Transform tr, float x = float.NaN, float y = float.NaN, float z = float.NaN ){
		Vector3 scale = tr.localScale;
		
		Vector3 v3Old = scale;

		if( false == float.IsNaN( x ) ){
			scale.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			scale.y = y;
		}
		
		if( false == float.IsNaN( z ) ){
			scale.z = z;
		}
		
		tr.localScale = scale;

		return v3Old;
	}
	
	/// <summary>
	/// The angles go through Euler form, so the returned old angles are as Unity reports them from
	/// the quaternion, in the 0 to 360 range: an axis set to -90 reads back as 270.
	/// </summary>
	public static Vector3 SetLocalRotation( Transform tr, float x = float.NaN, float y = float.NaN, float z = float.NaN ){
		Vector3 v3Rotation = tr.localRotation.eulerAngles;

		Vector3 v3Old = v3Rotation;

		if( false == float.IsNaN( x ) ){
			v3Rotation.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			v3Rotation.y = y;
		}
		
		if( false == float.IsNaN( z ) ){
			v3Rotation.z = z;
		}
		
		tr.localRotation = Quaternion.Euler(v3Rotation);

		return v3Old;
	}
	
	public static Vector2 SetPivot( RectTransform tr, float x = float.NaN, float y = float.NaN ){
		Vector3 pivot = tr.pivot;

		Vector3 v3Old = pivot;

		if( false == float.IsNaN( x ) ){
			pivot.x = x;
		}
		
		if( false == float.IsNaN( y ) ){
			pivot.y = y;
		}
		
		tr.pivot = pivot;

		return v3Old;
	}

	public static void SetColor( MaskableGraphic image, Color color ){
		image.color = color;
	}
	
	public static void SetColorA( MaskableGraphic image, float fA = 1.0f ){
		Color color = image.color;
		color.a = fA;
		image.color = color;
	}

	public static void SetColor( MaskableGraphic image, float r = float.NaN, float g = float.NaN, float b = float.NaN, float a = float.NaN ){
		Color color = image.color;
		
		if( false == float.IsNaN( r ) ){
			color.r = r;
		}
		
		if( false == float.IsNaN( g ) ){
			color.g = g;
		}
		
		if( false == float.IsNaN( b ) ){
			color.b = b;
		}
		
		if( false == float.IsNaN( a ) ){
			color.a = a;
		}
		
		image.color = color;
	}

	/// <summary>
	/// Requires an Image on go; only that component's color changes, not its children's.
	/// </summary>
	public static void SetColor( GameObject go, float r = float.NaN, float g = float.NaN, float b = float.NaN, float a = float.NaN ){
		Image image = go.GetComponent<Image>();
		Color color = image.color;
		
		if( false == float.IsNaN( r ) ){
			color.r = r;
		}
		
		if( false == float.IsNaN( g ) ){
			color.g = g;
		}
		
		if( false == float.IsNaN( b ) ){
			color.b = b;
		}
		
		if( false == float.IsNaN( a ) ){
			color.a = a;
		}
		
		image.color = color;
	}

	public static void SetMaterial( MaskableGraphic image, string strShader = null ){
		// A null or empty name clears the material so the graphic uses its default UI material;
		// otherwise the Resources path is loaded as a Material.
		if (string.IsNullOrEmpty(strShader)) {
			image.material = null;
		}else {
			image.material =(Material)Resources.Load( strShader );
		}
	}
	
	public static void SetDefaultColor( MaskableGraphic img ){
		Shader sdr = Shader.Find( "UI/Default" );
		// Each call creates a new Material, so graphics set this way do not share one.
		Material mat = new Material(sdr);
		img.material = mat;
	}

	/// <summary>
	/// Applies a new "UI/GrayScale" material tinted 0.7 gray through "_Color"; exceptionImg, if
	/// given, gets a new default material so it keeps its normal colors.
	/// </summary>
	public static void SetGrayColor( MaskableGraphic img, MaskableGraphic exceptionImg = null ){	
		Color32 color32 = new Color ( 0.7f, 0.7f, 0.7f, 1.0f );
		Shader sdr = Shader.Find( "UI/GrayScale" );
		Material mat = new Material(sdr);
		mat.SetColor( "_Color", color32 );
		img.material = mat;

		if( null != exceptionImg ){
			Shader sdr0 = Shader.Find( "UI/Default" );
			Material mat0 = new Material(sdr0);
			exceptionImg.material = mat0;
		}
	}

	public static void SetGrayWithChild( GameObject go ){
		// GetComponentsInChildren includes go itself but skips inactive objects, so children
		// hidden at this moment are not grayed.
		MaskableGraphic[] graphic = go.GetComponentsInChildren<MaskableGraphic>();
		for (int i=0, iMax=graphic.Length; i<iMax; ++i) {
			// Buttons on each grayed object are made non-interactable; nothing here turns them
			// back on.
			Button button = graphic[i].GetComponent<Button>();
			if( null != button ) button.interactable = false;
			AppUI.SetGrayColor( graphic[i] );
		}
	}
}
