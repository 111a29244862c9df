/*
 * Unity component that runs a patch session. Start requests the revision list from the server,
 * ResGetPatchList queues one download per revision in a PatchManager, and Update drives that
 * manager each frame and shows one queued error per frame. The callbacks here use each revision's
 * option to decide whether its download is saved as a file, unpacked from a bundle or archive, or
 * used as a delete list, and they report progress through the progress delegate. SavedFiles
 * advances the finished count after each revision, records that revision, and fires the completion
 * delegate after the last one.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;

public class PatchsByProtocol : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started instance.
    /// </summary>
    public static PatchsByProtocol _this;
    DelegateLog _delegateLog;
    DelegatePatchComplete _delegatePatchComplete;
    DelegateProgress _delegateProgress;

    int _iRevType;
    int _iPatchRev;

    /// <summary>
    /// Number of revisions finished in this session. SavedFiles increments it, and it is passed as
    /// the current index in progress reports.
    /// </summary>
    int _iCurrent;

    int _iRevisionTotal;
    int _iRevServer;

    Patch.PatchManager _patchmanager;

    /// <summary>
    /// Each revision's option, URL and file name, keyed by revision; the callbacks look entries up
    /// by PatchBase._iRevision.
    /// </summary>
    Dictionary<int, PatchInfo> _dicData;

    WWW _wwwRev;
    WWW _wwwUrl;

    string _strOS;
    /// <summary>
    /// Static so the error popups in Update attach to the object passed to AddComponent.
    /// </summary>
    static GameObject _goParent;
    string _strPreventCache;

    /// <summary>
    /// getpatchlist recv
    /// </summary>
    /// <param name="res"></param>
    public void ResGetPatchList(GetPatchListRes res)
    {
        if (null != _delegateLog)
        {
            _delegateLog(string.Empty);
        }
        Loading.HideSpin(false);

        // A null or empty list means there is nothing to patch, so completion is signalled at
        // once.
        if (null != res.PatchFileList && 0 < res.PatchFileList.Count)
        {
            Debug.Log(string.Format("res.PatchFileList {0} / {1}", _iRevisionTotal, res.PatchFileList.Count));
            foreach (PatchFileInfo info in res.PatchFileList)
            {
                int iRevNum = info.Rev;
                // The server's numeric option is cast directly to E_PROCESS_COMPLETED;
                // PatchProcess later uses it to choose the save path.
                Patch.E_PROCESS_COMPLETED iOpt = (Patch.E_PROCESS_COMPLETED)info.opt;
                string strUrl = info.url;

                AddDic(iRevNum, iOpt, strUrl);
            }

            // Counted after de-duplication in AddDic, so a repeated revision does not inflate the
            // total.
            _iRevisionTotal = this._dicData.Count;

            // Dictionary order does not matter here, because the manager's sorted list orders
            // patches by revision.
            foreach (KeyValuePair<int, PatchInfo> kvp in this._dicData)
            {
                int iRevision = kvp.Key;
                PatchInfo info = kvp.Value;
                _patchmanager.AddPatch(iRevision, _iRevisionTotal, info.strUrl, PatchProcess, PatchCompletedSaveAsset, PatchCompletedUnpack, PatchCompletedDelete);
            }

            // Starts the lowest revision; the rest follow one at a time as each finishing
            // coroutine calls StartPatch.
            _patchmanager.StartPatch();
        }
        else
        {
            if (null != _delegatePatchComplete)
            {
                _delegatePatchComplete();
            }
        }
    }
    /// <summary>
    /// Adds the component and stores the settings; Unity calls Start later, which sends the patch
    /// list request.
    /// </summary>
    public static void AddComponent(GameObject goParent, int iRevType, int iPatchRev, DelegateLog delegateLog, DelegateProgress delegateProgress, DelegatePatchComplete delegatePatchComplete)
    {
        _goParent = goParent;
        PatchsByProtocol obj = goParent.AddComponent<PatchsByProtocol>();
        obj._iRevType = iRevType;
        obj._iPatchRev = iPatchRev;
        obj._delegateLog = delegateLog;
        obj._delegatePatchComplete = delegatePatchComplete;
        obj._delegateProgress = delegateProgress;
    }

    private void OnDestroy()
    {
    }
    #region mono
    // Use this for initialization
    void Start()
    {
        _this = this;
        Init(_iPatchRev);
    }

    void Update()
    {
        if (_patchmanager == null)
            return;

        // Check runs write completions, retries and the current patch's next step, so it must be
        // called every frame for the sequence to advance.
        _patchmanager.Check(this);

        List<string> listError = _patchmanager.GetError();
        if (0 < listError.Count)
        {
            // Shows and removes only the oldest error each frame, so several errors appear over
            // consecutive frames.
            PopupError.InstantiatePopup(_goParent, listError[0], PopupError.E_ACTION.NONE);
            listError.RemoveAt(0);
        }
    }
    #endregion

    #region init
    void Init(int iPatchRev)
    {
        _patchmanager = new Patch.PatchManager();
        _dicData = new Dictionary<int, PatchInfo>();

        string strPatchPath = Application.persistentDataPath;
        // The img folder is created up front because image entries are written into it with
        // FileStream, which does not create folders.
        if (false == Patch.PatchManager.IsDirectory(strPatchPath + "/img"))
        {
            Patch.PatchManager.CreateDirectory(strPatchPath + "/img");
        }

        _iCurrent = 0;

        byte byOs = (byte)App.DeviceOS;
        string strLanguage = App.language.GetLowerText();
        byte byRevType = (byte)_iRevType;
        int iPatchRevision = iPatchRev;

        // The response arrives in ResGetPatchList.
        ProtoHandler._this.ReqGetPatchList(byOs, byRevType, strLanguage, iPatchRevision);

        if (null != _delegateLog)
        {
            _delegateLog("Request Patch List");
        }
    }
    #endregion

    #region data

    private void AddDic(int iRevision, Patch.E_PROCESS_COMPLETED ePC, string strUrl)
    {
        PatchInfo info = new PatchInfo();
        info.eOption = ePC;
        // The URL is the configured patch base plus the server path. A "{0}" placeholder is
        // replaced with the text from App.language.GetLowerText(); e.g. with that text "en",
        // "text_{0}.zip" becomes "text_en.zip".
        info.strUrl = GetUrl(strUrl);
        if(info.strUrl.Contains("{0}"))
        {
            info.strUrl = string.Format(info.strUrl, App.language.GetLowerText());
        }
        // The file name is the last URL segment after substitution; plain saves use it as the
        // target name.
        info.strFilename = Path.GetFileName(info.strUrl);

        // The first entry for a revision wins; a duplicate raises an error popup and is dropped.
        if(!_dicData.ContainsKey(iRevision))
        {
            _dicData.Add(iRevision, info);
        }
        else
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "The same Revision exists.\n" + iRevision + ", " + (int)ePC + ", " + strUrl, PopupError.E_ACTION.NONE);
        }
    }
    private class PatchInfo
    {
        public Patch.E_PROCESS_COMPLETED eOption;
        public string strUrl;
        public string strFilename;
    }
    #endregion
    #region callback
    /// <summary>
    /// 다운로드 상태(처리완료 여부, callback 확인을 통한 저장 타입 판단)
    /// </summary>
    /// <param name="patchBase"></param>
    /// <returns></returns>
    Patch.E_PROCESS_COMPLETED PatchProcess(Patch.PatchBase patchBase)
    {
        // Polled by PatchBase.Check each frame. While downloading it reports the WWW progress and
        // returns PROCESSING. Once the download is done it reports 1, turns a request error into a
        // popup and ERROR, and otherwise maps the revision's option to the action to run.
        WWW www = patchBase._wwwPatchObject;

        if (false == www.isDone)
        {
            SetPatch(_iCurrent, _iRevisionTotal, www.progress, false, patchBase._strFileName);
            return Patch.E_PROCESS_COMPLETED.PROCESSING;
        }

        SetPatch(_iCurrent, _iRevisionTotal, 1f, false, string.Empty);

        string strError = www.error;
        if (null != strError)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strError, PopupError.E_ACTION.NONE);
            return Patch.E_PROCESS_COMPLETED.ERROR;
        }

        PatchInfo info = _dicData[patchBase._iRevision];
        switch (info.eOption)
        {
            case Patch.E_PROCESS_COMPLETED.UNPACK_SAVE:
                return Patch.E_PROCESS_COMPLETED.UNPACK_SAVE;
            case Patch.E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE:
                return Patch.E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE;
            case Patch.E_PROCESS_COMPLETED.DELETE:
                return Patch.E_PROCESS_COMPLETED.DELETE;
            // Any other option, including values outside the three actions, saves the download as
            // a single file.
            default:
                return Patch.E_PROCESS_COMPLETED.SAVE;
        }
    }

    /// <summary>
    /// 일반 파일 저장
    /// </summary>
    /// <param name="patchBase"></param>
    /// <returns></returns>
    bool PatchCompletedSaveAsset(Patch.PatchBase patchBase)
    {
        byte[] abyData = patchBase._wwwPatchObject.bytes;

        if (CheckRemainSpace(abyData.Length) == false)
        {
            return false;
        }

        PatchInfo info = _dicData[patchBase._iRevision];

        string strPath = Application.persistentDataPath;

        // A .zip download that is saved without unpacking gets a .pp extension, e.g. "data.zip" is
        // written as "data.pp"; the new name is also stored back in info.
        if (info.strFilename.Substring(info.strFilename.Length - 4).CompareTo(".zip") == 0)
        {
            info.strFilename = info.strFilename.Substring(0, info.strFilename.Length - 4) + ".pp";
        }

        Debug.Log("no extract " + strPath + "/" + info.strFilename);

        // The write finishes later, and SavedAsync then marks the revision done.
        Patch.PatchManager.SaveFileAsync(strPath + "/" + info.strFilename, abyData, patchBase, SavedAsync);

        return true;
    }

    /// <summary>
    /// 일반 파일 저장 async 후처리
    /// </summary>
    /// <param name="strFile"></param>
    /// <param name="patchBase"></param>
    /// <returns></returns>
    bool SavedAsync(string strFile, Patch.PatchBase patchBase)
    {
        // A plain save is a single file, so the completion of its one write finishes the revision.
        SavedFiles(patchBase._iRevision);
        return true;
    }

    /// <summary>
    /// 파일 삭제
    /// </summary>
    /// <param name="patchBase"></param>
    /// <returns></returns>
    bool PatchCompletedDelete(Patch.PatchBase patchBase, string strName)
    {
        // Reports progress per path, e.g. 3 of 12 gives 0.25, and finishes the revision when the
        // count reaches the total.
        SetPatch(_iCurrent, _iRevisionTotal, ((float)patchBase._iFileCurrent / (float)patchBase._iFileTotalCount), true, strName);
        Debug.Log(strName + "  " + patchBase._iFileCurrent + "  /  " + patchBase._iFileTotalCount);
        if (patchBase._iFileCurrent == patchBase._iFileTotalCount)
        {
            Debug.LogYellow("PatchCompletedDelete " + patchBase._url + "  " + patchBase._iFileTotalCount);
            SavedFiles(patchBase._iRevision);
        }
        return true;
    }

    /// <summary>
    /// assetbunder 압축해제
    /// </summary>
    /// <param name="patchBase"></param>
    /// <param name="strName"></param>
    /// <param name="abyData"></param>
    /// <returns></returns>
    bool PatchCompletedUnpack(Patch.PatchBase patchBase, string strName, byte[] abyData)
    {
        // Chooses where one unpacked entry is written, based on its extension. Names ending in
        // .aos and .ios keep their relative folders under the data root, .jpg and .png go into
        // img, and every other name is written directly under the root. A false return stops the
        // patch; true lets unpacking continue.
        string strPath = Application.persistentDataPath;

        E_EXT_NAME eExt = E_EXT_NAME.NONE;
        // The extension is the text after the last dot, lowercased. A name with no dot yields the
        // whole name, e.g. "readme", which matches no case and is saved under the root.
        int iLoc = strName.LastIndexOf(".") + 1;
        string strExt = strName.Substring(iLoc, strName.Length - iLoc).ToLower();

        if (0 < strExt.Length)
        {
            string strPathExt = string.Empty;
            switch (strExt)
            {
                case "aos":
                    eExt = E_EXT_NAME.AOS;
                    break;
                case "ios":
                    eExt = E_EXT_NAME.IOS;
                    break;
                case "jpg":
                case "png":
                    strPathExt = "img";
                    eExt = E_EXT_NAME.IMAGE;
                    break;
                // pp leaves eExt at NONE, so it takes the plain root save below, like extensions
                // that are not listed.
                case "pp":
                    strPathExt = string.Empty;
                    break;
            }


            if (E_EXT_NAME.NONE != eExt)
            {
                byte[] abyContents = abyData;
                // A null buffer is logged and skipped without stopping the patch.
                if (null == abyContents)
                {
                    Debug.LogError("contents is null");
                    return true;
                }
            

                string strFullPath = string.Empty;
                switch (eExt)
                {
                    case E_EXT_NAME.IOS:
                    case E_EXT_NAME.AOS:
                        strName = strName.Replace("\\", "/");
                        int iLoc2 = strName.LastIndexOf("/");
                        // Names that resolve outside the data root are refused, which stops the
                        // patch.
                        if (false == IsUnderPath(strPath, strPath + "/" + strName))
                        {
                            Debug.LogError("PatchCompletedUnpack path out of data folder " + strName);
                            return false;
                        }
                        if (0 < iLoc2)
                        {
                            strPathExt = strPath + "/" + strName.Substring(0, iLoc2);
                            // _dicFolder remembers folders already ensured in this revision, so
                            // each one is checked only once; SavedFiles clears it.
                            if (false == _dicFolder.ContainsKey(strPathExt))
                            {
                                _dicFolder.Add(strPathExt, 0);
                                try
                                {
                                    if (false == Directory.Exists(strPathExt))
                                    {
                                        Directory.CreateDirectory(strPathExt);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A folder creation error is only logged, and the write is
                                    // still attempted.
                                    Debug.LogError(e.ToString());
                                }
                            }
                        }
                        strFullPath = string.Format("{0}/{1}", strPath, strName);
                        break;
                    default:
                        // Reached only for IMAGE, giving root/img/name.
                        strFullPath = string.Format("{0}/{1}/{2}", strPath, strPathExt, strName);
                        if (false == IsUnderPath(strPath, strFullPath))
                        {
                            Debug.LogError("PatchCompletedUnpack path out of data folder " + strName);
                            return false;
                        }
                        break;
                }

                if (CheckRemainSpace(abyContents.Length) == false)
                {
                    return false;
                }

                Patch.PatchManager.SaveFileAsync(strFullPath, abyContents, patchBase, SavedUnpackAcync);
            }
            else
            {
                if (false == IsUnderPath(strPath, strPath + "/" + strName))
                {
                    Debug.LogError("PatchCompletedUnpack path out of data folder " + strName);
                    return false;
                }
                // Extensions outside the switch are written under the root, with the name as
                // given.
                Patch.PatchManager.SaveFileAsync(strPath + "/" + strName, abyData, patchBase, SavedUnpackAcync);
            }
        }
        else
        {
            // An empty extension, from a name ending in a dot, is logged and the entry is skipped.
            Debug.LogError("PatchCompletedUnpack " + strName + "  " + patchBase._iRevision + "  " + patchBase._iFileCurrent + "  " + patchBase._iFileTotalCount);
        }

        return true;
    }

    /// <summary>
    /// async callback
    /// </summary>
    /// <param name="strFile"></param>
    /// <param name="patchBase"></param>
    /// <returns></returns>
    bool SavedUnpackAcync(string strFile, Patch.PatchBase patchBase)
    {
        // Unloads unused assets after every 100th finished write.
        if (0 == patchBase._iFileCurrent % 100)
        {
            Resources.UnloadUnusedAssets();
        }

        // Progress is finished writes over entries, e.g. 40 of 160 gives 0.25.
        SetPatch(_iCurrent, _iRevisionTotal, (float)patchBase._iFileCurrent / (float)patchBase._iFileTotalCount, true, patchBase._strFileName);
        if (patchBase._iFileCurrent == patchBase._iFileTotalCount)
        {
            Debug.LogYellow("complete unpack " + patchBase._url + "  " + patchBase._iFileTotalCount);
            // Only the write that brings the count up to the total finishes the revision.
            SavedFiles(patchBase._iRevision);
        }

        return true;
    }

    /// <summary>
    /// download complete -> save PatchPath
    /// </summary>
    private void SavedFiles(int fileversion)
    {
        // Clears the per-revision folder cache before the next revision unpacks.
        this._dicFolder.Clear();
        Resources.UnloadUnusedAssets();

        _iCurrent++;
        // Stores the revision under PatchRevision in IniManager after each one finishes.
        IniManager.Instance.SetInt("PatchRevision", fileversion);

        // Completion fires once the finished count reaches the number of revisions; progress shows
        // 1 in both branches.
        if (_iCurrent >= _iRevisionTotal)
        {
            if (null != _delegatePatchComplete)
            {
                _delegatePatchComplete();
            }
            SetPatch(_iCurrent, _iRevisionTotal, 1f, false, string.Empty);
        }
        else
        {
            SetPatch(_iCurrent, _iRevisionTotal, 1f, false, string.Empty);
        }
    }
    #endregion
    #region helper
    private string GetUrl(string strPath)
    {
        // Prefixes the server path with the configured urlpatch base.
        return App.gameConfig.GetString("urlpatch") + strPath;
    }

    /// <summary>
    /// Same check as PatchBase.IsUnderPath: after ".." is resolved, the full path must equal the
    /// root or sit below it.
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

    public void SetPatch(int iCur, int iTotal, float fProgress, bool bDecompress = false, string strFileName = "")
    {
        // Forwards to the progress delegate given in AddComponent.
        _delegateProgress(iCur, iTotal, fProgress, bDecompress, strFileName);
    }
    /// <summary>
    /// NONE means no special handling; such an entry is written directly under the data root.
    /// </summary>
    enum E_EXT_NAME
    {
        NONE,
        IMAGE,
        IOS,
        AOS
    };
    #endregion
    public delegate void DelegateLog(string strLog); 
    public delegate void DelegatePatchComplete();
    public delegate void DelegateProgress(int iCur, int iTotal, float fProgress, bool bDecompress, string strFileName);

    /// <summary>
    /// Folders already created or found during the current revision; the int value is never read.
    /// </summary>
    Dictionary<string, int> _dicFolder = new Dictionary<string, int>();

    #region disk checker
    public bool CheckRemainSpace(int iFileSize)
    {
        return true;
    }
    #endregion
}
