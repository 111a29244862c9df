/*
 * Drives the patch sequence. Revisions are queued in a list sorted by revision number, and only
 * the lowest one is worked on at a time. The host calls Check every frame: it first runs
 * completion handlers for async file writes that finished off the main thread, then handles a
 * pending retry, polls the current PatchBase, and launches the matching save, unpack or delete
 * coroutine on the given MonoBehaviour. Static helpers wrap file system calls and record failures
 * in an error list that the host reads through GetError. The completion queue and the error list
 * are static, so each constructor replaces them for all users.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Patch
{
    public class PatchManager
    {
        /// <summary>
        /// Keyed by revision. A SortedList keeps its keys ascending, so GetByIndex(0) returns the
        /// lowest revision still pending.
        /// </summary>
        private SortedList _listPatches;

        public PatchBase patchBase
        {
            get
            {
                return m_patchbase;
            }
        }
        bool m_errorflag;
        int m_totalprocesscount;
        /// <summary>
        /// The patch currently being downloaded or processed. It is null between revisions, after
        /// StopPatch and when the queue is empty, and IsPatch reports this.
        /// </summary>
        PatchBase m_patchbase;
        /// <summary>
        /// Write completions queued by EndWriteCallback, which can run on a worker thread. Check
        /// drains them on the main thread while holding a lock on the list.
        /// </summary>
        private static List<STATE_ACYNC> _listAcync;
        /// <summary>
        /// Error texts gathered by the static helpers; the host removes entries as it shows them.
        /// </summary>
        private static List<string> _listError;

        /// <summary>
        /// Stall detection state. _fTimeCheck accumulates time while download progress is
        /// unchanged, _fTimeTotal sums it a second at a time, and _fProgress holds the progress
        /// seen on the previous Check.
        /// </summary>
        private float _fTimeCheck;
        private float _fTimeTotal;
        private float _fProgress;

        /// <summary>
        /// Set by PatchBase.Check on a failed download or by the stall timeout. The next Check
        /// clears it and sends the current download again.
        /// </summary>
        public bool _bRetry;

        /// <summary>
        /// Returns PROCESSING while downloading, otherwise the action that the finished download
        /// requires.
        /// </summary>
        public delegate E_PROCESS_COMPLETED ProcessCallback(PatchBase patchBase);
        /// <summary>
        /// 파일 저장 Callback
        /// </summary>
        /// <param name="patchBase"></param>
        /// <returns>true 성공 : false 실패</returns>
        public delegate bool SaveCallback(PatchBase patchBase);
        /// <summary>
        /// assetbundle 파일 저장 Callback
        /// </summary>
        /// <param name="patchBase"></param>
        /// <returns>true 성공(계속진행) : false 실패(패치중단)</returns>
        public delegate bool UnpackSaveCallback(PatchBase patchBase, string strName, byte[] abyData);

        /// <summary>
        /// 파일 삭제 Callback
        /// </summary>
        /// <param name="patchBase"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public delegate bool DeleteCallback(PatchBase patchBase, string strName);

        /// <summary>
        /// constructor
        /// </summary>
        public PatchManager()
        {
            // Resets the static lists, discarding queued completions and errors left by any
            // earlier instance.
            this._listPatches = new SortedList();
            _listAcync = new List<STATE_ACYNC>();
            _listError = new List<string>();
        }

        /// <summary>
        /// add patch
        /// </summary>
        /// <param name="iRevision"></param>
        /// <param name="iRevisionTotal"></param>
        /// <param name="url"></param>
        /// <param name="fnProcessCallback"></param>
        /// <param name="fnSaveCallback"></param>
        /// <param name="fnUnpackSaveCallback"></param>
        /// <param name="fnDeleteCallback"></param>
        /// <returns></returns>
        public bool AddPatch(int iRevision, int iRevisionTotal, string url, ProcessCallback fnProcessCallback, SaveCallback fnSaveCallback, UnpackSaveCallback fnUnpackSaveCallback, DeleteCallback fnDeleteCallback)
        {
            try
            {
                // SortedList.Add throws on a duplicate revision key; the exception is logged and
                // false is returned.
                this._listPatches.Add(iRevision, new PatchBase(this, iRevision, iRevisionTotal, url, fnProcessCallback, fnSaveCallback, fnUnpackSaveCallback, fnDeleteCallback));
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// start patch
        /// </summary>
        /// <returns></returns>
        public bool StartPatch()
        {
            try
            {
                if (null == this._listPatches || 0 == this._listPatches.Count)
                {
                    Debug.LogWarning("StartPatch count == 0");
                    m_patchbase = null;
                    return false;
                }

                // Always takes the lowest pending revision; once Completed has removed the
                // finished one, this is the next in order.
                m_patchbase = (PatchBase)this._listPatches.GetByIndex(0);
                Debug.Log(string.Format("StartPatch {0}, Remain {1}", m_patchbase._iRevision, this._listPatches.Count));
                // Returns false if this patch's download was already started.
                return m_patchbase.Start();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                _listError.Add("StartPatch\n" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// retry patch
        /// </summary>
        /// <returns></returns>
        public void RetryPatch()
        {
            try
            {
                if (null == this._listPatches || 0 == this._listPatches.Count)
                {
                    Debug.LogWarning("RetryPatch count == 0");
                    m_patchbase = null;
                    return;
                }

                // Sends the download of the lowest pending revision again.
                m_patchbase = (PatchBase)this._listPatches.GetByIndex(0);
                Debug.Log("RetryPatch " + _listPatches.Count);
                m_patchbase.Retry();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                _listError.Add("RetryPatch\n" + e.ToString());
                return;
            }
        }

        /// <summary>
        /// 강제 패치 종료
        /// </summary>
        /// <param name="fileversion"></param>
        public void StopPatch(int fileversion)
        {
            // Only clears the current patch. The revision stays queued, and the sequence halts
            // until StartPatch or RetryPatch is called again.
            Debug.LogWarning("StopPatch " + fileversion);
            m_patchbase = null;
        }

        /// <summary>
        /// 패치 중인지 상태
        /// </summary>
        /// <returns></returns>
        public bool IsPatch()
        {
            return !(null == m_patchbase);
        }


        /// <summary>
        /// 현재 패치 완료를 dictionary 삭제
        /// </summary>
        /// <param name="fileversion"></param>
        public void Completed(int fileversion)
        {
            Debug.Log("Completed " + fileversion);
            // Removing the key is what lets the next StartPatch advance; SortedList.Remove ignores
            // a key it does not contain.
            this._listPatches.Remove(fileversion);
            m_patchbase = null;
        }

        /// <summary>
        /// patch 진행 및 확인
        /// </summary>
        /// <returns></returns>
        public E_PROCESS_COMPLETED Check(MonoBehaviour pgo)
        {
            // Drained before the null check below, so writes from a revision that has already been
            // completed are still counted while no patch is current.
            lock (_listAcync)
            {
                while (0 < _listAcync.Count)
                {
                    STATE_ACYNC obj = _listAcync[0];
                    // The count is incremented before func runs so the callback can compare
                    // _iFileCurrent with _iFileTotalCount; e.g. the 25th of 25 writes triggers
                    // completion.
                    obj.patchBase._iFileCurrent++;
                    obj.func(obj.filename, obj.patchBase);
                    _listAcync.RemoveAt(0);
                }
            }

            // The retry runs here on the main thread, not at the place that set the flag.
            if(_bRetry)
            {
                _bRetry = false;
                RetryPatch();
            }

            if (null == m_patchbase)
                return E_PROCESS_COMPLETED.ERROR;

            PatchBase _curPatchBase = m_patchbase;
            // Held in a local because PatchBase.Check can call Completed, which sets m_patchbase
            // to null before the coroutine below is started.
            E_PROCESS_COMPLETED result = m_patchbase.Check();

            switch (result)
            {
                case E_PROCESS_COMPLETED.SAVE:
                    // Each action resets the stall total so time spent saving or unpacking is not
                    // counted as a stalled download.
                    _fTimeTotal = 0;
                    pgo.StartCoroutine(_curPatchBase.Save());
                    break;
                case E_PROCESS_COMPLETED.UNPACK_SAVE:
                    _fTimeTotal = 0;
                    pgo.StartCoroutine(_curPatchBase.UnpackSave());
                    break;
                case E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE:
                    _fTimeTotal = 0;
                    pgo.StartCoroutine(_curPatchBase.UnpackSaveZip());
                    break;
                case E_PROCESS_COMPLETED.DELETE:
                    _fTimeTotal = 0;
                    pgo.StartCoroutine(_curPatchBase.Delete());
                    break;
                default:
                    // PROCESSING and failure results land here and feed stall detection. While
                    // progress matches the previous frame, time accumulates. Each time _fTimeCheck
                    // reaches one second its value is added to _fTimeTotal and one second is taken
                    // off; e.g. at 0.016 s per frame, 63 frames give 1.008, so the total grows by
                    // 1.008 and 0.008 remains. Past 60 the download is retried.
                    if(_fProgress == _curPatchBase._wwwPatchObject.progress)
                    {
                        _fTimeCheck += Time.deltaTime;
                        if(_fTimeCheck >= 1)
                        {
                            _fTimeTotal += _fTimeCheck;
                            _fTimeCheck -= 1f;
                            Debug.Log("Check :: " + result + "  ,  " + _fTimeCheck + "  ,  " + _curPatchBase._wwwPatchObject.progress);
                            if(_fTimeTotal > 60)
                            {
                                Debug.LogError("TimeOut 60Sec Retry");
                                _bRetry = true;
                                _fTimeTotal = 0;
                            }
                        }
                    }
                    else
                    {
                        // Any change in progress resets both timers.
                        _fTimeCheck = 0;
                        _fTimeTotal = 0;
                    }
                    _fProgress = _curPatchBase._wwwPatchObject.progress;
                    break;
            }

            return result;
        }

        public static bool CreateDirectory(string dir)
        {
            try
            {
                // Also creates missing parent folders, and succeeds if the folder already exists.
                Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception ex)
            {
                Debug.Log(ex.ToString() + " :: " + dir);
                _listError.Add("CreateDirectory : " + dir + "\n" + ex.ToString());
                return false;
            }
        }

        public static bool IsDirectory(string dir)
        {
            return System.IO.Directory.Exists(dir);
        }

        public static void RemoveDirectory(string dir)
        {
            try
            {
                // Non-recursive, so a folder that is not empty throws; the error is only logged.
                System.IO.Directory.Delete(dir);
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString() + " :: " + dir);
            }
        }

        /// <summary>
        /// With overwrite false, an existing file makes this fail; otherwise File.Create truncates
        /// any existing file.
        /// </summary>
        public static bool SaveFile(string filename, byte[] contents, bool overwrite = true)
        {
            try
            {
                if (overwrite == false)
                {
                    if (File.Exists(filename)== true)
                    {
                        Debug.LogError("SaveFile overwrite");
                        return false;
                    }
                }

                FileStream fileStream = System.IO.File.Create(filename);
                fileStream.Write(contents, 0, contents.Length);
                fileStream.Close();
                fileStream = null;
                Resources.UnloadUnusedAssets();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString() + " :: " + filename);
                _listError.Add("SaveFile : " + filename + "\n" + e.ToString());
                return false;
            }


            return true;
        }

        /// <summary>
        /// Starts a write that completes asynchronously. func is not called here but later, from
        /// PatchManager.Check on the main thread. If the stream cannot be opened, the error is
        /// recorded and func is never called.
        /// </summary>
        public static void SaveFileAsync(string filename, byte[] contents, PatchBase patchBase, Func<string, PatchBase, bool> func)
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create replaces an existing file; the parent folder must already exist.
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            }
            catch (Exception e)
            {
                string str = "new FileStream : " + filename + "\n" + e.ToString();
                Debug.LogError(str);
                _listError.Add(str);
                return;
            }

            try
            {
                // The state object carries the stream so the completion callback can end and close
                // it.
                fs.BeginWrite(contents, 0, contents.Length, new AsyncCallback(EndWriteCallback), new STATE_ACYNC(filename, patchBase, fs, func));
            }
            catch (Exception e)
            {
                string str = "SaveFileAsync3 : " + filename + "\n" + e.ToString();
                Debug.LogError(str);
                _listError.Add(str);
            }
        }

        /// <summary>
        /// Runs when the asynchronous write completes, possibly on a worker thread, so it does no
        /// Unity work and only queues the state for Check.
        /// </summary>
        private static void EndWriteCallback(IAsyncResult asyncResult)
        {
            STATE_ACYNC state = asyncResult.AsyncState as STATE_ACYNC;
            FileStream fs = state.fs;
            try
            {
                fs.EndWrite(asyncResult);
            }
            catch (Exception e)
            {
                string str = "EndWriteCallback : " + state.filename + "\n" + e.ToString();
                Debug.LogError(str);
                lock (_listError)
                {
                    _listError.Add(str);
                }
                // A failed write is not queued, so its file never advances _iFileCurrent.
                return;
            }
            finally
            {
                // Closes the stream on both success and failure.
                fs.Close();
                fs = null;
            }

            lock (_listAcync)
            {
                _listAcync.Add(state);
            }
        }


        public static void RemoveFile(string filename)
        {
            try
            {
                File.Delete(filename);
            }
            catch (Exception ex)
			{
				Debug.Log((object)(ex.ToString() + " :: " + filename));
                _listError.Add("RemoveFile : " + filename + "\n" + ex.ToString());
			}
        }

        public static bool RenameFile(string oldfilename, string newfilename)
        {
            try
            {
                // File.Move fails if the target already exists; the failure is recorded and false
                // is returned.
                File.Move(oldfilename, newfilename);
            }
            catch (Exception ex)
			{
				Debug.Log((object)(ex.ToString() + " :: " + oldfilename + " :: " + newfilename));
                _listError.Add("RenameFile : " + oldfilename + "\n" + ex.ToString());
                return false;
            }
            return true;
        }

        public List<string> GetError()
        {
            // Returns the live shared list, so a caller that removes entries changes it for every
            // reader.
            return _listError;
        }
    }
}
