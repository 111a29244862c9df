/*
 * Runs visual effects in a fixed pool of 100 slots, each loaded from an asset bundle file under
 * the persistent data path and wrapped in a new parent GameObject. Each PlayEffect overload claims
 * a free slot right away, marks it in use and returns its index; a coroutine then loads and places
 * the effect some frames later. This means a slot can be in use while its GameObject is still
 * null, and the per-slot methods return early during that time. The four parallel arrays are
 * indexed by slot id and are cleared together by StopEffect. Separate coroutines build production
 * and base effects that take no slot and are only parented.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EffectManager : ga.util.SingletonMono<EffectManager>
{
    /// <summary>
    /// Set to true only at the end of CreateBaseEffect, after the day-based animator state has
    /// started; the error path leaves it unchanged.
    /// </summary>
    public bool _bCompleteBase;
    /// <summary>
    /// The wrapper object for each slot. It stays null while the slot's effect is loading and is
    /// set back to null by StopEffect.
    /// </summary>
    protected GameObject[] _effectSource = new GameObject[100];
    /// <summary>
    /// When true for a slot, neither CreateEffect nor Update copies the parent's layer onto the
    /// effect.
    /// </summary>
    protected bool[] _effectBullet = new bool[100];
    /// <summary>
    /// Marks a slot as claimed. PlayEffect sets it before loading starts, and GetSlotId looks for
    /// the first false entry.
    /// </summary>
    protected bool[] _effectUsing = new bool[100];
    /// <summary>
    /// Callback for each slot. StopEffect runs it with the slot id. CreateEffect stores it only
    /// after the effect is fully built.
    /// </summary>
    protected EffectStopDelegate[] _effectStopDelegate = new EffectStopDelegate[100];

    /// <summary>
    /// Negative ids read as not in use, which covers the -1 that PlayEffect returns when it fails.
    /// </summary>
    public bool IsUsingEffectSlot(int iSlotId)
    {
        if (iSlotId < 0)
        {
            return false;
        }

        return _effectUsing[iSlotId];
    }

    /// <summary>
    /// Returns null for negative ids. It also returns null for a claimed slot whose effect is still
    /// loading.
    /// </summary>
    public GameObject GetEffectGameObject(int iSlotId)
    {
        if (iSlotId < 0)
        {
            return null;
        }

        return _effectSource[iSlotId];
    }

    public bool IsBulletEffect(int iSlotId)
    {
        return _effectBullet[iSlotId];
    }

    /// <summary>
    /// Goes through StopEffectAll, so the stop delegate of every live slot runs.
    /// </summary>
    public void ResetEffectMgr()
    {
        StopEffectAll();
    }

    // Use this for initialization
    void Start()
    {
        // Clears the flags for all 100 slots; the source entries are already null from the array
        // allocation.
        for (int i = 0; i < _effectUsing.Length; i++)
        {
            _effectUsing[i] = false;
            _effectBullet[i] = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Each frame, the wrapper of every parented non-bullet effect takes its parent's current
        // layer, so it keeps up if the parent's layer changes. Only the wrapper's own layer is set
        // here; CreateEffect set the layer on the whole hierarchy once.
        for (int i = 0; i < _effectSource.Length; i++)
        {
            if (_effectSource[i] == null)
            {
                continue;
            }
            // Wrappers created by the position-only overloads have no parent and are skipped.
            if (_effectSource[i].transform.parent == null)
            {
                continue;
            }

            if (_effectBullet[i] == false)
            {
                _effectSource[i].layer = _effectSource[i].transform.parent.gameObject.layer;
            }


        }
    }

    /// <summary>
    /// Loads only when WWWManager reports the name is not already present. The coroutine drops the
    /// loaded object, so no slot is claimed.
    /// </summary>
    public void PreLoadEffectResource(string strEffectName)
    {
        if (false == WWWManager.IsExist_In_GameObject(strEffectName))
        {
            StartCoroutine(PreLoadEffect(strEffectName));
        }
    }

    IEnumerator PreLoadEffect(string strEffectName)
    {
        string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strEffectName, App.GetOS());

        WWW www = WWWManager.WWW(strPath);
        // Polls once per frame until the request finishes.
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            WWWManager.AssetbundleLoad(www, strEffectName, true);
        }
        else
        {
            Debug.LogError(www.error);
            yield break;
        }

        yield return null;
    }

    /// <summary>
    /// Builds a slot's effect once PlayEffect has claimed the slot. Every failure path clears the
    /// slot's using and bullet flags so GetSlotId can hand the slot out again, even though the
    /// caller already holds its id. bSetPos is read only when there is a parent.
    /// </summary>
    IEnumerator CreateEffect(string strEffectName, int iSlotId, bool bForceLooping, GameObject goParent, Vector3 vPos, float fScale, bool bBullet, Quaternion qRot, bool bIsLocalRot, bool bSetPos = false, EffectStopDelegate stopFunc = null, bool bLoadFont = false)
    {
        GameObject preEffect = null;

        string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strEffectName, App.GetOS());

        WWW www = WWWManager.WWW(strPath);
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            preEffect = WWWManager.AssetbundleLoad(www, strEffectName, true);
        }
        else
        {
            Debug.LogError(www.error);

            // preEffect is still null on this path, so a load error always frees the slot and ends
            // the coroutine.
            if (preEffect == null)
            {
                _effectUsing[iSlotId] = false;
                _effectBullet[iSlotId] = false;
                yield break;
            }
        }

        // Covers an asset bundle load that returns no object even though the request reported no
        // error.
        if (preEffect == null)
        {
            Debug.LogWarning("EffectSource == null");
            _effectUsing[iSlotId] = false;
            _effectBullet[iSlotId] = false;
            yield break;
        }

        GameObject goEff = GameObject.Instantiate<GameObject>(preEffect);
        goEff.name = strEffectName;

        if (goEff == null)
        {
            Debug.LogWarning("EffectSource == null");
            _effectUsing[iSlotId] = false;
            _effectBullet[iSlotId] = false;
            yield break;
        }

        // An empty wrapper becomes the slot's root, and the loaded instance is its only child at
        // this point. SetStartParticleColor relies on this when it takes child 0.
        _effectSource[iSlotId] = new GameObject();
        goEff.transform.SetParent(_effectSource[iSlotId].transform);

        _effectSource[iSlotId].name = goEff.name;

        // Reuses an AutoDestructParticleSystemObject from the prefab if there is one, otherwise
        // adds one to the wrapper, then gives it the slot id.
        AutoDestructParticleSystemObject n_list = _effectSource[iSlotId].GetComponentInChildren<AutoDestructParticleSystemObject>();
        if (null == n_list)
        {
            n_list = _effectSource[iSlotId].gameObject.AddComponent<AutoDestructParticleSystemObject>();
        }
        n_list._iEffectSlotID = iSlotId;

        EffectHelper helper = _effectSource[iSlotId].GetComponentInChildren<EffectHelper>();
        if(helper == null)
        {
            helper = _effectSource[iSlotId].gameObject.AddComponent<EffectHelper>();
        }

        _effectBullet[iSlotId] = bBullet;

        // With a parent, the wrapper is attached using worldPositionStays false, so the local
        // values set around the call are kept as written.
        if (goParent != null)
        {
            _effectSource[iSlotId].transform.localScale = Vector3.one * fScale;
            _effectSource[iSlotId].transform.SetParent(goParent.transform, false);
            if (bSetPos == false)
            {
                // Without bSetPos the effect sits at the parent's origin; with it, vPos is taken
                // as a world position.
                _effectSource[iSlotId].transform.localPosition = Vector3.zero;
            }
            else
            {
                _effectSource[iSlotId].transform.position = vPos;
            }

            if (bIsLocalRot == true)
            {
                _effectSource[iSlotId].transform.localRotation = qRot;
                _effectSource[iSlotId].transform.localScale = Vector3.one * fScale;
            }
            else
            {
                // A world rotation is used, and the scale is divided by the parent's lossyScale on
                // each axis so the world size equals fScale. For fScale 2 and a parent lossyScale
                // of (4,1,0.5), the local scale becomes (0.5,2,4), which is 2 on each axis in the
                // world.
                _effectSource[iSlotId].transform.rotation = qRot;

                Vector3 vScale = Vector3.one * fScale;
                vScale.x = vScale.x / goParent.transform.lossyScale.x;
                vScale.y = vScale.y / goParent.transform.lossyScale.y;
                vScale.z = vScale.z / goParent.transform.lossyScale.z;
                _effectSource[iSlotId].transform.localScale = vScale;
            }

            // Non-bullet effects take the parent's layer on their whole hierarchy; after that,
            // Update keeps only the wrapper in step.
            if (bBullet == false)
            {
                AppUtil.SetLayerAll(_effectSource[iSlotId], goParent.layer);
            }
        }
        else
        {
            // Without a parent the wrapper sits at the scene root, so its local position and
            // rotation are world values.
            _effectSource[iSlotId].transform.localScale = Vector3.one * fScale;
            _effectSource[iSlotId].transform.localPosition = vPos;

            if (bIsLocalRot == true)
            {
                _effectSource[iSlotId].transform.localRotation = qRot;
            }
            else
            {
                _effectSource[iSlotId].transform.rotation = qRot;
            }
        }

        if (bLoadFont == true)
        {
            // The true argument includes inactive children, so hidden labels get the font from
            // Resources "Font/custom" as well.
            Text[] textList = _effectSource[iSlotId].GetComponentsInChildren<Text>(true);
            for (int i = 0; i < textList.Length; i++)
            {
                textList[i].font = (Font)Resources.Load("Font/custom");
            }

            TextMesh[] textMeshList = _effectSource[iSlotId].GetComponentsInChildren<TextMesh>(true);
            for (int i = 0; i < textMeshList.Length; i++)
            {
                textMeshList[i].font = (Font)Resources.Load("Font/custom");
            }
        }


        // When forced looping is on, the wrap mode is set to Loop before Play. StopEffectLoop
        // later sets each state back to Default.
        Animation[] aAni = _effectSource[iSlotId].GetComponentsInChildren<Animation>();
        for (int i = 0; i < aAni.Length; i++)
        {
            if (bForceLooping == true)
            {
                aAni[i].wrapMode = WrapMode.Loop;
            }
            aAni[i].Play();
        }

        ParticleSystem[] aParti = _effectSource[iSlotId].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
            if (bForceLooping == true)
            {
                // StopEffectLoop can turn this looping off later, so the particles end after their
                // current cycle.
                aParti[i].loop = true;
            }
            aParti[i].Play();
        }

        _effectStopDelegate[iSlotId] = stopFunc;


        // If the pause manager reports that all effects are paused, an effect that finishes
        // loading during the pause is paused at once.
        PauseManager pauseMgr = ga.util.Singleton<PauseManager>.instance;
        if (null != pauseMgr && pauseMgr.IsIsEffect_AllPause() == true)
        {
            PauseEffect(iSlotId);
        }

        yield return null;
    }

    /// <summary>
    /// Loads an effect without a slot, using a plain WWW request. On error it shows a popup under
    /// the object named "overlay". The instance is named strSceneName and is not tracked, so no
    /// slot method can stop or destroy it.
    /// </summary>
    IEnumerator CreateProductionEffect(string strEffectName, GameObject goParent, string strSceneName)
    {
        GameObject preEffect = null;
        string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strEffectName, App.GetOS());

        WWW www = new WWW(strPath);
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            Debug.Log(strEffectName);
            preEffect = WWWManager.AssetbundleLoad(www, strEffectName, true);
        }
        else
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), www.error, PopupError.E_ACTION.NONE);

            Debug.LogError(www.error);
            yield break;
        }

        GameObject goIns = GameObject.Instantiate<GameObject>(preEffect);
        goIns.name = strSceneName;

        // The instance starts at the scene root, so a local scale of one is also its world scale.
        // SetParent keeps world values here, so it stays at world scale one under the parent.
        goIns.transform.localScale = Vector3.one;
        goIns.transform.SetParent(goParent.transform);

        yield return null;
    }

    /// <summary>
    /// Works like CreateProductionEffect, but on error it also hides the loading spinner. On
    /// success it names the instance "baseeffect" and starts a day-dependent animator state.
    /// </summary>
    IEnumerator CreateBaseEffect(string strEffectName, GameObject goParent)
    {
        GameObject preEffect = null;
        string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strEffectName, App.GetOS());

        WWW www = new WWW(strPath);
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            preEffect = WWWManager.AssetbundleLoad(www, strEffectName, true);
        }
        else
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), www.error, PopupError.E_ACTION.NONE);

            Debug.LogError(www.error);

            Loading.HideSpin(false);
            yield break;
        }

        GameObject goIns = GameObject.Instantiate<GameObject>(preEffect);
        goIns.name = "baseeffect";

        goIns.transform.localScale = Vector3.one;
        goIns.transform.SetParent(goParent.transform);
        
        // Expects a direct child named "<strEffectName>_root" that carries an Animator.
        Animator animator = goIns.transform.FindChild(string.Format("{0}_root", strEffectName)).GetComponent<Animator>();
        string strDay = string.Empty;
        // MORNING and NOON share one suffix. For an effect "town" in the evening, the state played
        // is "town_Evning". A day value with no case leaves the suffix empty, which gives "town_".
        switch (SharedData.GetDay())
        {
            case Defines.E_DAY.MORNING:
            case Defines.E_DAY.NOON:
                strDay = "Daytime";
                break;
            case Defines.E_DAY.EVENING:
                strDay = "Evning";
                break;
            case Defines.E_DAY.NIGHT:
                strDay = "Night";
                break;
        }

        animator.Play(string.Format("{0}_{1}", strEffectName, strDay));
        _bCompleteBase = true;
        yield return null;
    }

    /// <summary>
    /// The PlayEffect overloads follow one pattern. An empty name or a full pool returns -1.
    /// Otherwise the slot is claimed and reset, the build coroutine starts, and the id is returned
    /// before the effect exists. This overload passes vPos on to CreateEffect, where it is used as
    /// a world position if bSetPos is set or if there is no parent.
    /// </summary>
    public int PlayEffect(string strEffectName, bool bForceLooping, GameObject goParent, Vector3 vPos, float fScale = 1.0f, bool bBullet = false, bool bSetPos = false, bool bLoadFont = false)
    {
        if (strEffectName.Length <= 0)
        {
            return -1;
        }

        int iSlotId = GetSlotId();
        if (iSlotId < 0)
        {
            return -1;
        }

        _effectUsing[iSlotId] = true;
        _effectBullet[iSlotId] = bBullet;
        // Cleared here because CreateEffect stores the real callback only after a successful
        // build.
        _effectStopDelegate[iSlotId] = null;
        StartCoroutine(CreateEffect(strEffectName, iSlotId, bForceLooping, goParent, vPos, fScale, bBullet, Quaternion.identity, true, bSetPos, null, bLoadFont));

        return iSlotId;
    }

    /// <summary>
    /// Places the effect at the parent's origin with identity local rotation and no stop callback.
    /// </summary>
    public int PlayEffect(string strEffectName, bool bForceLooping, GameObject goParent, float fScale = 1.0f, bool bBullet = false, bool bLoadFont = false)
    {
        if (strEffectName.Length <= 0)
        {
            return -1;
        }

        int iSlotId = GetSlotId();
        if (iSlotId < 0)
        {
            return -1;
        }

        _effectUsing[iSlotId] = true;
        _effectBullet[iSlotId] = bBullet;
        _effectStopDelegate[iSlotId] = null;
        StartCoroutine(CreateEffect(strEffectName, iSlotId, bForceLooping, goParent, Vector3.zero, fScale, bBullet, Quaternion.identity, true, false, null, bLoadFont));

        return iSlotId;
    }

    /// <summary>
    /// Creates an unparented effect at world position vPos. stopFunc reaches the slot only if the
    /// load succeeds.
    /// </summary>
    public int PlayEffect(string strEffectName, bool bForceLooping, Vector3 vPos, float fScale = 1.0f, bool bBullet = false, EffectStopDelegate stopFunc = null, bool bLoadFont = false)
    {
        if (strEffectName.Length <= 0)
        {
            return -1;
        }

        int iSlotId = GetSlotId();
        if (iSlotId < 0)
        {
            return -1;
        }

        _effectUsing[iSlotId] = true;
        _effectBullet[iSlotId] = bBullet;
        _effectStopDelegate[iSlotId] = null;
        StartCoroutine(CreateEffect(strEffectName, iSlotId, bForceLooping, null, vPos, fScale, bBullet, Quaternion.identity, true, false, stopFunc, bLoadFont));

        return iSlotId;
    }

    /// <summary>
    /// Parented, with an explicit rotation; bIsLocalRot chooses between local rotation and world
    /// rotation with scale compensation.
    /// </summary>
    public int PlayEffect(string strEffectName, bool bForceLooping, GameObject goParent, float fScale, Quaternion qRot, bool bIsLocalRot, bool bBullet = false, EffectStopDelegate stopFunc = null, bool bLoadFont = false)
    {
        if (strEffectName.Length <= 0)
        {
            return -1;
        }

        int iSlotId = GetSlotId();
        if (iSlotId < 0)
        {
            return -1;
        }

        _effectUsing[iSlotId] = true;
        _effectBullet[iSlotId] = bBullet;
        _effectStopDelegate[iSlotId] = null;
        StartCoroutine(CreateEffect(strEffectName, iSlotId, bForceLooping, goParent, Vector3.zero, fScale, bBullet, qRot, bIsLocalRot, false, stopFunc, bLoadFont));

        return iSlotId;
    }

    /// <summary>
    /// Unparented, with an explicit rotation at position vPos.
    /// </summary>
    public int PlayEffect(string strEffectName, bool bForceLooping, Vector3 vPos, float fScale, Quaternion qRot, bool bIsLocalRot, bool bBullet = false, EffectStopDelegate stopFunc = null, bool bLoadFont = false)
    {
        if (strEffectName.Length <= 0)
        {
            return -1;
        }

        int iSlotId = GetSlotId();
        if (iSlotId < 0)
        {
            return -1;
        }

        _effectUsing[iSlotId] = true;
        _effectBullet[iSlotId] = bBullet;
        _effectStopDelegate[iSlotId] = null;
        StartCoroutine(CreateEffect(strEffectName, iSlotId, bForceLooping, null, vPos, fScale, bBullet, qRot, bIsLocalRot, false, stopFunc, bLoadFont));

        return iSlotId;
    }

    /// <summary>
    /// No slot is claimed, so the 0 returned here is not a slot id.
    /// </summary>
    public int PlayDevelopEffect(string strEffectName, GameObject goParent, string strSceneName)
    {
        StartCoroutine(CreateProductionEffect(strEffectName, goParent, strSceneName));
        return 0;
    }

    /// <summary>
    /// Runs the same production coroutine as PlayDevelopEffect.
    /// </summary>
    public int PlayFameGatya(string strEffectName, GameObject goParent, string strSceneName)
    {
        StartCoroutine(CreateProductionEffect(strEffectName, goParent, strSceneName));

        return 0;
    }

    /// <summary>
    /// Callers can watch _bCompleteBase to see when the base effect has started.
    /// </summary>
    public int PlayBaseEffect(string strEffectName, GameObject goParent)
    {
        StartCoroutine(CreateBaseEffect(strEffectName, goParent));

        return 0;
    }

    public void ChangeEffectSpeed(int iEffectSlotId, float fSpeed)
    {
        if (iEffectSlotId < 0 || _effectSource.Length <= iEffectSlotId)
        {
            return;
        }

        if (_effectSource[iEffectSlotId] == null)
        {
            return;
        }

        // Only Animations that are playing get their state speeds changed. ResumeEffect later sets
        // every speed back to 1, which overrides the value set here.
        Animation[] aAni = _effectSource[iEffectSlotId].GetComponentsInChildren<Animation>();
        for (int i = 0; i < aAni.Length; i++)
        {
            if (aAni[i].isPlaying == true)
            {
                foreach (AnimationState aniState in aAni[i])
                {
                    aniState.speed = fSpeed;
                }
            }
        }

        ParticleSystem[] aParti = _effectSource[iEffectSlotId].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
        }
    }

    /// <summary>
    /// A slot that is still loading has a null source and returns early. It stays in use, and its
    /// coroutine will still build the effect. With bCallStopDelegate false, the slot is released
    /// without the callback.
    /// </summary>
    public void StopEffect(int i_slot_id, bool bCallStopDelegate = true)
    {
        if (i_slot_id < 0 || _effectSource.Length <= i_slot_id)
        {
            return;
        }

        if (_effectSource[i_slot_id] == null)
        {
            return;
        }

        // Particle objects are destroyed before the callback runs and before the wrapper is
        // destroyed.
        ParticleSystem[] aParti = _effectSource[i_slot_id].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
            aParti[i].Stop();
            Destroy(aParti[i].gameObject);
            aParti[i] = null;
        }

        if (_effectStopDelegate[i_slot_id] != null && bCallStopDelegate == true)
        {
            // The callback runs while _effectSource still holds the wrapper, so it can look it up
            // through GetEffectGameObject.
            _effectStopDelegate[i_slot_id](i_slot_id);
        }

        GameObject.Destroy(_effectSource[i_slot_id]);
        _effectStopDelegate[i_slot_id] = null;
        _effectSource[i_slot_id] = null;
        _effectUsing[i_slot_id] = false;
        _effectBullet[i_slot_id] = false;
    }

    /// <summary>
    /// Goes through all 100 slots and runs every stop delegate.
    /// </summary>
    public void StopEffectAll()
    {
        for (int i = 0; i < _effectSource.Length; i++)
        {
            StopEffect(i);
        }
    }

    /// <summary>
    /// Freezes a slot by flagging its auto-destruct component as paused, pausing its particles and
    /// setting each Animation state and Animator to speed 0.
    /// </summary>
    public void PauseEffect(int i_slot_id)
    {
        if (i_slot_id < 0 || _effectSource.Length <= i_slot_id)
        {
            return;
        }

        if (_effectSource[i_slot_id] == null)
        {
            return;
        }

        AutoDestructParticleSystemObject n_list = _effectSource[i_slot_id].GetComponentInChildren<AutoDestructParticleSystemObject>();
        if (null != n_list)
        {
            n_list._bIsPause = true;
        }

        ParticleSystem[] aParti = _effectSource[i_slot_id].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
            aParti[i].Pause();
        }

        Animation[] aAni = _effectSource[i_slot_id].GetComponentsInChildren<Animation>();
        foreach(Animation ani in aAni)
        {
            foreach(AnimationState aniState in ani)
            {
                aniState.speed = 0;
            }
        }

        Animator[] arrAnimator = _effectSource[i_slot_id].GetComponentsInChildren<Animator>();
        foreach (Animator animator in arrAnimator)
        {
            animator.speed = 0;
        }
    }

    /// <summary>
    /// Slots still loading are skipped here; CreateEffect checks the pause manager when it
    /// finishes.
    /// </summary>
    public void PauseEffect()
    {
        for (int i = 0; i < _effectSource.Length; i++)
        {
            PauseEffect(i);
        }
    }

    /// <summary>
    /// Reverses PauseEffect. Only particles that report isPaused are played again, so stopped
    /// systems stay stopped. Speeds are reset to 1, not to a value set earlier.
    /// </summary>
    public void ResumeEffect(int i_slot_id)
    {
        if (i_slot_id < 0 || _effectSource.Length <= i_slot_id)
        {
            return;
        }

        if (_effectSource[i_slot_id] == null)
        {
            return;
        }

        AutoDestructParticleSystemObject n_list = _effectSource[i_slot_id].GetComponentInChildren<AutoDestructParticleSystemObject>();
        if (null != n_list)
        {
            n_list._bIsPause = false;
        }

        ParticleSystem[] aParti = _effectSource[i_slot_id].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
            if (aParti[i].isPaused == true)
            {
                aParti[i].Play();
            }
        }

        Animation[] aAni = _effectSource[i_slot_id].GetComponentsInChildren<Animation>();
        foreach (Animation ani in aAni)
        {
            foreach (AnimationState aniState in ani)
            {
                aniState.speed = 1;
            }
        }

        Animator[] arrAnimator = _effectSource[i_slot_id].GetComponentsInChildren<Animator>();
        foreach (Animator animator in arrAnimator)
        {
            animator.speed = 1;
        }
    }

    public void ResumeEffect()
    {
        for (int i = 0; i < _effectSource.Length; i++)
        {
            ResumeEffect(i);
        }
    }

    /// <summary>
    /// Turns looping off instead of stopping, so particles and animations finish their current
    /// cycle. WrapMode.Default makes each state fall back to its clip's own wrap mode.
    /// </summary>
    public void StopEffectLoop(int i_slot_id)
    {
        if (i_slot_id < 0 || _effectSource.Length <= i_slot_id)
        {
            return;
        }

        if (_effectSource[i_slot_id] == null)
        {
            return;
        }

        ParticleSystem[] aParti = _effectSource[i_slot_id].GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < aParti.Length; i++)
        {
            aParti[i].loop = false;
        }

        Animation[] aAni = _effectSource[i_slot_id].GetComponentsInChildren<Animation>();
        foreach (Animation ani in aAni)
        {
            foreach (AnimationState aniState in ani)
            {
                aniState.wrapMode = WrapMode.Default;
            }
        }
    }

    /// <summary>
    /// A first-fit linear scan that returns the lowest free index, or -1 when all 100 slots are
    /// claimed. With slots 0 and 1 in use it returns 2; once slot 0 is freed, it is handed out
    /// next.
    /// </summary>
    private int GetSlotId()
    {
        for (int i = 0; i < _effectUsing.Length; i++)
        {
            if (_effectUsing[i] == false)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Setting startColor changes only particles emitted after the call; particles already alive
    /// keep their color.
    /// </summary>
    public void SetStartParticleColor(int i_slot_id, Color color)
    {
        if (i_slot_id < 0 || _effectSource.Length <= i_slot_id)
        {
            return;
        }

        if (_effectSource[i_slot_id] == null)
        {
            return;
        }

        // Only the ParticleSystem on the effect's root object (the wrapper's child) is recoloured.
        // Children are not changed.
        Transform effectRoot = _effectSource[i_slot_id].transform.childCount > 0 ? _effectSource[i_slot_id].transform.GetChild(0) : null;
        ParticleSystem particle = effectRoot != null ? effectRoot.GetComponent<ParticleSystem>() : null;
        if (particle == null)
        {
            return;
        }

        particle.startColor = color;
    }

    /// <summary>
    /// Only drops the array reference. The GameObject is left in the scene and the slot stays
    /// marked in use, so GetSlotId skips it and StopEffect on it returns early.
    /// </summary>
    public void ForcedReleaseEffect(int iSlotId)
    {
        if (_effectSource[iSlotId] != null)
        {
            _effectSource[iSlotId] = null;
        }
    }

    /// <summary>
    /// Signature of the per-slot stop callback, which receives the id of the slot being stopped.
    /// </summary>
    public delegate void EffectStopDelegate(int iSlotID);
}
