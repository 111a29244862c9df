/*
 * Keeps two stacks of UI screens for a host MonoBehaviour: _listScene for full screens
 * instantiated under the host's "scene" child, and _listSubScene for screens or popups layered
 * onto any parent object. Changing, adding and going back run as coroutines on the host; Unity
 * runs a coroutine at once up to its first yield, so most of their work happens within the call.
 * Back navigation pops the newest child sub scene, reactivates its parent and calls ReturnStart
 * there, or else pops the top full scene and loads the one below or HOME_SCENE_NAME. Prefabs come
 * from Resources and scenes are later found by object name, so stored names must match the names
 * given at instantiation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System.Threading;

public class SceneManager
{
    /// <summary>
    /// One entry in the full-screen stack. name is what GameObject.Find looks up later, and bPrefab
    /// false skips OnPreDestroy when back navigation pops the entry.
    /// </summary>
    public class STScene
    {
        public string name;
        public bool bPrefab;
        public bool bIgnoreBackbutton;

        public STScene(string strName, bool bPrefab = true)
        {
            // A prefab path such as "A/B" keeps only the text after the first '/', so that it
            // matches the name InstantiateScene gives the object. A name with no '/' is kept
            // whole, because IndexOf returns -1.
            if (bPrefab)
            {
                int idx = strName.IndexOf("/");
                name = strName.Substring(idx + 1);
            }
            else
            {
                name = strName;
            }

            this.bPrefab = bPrefab;
        }
    }

    /// <summary>
    /// One layered screen. When bChildScene is true, back navigation pops this entry and returns to
    /// goParent; when it is false, the entry stays and the full scene is popped instead.
    /// </summary>
    public class STSubScene
    {
        public bool bChildScene;
        public bool bIgnoreBackbutton;
        public GameObject goParent;
        public GameObject goCurrent;
    }

	public class STSaveScene
	{
		public string strParent;
		public string strSub;
	}

    /// <summary>
    /// Host used to run the coroutines; its "scene" child, held in _goScene, is the parent of every
    /// full scene.
    /// </summary>
    private MonoBehaviour _moParent = null;
    private GameObject _goScene = null;

    private List<STScene> _listScene;
    private List<STSubScene> _listSubScene;

    /// <summary>
    /// The sub scene or popup instantiated most recently; the Add and Change methods return it.
    /// </summary>
    private NUIBaseScene _baseScene;

	/// <summary>
	/// Root scene: IsRoot tests for it, and the stack is refilled with it whenever back navigation
	/// empties it.
	/// </summary>
	private readonly string HOME_SCENE_NAME = "SBase";

    /// <summary>
    /// The host must have a direct child named "scene", otherwise .gameObject is taken on null. The
    /// start scene goes in with bPrefab false, so its name is kept whole.
    /// </summary>
    public SceneManager(MonoBehaviour moParent, string strScene)
    {
        _moParent = moParent;
        _goScene = _moParent.transform.FindChild("scene").gameObject;

        _listScene = new List<STScene>();
        _listSubScene = new List<STSubScene>();
        _listScene.Clear();

        STScene scene = new STScene(strScene, false);
        _listScene.Add(scene);
    }

    /// <summary>
    /// Drops only the list entry; the scene object itself is left in place.
    /// </summary>
    public void ClearLastScene()
    {
        if (0 < _listScene.Count)
        {
            _listScene.RemoveAt(_listScene.Count - 1);
        }
    }

    /// <summary>
    /// Matches on the object name, which InstantiateScene sets to the part after the first '/'.
    /// Only the first match is destroyed and removed.
    /// </summary>
    public void ClearSubScene(string strSubScene)
    {
        for (int i = 0; i < _listSubScene.Count; ++i)
        {
            if (_listSubScene[i].goCurrent.name.CompareTo(strSubScene) == 0)
            {
                Debug.Log(i + "   " + _listSubScene[i].goCurrent.name);
                GameObject.DestroyImmediate(_listSubScene[i].goCurrent);
                _listSubScene.RemoveAt(i);
                return;
            }
        }
    }
    /// <summary>
    /// Drops the newest entry without destroying its object.
    /// </summary>
    public void ClearLastSubScene()
    {
        if (0 < _listSubScene.Count)
        {
            _listSubScene.RemoveAt(_listSubScene.Count - 1);
        }
    }

    /// <summary>
    /// Empties both stacks without destroying objects; afterwards GetCurrentScene returns null and
    /// IsRoot returns false.
    /// </summary>
    public void ClerAllScene()
    {
        _listSubScene.Clear();
        _listScene.Clear();
	}     

    /// <summary>
    /// True only with no sub scenes and a single entry named HOME_SCENE_NAME. For example, [SBase]
    /// gives true, but [SBase] with an open popup gives false.
    /// </summary>
    public bool IsRoot()
    {
        if (0 < _listSubScene.Count)
            return false;

		if (_listScene.Count == 1)
        {
			if (_listScene[0].name.CompareTo(HOME_SCENE_NAME) == 0)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Leaves the stack holding just one entry for strName and instantiates nothing.
	/// </summary>
	public void AddSceneOnlyList(string strName)
	{
        _listScene.Clear();

        foreach (var p in _listScene)
		{
			if(p.name.CompareTo(strName) == 0)
				return;
		}

		_listScene.Add(new STScene(strName));
	}

    /// <summary>
    /// Tutorial gate: when the first param is "Notice" and the tutorial forbids the target, a toast
    /// (text 1004) is shown and the spinner hidden instead of changing. If anything throws here,
    /// for example a first param that is not a string, the spinner is hidden and the change still
    /// goes ahead.
    /// </summary>
    public void ChangeScene(string strSceneName, bool bIgnoreBackbutton = false, params object[] objParam)
    {
        if (null != TutorialLimitFunction._this)
        {
            try
            {
                if (0 < objParam.Length && objParam != null)
                {
                    string strScene = (string)objParam[0];
                    if (strScene.CompareTo("Notice") == 0 && TutorialLimitFunction._this.CheckNoEntryScene(strSceneName))
                    {
                        AppUI.Toast(TextManager.Get(1004, TextManager.E_TYPE.TEXT).strText);
                        Loading.HideSpin(false);
                        return;
                    }
                }
            }
            catch
            {
                Loading.HideSpin(false);
            }
        }

        _moParent.StartCoroutine(CoChangeScene(strSceneName, bIgnoreBackbutton, objParam));
    }

    /// <summary>
    /// Every open sub scene is destroyed first, whatever the target.
    /// </summary>
    private IEnumerator CoChangeScene(string strScene, bool bIgnoreBackbutton, params object[] objParam)
    {
        lock (this)
        {
            ClearAllSubScene();
            // Looks for a leftover object with the same name under the scene root; if it is still
            // being destroyed, the loop waits frame by frame so two copies don't coexist.
            GameObject goTemp = GameObject.Find("Canvas/scene/" + strScene);
            if (null != goTemp)
            {
                NUIBaseScene baseScene = goTemp.GetComponent<NUIBaseScene>();
                // The wait yields one frame at a time, so the old screen can finish destroying
                // while this loop waits.
                if (baseScene._bDestroying == true)
                {
                    Debug.LogError("Having Same Scene " + strScene);
                    while (null != baseScene && baseScene._bDestroying == true)
                    {
                        yield return null;
                    }
                }
            }

            // bPrefab is true here, so "Dir/Name" is stored and compared as "Name".
            var stScene = new SceneManager.STScene(strScene);
            stScene.bIgnoreBackbutton = bIgnoreBackbutton;

            bool bLoadScene = true;
            if (1 <= _listScene.Count)
            {
                int iIndex = _listScene.Count - 1;
                STScene stLastData = _listScene[iIndex];

                // The target is already on top, so nothing is reloaded. For example, top "Shop"
                // with ChangeScene("Shop") only clears the sub scenes.
                if (stLastData.name.CompareTo(stScene.name) == 0)
                {
                    bLoadScene = false;
                }
            }

            if (true == bLoadScene)
            {
                // The old top is removed before the new one is added, so changing a scene replaces
                // the top entry and the stack depth stays the same.
                if (0 != _listScene.Count)
                {
                    int iIndex = _listScene.Count - 1;
                    STScene stSceneLast = _listScene[iIndex];
                    GameObject goScene = GameObject.Find(stSceneLast.name);
                    if (null != goScene)
                    {
                        goScene.GetComponent<NUIBaseScene>().OnPreDestroy();
                    }
                    else
                    {
                        Debug.Log(stSceneLast.name + " " + _listScene.Count);
                    }
                    _listScene.RemoveAt(iIndex);
                }

                InstantiateScene(_goScene, strScene, objParam);

                _listScene.Add(stScene);

                // Runs after every real swap to free the old scene's assets.
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }

            if (0 >= _listScene.Count)
            {
                _listScene.Add(new SceneManager.STScene(HOME_SCENE_NAME));
            }
        }
        yield return null;
    }

    /// <summary>
    /// With bHardwareBackButton true, an entry flagged bIgnoreBackbutton stops the pop.
    /// </summary>
    public void BackScene2(bool bHardwareBackButton, params object[] aParam)
    {
        _moParent.StartCoroutine(CoBackScene(bHardwareBackButton, aParam));
	}

    /// <summary>
    /// Always passes false, so bIgnoreBackbutton flags never block this path.
    /// </summary>
    public void BackScene(params object[] aParam)
    {
        Debug.Log("backscene");
        _moParent.StartCoroutine(CoBackScene(false, aParam));
    }

    public void BackSceneForBackbutton()
    {
        // 연출 진행중인지 체크한다. 진행중일 경우 백버튼을 막는다.
        GameObject productionCanvas = GameObject.Find("ProductionCanvas");
        if (null == productionCanvas)
        {
            // GetCurrentScene prefers the newest sub scene, so the press goes to the topmost
            // layer's own OnClickBack.
            GetCurrentScene().GetComponent<NUIBaseScene>().OnClickBack(true);
        }
        else
        {
            Debug.LogYellow("연출 진행중일때는 하드웨어 백버튼 막는다!");
        }
	}

	/// <summary>
	/// Does the same pop as CoBackScene, but synchronously; bLockBackbutton plays the
	/// hardware-button role. Unlike CoBackScene, it does not first discard sub scene entries whose
	/// object is already gone.
	/// </summary>
	public void BackSceneImmediate(bool bLockBackbutton = false, params object[] aParam)
	{
		bool bBeforeScene = true;
		if (0 != _listSubScene.Count)
		{
			int iCount = _listSubScene.Count - 1;
			STSubScene stData = _listSubScene[iCount];
            NUIBaseScene baseScene = null != stData.goCurrent ? stData.goCurrent.GetComponent<NUIBaseScene>() : null;

			if (bLockBackbutton)
			{
				if (stData.bIgnoreBackbutton)
					return;
			}

            // Only child sub scenes are popped here; a non-child entry leaves bBeforeScene true,
            // so the full scene underneath is popped instead.
            if (stData.bChildScene)
			{
				bBeforeScene = false;
				string strSub = null != stData.goCurrent ? stData.goCurrent.name : string.Empty;
				if (null != stData.goCurrent)
					baseScene.OnPreDestroy();

                if( false == stData.goParent.activeInHierarchy)
                    stData.goParent.SetActive(true);

                _listSubScene.RemoveAt(iCount);
				// Every NUIBaseScene on the parent receives the popped object's name, so the
				// parent can tell which child closed.
				NUIBaseScene[] aScene = stData.goParent.GetComponents<NUIBaseScene>();
				if (null != aScene)
				{
					for (int i = 0; i < aScene.Length; ++i)
						aScene[i].ReturnStart(strSub, aParam);
				}

			}						
		}

		if (bBeforeScene)
		{
			int iIndex = _listScene.Count - 1;
			if (0 <= iIndex)
			{
				STScene stScene = _listScene[iIndex];
				GameObject goScene = GameObject.Find(stScene.name);
				NUIBaseScene baseScene = goScene.GetComponent<NUIBaseScene>();

				if (bLockBackbutton)
				{
					if (stScene.bIgnoreBackbutton)
						return;
				}

				// A prefab scene gets OnPreDestroy; if that returns false, the object is destroyed
				// here. A non-prefab start scene is only removed from the list.
				if (true == stScene.bPrefab)
				{
					if (false == baseScene.OnPreDestroy())
					{
						Debug.LogError(goScene);
						GameObject.DestroyImmediate(goScene);
					}
				}

                _listScene.Remove (stScene);
				// Another scene is rebuilt only when more than one entry remains; otherwise the
				// stack resets to home. For example, [A, B, C] loads B, but [A, B] goes to SBase,
				// not A.
				if (1 < _listScene.Count)
				{
					iIndex = _listScene.Count - 1;
					stScene = _listScene[iIndex];

					InstantiateScene(_goScene, stScene.name, null);
				}
				else
				{
					_listScene.Clear ();
					_listScene.Add(new SceneManager.STScene(HOME_SCENE_NAME)); 
					InstantiateScene(_goScene, HOME_SCENE_NAME, null);
				}               
			}
		}
		Resources.UnloadUnusedAssets();
		Debug.LogRed("SceneManager - BackScene Dispose()");
	}

    private IEnumerator CoBackScene(bool bHardwareBackButton, params object[] aParam)
    {
		lock (this)
        {
            bool bBeforeScene = true;
            if (0 != _listSubScene.Count)
            {
                int iCount = _listSubScene.Count - 1;
                STSubScene stData = _listSubScene[iCount];
                // Drops entries whose object was destroyed elsewhere; if none remain, the
                // coroutine ends without popping a full scene.
                while (null == stData.goCurrent)
                {
                    _listSubScene.RemoveAt(iCount);
                    iCount = _listSubScene.Count - 1;
                    if(0 > iCount)
                        yield break;
                    stData = _listSubScene[iCount];
                }

                NUIBaseScene baseScene = stData.goCurrent.GetComponent<NUIBaseScene>();

                if (bHardwareBackButton)
                {
                    if (stData.bIgnoreBackbutton)
                        yield break;
                }

                if (stData.bChildScene)
                {
					bBeforeScene = false;
					string strSub = stData.goCurrent.name;
					if (null != stData.goCurrent)
						baseScene.OnPreDestroy();

                    if (false == stData.goParent.activeInHierarchy)
                        stData.goParent.SetActive(true);

					_listSubScene.RemoveAt(iCount);
					// Blocks the main thread for 100 ms before the parent is told the child
					// closed.
					System.Threading.Thread.Sleep(100);
					NUIBaseScene[] aScene = stData.goParent.GetComponents<NUIBaseScene>();
					if (null != aScene)
					{
						for (int i = 0; i < aScene.Length; ++i)
							aScene[i].ReturnStart(strSub, aParam);
					}
                }
            }

            if (bBeforeScene)
            {
                // Same full-scene pop as BackSceneImmediate: OnPreDestroy for prefab scenes, then
                // rebuild the entry below or reset to home.
                int iIndex = _listScene.Count - 1;
                if (0 <= iIndex)
                {
                    STScene stScene = _listScene[iIndex];
                    GameObject goScene = GameObject.Find(stScene.name);
                    NUIBaseScene baseScene = goScene.GetComponent<NUIBaseScene>();

                    if (bHardwareBackButton)
					{
						if (stScene.bIgnoreBackbutton)
							yield break;
                    }

					if (stScene.bPrefab)
					{
						if (!baseScene.OnPreDestroy())
						{
                            Debug.LogRed(goScene);
                            GameObject.DestroyImmediate(goScene);
                        }
					}

                    _listScene.Remove(stScene);
                    if (1 < _listScene.Count)
                    {
                        iIndex = _listScene.Count - 1;
                        stScene = _listScene[iIndex];

                        InstantiateScene(_goScene, stScene.name, null);
                    }
                    else
                    {
                        _listScene.Clear();
                        _listScene.Add(new SceneManager.STScene(HOME_SCENE_NAME)); 
                        InstantiateScene(_goScene, HOME_SCENE_NAME, null);
                    }
                }
            }
		}
        Resources.UnloadUnusedAssets();
        Debug.LogRed("SceneManager - BackScene Dispose()");
    }

    /// <summary>
    /// The coroutine instantiates before its first yield, so _baseScene already holds the new scene
    /// when it is returned. This overload never removes an earlier sub scene of the same name.
    /// </summary>
    public NUIBaseScene AddSubScene(GameObject goParent, string strSceneName, bool bChildScene = true, bool bIgnoreBackbutton = false, params object[] objParam)
    {
        _moParent.StartCoroutine(CoAddSubScene(goParent, strSceneName, bChildScene, bIgnoreBackbutton, false, objParam));
        return (_baseScene);
    }

    public NUIBaseScene AddSubScene(GameObject goParent, string strSceneName, bool bChildScene, bool bIgnoreBackbutton, bool bRemoveSameBeforeScene, params object[] objParam)
    {
        _moParent.StartCoroutine(CoAddSubScene(goParent, strSceneName, bChildScene, bIgnoreBackbutton, bRemoveSameBeforeScene, objParam));
        return (_baseScene);
    }

    private IEnumerator CoAddSubScene(GameObject goParent, string strSceneName, bool bChildScene, bool bIgnoreBackbutton, bool bRemoveSameBeforeScene, params object[] objParam)
    {
        lock (this)
        {
            // Only names containing '/' are checked. For example, "Popup/Reward" first destroys an
            // existing sub scene named "Reward".
            if (true == bRemoveSameBeforeScene)
            {
                int iOffset = strSceneName.IndexOf("/");
                if (-1 != iOffset)
                {
                    string strTemp = strSceneName.Substring(iOffset + 1);
                    Debug.LogRed("이전씬 제거 한다. " + strTemp);
                    ClearSubScene(strTemp);
                }
            }

            // goParent can be any object, not just the scene root.
            _baseScene = InstantiateScene(goParent, strSceneName, objParam);

            STSubScene stData = new STSubScene();
            stData.goParent = goParent;
            stData.goCurrent = _baseScene.gameObject;
            stData.bChildScene = bChildScene;
            stData.bIgnoreBackbutton = bIgnoreBackbutton;

            _listSubScene.Add(stData);
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Runs synchronously and loads from Prefab/Tool. The entry is always a child entry, so back
    /// navigation closes it. An existing child with the same name is only logged, not removed.
    /// </summary>
    public NUIBaseScene AddPopup(GameObject goParent, string strScene, string strGOName = null,  bool bIgnoreBackbutton = false, params object[] objParam)
    {
        if (null != goParent.transform.FindChild(strScene))
            Debug.LogCyan(strScene + " 동일한 scene이 있으니 strGOName로 이름 변경하자 ");

        _baseScene = ShowPopup(goParent, strScene, strGOName, objParam);

        STSubScene stData = new STSubScene();
        stData.goParent = goParent;
        stData.goCurrent = _baseScene.gameObject;
        stData.bChildScene = true;
        stData.bIgnoreBackbutton = bIgnoreBackbutton;

        _listSubScene.Add(stData);

        return (_baseScene);
    }

    /// <summary>
    /// Replaces the object of the newest sub scene entry in place. Nothing happens when there are
    /// no sub scenes, or when goParent already has a child named strName.
    /// </summary>
    public NUIBaseScene ChangeSubScene(GameObject goParent, string strName, params object[] objParam)
    {
        _moParent.StartCoroutine(CoChangeSubScene(goParent, strName, objParam));
        return (_baseScene);
    }

    private IEnumerator CoChangeSubScene(GameObject goParent, string strName, params object[] objParam)
    {
        lock (this)
        {
            if (0 < _listSubScene.Count)
            {
                Transform trLastScene = goParent.transform.FindChild(strName);
                if (null != trLastScene)
                {
                    Debug.LogError("Has Same SubScene " + strName);
                    yield break;
                }

                _baseScene = InstantiateScene(goParent, strName, objParam);

                int iSubSceneCnt = _listSubScene.Count;
                STSubScene stData = _listSubScene[iSubSceneCnt - 1];
                stData.goParent = goParent;
                // The old object gets OnPreDestroy rather than being destroyed here, and the entry
                // keeps its bChildScene and bIgnoreBackbutton.
                stData.goCurrent.GetComponent<NUIBaseScene>().OnPreDestroy();
                stData.goCurrent = _baseScene.gameObject;
            }
        }
    }

    /// <summary>
    /// The count is taken first and index 0 is removed each pass, so every entry is processed once.
    /// Hidden parents are shown again before their children are destroyed.
    /// </summary>
    public void ClearAllSubScene()
    {
        int iCount = _listSubScene.Count;
        for (int i = 0; i < iCount; ++i)
        {
            STSubScene stData = _listSubScene[0];
            if( null != stData.goParent && false == stData.goParent.activeInHierarchy)
                stData.goParent.SetActive(true);
            if (null != stData.goCurrent)
                GameObject.DestroyImmediate(stData.goCurrent);
            _listSubScene.RemoveAt(0);
        }
    }

    /// <summary>
    /// Returns null when the full-scene stack is empty, even if sub scenes exist. Otherwise the
    /// newest sub scene's object takes precedence and may itself be null.
    /// </summary>
    public GameObject GetCurrentScene()
    {
        if(0 == _listScene.Count)
            return null;

        if (0 < _listSubScene.Count)
        {
            STSubScene stData = _listSubScene[_listSubScene.Count - 1];
            if( null != stData)
                return stData.goCurrent;
        }

        STScene stScene = _listScene[_listScene.Count - 1];
        return GameObject.Find(stScene.name);
    }

    /// <summary>
    /// strGOName, when given, overrides the name; otherwise naming follows the same rule as
    /// InstantiateScene.
    /// </summary>
    private NUIBaseScene ShowPopup(GameObject goParent, string strScene, string strGOName, params object[] objParam)
    {
        GameObject goResource = null;
        goResource = Resources.Load(string.Format("Prefab/Tool/{0}", strScene)) as GameObject;

        GameObject go = GameObject.Instantiate(goResource) as GameObject;
        // The instance's own local position is read before parenting and restored afterwards.
        Vector3 vec3LocalPosition = go.transform.localPosition;
        go.transform.SetParent(goParent.transform, false);
        go.transform.SetParent(null);
        go.transform.SetParent(goParent.transform, false);
        go.transform.localPosition = vec3LocalPosition;

        int iOffset = strScene.IndexOf("/");
        if (!string.IsNullOrEmpty(strGOName))
        {
            go.name = strGOName;
        }
        else if (-1 == iOffset)
        {
            go.name = strScene;
        }
        else
        {
            go.name = strScene.Substring(iOffset + 1);
        }

        NUIBaseScene baseScene = go.GetComponent<NUIBaseScene>();

        if (null != objParam)
            baseScene.SetPreStartParams(objParam);

        return (baseScene);
    }

    /// <summary>
    /// A name without '/' loads from its own folder: "Lobby" loads Prefab/Scene/Lobby/Lobby, while
    /// "Lobby/Shop" loads Prefab/Scene/Lobby/Shop. Either way the object is named after the text
    /// following the first '/', matching STScene.name.
    /// </summary>
    private NUIBaseScene InstantiateScene(GameObject goParent, string strSceneName, params object[] objParam)
    {

        GameObject goResource = null;

        string c = strSceneName.Contains(@"/") ? strSceneName : null;

        if (c != null)
        {
            goResource = Resources.Load(string.Format("Prefab/Scene/{0}", strSceneName), typeof(GameObject)) as GameObject;
        }
        else
        {
            goResource = Resources.Load(string.Format("Prefab/Scene/{0}/{0}", strSceneName), typeof(GameObject)) as GameObject;
        }

        GameObject go = GameObject.Instantiate(goResource) as GameObject;
        Vector3 vec3LocalPosition = go.transform.localPosition;
        go.transform.SetParent(goParent.transform, false);
        go.transform.SetParent(null);
        go.transform.SetParent(goParent.transform, false);
        go.transform.localPosition = vec3LocalPosition;

        int iOffset = strSceneName.IndexOf("/");
        if (-1 == iOffset)
        {
            go.name = strSceneName;

        }
        else
        {
            go.name = strSceneName.Substring(iOffset + 1);
        }

        NUIBaseScene baseScene = go.GetComponent<NUIBaseScene>();

        // Back navigation passes null, so rebuilt scenes get no pre-start params.
        if (null != objParam)
            baseScene.SetPreStartParams(objParam);

        return (baseScene);
    }

    /// <summary>
    /// Allowed only with at most one full scene and no sub scenes or popups open.
    /// </summary>
    public bool IsAbleLongtap()
    {
        if (1 >= _listScene.Count && 0 == _listSubScene.Count)
            return true;

        return false;
    }

    public bool Parsing(string strUri, out string strScene, out int iToggle)
    {
        strScene = string.Empty;
        iToggle = -1;

        if (strUri.Contains("scene://"))
        {
            string strParse = strUri.Replace("scene://", string.Empty);
            int iOffset = strParse.IndexOf("?");
            if (-1 == iOffset)
            {
                strScene = strParse;
            }
            else
            {
                strScene = strParse.Substring(0, iOffset);

                // Everything from just after "p=" to the end must be an integer, or int.Parse
                // throws.
                int iParseOffset = strParse.IndexOf("p=") + 2;
                string strParam = strParse.Substring(iParseOffset, strParse.Length - iParseOffset);
                iToggle = int.Parse(strParam);
            }
            return true;
        }
        return false;
    }
}
