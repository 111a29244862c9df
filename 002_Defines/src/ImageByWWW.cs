/*
 * Loads images from the persistent data folder, from the network through a shared web-cache queue,
 * or out of per-platform asset bundles. It then puts them on a GameObject's Image, RawImage or
 * Renderer, or hands a Sprite to a callback. Every static entry point forwards to the single
 * instance stored in Awake, so such a component must have woken before any of them is called. Disk
 * and network loads for a GameObject all end in AsyncLoadImage, which checks a per-object stop
 * flag, applies the texture and fires the per-object callback held in two dictionaries.
 * Asset-bundle loads share one reference-counted request per file name through a static table, and
 * the bundle is unloaded when the last waiting coroutine releases it.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ImageByWWW : MonoBehaviour {

	/// <summary>
	/// Set by Awake, and every static method dereferences it, so calls made before any Awake throw
	/// a NullReferenceException.
	/// </summary>
	private static ImageByWWW _this;

	/// <summary>
	/// Holds one completion callback per GameObject, registered with Dictionary.Add, so asking for
	/// a second callback on an object whose previous one has not yet fired throws
	/// ArgumentException. An entry is removed when it fires, or when the load is stopped or its
	/// download fails.
	/// </summary>
	private Dictionary<GameObject, OnComplete> _dicCheckDelegate;
	/// <summary>
	/// Holds a stop flag for each GameObject with a load in flight. It is false when the load
	/// starts, set true by StopLoadingImage, and read and removed by AsyncLoadImage before anything
	/// is applied.
	/// </summary>
	private Dictionary<GameObject, bool> _dicCheckBreak;
    /// <summary>
    /// Placeholder texture for a missing local file, loaded from Resources on first need and reused
    /// afterwards.
    /// </summary>
    private Texture2D _textrans;

    /// <summary>
    /// Static, so queued downloads are shared by every instance, but they advance only while some
    /// instance runs Update.
    /// </summary>
    public static WebCache.WebCacheManager _WebCacheManager = new WebCache.WebCacheManager();

    /// <summary>
    /// Maps an asset-bundle file name to the one request that all coroutines asking for it share.
    /// An entry must leave the table when its reference count reaches zero, because the request's
    /// WWW is disposed at that point.
    /// </summary>
    private static Dictionary<string, WWWEX> _dicSameAB = new Dictionary<string, WWWEX>();

	void Awake()
	{
		_this = this;
		_dicCheckDelegate = new Dictionary<GameObject, OnComplete> ();
		_dicCheckBreak = new Dictionary<GameObject, bool> ();
	}

    void Update()
    {
        // Because of ExecuteInEditMode, this polling also runs outside play mode.
        _WebCacheManager.Check();
    }

	public delegate void OnComplete(GameObject go);
	public delegate void OnCompleteSprite(Sprite sprite, object obj=null);

	public static void StopLoadingImage(GameObject go)
	{
		// Only objects with a load in flight have an entry, so stopping an idle object does
		// nothing. The flag is acted on later in AsyncLoadImage, not here.
		if (_this._dicCheckBreak.ContainsKey (go)) 
        {
			_this._dicCheckBreak [go] = true;
		}
	}

    public static bool DownloadImage(string strUrlSubPath, string strFile)
    {
        // Prefetches without showing anything. The URL is the configured urlpatchres base, the
        // sub-path and the file name joined with no separators added. Returns true when a download
        // was queued and false when the file already sits in persistentDataPath/img.
        System.String workingURL = string.Format("{0}{1}{2}", App.gameConfig.GetString("urlpatchres"), strUrlSubPath, strFile);
        string localPath = Application.persistentDataPath + "/img";
        return _this.DownloadImage_(workingURL, localPath, strFile);
    }

	// ab
	public static void LoadSpriteByAB(string strFile, OnCompleteSprite onComplete, object obj=null, float fPivotX=0.5f, float fPivotY=0.5f)
	{	
		_this.StartCoroutine(CoLoadSpriteByAB(strFile, onComplete, obj, fPivotX, fPivotY));
	}

    public static void LoadSpriteByLocal(string strFile, OnCompleteSprite onComplete, object obj = null, float fPivotX = 0.5f, float fPivotY = 0.5f)
    {
        _this.StartCoroutine(CoLoadSpriteByLocal(strFile, onComplete, obj, fPivotX, fPivotY));
    }

    private static IEnumerator CoLoadSpriteByLocal(string strFile, OnCompleteSprite onComplete, object obj, float fPivotX = 0.5f, float fPivotY = 0.5f)
    {
        
        string strLocalFile = "file:///" + Application.persistentDataPath + "/img/" + strFile;

        WWW www = new WWW(strLocalFile);
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            Sprite spr = null;
            Texture2D tex = www.texture;            
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(fPivotX, fPivotY), 100);
            spr.name = strFile;

            onComplete(spr, obj);
        }
        else
        {
            AppUI.Toast("<color=#ff0000>Has no Image : " + strFile + "</color>", 3.0f, E_TOAST_TYPE.DEFAULT, true);
            Debug.LogError("<color=#ff0000>Has no Image : " + strFile + "</color>");
        }
    }

    /// <summary>
    /// Puts the asset named strFile from a platform asset bundle on go's Image. The bundle name
    /// drops both directory and extension. For example, strFile ui/icon.png opens
    /// img/icon.&lt;App.GetOS()&gt; and then loads the asset ui/icon.png from it.
    /// </summary>
    private static IEnumerator CoImageByByAB(GameObject go, string strFile, bool bNativeSize, float fPivotX = 0.5f, float fPivotY = 0.5f)
    {
        WWWEX www = null;

        // Either starts the request and takes the first reference, or joins the request already
        // running. The lock keeps the check and the add together.
        lock (_dicSameAB)
        {
            if (_dicSameAB.ContainsKey(strFile) == false)
            {
                string strLocalFile = string.Format("file:///{0}/img/{1}.{2}", Application.persistentDataPath, Path.GetFileNameWithoutExtension(strFile), App.GetOS());
                www = new WWWEX(strLocalFile);
                www.AddRef();
                _dicSameAB.Add(strFile, www);
            }
            else
            {
                www = _dicSameAB[strFile];
                www.AddRef();
            }
        }

        // Every sharer polls the same request, so all of them resume on the frame after it
        // finishes.
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            // The asset is looked up by the full strFile, not by the shortened bundle name.
            Texture2D tex = (Texture2D)www.LoadAsset(strFile);
            Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(fPivotX, fPivotY), 100);
            spr.name = strFile;
            // Only an Image target is handled on this path, with no RawImage or Renderer fallback
            // as in AsyncLoadImage.
            Image img = go.GetComponent<Image>();
            img.sprite = spr;
            if (bNativeSize)
            {
                img.SetNativeSize();
            }
        }
        else
        {
            // Dropping the entry makes the next request for this file open a fresh request instead
            // of joining the failed one.
            _dicSameAB.Remove(strFile);
            AppUI.Toast("<color=#ff0000>Has no Image : " + strFile + "</color>", 3.0f, E_TOAST_TYPE.DEFAULT, true);
            Debug.LogError("<color=#ff0000>Has no Image : " + strFile + "</color>");
            yield break;
        }

        // Releases this coroutine's reference. At zero, WWWEX unloads the bundle with
        // Unload(false), which keeps the texture already created, so the sprite set above stays
        // valid. The entry is then removed so no one joins a disposed request.
        lock (_dicSameAB)
        {
            www.ReleaseRef();

            if (www.iRef == 0)
            {
                _dicSameAB.Remove(strFile);
                www = null;
            }
        }  
    }

    /// <summary>
    /// Uses the same shared, reference-counted bundle load as CoImageByByAB, but the sprite goes to
    /// onComplete with obj passed through. The reference is released before the callback runs, so
    /// the bundle may already be unloaded when the callback receives the sprite, which
    /// Unload(false) allows.
    /// </summary>
    private static IEnumerator CoLoadSpriteByAB(string strFile, OnCompleteSprite onComplete, object obj, float fPivotX = 0.5f, float fPivotY = 0.5f)
    {
        WWWEX www = null;

        lock (_dicSameAB)
        {
            if (_dicSameAB.ContainsKey(strFile) == false)
            {
                string strLocalFile = string.Format("file:///{0}/img/{1}.{2}", Application.persistentDataPath, Path.GetFileNameWithoutExtension(strFile), App.GetOS());
                www = new WWWEX(strLocalFile);
                www.AddRef();
                _dicSameAB.Add(strFile, www);
            }
            else
            {
                www = _dicSameAB[strFile];
                www.AddRef();
            }
        }

        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = (Texture2D)www.LoadAsset(strFile);
            Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(fPivotX, fPivotY), 100);
            spr.name = strFile;

            lock (_dicSameAB)
            {
                www.ReleaseRef();

                if (www.iRef == 0)
                {
                    _dicSameAB.Remove(strFile);
                    www = null;
                }
            }

            onComplete(spr, obj);
        }
        else
        {
            _dicSameAB.Remove(strFile);
            AppUI.Toast("<color=#ff0000>Has no Image : " + strFile + "</color>", 3.0f, E_TOAST_TYPE.DEFAULT, true);
            Debug.LogError("<color=#ff0000>Has no Image : " + strFile + "</color>");
        }
    }

    /// <summary>
    /// Forgets all cached requests without releasing their references: each reference belongs to
    /// a coroutine still waiting, which releases it itself when its load ends.
    /// </summary>
    public static void Clear()
    {
        lock (_dicSameAB)
        {
            _dicSameAB.Clear();
        }
    }

	/// <summary>
	/// Looks directly under persistentDataPath, not in its img folder, and treats any exception
	/// from the check as a missing file.
	/// </summary>
	public static bool checkExistFile(string fileName)
	{
		string saveFilePath = Application.persistentDataPath + "/" + fileName;
		try 
		{
			return System.IO.File.Exists(saveFilePath);
		}
		catch
		{			
		}
		
        return false;
    }

    public bool DownloadImage_(string strUrl, string strLocalPath, string strFile)
    {
        // Existence is checked at persistentDataPath/img/strFile while the download goes to
        // strLocalPath, so the two agree only when strLocalPath is that folder, as DownloadImage
        // passes it. No handler or target object is attached to this download.
        string saveFilePath = Application.persistentDataPath + "/img/" + strFile;

        if (File.Exists(saveFilePath) == false)
        {
            _WebCacheManager.AddWebCache(strLocalPath, strUrl, strFile, null, null, false);
            return true;
        }

        return false;
    }

    public static void SetImageByAB(GameObject go, string strFile, bool bNativeSize, OnComplete onComplete=null)
    {
        _this.StartCoroutine(CoImageByABWithCallback(go, strFile, bNativeSize, onComplete));
    }

    private static IEnumerator CoImageByABWithCallback(GameObject go, string strFile, bool bNativeSize, OnComplete onComplete)
    {
        // The callback runs once the inner coroutine ends, whether the bundle load succeeded or
        // stopped on an error, since yield break also ends it.
        yield return _this.StartCoroutine(CoImageByByAB(go, strFile, bNativeSize, 0.5f, 0.5f));
        if (onComplete != null)
        {
            onComplete(go);
        }
    }

	public static bool SetImageByLocal(GameObject go, string strFile, bool bNativeSize, OnComplete onComplete=null)
	{
		// The callback is registered before the file check, so when the file is missing it still
		// fires, for the placeholder. The path here is persistentDataPath/strFile, not the img
		// folder.
		if (onComplete != null) {
			OnComplete func = onComplete;
			_this._dicCheckDelegate.Add (go, func);
		}

        string saveFilePath = Application.persistentDataPath + "/" + strFile;
		return _this.SetImageByLocal_ (go, saveFilePath, bNativeSize);
	}

	public bool SetImageByLocal_(GameObject go, string strLocalFile, bool bNativeSize)
	{
        if (null == go)
        {
            Debug.Log("******************* SetImageByLocal go is null:" + strLocalFile);
            return false;
        }

        if (File.Exists (strLocalFile)) {

			// The entry is created so that StopLoadingImage can cancel this load before
			// AsyncLoadImage runs.
			if (_dicCheckBreak.ContainsKey (go) == false) {
				_dicCheckBreak.Add (go, false);
			}
            
			ObjectManager.ObjectBase objectBase = new ObjectManager.ObjectBase (null);
			objectBase._bNativeSize = bNativeSize;

            // Loading is handed to ObjectManager.ObjectBase with AsyncLoadImage as its completion
            // delegate. The size flag is stored on that object rather than passed in the call.
            _this.StartCoroutine(objectBase.CoAsyncLoadTexture(go, strLocalFile, new ObjectManager.AsyncObjectCall(AsyncLoadImage)));

            return true;
		} else {
            Debug.Log(string.Format("**********QXR********* SetImageByLocal NotFound : {0} / {1}", go.name, strLocalFile));
            if (null == _textrans)
            {
                _textrans = Resources.Load("img/common/textrans") as Texture2D;
            }
            
            if (_dicCheckBreak.ContainsKey(go) == false) {
				_dicCheckBreak.Add (go, false);
			}

			// The placeholder is applied at once and never at native size. The method still
			// returns false, to report the file as missing.
			AsyncLoadImage (go, _textrans, false);
		}

		return false;
	}

	public static void SetImageByWWW_Fullpath(GameObject go, string strPath, string strFile, bool bNativeSize, OnComplete onComplete=null)
	{
		if (onComplete != null) {

			OnComplete func = onComplete;
			_this._dicCheckDelegate.Add (go, func);
		}
		// The URL is strPath and strFile joined exactly as given, while the cached copy is still
		// looked up and saved under persistentDataPath/img by strFile alone.
		System.String workingURL = System.String.Format("{0}{1}", strPath, strFile);
		string localFile = Application.persistentDataPath + "/img";
		_this.SetImageByWWW(go, workingURL, localFile, strFile, bNativeSize);		
	}

	public static void SetImageByWWW(GameObject go, string strUrlSubPath, string strFile, bool bNativeSize, OnComplete onComplete=null)
	{
		if (onComplete != null) {

			OnComplete func = onComplete;
			_this._dicCheckDelegate.Add (go, func);
		}
		// With base B, sub-path icons/ and file a.png, the URL is Bicons/a.png, so any separators
		// must come with the arguments.
		System.String workingURL = System.String.Format("{0}{1}{2}", App.gameConfig.GetString("urlpatchres"), strUrlSubPath, strFile);
		string localFile = Application.persistentDataPath + "/img";
		_this.SetImageByWWW(go, workingURL, localFile, strFile, bNativeSize);		
	}

	//strUr1 : 전체 url, strLocalPath : 파일이 존재할수있는 로컬 위치, strFile : 파일 네임

	public void SetImageByWWW(GameObject go, string strUrl, string strLocalPath, string strFile, bool bNativeSize)
    {   
        if (null == go)
        {
            Debug.Log("******************* SetImageByWeb go is null:" + strFile);
            return;
        }

        // The disk copy is found by strFile alone under persistentDataPath/img, whatever
        // strLocalPath says.
        string saveFilePath = Application.persistentDataPath + "/img/" + strFile;

        // The stop flag is created on both paths, so a load can also be cancelled while its
        // download is still queued.
        if (_dicCheckBreak.ContainsKey (go) == false) {
			_dicCheckBreak.Add (go, false);
		}

		if (File.Exists (saveFilePath)) {

			ObjectManager.ObjectBase objectBase = new ObjectManager.ObjectBase (null);
			objectBase._bNativeSize = bNativeSize;
			_this.StartCoroutine (objectBase.CoAsyncLoadTexture (go, saveFilePath, new ObjectManager.AsyncObjectCall (AsyncLoadImage)));

		} else {

			// On a miss, the download is queued with delegateProcess as its handler and go as its
			// user object, and the size flag is carried on the cache entry.
			_WebCacheManager.AddWebCache (strLocalPath, strUrl, strFile, delegateProcess, go, bNativeSize);
		}

	}

    /// <summary>
    /// Single end point of disk, download and placeholder loads. A stopped load is discarded
    /// together with its callback. Otherwise the texture goes to the first of Image, RawImage or
    /// Renderer found on go, and the pending callback fires.
    /// </summary>
    private void AsyncLoadImage(GameObject go, Texture2D texture2d, bool bNativeSize)
	{
		if (_dicCheckBreak.ContainsKey (go)) {

			if (_dicCheckBreak [go]) {

				_dicCheckBreak.Remove (go);
				_dicCheckDelegate.Remove (go);

				return;
			}

			_dicCheckBreak.Remove (go);
		}

        // Unity's == reports a destroyed GameObject as null, so objects destroyed during the load
        // are skipped here.
        if (null == go)
        {
            return;
        }
        
        Image img = go.GetComponent<Image>();
        if (null != img)
        {
            // The sprite covers the whole texture with its pivot at the bottom-left
            // (Vector2.zero), unlike the 0.5 default the other loaders use.
            img.sprite = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), Vector2.zero, 100.0f);
            if (bNativeSize)
            {
                img.SetNativeSize();
            }            
        }
        else
        {
            RawImage rawImg = go.GetComponent<RawImage>();
            if (null != rawImg)
            {
                rawImg.texture = texture2d;
                if (bNativeSize)
                {
                    rawImg.SetNativeSize();
                }
            }
            else if (null != go.GetComponent<Renderer>())
            {
                // Renderer.material gives this renderer its own material instance, so other
                // objects sharing the material keep their texture.
                go.GetComponent<Renderer>().material.mainTexture = texture2d;
            }            
        }

        // The callback is removed after it runs, so each registration fires at most once.
        if (_this._dicCheckDelegate.ContainsKey(go))
        {
            _this._dicCheckDelegate[go](go);
            _this._dicCheckDelegate.Remove(go);
        }
    }

	/// <summary>
	/// Download handler that returns false while the entry is running or after an error, and true
	/// once it has finished well. On error, every attached object forgets its callback and stop
	/// flag, so none of those callbacks fires.
	/// </summary>
	bool delegateProcess(WebCache.WebCacheBase cacheBase)
    { 
        if (!cacheBase.isDone)
        {
			return false;
        }

        string strError = cacheBase.error;
        if (null != strError)
        {            
            Debug.Log(strError + "  " + cacheBase.filename);

            for (int i = 0; i < cacheBase.GetUserObjects().Length; i++)
            {
                GameObject failedGo = (GameObject)cacheBase.GetUserObjects()[i];
                if (null == failedGo)
                {
                    continue;
                }
                _dicCheckDelegate.Remove(failedGo);
                _dicCheckBreak.Remove(failedGo);
            }

            return false;
        }       

        GameObject go = null;

		// One download can serve several objects. Each non-null one gets its own disk load of the
		// saved file, provided the file exists at fullFileName.
		for (int i = 0; i < cacheBase.GetUserObjects().Length; i++) 
        {
			go = (GameObject)cacheBase.GetUserObjects () [i];
			if (null == go) 
            {
                continue;
            }
				
			if (File.Exists (cacheBase.fullFileName) == true) {

				ObjectManager.ObjectBase objectBase = new ObjectManager.ObjectBase (null);
				objectBase._bNativeSize = cacheBase._bNativeSize;
                _this.StartCoroutine(objectBase.CoAsyncLoadTexture(go, cacheBase.fullFileName, new ObjectManager.AsyncObjectCall(AsyncLoadImage)));
            }
		}		

        return true;
    }    

    /// <summary>
    /// Reference-counted wrapper over one WWW request for an asset bundle. When ReleaseRef brings
    /// the count to zero, it unloads the bundle with Unload(false), disposes the request and nulls
    /// it. After that, isDone, error and LoadAsset would throw, so holders must stop using the
    /// wrapper then.
    /// </summary>
    private class WWWEX
    {
        private WWW _www;
        public int iRef { get; private set; }
        public bool isDone { get { return _www.isDone; } }
        public string error { get { return _www.error; } }

        public WWWEX(string strFile)
        {
            _www = new WWW(strFile);
        }

        public UnityEngine.Object LoadAsset(string strFile)
        {
            return _www.assetBundle.LoadAsset(strFile);
        }

        public void AddRef()
        {
            iRef++;
        }
        public void ReleaseRef()
        {
            iRef--;            
            if (iRef == 0)
            {
                _www.assetBundle.Unload(false);
                _www.Dispose();
                _www = null;
            }
        }
    }
}
