using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Patch
{
    public class PatchBase
    {
        public string _strFileName { get; protected set; }  // 파일명

        public WWW _wwwPatchObject { get; protected set; }  // 원격 파일

        public string _url { get; protected set; } // url
        /// <summary>
        /// The four callbacks come from the constructor; Check refuses to run while any of them is
        /// null.
        /// </summary>
        private PatchManager.ProcessCallback _fnProcessCallback;
        private PatchManager.SaveCallback _fnSaveCallback;
        private PatchManager.UnpackSaveCallback _fnUnpackSaveCallback;
        private PatchManager.DeleteCallback _fnDeleteCallback;

        /// <summary>
        /// Owner used to report completion, stop or retry, and to start the next revision.
        /// </summary>
        private PatchManager _patchManager;

        /// <summary>
        /// Progress counters for the current step. When unpacking, _iFileCurrent is advanced by
        /// PatchManager.Check as each async write finishes; Delete advances it itself for each
        /// listed path. The value -1 marks a failed save or a null asset list.
        /// </summary>
        public int _iFileTotalCount;
        public int _iFileCurrent;

        /// <summary>
        /// _iRevision is this patch's key in the manager's sorted list; _iRevisionTotal is the
        /// number of distinct revisions in the run.
        /// </summary>
        public int _iRevision;
        public int _iRevisionTotal;
        
        /// <summary>
        /// Counts files whose unpack callback returned false; it is only written in this class.
        /// </summary>
        private int _iErrorFileCurrent;

        public PatchBase(PatchManager patchManager, int iRevision, int iRevisionTotal, string url, PatchManager.ProcessCallback fnProcessCallback, PatchManager.SaveCallback fnSaveCallback, PatchManager.UnpackSaveCallback fnUnpackSaveCallback, PatchManager.DeleteCallback fnDeleteCallback)
        {
            // Appending the current tick count makes the request URL differ per instance, so a
            // cache cannot serve an old copy; Retry reuses this same URL.
            _url = url + "?p=" + DateTime.Now.Ticks;
            // Display name used in progress reports, e.g. revision 3 with a URL ending in
            // /data.zip gives "3(data.zip)".
            _strFileName = iRevision + "(" + Path.GetFileName(url) + ")";
            this._patchManager = patchManager;
            _iRevision = iRevision;
            _iRevisionTotal = iRevisionTotal;
            _fnProcessCallback = fnProcessCallback;
            _fnSaveCallback = fnSaveCallback;
            _fnUnpackSaveCallback = fnUnpackSaveCallback;
            _fnDeleteCallback = fnDeleteCallback;
        }

        /// <summary>
        /// Polled each frame while this is the manager's current patch. It returns PROCESSING until
        /// the download is done, then the process callback's result, which selects the coroutine
        /// the manager runs next.
        /// </summary>
        public E_PROCESS_COMPLETED Check()
        {
            // Start or Retry must have run first; without a WWW there is nothing to poll.
            if (_wwwPatchObject == null)
            {
                Debug.LogError("PatchManager Check null == _www");
                return E_PROCESS_COMPLETED.ERROR;
            }

            E_PROCESS_COMPLETED eResult = E_PROCESS_COMPLETED.PROCESSING;

            // Missing callbacks are logged, and the revision is removed from the queue through
            // Completed so it is not polled again.
            if (_fnProcessCallback == null || _fnSaveCallback == null || _fnUnpackSaveCallback == null || _fnDeleteCallback == null)
            {
                Debug.LogError("_fnProcessCallback " + _fnProcessCallback);
                Debug.LogError("_fnSaveCallback " + _fnSaveCallback);
                Debug.LogError("_fnUnpackSaveCallback " + _fnUnpackSaveCallback);
                Debug.LogError("_fnDeleteCallback " + _fnDeleteCallback);
                this._patchManager.Completed(_iRevision);
                return E_PROCESS_COMPLETED.ERROR;
            }

            eResult = _fnProcessCallback(this);

            // Outcomes are acted on only after the request has finished; while it runs the queue
            // is left as it is.
            if (_wwwPatchObject.isDone)
            {
                switch (eResult)
                {
                    // Removing the revision here, before the manager starts the coroutine, lets
                    // the coroutine's later StartPatch pick the next lowest revision.
                    case E_PROCESS_COMPLETED.UNPACK_SAVE:
                    case E_PROCESS_COMPLETED.SAVE:
                    case E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE:
                        this._patchManager.Completed(_iRevision);
                        break;
                    case E_PROCESS_COMPLETED.DELETE:
                        this._patchManager.Completed(_iRevision);
                        break;
                    case E_PROCESS_COMPLETED.PROCESSING:
                        break;
                    // Any other result after the download has finished counts as a failure. A
                    // retry applies while the revision number is below the total count, e.g.
                    // revision 3 of 5 is retried on the next manager Check, while revision 5 of 5
                    // stops the patch.
                    default:
                        if(_iRevisionTotal > _iRevision)
                        {
                            this._patchManager._bRetry = true;
                        }
                        else
                        {
                            this._patchManager.StopPatch(_iRevision);
                        }
                        break;
                }
            }
            
            return eResult;
        }

        /// <summary>
        /// www 시작
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            // Returns false without restarting when a download already exists, so repeated
            // StartPatch calls on the same head patch do not send the request again.
            if (_wwwPatchObject != null)
                return false;
            Debug.Log(_url);
            _wwwPatchObject = new WWW(_url);

            return true;
        }
        //www 시작
        public bool Retry()
        {
            // Unlike Start, this always discards any existing request and downloads again. It is
            // triggered by _bRetry, set either by a failed result or by the manager's stall
            // timeout.
            if (_wwwPatchObject != null)
            {
                Debug.Log("Retry Dispose");
                _wwwPatchObject.Dispose();
                _wwwPatchObject = null;
            }
            Debug.Log("Retry real " + _url);
            _wwwPatchObject = new WWW(_url);
            return true;
        }

        /// <summary>
        /// assetbundle unpack save
        /// </summary>
        /// <returns></returns>
        public IEnumerator UnpackSave()
        {
            bool bRet = true;
            // Only TextAsset entries are read. Their bytes go to the unpack callback, which starts
            // async writes whose completions the manager counts later.
            object[] all = _wwwPatchObject.assetBundle.LoadAllAssets(typeof(TextAsset));

            if (all != null)
            {
                this._iFileTotalCount = all.Length;
                // Reset before the loop because PatchManager.Check increments _iFileCurrent as
                // each async write finishes.
                this._iFileCurrent = 0;
                this._iErrorFileCurrent = 0;
                int iFileCnt = 0;

                foreach (System.Object obj in all)
                {
                    iFileCnt++;

                    TextAsset text = (TextAsset)obj;


                    // A false return stops the whole patch and skips StartPatch, so later
                    // revisions are not downloaded.
                    if (_fnUnpackSaveCallback(this, text.name, text.bytes) == false)
                    {
                        Debug.LogError("_patchManager.StopPatch  UnpackSave");
                        this._patchManager.StopPatch(_iRevision);
                        bRet = false;
                        _iErrorFileCurrent++;
                        break;
                    }

                    // Yields one frame after every tenth file and after the last one, e.g. 25
                    // files yield after 10, 20 and 25.
                    if (iFileCnt % 10 == 0 || iFileCnt == this._iFileTotalCount)
                    {
                        yield return null;
                    }
                }

                // Unload(true) also releases the loaded TextAssets; their bytes have already been
                // handed to the callback.
                _wwwPatchObject.assetBundle.Unload(true);
                _wwwPatchObject.Dispose();

                if (bRet)
                {
                    // The next revision starts as soon as the writes are issued. Their completions
                    // are still drained afterwards and credited to this PatchBase through each
                    // STATE_ACYNC.
                    this._patchManager.StartPatch();
                }
            }
            else
            {
                Debug.LogError("UnpackSave null == all");
                // Counters at -1 mark that nothing was unpacked. StartPatch is not called, so the
                // sequence halts here.
                _iFileTotalCount = -1;
                _iFileCurrent = -1;
                _iErrorFileCurrent = -1;
                _wwwPatchObject.assetBundle.Unload(true);
                _wwwPatchObject.Dispose();
            }

            Resources.UnloadUnusedAssets();

            yield break;
        }

        /// <summary>
        /// pp(zip byte) unpack
        /// </summary>
        /// <returns></returns>
        public IEnumerator UnpackSaveZip()
        {
            // Waits a single frame, and only if the request is still running; Check normally
            // schedules this coroutine after isDone.
            if(_wwwPatchObject.isDone == false)
            {
                yield return null;
            }

            bool bRet = true;

            // ZipLib.Decompress returns the archive entries as name-to-bytes pairs; a null result
            // stops the patch.
            Dictionary<string, byte[]> dicZip = ZipLib.Decompress(_wwwPatchObject.url, _wwwPatchObject.bytes);
            if(dicZip == null)
            {
                Debug.LogError("_patchManager.StopPatch  UnpackSaveZip null == dicZip");
                this._patchManager.StopPatch(_iRevision);
                _wwwPatchObject.Dispose();
                yield break;
            }

            // The entry count is the target that SavedUnpackAcync compares against as the async
            // writes are drained.
            this._iFileTotalCount = dicZip.Count;
            this._iFileCurrent = 0;

            int iFileCnt = 0;

            foreach (KeyValuePair<string, byte[]> dataZip in dicZip)
            {
                iFileCnt++;
                
                if (_fnUnpackSaveCallback(this, dataZip.Key, dataZip.Value) == false)
                {
                    Debug.LogError("_patchManager.StopPatch  UnpackSaveZip");
                    this._patchManager.StopPatch(_iRevision);
                    bRet = false;
                    _iErrorFileCurrent++;
                    break;
                }

                if (iFileCnt % 10 == 0 || iFileCnt == this._iFileTotalCount)
                {
                    yield return null;
                }
            }

            dicZip.Clear();
            _wwwPatchObject.Dispose();
            // The dictionary is cleared and a collection forced to release the decompressed
            // buffers before the next download begins.
            System.GC.Collect();

            if (bRet)
            {
                this._patchManager.StartPatch();
            }

            Resources.UnloadUnusedAssets();

            yield break;
        }

        /// <summary>
        /// text file delete
        /// </summary>
        /// <returns></returns>
        public IEnumerator Delete()
        {
            if (_wwwPatchObject.isDone == false)
            {
                yield return null;
            }

            // The body is a newline-separated list of paths relative to persistentDataPath. It is
            // read before Dispose, which releases the response.
            string strDeleteList = _wwwPatchObject.text.Trim();
            _wwwPatchObject.Dispose();

            try
            {
                string[] aStr = strDeleteList.Split('\n');

                this._iFileTotalCount = aStr.Length;

                // Stops at the first empty line. Trim has already removed leading and trailing
                // blank lines, so only a gap inside the list triggers this.
                for (int i = 0; i < _iFileTotalCount; ++i)
                {
                    string strFilePath = aStr[i];
                    if (string.IsNullOrEmpty(strFilePath))
                    {
                        break;
                    }

                    // Paths are appended to the data root as they are, so an entry such as
                    // "/img/old.png" maps to that file under the root.
                    string strPath = Application.persistentDataPath + strFilePath;
                    // Entries that resolve outside the data root are logged and not deleted, but
                    // they are still counted so progress can reach the total.
                    if (false == IsUnderPath(Application.persistentDataPath, strPath))
                    {
                        Debug.LogError("delete path out of data folder - " + strPath);
                    }
                    else if (File.Exists(strPath))
                    {
                        Debug.LogWarning("delete file - " + strPath);
                        File.Delete(strPath);
                    }
                    else if (Directory.Exists(strPath))
                    {
                        Debug.LogWarning("delete folder - " + strPath);
                        // Folders are removed recursively, together with their contents.
                        Directory.Delete(strPath, true);
                    }

                    _iFileCurrent++;
                    // The delete callback sees the incremented count and finishes the revision
                    // when it equals the total.
                    _fnDeleteCallback(this, strFilePath);
                }

                // Reached only when no exception was thrown; a logged exception leaves the
                // sequence halted.
                this._patchManager.StartPatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }

            yield break;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath so ".." segments collapse, then requires the result
        /// to equal the root or start with the root plus a separator. E.g. with root /data, /data/a
        /// passes, while /data/../x and /data2/a fail. An exception from an invalid path counts as
        /// outside.
        /// </summary>
        private static bool IsUnderPath(string strBase, string strPath)
        {
            try
            {
                string strRoot = Path.GetFullPath(strBase).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string strFull = Path.GetFullPath(strPath);
                return strFull == strRoot || strFull.StartsWith(strRoot + Path.DirectorySeparatorChar, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// file save
        /// </summary>
        /// <returns></returns>
        public IEnumerator Save()
        {
            bool bSave = false;
            // The save callback only schedules an async write; true means the write was issued,
            // not that it finished.
            bSave = _fnSaveCallback(this);

            if (!bSave)
            {
                // On failure every counter becomes -1 and the patch stops. The WWW is released in
                // both branches.
                _iFileTotalCount = -1;
                _iFileCurrent = -1;
                _iErrorFileCurrent = -1;
                this._patchManager.StopPatch(_iRevision);
                if (null != _wwwPatchObject.assetBundle)
                {
                    _wwwPatchObject.assetBundle.Unload(true);
                }
                _wwwPatchObject.Dispose();
            }
            else
            {
                // A plain save counts as a single file.
                _iFileTotalCount = 1;
                _iFileCurrent = 1;
                _iErrorFileCurrent = 0;

                if (null != _wwwPatchObject.assetBundle)
                {
                    _wwwPatchObject.assetBundle.Unload(true);
                }
                _wwwPatchObject.Dispose();

                // Starting the next revision does not wait for the write; SavedAsync later records
                // this revision as finished.
                this._patchManager.StartPatch();
            }

            Resources.UnloadUnusedAssets();

            yield return null;
        }
    }
}
