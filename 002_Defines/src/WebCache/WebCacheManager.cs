using UnityEngine;
using System.Collections.Generic;

namespace WebCache
{
    /// <summary>
    /// Downloads files into a local folder, one download a file however many objects wait for it.
    /// Check must be called every frame; it saves each finished download and hands it to its
    /// callback once.
    /// </summary>
    public class WebCacheManager
    {
        public delegate bool ProcessCallback(WebCacheBase cacheBase);

        private List<WebCacheBase> _listCache = new List<WebCacheBase>();

        /// <summary>
        /// A file already downloading gets the object added to its waiters instead of a second
        /// download.
        /// </summary>
        public void AddWebCache(string strLocalPath, string strUrl, string strFile, ProcessCallback fnProcess, GameObject goUser, bool bNativeSize)
        {
            string strFullFileName = System.IO.Path.Combine(strLocalPath, strFile);

            WebCacheBase cacheBase = _listCache.Find(a => a.fullFileName == strFullFileName);
            if (null == cacheBase)
            {
                cacheBase = new WebCacheBase(strUrl, strFullFileName, strFile, fnProcess, bNativeSize);
                _listCache.Add(cacheBase);
            }

            if (null != goUser)
                cacheBase.AddUserObject(goUser);
        }

        public void Check()
        {
            for (int i = _listCache.Count - 1; i >= 0; --i)
            {
                WebCacheBase cacheBase = _listCache[i];
                if (false == cacheBase.Update())
                    continue;

                _listCache.RemoveAt(i);
                cacheBase.Process();
            }
        }
    }
}
