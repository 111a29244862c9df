using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace WebCache
{
    /// <summary>
    /// One download: the file at the url saved as fullFileName, and the objects waiting for it.
    /// error is null after a good download.
    /// </summary>
    public class WebCacheBase
    {
        public string filename { get; private set; }
        public string fullFileName { get; private set; }
        public bool _bNativeSize { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }

        private WWW _www;
        private WebCacheManager.ProcessCallback _fnProcess;
        private List<Object> _listUserObject = new List<Object>();

        public WebCacheBase(string strUrl, string strFullFileName, string strFile, WebCacheManager.ProcessCallback fnProcess, bool bNativeSize)
        {
            filename = strFile;
            fullFileName = strFullFileName;
            _bNativeSize = bNativeSize;
            _fnProcess = fnProcess;
            _www = new WWW(strUrl);
        }

        public void AddUserObject(Object obj)
        {
            if (false == _listUserObject.Contains(obj))
                _listUserObject.Add(obj);
        }

        public Object[] GetUserObjects()
        {
            return _listUserObject.ToArray();
        }

        /// <summary>
        /// True once the download has ended, with the file saved when it came through.
        /// </summary>
        public bool Update()
        {
            if (isDone)
                return true;
            if (false == _www.isDone)
                return false;

            error = string.IsNullOrEmpty(_www.error) ? null : _www.error;
            if (null == error)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fullFileName));
                File.WriteAllBytes(fullFileName, _www.bytes);
            }
            _www.Dispose();
            isDone = true;
            return true;
        }

        public void Process()
        {
            if (null != _fnProcess)
                _fnProcess(this);
        }
    }
}
