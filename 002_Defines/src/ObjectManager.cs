using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a texture from a local file over WWW and hands it to a callback.
/// </summary>
public class ObjectManager
{
	public delegate void AsyncObjectCall(GameObject go, Texture2D texture2d, bool bNativeSize);

	public class ObjectBase
	{
		public object _owner;
		public bool _bNativeSize;

		public ObjectBase(object owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// strFile is a local path. The callback gets the texture, or is not called when the file
		/// can't be read.
		/// </summary>
		public IEnumerator CoAsyncLoadTexture(GameObject go, string strFile, AsyncObjectCall onLoaded)
		{
			WWW www = new WWW("file:///" + strFile);
			while (false == www.isDone)
				yield return null;

			if (string.IsNullOrEmpty(www.error))
			{
				Texture2D tex = www.texture;
				www.Dispose();
				onLoaded(go, tex, _bNativeSize);
			}
			else
			{
				Debug.LogError(www.error + " " + strFile);
				www.Dispose();
			}
		}
	}
}
