/*
 * Checks a remote revision number against the last revision stored on the device, then downloads,
 * saves, unpacks or deletes each newer patch in turn through a PatchManager. The work is
 * asynchronous: Start calls Init, which fetches the revision file. A coroutine chain then fetches
 * the patch list and queues one patch per newer revision. Callbacks handed to PatchManager report
 * progress through the delegates given to AddComponent. Finished revisions are counted in
 * _iCurrent and the latest one is written to the "PatchRevision" setting. The complete delegate
 * fires when the count reaches the number of queued patches.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SimpleJSON;
using Patch;

/// <summary>
/// Must be attached through AddComponent so the log, progress and complete delegates are set before
/// Start runs.
/// </summary>
public class PatchsByTxt : MonoBehaviour
{
    public delegate void DelegatePatchComplete();
    public delegate void DelegateProgress(int iCur, int iTotal, float fProgress, bool bDecompress, string strFileName);
    public delegate void DelegateLog(string strLog);
    private enum E_Extname
    {
        NONE,
        TXT,
        BYTES,
        IMAGE,
        SOUND,
        IOS,
        AOS
    }
    /// <summary>
    /// Assigned in Start, so it stays null until the component's first frame.
    /// </summary>
    public static PatchsByTxt _this;

    private DelegateLog _delegateLog;
    private DelegatePatchComplete _delegatePatchComplete;
    private DelegateProgress _delegateProgress;

    /// <summary>
    /// Last revision already applied on this device; Init overwrites it with the stored
    /// "PatchRevision" value.
    /// </summary>
    int _iPatchRev = 0;
    /// <summary>
    /// Number of revisions finished so far in this run, advanced only by SavedFiles.
    /// </summary>
    int _iCurrent = 0;
    /// <summary>
    /// Number of patches queued in this run, which is the size of _dicData rather than a revision
    /// number.
    /// </summary>
    int _iRevisionTotal;
    int _iRevServer;
    string _strOS;

    /// <summary>
    /// Folders already created while unpacking the current revision, so each folder is checked only
    /// once; SavedFiles clears it.
    /// </summary>
    private Dictionary<string, int> _dicFolder = new Dictionary<string, int>();

    private PatchManager _patchmanager;
    /// <summary>
    /// One pending patch: the step chosen for it, its full download URL and the file name taken
    /// from that URL.
    /// </summary>
    class PatchInfo
    {
        public E_PROCESS_COMPLETED eOption;
        public string strUrl;
        public string strFilename;
    }
        
    /// <summary>
    /// Pending patches keyed by revision; AddDic only admits revisions newer than _iPatchRev.
    /// </summary>
    Dictionary<int, PatchInfo> _dicData;

    WWW _wwwRev;
    WWW _wwwUrl;
    private string _strPreventCache;

    /// <summary>
    /// Static so that Update can place error popups under the parent object given to AddComponent.
    /// </summary>
    private static GameObject _goParent;

    /// <summary>
    /// Adds the component to goParent and hands it its callbacks. The iPatchRev passed here is
    /// replaced by the stored setting once Init runs.
    /// </summary>
    public static void AddComponent(GameObject goParent, int iPatchRev, DelegateLog delegateLog, DelegateProgress delegateProgress, DelegatePatchComplete delegatePatchComplete)
    {
        _goParent = goParent;
        PatchsByTxt patch = goParent.AddComponent<PatchsByTxt>();
        patch._iPatchRev = iPatchRev;
        patch._delegateLog = delegateLog;
        patch._delegatePatchComplete = delegatePatchComplete;
        patch._delegateProgress = delegateProgress;
    }
    void OnDestroy()
    {
    }
    void Start()
    {
        _this = this;
        Init(_iPatchRev);
    }
    /// <summary>
    /// Each frame lets the manager advance its work and shows at most one pending error popup, so
    /// several errors appear one frame apart.
    /// </summary>
    void Update()
    {
        if (null == _patchmanager)
            return;

        _patchmanager.Check(this);

        List<string> aErrors = _patchmanager.GetError();
        if (0 < aErrors.Count)
        {
            PopupError.InstantiatePopup(_goParent, aErrors[0], PopupError.E_ACTION.NONE);
            aErrors.RemoveAt(0);
        }
    }
    void Init(int iPatchRev)
    {
        _patchmanager = new PatchManager();

        _dicData = new Dictionary<int, PatchInfo>();
        // Any iPatchRev passed in is ignored here; the stored setting decides which revisions
        // count as new, and 0 means none has been applied yet.
        _iPatchRev = IniManager.Instance.GetInt("PatchRevision", 0);

        string strPath = Application.persistentDataPath;
        // Unpacked files are routed by extension into these three folders under
        // persistentDataPath, so they must exist before any save.
        if (false == PatchManager.IsDirectory(strPath + "/bytes"))
            PatchManager.CreateDirectory(strPath + "/bytes");
        if (false == PatchManager.IsDirectory(strPath + "/img"))
            PatchManager.CreateDirectory(strPath + "/img");
        if (false == PatchManager.IsDirectory(strPath + "/txt"))
            PatchManager.CreateDirectory(strPath + "/txt");
        
        _iCurrent = 0;
        _strOS = "aos";
        // The tick count makes each request URL distinct, so a cached copy of the revision or list
        // file is not reused.
        _strPreventCache = "?p="+DateTime.Now.Ticks;
        // With _strOS fixed to "aos" this asks for "aosrev.txt" under the configured patch base
        // URL.
        string strUrl2 = GetUrl(_strOS + "rev.txt") + _strPreventCache;
        Debug.Log("patch " + strUrl2);
        if (null != _delegateLog)
            _delegateLog("check patch rev");
        _wwwRev = new WWW(strUrl2);
        StartCoroutine(WaitForRequestRev(_wwwRev));

    }

    /// <summary>
    /// Reads the server revision and the path of the patch list, either as JSON with "rev" and
    /// "path" or as "rev,path" text. Only a newer server revision leads to WaitForRequestUrl;
    /// otherwise the run ends at once with the log cleared and the complete delegate called.
    /// </summary>
    IEnumerator WaitForRequestRev(WWW www, bool bJson = true)
    {
        while (false == www.isDone)
        {
            yield return www;
        }
        if (null != www.error)
        {
            Loading.HideSpin();
            string strError = "patch rev\n" + www.error + "\n" + www.url;
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strError, PopupError.E_ACTION.NONE);
            yield break;
        }
        Debug.Log("PATCH " + www.text);
        Loading.HideSpin();
        string strPath = string.Empty;
        if(false == bJson)
        {
            string[] aStr = www.text.Split(',');
            _iRevServer = int.Parse(aStr[0]);
            strPath = aStr[1];
        }
        else
        {
            JSONNode nodeJson = SimpleJSON.JSON.Parse(www.text);
            _iRevServer = nodeJson["rev"].AsInt;
            strPath = (string)nodeJson["path"];
        }

        Debug.Log("revision " + _iRevServer + " > " + _iPatchRev);
        // For example, a server revision of 12 against a stored 10 fetches the list; a server
        // revision of 10 completes immediately.
        if (_iRevServer > _iPatchRev)
        {
            string strUrl = GetUrl(strPath) + _strPreventCache;
            Debug.Log(strUrl);
            if (null != _delegateLog)
                _delegateLog("check patch url");
            _wwwUrl = new WWW(strUrl);
            StartCoroutine(WaitForRequestUrl(_wwwUrl));
        }
        else
        {    
            if(null != _delegateLog)
                _delegateLog(string.Empty);
            if(null != _delegatePatchComplete)
                _delegatePatchComplete();
        }
    }
    /// <summary>
    /// Loads the list of patches and hands every new entry to the PatchManager, then starts
    /// patching. Text lists hold one "revision,option,url" per line; JSON lists hold a "urls" array
    /// with "rev", "opt" and "url".
    /// </summary>
    IEnumerator WaitForRequestUrl(WWW www, bool bJson = true)
    {
        while (false == www.isDone)
        {
            yield return www;
        }
        if (null != www.error)
        {
            Loading.HideSpin();
            string strError = "patch url\n" + www.error + "\n" + www.url;
            Debug.LogError(strError);

            // On failure this retries the list request with a new download.
            _wwwUrl = new WWW(www.url);
            StartCoroutine(WaitForRequestUrl(_wwwUrl, bJson));

            if (null != _delegateLog)
                _delegateLog("failed patch");
            
            yield break;
        }
        if (null != _delegateLog)
            _delegateLog(string.Empty);

        // Ends as the revision of the last entry read, whether or not that entry was new; it is
        // shown in the mismatch popup and passed to AddPatch.
        int iRevisionTotal = 0;
        if (false == bJson)
        {
            string strText = string.Empty;
            try
            {
                int iStart = 0;
                int iEnd = 0;
                bool bRun = true;
                while (bRun)
                {
                    iEnd = www.text.IndexOf("\n", iStart);
                    // The last piece of text has no newline; if it is three characters or fewer it
                    // is taken as a trailing blank and skipped, otherwise it is parsed and the
                    // loop stops.
                    if (iEnd == -1)
                    {
                        iEnd = www.text.Length;
                        if (3 >= (iEnd - iStart))
                            break;

                        bRun = false;
                    }

                    strText = www.text.Substring(iStart, iEnd - iStart);
                    iStart = iEnd + 1;

                    string[] aStr = strText.Split(',');

                    int iRevision = int.Parse(aStr[0]);
                    iRevisionTotal = iRevision;
                    AddDic(iRevision, (E_PROCESS_COMPLETED)(int.Parse(aStr[1])), aStr[2]);
                }
            }
            catch (Exception e)
            {
                // A malformed line stops parsing at that point, but entries added before it are
                // still patched.
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("{0}\n{1}",strText, e.ToString()), PopupError.E_ACTION.NONE);
            }
        }
        else
        {
            JSONNode nodeJson = JSON.Parse(www.text);
            Debug.Log("------------PATCH " + nodeJson.ToString());

            JSONArray jaUrls = nodeJson["urls"].AsArray;
            Debug.Log("Urls - " + jaUrls.Count);
            foreach (JSONNode node in jaUrls)
            {
                int iRevision = node["rev"].AsInt;
                iRevisionTotal = iRevision;
                AddDic(iRevision, (E_PROCESS_COMPLETED)node["opt"].AsInt, (string)node["url"]);
            }
        }

        // No entry newer than the stored revision means the list does not reach the revision
        // announced in the rev file, so nothing is queued.
        if (0 == _dicData.Count)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "Error - It must be the same.\n" + string.Format("{0}rev.txt {1}\n{0}url.txt {2}", App.GetOS(), _iRevServer, iRevisionTotal), PopupError.E_ACTION.NONE);
            yield break;
        }

        Loading.HideSpin();
        _iRevisionTotal = _dicData.Count;
        foreach (KeyValuePair<int, PatchInfo> patch in _dicData)
        {
            int iRevision = patch.Key;
            PatchInfo stPatchInfo = patch.Value;
            Debug.Log(iRevision +" : "+ stPatchInfo.strFilename + " - " + stPatchInfo.eOption);

            _patchmanager.AddPatch(iRevision, iRevisionTotal, stPatchInfo.strUrl, PatchProcess, PatchCompletedSaveAsset, PatchCompletedUnpack,PatchCompletedDelete);
        }
        _patchmanager.StartPatch();
    }


    /// <summary>
    /// Queues a patch only when its revision is newer than _iPatchRev. A second entry with the same
    /// revision is dropped, so the first one wins. A "{0}" in the URL is filled with the current
    /// language text, and the file name is the last segment of the finished URL.
    /// </summary>
    private void AddDic(int iRevision, E_PROCESS_COMPLETED ePC, string strUrl)
    {
        if ((_iPatchRev < iRevision))
        {
            PatchInfo stValue  = new PatchInfo();
            stValue.eOption = ePC;
            stValue.strUrl = GetUrl(strUrl);
            if (stValue.strUrl.Contains("{0}"))
            {
                stValue.strUrl = string.Format(stValue.strUrl, App.language.GetLowerText());
                Debug.LogCyan(stValue.strUrl);
            }
            stValue.strFilename = Path.GetFileName(stValue.strUrl);
            if (false == _dicData.ContainsKey(iRevision))
                _dicData.Add(iRevision, stValue);
        }
    }
    /// <summary>
    /// Progress callback for one download. While the download runs it reports its progress and
    /// returns PROCESSING. Once the download is done, a download error shows a popup and returns
    /// ERROR. Otherwise the option stored for that revision is returned, and any option other than
    /// the three named ones becomes SAVE.
    /// </summary>
    private E_PROCESS_COMPLETED PatchProcess(PatchBase patchBase)
    {
        WWW wwwPatchObject = patchBase._wwwPatchObject;
        if (wwwPatchObject.isDone)
        {
            SetPatch(_iCurrent, _iRevisionTotal, 1.0f);
            string strError = wwwPatchObject.error;
            if (null != strError)
            {
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strError, PopupError.E_ACTION.NONE);
                return E_PROCESS_COMPLETED.ERROR;
            }
            PatchInfo stPatchData = _dicData[patchBase._iRevision];
            switch(stPatchData.eOption)
            {
            case E_PROCESS_COMPLETED.UNPACK_SAVE:return E_PROCESS_COMPLETED.UNPACK_SAVE;
            case E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE: return E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE;
            case E_PROCESS_COMPLETED.DELETE:return E_PROCESS_COMPLETED.DELETE;
            default:return E_PROCESS_COMPLETED.SAVE;
            }
        }
        else
        {
            SetPatch(_iCurrent, _iRevisionTotal, wwwPatchObject.progress, false, patchBase._strFileName);
            return E_PROCESS_COMPLETED.PROCESSING;
        }
    }
    /// <summary>
    /// Saves the downloaded bytes unchanged under persistentDataPath. A name ending in ".zip" is
    /// stored with ".pp" instead, so "data.zip" becomes "data.pp". The revision counts as done only
    /// when SavedAsync runs after the write.
    /// </summary>
    private bool PatchCompletedSaveAsset(PatchBase patchBase)
    {
        byte[] abyDatas = patchBase._wwwPatchObject.bytes;
        if (false == CheckRemainSpace(abyDatas.Length))
            return false;
        PatchInfo stPatchData = _dicData[patchBase._iRevision];
        string strPath = Application.persistentDataPath;
        if (0 == stPatchData.strFilename.Substring(stPatchData.strFilename.Length - 4).CompareTo(".zip"))
        {
            stPatchData.strFilename = stPatchData.strFilename.Substring(0, stPatchData.strFilename.Length - 4) + ".pp";
        }
        Debug.Log("no extract " + strPath +"/"+ stPatchData.strFilename);
        PatchManager.SaveFileAsync(strPath + "/" + stPatchData.strFilename, abyDatas, patchBase, SavedAsync);
        return true;
    }
    private bool SavedAsync(string strFile, PatchBase patchBase)
    {
        SavedFiles(patchBase._iRevision);
        return true;
    }
    /// <summary>
    /// Called per deleted entry. It reports progress as file current over file total, and once the
    /// two are equal it marks the revision done.
    /// </summary>
    private bool PatchCompletedDelete(PatchBase patchBase, string strName)
    {
        SetPatch(_iCurrent, _iRevisionTotal, (float)patchBase._iFileCurrent / (float)patchBase._iFileTotalCount, true, strName);
        Debug.Log(strName + "  " + patchBase._iFileCurrent + "  /  " + patchBase._iFileTotalCount);
        if (patchBase._iFileCurrent == patchBase._iFileTotalCount)
        {
            Debug.LogYellow("complete Delete " + patchBase._url + "  " + patchBase._iFileTotalCount);
            SavedFiles(patchBase._iRevision);

        };
        return true;
    }

    /// <summary>
    /// Writes one unpacked entry according to its extension, the text after the last dot in lower
    /// case; a name with no dot uses the whole name. "aos" and "ios" entries keep their own sub
    /// path under persistentDataPath. "png" and "jpg" go to img, "txt" to txt and "bytes" to bytes.
    /// Any other extension is skipped without saving and still returns true.
    /// </summary>
    private bool PatchCompletedUnpack(PatchBase patchBase, string strName, byte[] abyData)
    {
        E_Extname eExt = E_Extname.NONE;
        string strPath = Application.persistentDataPath;
        int iPos = strName.LastIndexOf(".") + 1;
        string strExtname = strName.Substring(iPos, strName.Length - iPos).ToLower();
        if (0 < strExtname.Length)
        {
            string strFolder = string.Empty;
            switch (strExtname)
            {
                case "aos": eExt = E_Extname.AOS; break;
                case "ios": eExt = E_Extname.IOS; break;
                case "jpg":
                case "png": strFolder = "img"; eExt = E_Extname.IMAGE; break;
                case "txt": strFolder = "txt"; eExt = E_Extname.TXT; break;
                case "bytes": strFolder = "bytes"; eExt = E_Extname.BYTES; break;
            }

            if (E_Extname.NONE != eExt)
            {
                byte[] abyContents = abyData;
                if (null == abyContents)
                {
                    Debug.LogError("contents is null");
                    return true;
                }
                string strInfo = string.Empty;
                switch(eExt)
                {
                    case E_Extname.IOS:
                    case E_Extname.AOS:
                        // Backslashes are turned into slashes so that the sub folder is found with
                        // a single LastIndexOf.
                        strName = strName.Replace("\\","/");
                        int iFind = strName.LastIndexOf("/");
                        // Rejects names such as "../x" that would resolve outside
                        // persistentDataPath.
                        if (false == IsInsideFolder(strPath, strPath + "/" + strName))
                        {
                            Debug.LogError("invalid entry " + strName);
                            return true;
                        }
                        if (0 < iFind)
                        {
                            strFolder = strPath +"/"+ strName.Substring(0, iFind);
                            // For example, "maps/a/b.aos" creates persistentDataPath/maps/a once
                            // for this revision, then writes the file at
                            // persistentDataPath/maps/a/b.aos.
                            if(false == _dicFolder.ContainsKey(strFolder))
                            {
                                _dicFolder.Add(strFolder, 0);
                                try
                                {
                                    if (false == Directory.Exists(strFolder))
                                    {
                                        Directory.CreateDirectory(strFolder);
                                    }
                                }
                                catch(Exception e)
                                {
                                    Debug.LogError(e.ToString());
                                }
                            }
                        }
                        strInfo = string.Format("{0}/{1}", strPath,strName);
                        break;
                    default:
                        strInfo = string.Format("{0}/{1}/{2}", strPath, strFolder, strName);
                        break;
                }

                // Checked again for the folder-based cases, whose path is built from the entry
                // name as well.
                if (false == IsInsideFolder(strPath, strInfo))
                {
                    Debug.LogError("invalid entry " + strName);
                    return true;
                }

                // Before a new "del.txt" is saved, the del.txt already on the device is read.
                // Every path it lists is deleted relative to persistentDataPath, and then the old
                // list itself is removed.
                if (eExt == E_Extname.TXT && 0 == strName.CompareTo("del.txt"))
                {
                    //File remove
                    RemoveFileByList(Application.persistentDataPath, "/"+ strExtname +"/"+ strName);
                }

                if (false == CheckRemainSpace(abyContents.Length))
                    return false;
                PatchManager.SaveFileAsync(strInfo, abyContents, patchBase, SavedUnpackAcync);
            }
        }
        else
        {
            Debug.LogError("qqq " + strName + "  " + patchBase._iRevision + "  " + patchBase._iFileCurrent + "  " + patchBase._iFileTotalCount);
        }

        return true;
    }

    /// <summary>
    /// Runs after each unpacked file is written. At every file index that is a multiple of 100 it
    /// also releases unused assets to limit memory during large archives. When the last file of the
    /// archive is written it marks the revision done.
    /// </summary>
    bool SavedUnpackAcync(string strFile, PatchBase patchBase)
    {
        if (0 == patchBase._iFileCurrent % 100)
        {
            Resources.UnloadUnusedAssets();
        }
        SetPatch(_iCurrent, _iRevisionTotal, (float)patchBase._iFileCurrent / (float)patchBase._iFileTotalCount, true, patchBase._strFileName);
        if (patchBase._iFileCurrent == patchBase._iFileTotalCount)
        {
            Debug.LogYellow("complete unpack " + patchBase._url + "  " + patchBase._iFileTotalCount);
            SavedFiles(patchBase._iRevision);
        }

        return true;
    }
    /// <summary>
    /// Marks one revision finished and stores it as "PatchRevision", so a later run skips every
    /// revision up to it. With three queued patches, the third call brings _iCurrent to 3 and fires
    /// the complete delegate before the final progress report.
    /// </summary>
    private void SavedFiles(int fileversion)
    {
        _dicFolder.Clear();
        Resources.UnloadUnusedAssets();
        ++_iCurrent;
        IniManager.Instance.SetInt("PatchRevision", fileversion);
        if (_iCurrent >= _iRevisionTotal)
        {
            if (null != _delegatePatchComplete)
                _delegatePatchComplete();
            SetPatch(_iCurrent, _iRevisionTotal, 1f);
        }
        else
            SetPatch(_iCurrent, _iRevisionTotal, 1f);
    }

    /// <summary>
    /// The base URL comes from the game config key "urlpatch_live" or "urlpatch_live2", depending
    /// on Defines.Define.bIsLive1, and strPath is appended unchanged.
    /// </summary>
    string GetUrl(string strPath)
    {
        string strType = (Defines.Define.bIsLive1) ? "live" : "live2";
        return App.gameConfig.GetString("urlpatch_"+ strType) + strPath;
    }
    /// <summary>
    /// Calls the progress delegate directly, so a progress delegate must have been given to
    /// AddComponent.
    /// </summary>
    public void SetPatch(int iCur, int iTotal, float fProgress, bool bDecompress = false, string strFileName = "")
    {
        _delegateProgress(iCur, iTotal, fProgress, bDecompress, strFileName);
    }
    /// <summary>
    /// Turns "major.minor.patch" into one number, so "1.2.3" becomes 1002003. Any string without
    /// exactly three parts yields 1000000.
    /// </summary>
    private int ParseInt(string strVal)
    {
        int iResult = 0;
        string[] aStr = strVal.Split('.');
        if (3 == aStr.Length)
        {
            iResult = int.Parse(aStr[0]) * 1000000;
            iResult += int.Parse(aStr[1]) * 1000;
            iResult += int.Parse(aStr[2]);
            return iResult;
        }
        return 1000000;
    }

    /// <summary>
    /// strFile is appended directly to strPath, so it must start with a separator. Each line of the
    /// list is likewise a path relative to strPath. Lines that resolve outside strPath are skipped,
    /// and missing files are ignored. The list file itself is deleted afterwards even when it did
    /// not exist.
    /// </summary>
    public static void RemoveFileByList(string strPath, string strFile)
    {
        TextReader tr = null;
        string strText = null;
        string strFullname = strPath + strFile;

        if (System.IO.File.Exists(strFullname))
        {

            try
            {
                tr = new StreamReader(strFullname);

                while (true)
                {
                    strText = tr.ReadLine();
                    if (null == strText)
                        break;
                    string strRemove = strPath + strText;
                    Debug.LogError(strRemove);
                    if (false == IsInsideFolder(strPath, strRemove))
                        continue;
                    if (System.IO.File.Exists(strRemove))
                    {
                        Debug.Log("list remove - " + strRemove);
                        System.IO.File.Delete(strRemove);
                    }
                }

                tr.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (null != tr)
                    tr.Close();
            }
        }
        Debug.Log("remove - " + strFullname);
        System.IO.File.Delete(strFullname);
    }
    public bool CheckRemainSpace(int iFileSize)
    {
        return true;
    }
    /// <summary>
    /// Resolves both paths and compares them with forward slashes. A trailing slash is added to the
    /// root so that "/data2/x" does not pass as inside "/data". For example, base "/data" with
    /// "/data/../etc/x" resolves to "/etc/x" and returns false. A path that cannot be resolved also
    /// returns false.
    /// </summary>
    private static bool IsInsideFolder(string strBase, string strFull)
    {
        try
        {
            string strRoot = Path.GetFullPath(string.IsNullOrEmpty(strBase) ? "." : strBase).Replace('\\', '/').TrimEnd('/') + "/";
            string strTarget = Path.GetFullPath(strFull).Replace('\\', '/');
            return strTarget.StartsWith(strRoot, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }
    /// <summary>
    /// Queues one ZIP_UNPACK_SAVE patch from a local file URL under persistentDataPath and starts
    /// it. It needs Init to have created _dicData and _patchmanager first.
    /// </summary>
    public void LocalTest()
    {
        Debug.LogRed("Patch LocalTest");
        _iCurrent = 0;
        int iRevision = 99999991;
        int iCurrent = 99999991;
        int iRevisionTotal = 99999992;
        PatchInfo patchInfo = new PatchInfo();
        patchInfo.strUrl = "file:///" + Application.persistentDataPath + "/fieldobject.zip";
        patchInfo.strFilename = "Sounds2";
        patchInfo.eOption = E_PROCESS_COMPLETED.ZIP_UNPACK_SAVE;
        if (false == _dicData.ContainsKey(iRevision))
            _dicData.Add(iRevision, patchInfo);
        _patchmanager.AddPatch(iCurrent, iRevisionTotal, patchInfo.strUrl, PatchProcess, PatchCompletedSaveAsset, PatchCompletedUnpack, PatchCompletedDelete);
        _patchmanager.StartPatch();
    }
}
