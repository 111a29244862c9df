/*
 * Builds and swaps this tank's weapon model, attaches the leg, top and weapon parts, rebuilds crew
 * perks, hides or shows the tank in PvE, and computes attack values. The Change methods read part
 * rows from TeamDatabase, raise a change flag and start a build coroutine; CreateWeapon loads
 * asset bundles from persistentDataPath, instantiates the model, records each renderer's materials
 * in _rendererMaterialInfo, parents the weapon under the top, clears the flag and fires
 * _delegateOnCompleteLoad. The crew setters store commander, attacker and driver data and then
 * call __ReSettingUnitPerk, which clears and re-adds perks and ends with ReBuildCapa. The damage
 * methods add perk, critical and speed terms to one base value, then apply the broken-weapon step
 * and, in some of them, a global attack coefficient.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Tank : BaseMonoBehaviour
{
    /// <summary>
    /// Coroutine with two paths chosen by the "w2" prefix of the weapon file name. Other names
    /// build one model in _goWepObject. "w2" names build a left and a right model in _goWepObject
    /// and _goWepObjectR. Both paths then share the animation, joining, scaling and callback steps.
    /// It yields while bundles load, so the new weapon exists only after several frames.
    /// </summary>
    private IEnumerator CreateWeapon()
    {
        if (_stWeaponData.strFileName.StartsWith("w2") == false)
        {
            string strPart = string.Empty;
            // The dummy weapon id loads the dummy model string instead of its own file name.
            // ChangeWeapon does not rewrite the name for this id, so CreateWeapon checks the id
            // itself.
            if (_stWeaponData.iId != Defines.Define.WEAPON_DUMMY_ID)
            {
                strPart = _stWeaponData.strFileName;
            }
            else if (_stWeaponData.iId == Defines.Define.WEAPON_DUMMY_ID)
            {
                strPart = Defines.Define.WEAPON_DUMMY_MODEL_STRING;
            }

            // Both names come from iTextureNum. An empty name skips that bundle load further down,
            // and the renderers then keep the materials that came with the model.
            string strTexture = _stWeaponData.GetTextureName(_stWeaponData.iTextureNum);
            string strMaterial = _stWeaponData.GetMaterialName(_stWeaponData.iTextureNum);
            Material newMaterial = null;
            Texture2D newTexture = null;

            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
            WWW www = WWWManager.WWW(strPath);

            // Each yield hands control back to Unity until the next frame, so this loop polls the
            // request without blocking.
            while (!www.isDone) { yield return null; }
            GameObject preWep = null;
            if (string.IsNullOrEmpty(www.error))
            {
                preWep = WWWManager.AssetbundleLoad(www, strPart, true);
            }
            else
            {
                Debug.Log(www.error);
                // preWep is only set in the success branch, so it is still null here and the
                // fallback below always runs after an error. The fallback result is not checked
                // for an error before it is instantiated.
                PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in Model data", strPath), PopupError.E_ACTION.NONE);

                if (preWep == null)
                {
                    strPart = "w1_0001";

                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                    www = WWWManager.WWW(strPath);

                    while (!www.isDone) { yield return null; }
                    preWep = WWWManager.AssetbundleLoad(www, strPart, true);
                }
            }

            // Material and texture bundles live under model/mat. If a load fails, the matching
            // variable stays null and the step is skipped without a popup.
            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone) { yield return null; }
                if (string.IsNullOrEmpty(www.error) == true)
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone) { yield return null; }
                if (string.IsNullOrEmpty(www.error) == true)
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            // Both old weapon objects go to RemoveWeapon before anything new is made, so a
            // right-hand weapon left from an earlier "w2" build is also passed in.
            RemoveWeapon(_goWepObject);
            RemoveWeapon(_goWepObjectR);

            _goWepObject = Instantiate(preWep, transform.position, Quaternion.identity) as GameObject;
            // Instantiate names the copy "<name>(Clone)". Stripping the suffix keeps the object's
            // name equal to the prefab's name.
            _goWepObject.name = _goWepObject.name.Replace("(Clone)", string.Empty);
            AddComponentTankSub(_goWepObject, _stWeaponData, Defines.E_PARTS_TYPE.WEAPON);
            // _subWeapon is read right after AddComponentTankSub, so that call must leave a
            // TankSubWeapon on the object for this field to be set.
            _subWeapon = _goWepObject.GetComponent<TankSubWeapon>();


            // For each renderer, the loaded texture goes onto the renderer's current material
            // before that material and its shader are saved as the defaults. If a loaded material
            // exists, it then replaces the current one and is saved as the origin material. A null
            // origin means no override was applied. Renderer.material gives each renderer its own
            // material instance, so the texture set here does not change the shared asset.
            Renderer[] listRenderer = _goWepObject.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < listRenderer.Length; i++)
            {
                MaterialInfo matInfo = new MaterialInfo();
                if (newTexture != null)
                {
                    listRenderer[i].material.mainTexture = newTexture;
                }

                matInfo._shaderDefMaterial = listRenderer[i].material.shader;
                matInfo._matDefMaterial = listRenderer[i].material;

                if (newMaterial != null)
                {
                    listRenderer[i].material = newMaterial;
                    matInfo._matOriginMaterial = newMaterial;
                }
                else
                {
                    matInfo._matOriginMaterial = null;
                }

                _rendererMaterialInfo.Add(listRenderer[i], matInfo);

                // When a create effect id is set, every renderer of the new weapon starts
                // disabled.
                if (_iCreateEffectID > 0)
                {
                    listRenderer[i].enabled = false;
                }
            }
        }
        else
        {
            // Paired weapons are split into two files by inserting a side letter after the prefix.
            // For example, "w2_0005" becomes "w2l_0005" and "w2r_0005".
            string filename1 = _stWeaponData.strFileName.Insert(2, "l");
            string filename2 = _stWeaponData.strFileName.Insert(2, "r");
            string strMaterial = _stWeaponData.GetMaterialName(_stWeaponData.iTextureNum);
            string strTexture = _stWeaponData.GetTextureName(_stWeaponData.iTextureNum);
            Material newMaterial = null;
            Texture2D newTexture = null;

            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
            WWW www = WWWManager.WWW(strPath);

            while (!www.isDone) { yield return null; }
            GameObject preWep1 = null;
            if (string.IsNullOrEmpty(www.error))
            {
                preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
            }
            else
            {
                Debug.Log(www.error);
                PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in Model data", strPath), PopupError.E_ACTION.NONE);

                // A missing left model falls back to "w2l_0002". As in the single-model path,
                // preWep1 is always null at this check.
                if (preWep1 == null)
                {
                    filename1 = "w2l_0002";

                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
                    www = WWWManager.WWW(strPath);

                    while (!www.isDone) { yield return null; }
                    preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
                }
            }
            
            // The right model is loaded on its own, after the left one. A failure on one side does
            // not change how the other side loads, and each side has its own fallback.
            string strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
            WWW www2 = WWWManager.WWW(strPath2);

            while (!www2.isDone) { yield return null; }
            GameObject preWep2 = null;
            if (string.IsNullOrEmpty(www2.error))
            {
                preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
            }
            else
            {
                Debug.Log(www2.error);
                PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in Model data", strPath2), PopupError.E_ACTION.NONE);

                if (preWep2 == null)
                {
                    // A missing right model falls back to "w2r_0002".
                    filename2 = "w2r_0002";

                    strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
                    www2 = WWWManager.WWW(strPath2);

                    while (!www2.isDone) { yield return null; }
                    preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
                }
            }


            // One material and one texture are loaded for the pair and applied to both sides.
            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone) { yield return null; }
                if (string.IsNullOrEmpty(www.error) == true)
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone) { yield return null; }
                if (string.IsNullOrEmpty(www.error) == true)
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            RemoveWeapon(_goWepObject);
            RemoveWeapon(_goWepObjectR);

            _goWepObject = Instantiate(preWep1, transform.position, Quaternion.identity) as GameObject;
            _goWepObjectR = Instantiate(preWep2, transform.position, Quaternion.identity) as GameObject;
            _goWepObject.name = _goWepObject.name.Replace("(Clone)", string.Empty);
            _goWepObjectR.name = _goWepObjectR.name.Replace("(Clone)", string.Empty);
            // Both halves get the same weapon data through AddComponentTankSub. The left component
            // is cached in _subWeapon and the right one in _subWeaponR.
            AddComponentTankSub(_goWepObject, _stWeaponData, Defines.E_PARTS_TYPE.WEAPON);
            _subWeapon = _goWepObject.GetComponent<TankSubWeapon>();

            AddComponentTankSub(_goWepObjectR, _stWeaponData, Defines.E_PARTS_TYPE.WEAPON);
            _subWeaponR = _goWepObjectR.GetComponent<TankSubWeapon>();


            // The left renderers are recorded and hidden under the same rules as the single-model
            // path.
            Renderer[] listRenderer = _goWepObject.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < listRenderer.Length; i++)
            {
                MaterialInfo matInfo = new MaterialInfo();
                if (newTexture != null)
                {
                    listRenderer[i].material.mainTexture = newTexture;
                }

                matInfo._shaderDefMaterial = listRenderer[i].material.shader;
                matInfo._matDefMaterial = listRenderer[i].material;

                if (newMaterial != null)
                {
                    listRenderer[i].material = newMaterial;
                    matInfo._matOriginMaterial = newMaterial;
                }
                else
                {
                    matInfo._matOriginMaterial = null;
                }

                _rendererMaterialInfo.Add(listRenderer[i], matInfo);

                if (_iCreateEffectID > 0)
                {
                    listRenderer[i].enabled = false;
                }
            }


            // The right renderers get the same texture, material and hiding rules. Their entries
            // go into the same _rendererMaterialInfo collection as the left ones.
            Renderer[] listRendererR = _goWepObjectR.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < listRendererR.Length; i++)
            {
                MaterialInfo matInfo = new MaterialInfo();
                if (newTexture != null)
                {
                    listRendererR[i].material.mainTexture = newTexture;
                }

                matInfo._shaderDefMaterial = listRendererR[i].material.shader;
                matInfo._matDefMaterial = listRendererR[i].material;

                if (newMaterial != null)
                {
                    listRendererR[i].material = newMaterial;
                    matInfo._matOriginMaterial = newMaterial;
                }
                else
                {
                    matInfo._matOriginMaterial = null;
                }

                _rendererMaterialInfo.Add(listRendererR[i], matInfo);

                if (_iCreateEffectID > 0)
                {
                    listRendererR[i].enabled = false;
                }
            }
        }

        // From here on both paths run. The view animation plays on all parts, and then each weapon
        // object is passed to SetAnimationInfoBack.
        PlayAnime(E_ANIME_ID.VIEW, E_ANIME_PARTS.ALL, true);
        SetAnimationInfoBack(_goWepObject);
        SetAnimationInfoBack(_goWepObjectR);

        // The weapon is placed under the top's mount node. JoinWeapon does nothing if there is no
        // top object yet.
        JoinWeapon();

        // Clears the WEAPON flag that ChangeWeapon raised before it started this coroutine.
        OffChangePartsFlag(Defines.E_PARTS_TYPE.WEAPON);

        // The weapon is scaled by its size relative to the top. For example, a weapon fSize of 1.2
        // on a top fSize of 0.8 gives a uniform scale of 1.5.
        float fWeaponScale = _stWeaponData.fSize / _stTopData.fSize;
        _goWepObject.transform.localScale = Vector3.one * fWeaponScale;
        if (_goWepObjectR != null)
        {
            _goWepObjectR.transform.localScale = Vector3.one * fWeaponScale;
        }
        

        // The completion callback runs last, after joining and scaling, so its listeners see the
        // finished weapon.
        if (_delegateOnCompleteLoad != null)
            _delegateOnCompleteLoad();

        Debug.Log("end weapon");
        yield return null;
    }
    
    /// <summary> 다리에 몸통조인트 </summary>
    private void JoinLeg()
    {
        // Without a leg nothing is joined. The leg goes under the tank root with its local
        // position and rotation reset.
        if (!_goLegObject) { return; }

        _goLegObject.transform.parent = transform;
        _goLegObject.transform.localPosition = Vector3.zero;
        _goLegObject.transform.localRotation = new Quaternion(0, 0, 0, 0);

        if (_goTopObject)
        {
            // The top hangs from a "pos_top" node searched recursively under the leg, so it
            // follows the leg's animation.
            Transform parentNode = AppUtil.FindChildRecursive(_goLegObject.transform, "pos_top");

            _goTopObject.transform.parent = parentNode;
            _goTopObject.transform.localPosition = Vector3.zero;
            _goTopObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Parents the top to _goNodePosTop only when a leg exists, then remounts the weapon on the
    /// top's nodes. This keeps a weapon attached after the top is rebuilt.
    /// </summary>
    private void JoinTop()
    {
        if (!_goTopObject) { return; }

        if (_goLegObject)
        {
            _goTopObject.transform.parent = _goNodePosTop.transform;
            _goTopObject.transform.localPosition = Vector3.zero;
            _goTopObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
        }

        // The file name prefix picks the mount node: "w1" goes to "pos_w1", "w3" to "pos_w3", and
        // so on. "w2" needs both halves and uses "pos_w2l" and "pos_w2r". Any other prefix, or a
        // "w2" weapon without its right half, leaves the weapon where it is.
        if (_goWepObject)
        {
            if (_stWeaponData.strFileName.StartsWith("w1"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w1");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w2") && _goWepObjectR)
            {
                Transform parentNodeL = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w2l");
                Transform parentNodeR = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w2r");

                _goWepObject.transform.parent = parentNodeL;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);

                _goWepObjectR.transform.parent = parentNodeR;
                _goWepObjectR.transform.localPosition = Vector3.zero;
                _goWepObjectR.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w3"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w3");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w4"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w4");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w5"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w5");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Same prefix-to-node mapping as in JoinTop, used after a weapon rebuild. Nothing happens
    /// unless both a weapon and a top exist.
    /// </summary>
    private void JoinWeapon()
    {
        if (!_goWepObject) { return; }

        if (_goTopObject)
        {
            if (_stWeaponData.strFileName.StartsWith("w1"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w1");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w2") && _goWepObjectR)
            {
                Transform parentNodeL = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w2l");
                Transform parentNodeR = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w2r");

                _goWepObject.transform.parent = parentNodeL;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);

                _goWepObjectR.transform.parent = parentNodeR;
                _goWepObjectR.transform.localPosition = Vector3.zero;
                _goWepObjectR.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w3"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w3");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w4"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w4");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            else if (_stWeaponData.strFileName.StartsWith("w5"))
            {
                Transform parentNode = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w5");
                _goWepObject.transform.parent = parentNode;
                _goWepObject.transform.localPosition = Vector3.zero;
                _goWepObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Replaces all three parts at once. A texture argument of 0 keeps each row's own iTextureNum,
    /// and a positive value overrides it. Dummy ids get their dummy model names written into the
    /// file name. The ALL_3PARTS flag is raised before CreateParts runs.
    /// </summary>
    public void ChangeAll(int iWeaponId, int iTopId, int iLegID, int iWeaponTexture = 0, int iTopTexture = 0, int iLegTexture = 0)
    {
        OnChangePartsFlag(Defines.E_PARTS_TYPE.ALL_3PARTS);

        _stWeaponData = TeamDatabase.GetTankWeaponData(iWeaponId).DeepCopy();
        if (iWeaponTexture > 0) { _stWeaponData.iTextureNum = iWeaponTexture; }
        if (iWeaponId == Defines.Define.WEAPON_DUMMY_ID) { _stWeaponData.strFileName = Defines.Define.WEAPON_DUMMY_MODEL_STRING; }

        _stTopData = TeamDatabase.GetTankTopData(iTopId).DeepCopy();
        if (iTopTexture > 0) { _stTopData.iTextureNum = iTopTexture; }
        if (iTopId == Defines.Define.TOP_DUMMY_ID) { _stTopData.strFileName = Defines.Define.TOP_DUMMY_MODEL_STRING; }

        _stLegData = TeamDatabase.GetTankLegData(iLegID).DeepCopy();
        if (iLegTexture > 0) { _stLegData.iTextureNum = iLegTexture; }
        if (iLegID == Defines.Define.LEG_DUMMY_ID) { _stLegData.strFileName = Defines.Define.LEG_DUMMY_MODEL_STRING; }
        CreateParts();
    }

    /// <summary>
    /// Each single-part change reloads one row, overrides the texture only for positive ids, raises
    /// that part's flag and starts only that part's build coroutine.
    /// </summary>
    public void ChangeLeg(int iLegID, int iTextureId = 0)
    {
        _stLegData = TeamDatabase.GetTankLegData(iLegID).DeepCopy();
        if (iTextureId > 0) _stLegData.iTextureNum = iTextureId;

        OnChangePartsFlag(Defines.E_PARTS_TYPE.LEG);
        StartCoroutine(CreateLeg());
    }
    public void ChangeTop(int iTopId, int iTextureId = 0)
    {
        _stTopData = TeamDatabase.GetTankTopData(iTopId).DeepCopy();
        if (iTextureId > 0) _stTopData.iTextureNum = iTextureId;

        OnChangePartsFlag(Defines.E_PARTS_TYPE.TOP);
        StartCoroutine(CreateTop());
    }
    /// <summary>
    /// The flag stays raised until CreateWeapon reaches OffChangePartsFlag. A second call during
    /// loading starts another coroutine on the new data.
    /// </summary>
    public void ChangeWeapon(int iWeaponId, int iTextureId = 0)
    {
        _stWeaponData = TeamDatabase.GetTankWeaponData(iWeaponId).DeepCopy();
        if (iTextureId > 0) _stWeaponData.iTextureNum = iTextureId;

        OnChangePartsFlag(Defines.E_PARTS_TYPE.WEAPON);
        StartCoroutine(CreateWeapon());
    }

    #region ChangeUnit
    /// <summary>
    /// Rebuilds unit perks from the current crew. Perks are cleared first, each positive perk id is
    /// added under a slot number (1 commander, 2 attacker, 3 driver), and ids of 0 or less are
    /// skipped. For example, a commander with aiPerkId {12, 0, 7} adds perks 12 and 7 in slot 1.
    /// </summary>
    protected void __ReSettingUnitPerk(bool bIsPreviewTankCapa)
    {
        _skillPerk.ResetUnitPerk();
        _skillPerk.ResetSkillPerkEff();
        int iNewUnitPerkID = 0;


        bool bIsSetUnitInfo = true;
        if (_eTankSide == Defines.E_TANK_SIDE.PREVIEW)
        {
            // A preview tank outside the organize scene takes only the commander's perks, and the
            // full crew pass below is then skipped.
            if (SOrganize._this == null || SOrganize._this._bIsNotOrganizeScene == true)
            {
                // Here _stCommander is read with the same null check used below.
                for (int i = 0; _stCommander != null && i < _stCommander.aiPerkId.Length; i++)
                {
                    iNewUnitPerkID = _stCommander.aiPerkId[i];
                    if (iNewUnitPerkID > 0)
                    {
                        _skillPerk.AddUnitSkillGroupPerk(1, iNewUnitPerkID, 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk);
                    }
                }

                bIsSetUnitInfo = false;
            }
        }


        if (bIsSetUnitInfo == true)
        {
            // Crew members that are null add no perks, so a lookup that found nothing is
            // tolerated.
            if (_stCommander != null)
            {
                for (int i = 0; i < _stCommander.aiPerkId.Length; i++)
                {
                    iNewUnitPerkID = _stCommander.aiPerkId[i];
                    if (iNewUnitPerkID > 0)
                    {
                        _skillPerk.AddUnitSkillGroupPerk(1, iNewUnitPerkID, 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk);
                    }
                }
            }

            if (_stAttacker != null)
            {
                for (int i = 0; i < _stAttacker.aiPerkId.Length; i++)
                {
                    iNewUnitPerkID = _stAttacker.aiPerkId[i];
                    if (iNewUnitPerkID > 0)
                    {
                        _skillPerk.AddUnitSkillGroupPerk(2, iNewUnitPerkID, 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk);
                    }
                }
            }

            if (_stDriver != null)
            {
                for (int i = 0; i < _stDriver.aiPerkId.Length; i++)
                {
                    iNewUnitPerkID = _stDriver.aiPerkId[i];
                    if (iNewUnitPerkID > 0)
                    {
                        _skillPerk.AddUnitSkillGroupPerk(3, iNewUnitPerkID, 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk);
                    }
                }
            }
        }

        #region Capa_Attack123
        // Unit capability bonuses are reset before the perk events run and the capabilities are
        // rebuilt.
        Reset_UnitsCapa_AddValue();
        #endregion

        _skillPerk.OnGetUnit();
        // When bIsPreviewTankCapa is true, OnRideTank is skipped while OnGetUnit still runs.
        // ReBuildCapa then recomputes the capabilities in both cases.
        if (bIsPreviewTankCapa == false)
        {
            _skillPerk.OnRideTank();
        }

        ReBuildCapa(true);
    }

    /// <summary>
    /// Takes unit data directly rather than looking it up by serial number.
    /// </summary>
    public void ChangeUnitCommanderForViewer(Defines.STUnitData stUnit, bool bIsPreviewTankCapa = false)
    {
        _stCommander = stUnit;
        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }

    public void ChangeUnitCommander(long lUnitCommanderSn, bool bIsPreviewTankCapa = false)
    {
        // The commander comes from SharedData by serial number. Each setter rebuilds every perk,
        // not just this slot's.
        _stCommander = SharedData.FindUnit(lUnitCommanderSn);
        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }
    public void ChangeUnitAttacker(long lUnitAttackerSn, bool bIsPreviewTankCapa = false)
    {
        _stAttacker = SharedData.FindUnit(lUnitAttackerSn);
        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }
    public void ChangeUnitDriver(long lUnitDriverSn, bool bIsPreviewTankCapa = false)
    {
        _stDriver = SharedData.FindUnit(lUnitDriverSn);
        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }

    /// <summary>
    /// Sets all three crew members before a single perk rebuild, instead of rebuilding once per
    /// member.
    /// </summary>
    public void ChangeAllUnit(long lUnitCommanderSn, long lUnitAttackerSn, long lUnitDriverSn, bool bIsPreviewTankCapa = false)
    {
        _stCommander = SharedData.FindUnit(lUnitCommanderSn);
        _stAttacker = SharedData.FindUnit(lUnitAttackerSn);
        _stDriver = SharedData.FindUnit(lUnitDriverSn);

        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }

    /// <summary>
    /// Builds crew data from a friend's ids, levels, level raises and growth types. The integer
    /// growth types are cast to E_UNIT_GROWTH.
    /// </summary>
    public void ChangeUnitForFriend( Defines.STFriendDetail stFriend, bool bIsPreviewTankCapa = false )
    {
        _stCommander    = new Defines.STUnitData( TeamDatabase.GetUnit( stFriend.iCommanderId), stFriend.iCommanderLevel, stFriend.iCommanderLevelRaise, (Defines.E_UNIT_GROWTH)stFriend.iCommanderParameterType);
        _stAttacker     = new Defines.STUnitData( TeamDatabase.GetUnit( stFriend.iAttackerId ), stFriend.iAttackerLevel, stFriend.iAttackerLevelRaise, (Defines.E_UNIT_GROWTH)stFriend.iAttackerParameterType);
        _stDriver       = new Defines.STUnitData( TeamDatabase.GetUnit( stFriend.iDriverId ), stFriend.iDriverLevel, stFriend.iDriverLevelRaise, (Defines.E_UNIT_GROWTH)stFriend.iDriverParameterType);

        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }

    /// <summary>
    /// Builds crew from unit table rows at level 1, taking the level raise and growth type from
    /// each row.
    /// </summary>
    public void ChangeAllUnitById(int iCommanderId, int iAttackerId, int iDriverId, bool bIsPreviewTankCapa = false)
    { 
        UnitByteData.Param stCommander = TeamDatabase.GetUnit(iCommanderId);
        UnitByteData.Param stAttacker = TeamDatabase.GetUnit(iAttackerId);
        UnitByteData.Param stDriver = TeamDatabase.GetUnit(iDriverId);

        _stCommander = new Defines.STUnitData(stCommander, 1, stCommander.iLevelRaise, (Defines.E_UNIT_GROWTH)stCommander.iRaiseType);
        _stAttacker = new Defines.STUnitData(stAttacker, 1, stAttacker.iLevelRaise, (Defines.E_UNIT_GROWTH)stAttacker.iRaiseType);
        _stDriver = new Defines.STUnitData(stDriver, 1, stDriver.iLevelRaise, (Defines.E_UNIT_GROWTH)stDriver.iRaiseType);

        __ReSettingUnitPerk(bIsPreviewTankCapa);
    }
    #endregion

    #region Only_PvEMode
    public bool IsDisAppear()
    {
        return _bIsDisAppear;
    }

    

    /// <summary>
    /// Makes the tank invisible by switching to an alpha shader at zero alpha and hiding its HP
    /// bar, buff group and shadow. The disappear flag is set only after enemy targeting has been
    /// cleared.
    /// </summary>
    public void DisAppear()
    {
        ChangeAlphaShader(gameObject);
        ChangeAlpha(gameObject, 0f);

        _tankHP.gameObject.SetActive(false);
        _tankBuffGroup.gameObject.SetActive(false);
        _shadowProjector.gameObject.SetActive(false);


        // Player tanks that reserved this enemy lose that target. If such a tank is the one
        // selected in battle, the attack UI target is cleared too.
        if (_eTankSide == Defines.E_TANK_SIDE.ENEMY)
        {
            //아군 예약UI 타겟 취소
            Tank tank = null;
            List<Tank> listTank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
            for (int i = 0; i < listTank.Count; ++i)
            {
                tank = listTank[i];
                if (tank._AiController.GetReserveTarget_Tank() == this)
                {
                    tank._AiController.SetReserveTarget(null, null);

                    if (SBattle._this._SelectTank == tank)
                    {
                        SBattle._this._uiAttack.SetTarget(null, null);
                    }
                }
            }
        }

        _bIsDisAppear = true;
    }

    /// <summary>
    /// Restores the original shaders and the HP bar, buff group and shadow. Reserve targets cleared
    /// in DisAppear are not restored.
    /// </summary>
    public void Appear()
    {
        ChangeOriginShader();

        _tankHP.gameObject.SetActive(true);
        _tankBuffGroup.gameObject.SetActive(true);
        _shadowProjector.gameObject.SetActive(true);

        _bIsDisAppear = false;
    }
    #endregion


    /// <summary>
    /// The perk and critical bonuses are each computed from the same base, so they add rather than
    /// compound. Their sum then goes through the broken step and is scaled by the global attack
    /// coefficient, and the int cast drops any fraction. For example, base 100, perk 20 and
    /// critical 50 give 170. If the broken step leaves that unchanged, a coefficient of 1.5 gives
    /// 255.
    /// </summary>
    public int GetAttackDamage_Critical_For_SkillPerk(out bool bCritical, Tank attackTank, int iApplyCriticalPercent)
    {        
        int iNowValue       = __calcAttack_Base(attackTank);
        int iAddSkillPerk   = __calcAttack_SkillPerk(iNowValue, attackTank);
        int iAddCritical    = __calcAttack_Critical(out bCritical, iApplyCriticalPercent, iNowValue, attackTank);

        int iFinalValue = iNowValue + iAddSkillPerk + iAddCritical;
        iFinalValue     = __calcAttack_Broken(iFinalValue, attackTank);



        iFinalValue     = (int)(iFinalValue * ga.util.Singleton<CoefficientDataMgr>.instance.Attack);

        return iFinalValue;
    }

    /// <summary>
    /// No critical term. When bWeaponBroken_Apply is false, the flag is passed to the base and perk
    /// steps and the broken step is skipped.
    /// </summary>
    public int GetAttackDamage_For_SkillPerk(Tank attackTank, bool bAdd_What26 = true, bool bWeaponBroken_Apply = true)
    {
        int iNowValue       = __calcAttack_Base(attackTank, -1, bWeaponBroken_Apply);
        int iAddSkillPerk   = __calcAttack_SkillPerk(iNowValue, attackTank, bAdd_What26, bWeaponBroken_Apply);
        

        int iFinalValue = iNowValue + iAddSkillPerk;

        if (bWeaponBroken_Apply == true)
        {
            iFinalValue = __calcAttack_Broken(iFinalValue, attackTank);
        }


        iFinalValue = (int)(iFinalValue * ga.util.Singleton<CoefficientDataMgr>.instance.Attack);

        return iFinalValue;
    }

    /// <summary>
    /// Base plus perk, then the broken step. No critical term and no global coefficient is applied.
    /// </summary>
    public int GetAttack__For_SkillPerk(Tank attackTank, bool bAdd_What26 = true)
    {
        int iNowValue = __calcAttack_Base(attackTank);
        int iAddSkillPerk = __calcAttack_SkillPerk(iNowValue, attackTank, bAdd_What26);


        int iFinalValue = iNowValue + iAddSkillPerk;
        iFinalValue = __calcAttack_Broken(iFinalValue, attackTank);
        return iFinalValue;
    }

    /// <summary>
    /// Combines base, perk, critical and speed terms in __calcAttack_Total with the target tank,
    /// then applies the broken step. The global coefficient is not applied here.
    /// </summary>
    public int CalcAttackDamage(out bool bCritical, int iRounds, Tank attackTank, Tank targetTank, int iInAttackValue = -1)
    {
        int iNowValue       = __calcAttack_Base(attackTank, iInAttackValue);
        int iAddSkillPerk   = __calcAttack_SkillPerk(iNowValue, attackTank);
        int iAddCritical    = __calcAttack_Critical(out bCritical, iNowValue, attackTank, targetTank);
        int iAddSpeed       = __calcAttack_Speed(iNowValue, attackTank);

        int iFinalValue = __calcAttack_Total(attackTank, targetTank, iNowValue, iAddCritical, iAddSkillPerk, iAddSpeed);
        iFinalValue     = __calcAttack_Broken(iFinalValue, attackTank);

        return iFinalValue;
    }


    protected int __calcAttack_Base(Tank attackTank, int iInAttackValue = -1, bool bWeaponBroken_Apply = true)
    {
        // An attack value of 0 or less means "use the attacker's own base attack", and a positive
        // value replaces it. For example, -1 reads the attacker's base, while 250 uses 250.
        int iNowValue = iInAttackValue <= 0 ? (attackTank._attack.GetBaseAttackValue(bWeaponBroken_Apply)) : iInAttackValue;
        return iNowValue;
    }

    protected int __calcAttack_SkillPerk(int iCurAttack, Tank attackTank, bool bAdd_What26 = true, bool bWeaponBroken_Apply = true)
    {
        // The real-time percentage comes from this tank's own perks, while the perk bonus is
        // computed by the attacking tank's attack component.
        int iRealTimeAddAttackPercentage = _skillPerk.GetRealTimeAddAttackPercentage();

        int iAddSkillPerkValue = attackTank._attack.GetAttackValue_SkillPerk(iCurAttack, bAdd_What26, iRealTimeAddAttackPercentage, bWeaponBroken_Apply);
        

        return iAddSkillPerkValue;
    }
}
