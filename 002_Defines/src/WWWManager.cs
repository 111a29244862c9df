/*
 * Caches downloads and asset-bundle loads in static dictionaries keyed by URL or asset name, and
 * unpacks an in-memory zip archive into a map of names to bytes. Init must run before any other
 * WWWManager method except IsExist_In_GameObject, because it creates the dictionaries. Each URL
 * gets one WWW that is reused, and each asset loader checks its own cache first, touching the
 * bundle only on a miss. Dispose releases the cached WWW objects and their bundles, but leaves the
 * asset caches filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class WWWManager
{
	public	static	bool IsExist_In_GameObject(string strName)
	{
		// Returns false instead of throwing when called before Init.
		if(_dicGameObject == null)
		{
			return false;
		}

		return _dicGameObject.ContainsKey(strName);
	}

	public	static	void	Init()
	{
		_dicWWW			= new Dictionary<string, WWW>();
		_dicGameObject	= new Dictionary<string, Object>();
		_dicTexture2D	= new Dictionary<string, Texture2D>();
		_dicMaterial	= new Dictionary<string, Material>();
	}

	public	static	WWW	WWW(string url)
	{
		// The first request for a URL starts a download; later requests return that same WWW,
		// whether finished, pending or failed.
		if(_dicWWW.ContainsKey(url) == false)
		{
			WWW	www	= new WWW(url);
			_dicWWW.Add(url, www);
			return	www;
		}
		else
		{
			return	_dicWWW[url];
		}
	}

	public	static	Texture2D	AssetbundleLoadTexture2D(WWW www, string strFile)
	{
		Texture2D	texture2D	= null;

		Debug.Log("strFile  " + strFile);

		// The cache key is the asset name alone, so the same name asked for from another bundle
		// returns the texture cached first.
		if(_dicTexture2D.ContainsKey(strFile) == true)
		{
			texture2D	= _dicTexture2D[strFile];
		}
		else
		{
			if(www.assetBundle == null)
			{
				return	null;
			}

			if(www.assetBundle.Contains(strFile) == false)
			{
				return	null;
			}

			texture2D	= www.assetBundle.LoadAsset(strFile, typeof(Texture2D)) as Texture2D;
			_dicTexture2D.Add(strFile, texture2D);

		}

		return	texture2D;
	}

	public	static	Material	AssetbundleLoadMaterial(WWW www, string strFile)
	{
		Material	material	= null;

		Debug.Log("strFile  " + strFile);

		if(_dicMaterial.ContainsKey(strFile) == true)
		{
			material	= _dicMaterial[strFile];
		}
		else
		{
			if(www.assetBundle == null)
			{
				return	null;
			}

			if(www.assetBundle.Contains(strFile) == false)
			{
				return	null;
			}

			material	= www.assetBundle.LoadAsset(strFile, typeof(Material)) as Material;
			_dicMaterial.Add(strFile, material);

		}

		return	material;
	}


	/// <summary>
	/// When bUnload is true, the bundle is unloaded right after a new asset loads; Unload(false)
	/// keeps the loaded asset alive. A cache hit never unloads anything.
	/// </summary>
	public	static	GameObject AssetbundleLoad(WWW www, string strFile, bool bUnload = true)
	{
		Object		go = null;

		if(_dicGameObject.ContainsKey(strFile) == true)
		{
			go	= _dicGameObject[strFile];
		}
		else
		{
			if(www.assetBundle.Contains(strFile) == false)
			{
				return null;
			}

			go	= www.assetBundle.LoadAsset(strFile, typeof(GameObject)) as GameObject;

			_dicGameObject.Add(strFile, go);

			if(bUnload == true)
			{
				www.assetBundle.Unload(false);
			}
		}

		return	go as GameObject;
	}

	public	static	void	Dispose()
	{
		foreach(KeyValuePair<string, WWW>	kv in _dicWWW)
		{
			WWW	www	= kv.Value;
			// Only requests without an error get their bundle unloaded and disposed; failed ones
			// are just dropped when the dictionary is cleared.
			if(string.IsNullOrEmpty(www.error) == true)
			{
				if(www != null && www.assetBundle != null)
				{
					www.assetBundle.Unload(false);
				}
				www.Dispose();
			}

			www	= null;
		}
		_dicWWW.Clear();

		Resources.UnloadUnusedAssets();
	}


	private	static	Dictionary<string, WWW>		_dicWWW;
	private	static	Dictionary<string, Object>	_dicGameObject;
	private	static	Dictionary<string, Texture2D>	_dicTexture2D;
	private	static	Dictionary<string, Material>	_dicMaterial;
}

public class ZipLib
{
	public	delegate	void	DelegateFile(string strFile, byte[] abyFile);
	public	delegate	void	DelegateEnd();

	/// <summary>
	/// Returns null after showing a repatch error popup under the "overlay" object if anything
	/// throws; otherwise returns file entries keyed by their zip path.
	/// </summary>
	public static Dictionary<string, byte[]>	Decompress(string strFile, byte[] abyData)
	{
		Dictionary<string, byte[]>	dic	= new Dictionary<string, byte[]>();

		try
		{
			using(ICSharpCode.SharpZipLib.Zip.ZipInputStream zipIn = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(new System.IO.MemoryStream(abyData)))
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;

				while((theEntry = zipIn.GetNextEntry()) != null)
				{
					string	fileName	= theEntry.Name;
					// The size comes from the entry header and sets the buffer length.
					int		length		= (int)theEntry.Size;

					if(theEntry.IsFile == true)
					{
						byte[] buffer			= new byte[length];
						int offset				= 0;
						int		size			= 0;
						int		sizeRemaining 	= length;

						// Read can return fewer bytes than asked, so this loops until the buffer
						// is full or the stream ends.
						do{
							size = zipIn.Read(buffer, offset, sizeRemaining);
							sizeRemaining	-= size;
							offset			+= size;
						}while(size > 0 && sizeRemaining > 0);

						// Every ".bytes" in the name is removed, so "ui/icon.bytes" becomes
						// "ui/icon". If two entries end up with the same name, the first is kept
						// and the second is only logged.
						string	fileName2	= fileName.Replace(".bytes", string.Empty);
						if(dic.ContainsKey(fileName2))
						{
							Debug.LogError("testlog2 : " + fileName2);
						}
						else
						{
							dic.Add(fileName2, buffer);//그냥 바이트 자체를 넘김
						}
						
						buffer	= null;
					}
				}
				zipIn.Dispose();
				zipIn.Close();
			}				

			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		}
		catch(System.Exception e)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("{0}\n\n<color=#ff0000>{1}</color>\n\n{2}", strFile, e.ToString(), TextManager.Get(9, TextManager.E_TYPE.TEXT_IN_GAME).strText), PopupError.E_ACTION.REPATCH);
			dic	= null;
		}
		return	dic;
	}
}
