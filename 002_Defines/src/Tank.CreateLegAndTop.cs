/*
 * Builds a tank's parts and runtime setup from data tables. CoInitTank looks up the leg, top and
 * weapon records by id and registers their extra skills. It sets texture numbers in one of three
 * ways: for enemy or NPC tanks, for local tanks and for network tanks. When 3D loading is on, it
 * flags all three parts, starts CreateParts and waits until the part coroutines finish. Only then
 * does it wire up the camera target, waypoints, physics, colliders and AI. CreateLeg and CreateTop
 * each load a model bundle, plus an optional material and texture bundle, from the persistent data
 * path. Each then replaces the previous object, records every renderer's materials, attaches the
 * part, clears its change flag and rescales the nested parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ga.util;
using Defines;

public partial class Tank : BaseMonoBehaviour
{
    /// <summary>
    /// Tank를 초기화해준다
    /// </summary>
    private IEnumerator CoInitTank()
    {
        // 툴용 코드==========================
        int iWeaponID = 0;
        int iTopID = 0;
        int iLegID = 0;

        // __getPrtsID fills the three ids by ref. Each starts at 0, so any id it leaves untouched
        // is looked up as 0.
        __getPrtsID(ref iLegID, ref iTopID, ref iWeaponID);
        // =====================================
        
        // 무기 정보 초기화
        TankWeaponData.Param tempWeaponData = TeamDatabase.GetTankWeaponData(iWeaponID);
        // A missing record only raises an error popup on the "overlay" object and continues.
        // _stWeaponData then keeps whatever it held before, and the skill loop below still reads
        // it.
        if (tempWeaponData == null)
        {
            PopupError.InstantiatePopup(GameObject.Find("overlay"),
                this.ToString() + "\n" + string.Format("<color=#ff0000>WeaponData {0} is None!!</color>", iWeaponID), PopupError.E_ACTION.NONE);
        }
        else
        {
            // Later steps write iTextureNum on this field, so per-tank changes go to this copy and
            // not to the object the database returned.
            _stWeaponData = tempWeaponData.DeepCopy();
        }

        // 포탑 정보 초기화
        TankTopData.Param tempTopData = TeamDatabase.GetTankTopData(iTopID);
        if (tempTopData == null)
        {
            PopupError.InstantiatePopup(GameObject.Find("overlay"),
                this.ToString() + "\n" + string.Format("<color=#ff0000>TopData {0} is None!!</color>", iTopID), PopupError.E_ACTION.NONE);
        }
        else
        {
            _stTopData = tempTopData.DeepCopy();
        }

        // 하체 정보 초기화
        TankLegData.Param tempLegData = TeamDatabase.GetTankLegData(iLegID);
        if (tempLegData == null)
        {
            PopupError.InstantiatePopup(GameObject.Find("overlay"),
                this.ToString() + "\n" + string.Format("<color=#ff0000>LegData {0} is None!!</color>", iLegID), PopupError.E_ACTION.NONE);
        }
        else
        {
            _stLegData = tempLegData.DeepCopy();
        }

        // Weapon_data Skill Group Perk
        for (int i = 0; i < _stWeaponData.aiAddSkills.Length; i++)
        {
            // Only positive ids register a perk; zero or negative entries in aiAddSkills act as
            // empty slots. The top and leg loops below follow the same rule.
            if (_stWeaponData.aiAddSkills[i] > 0)
                _skillPerk.AddUnitSkillGroupPerk(0, _stWeaponData.aiAddSkills[i], 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk, -1);
        }
        // Top_data
        for (int i = 0; i < _stTopData.aiAddSkills.Length; i++)
        {
            if (_stTopData.aiAddSkills[i] > 0)
                _skillPerk.AddUnitSkillGroupPerk(0, _stTopData.aiAddSkills[i], 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk, -1);
        }
        // Leg_data
        for (int i = 0; i < _stLegData.aiAddSkills.Length; i++)
        {
            if (_stLegData.aiAddSkills[i] > 0)
                _skillPerk.AddUnitSkillGroupPerk(0, _stLegData.aiAddSkills[i], 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk, -1);
        }

        // 각 파트 장르
        _eWeaponGenre = (E_WEAPON_GENRE)_stWeaponData.iGenre;
        // The genre ints are cast straight to their enums with no range check, so the table values
        // must match the enum members.
        _eTopGenre = (E_TOP_GENRE)_stTopData.iGenre;
        _eLegGenre = (E_LEG_GENRE)_stLegData.iGenre;

        // IsNetTank is tested first, so a network tank that is also an enemy still takes the
        // NetTank branch. Local enemy and NPC tanks take their settings from EnemyData.Set instead
        // of team data.
        if (!(IsNetTank()) && (IsEnemyTank() || IsNPCTank()))
        {
            EnemyData.Param stEnemyData = EnemyManager.Get(_iEnemyDataId);
            stEnemyData.Set(this);
        }
        else if (!IsNetTank())
        {
            // Local player tanks take their part colours from team data, overwriting the numbers
            // that came from the part tables.
            _stWeaponData.iTextureNum = _stTeamData.iWeaponTextureId;
            _stTopData.iTextureNum = _stTeamData.iTopTextureId;
            _stLegData.iTextureNum = _stTeamData.iLegTextureId;
        }
        else
        {
            // This cast only holds because IsNetTank returned true here; any other type would
            // throw InvalidCastException.
            NetTank netTank = (NetTank)this;

            // 퍼블에서는 현재 상대가 사용하는 탱크의 파츠별 텍스쳐 색상입니다.
            netTank.GetPartsTextureNumber(ref _stLegData.iTextureNum, ref _stTopData.iTextureNum, ref _stWeaponData.iTextureNum);
        }

        // With _bLoad3D false, no models, colliders, physics or AI are created. Animation,
        // capacity, log, state and pause setup below still run.
        if (_bLoad3D)
        {
            // Setting all three flags first is required, because CreateParts starts a coroutine
            // only for parts whose flag is on.
            OnChangePartsFlag(E_PARTS_TYPE.ALL_3PARTS);
            // CreateParts only starts coroutines and returns at once. The loop below waits frame
            // by frame until IsChangingParts is false, so the later steps see the loaded models,
            // such as the "hp" node that CreateTop stores in _goNodeHpBar.
            CreateParts();
            while (IsChangingParts()) yield return new WaitForEndOfFrame();

            //  tank child gameobject------------------------------------------
            // Hp Bar는 Tank의 ChildObject이어야 HierarchyView에서 보인다.필수.
            if (_goNodeHpBar != null)
            {
                // The HP bar node found inside the top model is moved under the tank root. It then
                // survives the top model being destroyed and rebuilt.
                _goNodeHpBar.transform.SetParent(this.gameObject.transform);
            }

            if (_goNodeCameraTarget == null)
            {
                // The camera target is created only once and reused if CoInitTank runs again. It
                // is then placed 7 units above the tank origin.
                _goNodeCameraTarget = new GameObject("CameraTarget");
            }
            _goNodeCameraTarget.transform.SetParent(this.transform);
            _goNodeCameraTarget.transform.localPosition = new Vector3(0, 7.0f, 0);
            _goNodeCameraTarget.transform.localRotation = new Quaternion(0, 0, 0, 0);
            //--------------------------------------------------------------------

            //  Flow Controller-----------------------------------------------------
            _wayPointSystem = this.gameObject.GetComponent<WayPointSystem>();
            // Reusing an existing WayPointSystem keeps repeated initialisation from stacking
            // duplicate components; Init always receives this tank.
            if (_wayPointSystem == null) _wayPointSystem = this.gameObject.AddComponent<WayPointSystem>();
            _wayPointSystem.Init(this);
            //  Flow Controller-----------------------------------------------------

            //  Physic setting-------------------------------------------------------
            _tankPhysics = this.gameObject.GetComponent<TankPhysics>();
            if (_tankPhysics == null)
            {
                _tankPhysics = this.gameObject.AddComponent<TankPhysics>();
            }

            if (_tankPhysics != null)
            {
                // Initialize runs before the mass (2000) and kinematic flag are set, so these
                // values are applied after whatever Initialize sets up.
                _tankPhysics.Initialize();
                _tankPhysics.Mass = 2000.0f;
                _tankPhysics.IsKinematic = _bKinematic;
            }
            //  Physic setting-------------------------------------------------------

            // collider setting--------------------------------------------------------------------			
            if (_goNodeColliderParent == null)
            {
                _goNodeColliderParent = new GameObject("TraceCollider");
            }

            // The collider parent is pinned to the tank origin with no local rotation, so the
            // capsule offsets below are measured from the tank's centre.
            _goNodeColliderParent.transform.parent = this.transform;
            _goNodeColliderParent.transform.localPosition = Vector3.zero;
            _goNodeColliderParent.transform.localRotation = Quaternion.identity;


            // The two child objects are created only when missing, but _aCollider is rebuilt on
            // every call from each child's CapsuleCollider.
            if (_agoNodeColliderChild == null)
            {
                _agoNodeColliderChild = new GameObject[2];
            }
            _aCollider = new CapsuleCollider[2];
            for (int i = 0; i < 2; i++)
            {
                if (_agoNodeColliderChild[i] == null)
                {
                    _agoNodeColliderChild[i] = new GameObject("Collider_" + i);
                    _agoNodeColliderChild[i].transform.parent = _goNodeColliderParent.transform;
                    _agoNodeColliderChild[i].AddComponent<CapsuleCollider>();
                }
                // The x offset is -0.5 + i, so i=0 sits at x=-0.5 and i=1 at x=0.5: two capsules 1
                // unit apart side by side.
                _agoNodeColliderChild[i].transform.localPosition = new Vector3(-0.5f + i * 1.0f, COLLIDER_POSITION_Y, 0);
                _agoNodeColliderChild[i].transform.localRotation = Quaternion.identity;

                _aCollider[i] = _agoNodeColliderChild[i].GetComponent<CapsuleCollider>();

                _aCollider[i].radius = COLLIDER_RADIUS;
                _aCollider[i].height = COLLIDER_HEIGHT;
                // Direction 2 lays each capsule's long axis along local Z, the tank's forward
                // axis.
                _aCollider[i].direction = 2;


                if (_tankPhysics != null)
                {
                    // Each capsule is handed to TankPhysics as a trace collider.
                    _tankPhysics.AddTraceCollider(_aCollider[i]);
                }

                if (IsEnemyTank())
                {
                    // Only enemy tanks get a layer change; other tanks keep the layer the children
                    // already have.
                    _agoNodeColliderChild[i].layer = Define.LAYER_ENEMY;
                }
            }

            float fLegScale = _stLegData.fSize;
            // Scaling the parent by the leg size scales the capsules' positions and sizes. For
            // example, fSize 1.5 makes each capsule 1.5 times COLLIDER_RADIUS and COLLIDER_HEIGHT
            // in world space.
            _goNodeColliderParent.transform.localScale = Vector3.one * fLegScale;
            //--------------------------------------------------------------------------------------
            //------------------------------------------------------------

            __setAISystem();
        }

        // Cleared before the tank enters its idle action and the MAIN state.
        _bDeadSequence = false;

        //--------------------------------------------
        // 에니메이션 진입
        //--------------------------------------------
        ChangeAction(E_ANIM_ACTION.IDLE, false);

        ReBuildCapa(true); // before capa
        ResetDataForStartingCapaBuilding();   // after capa

        // 그림자 설정
        BattleTankManager tankMgr = SingletonMono<BattleTankManager>.instance;
        // A shadow is added only when the manager and its shadow prefab both exist; otherwise
        // _shadowProjector is not assigned here.
        if (tankMgr != null && tankMgr._goTankShadowPrefab != null)
        {
            // An existing child named "shadow" is reused; a new instance is parented with
            // worldPositionStays false, so it keeps the prefab's local offsets.
            Transform trShadow = this.gameObject.transform.Find("shadow");
            if (trShadow == null)
            {
                GameObject goShadow = GameObject.Instantiate(tankMgr._goTankShadowPrefab) as GameObject;
                goShadow.transform.SetParent(this.transform, false);
                trShadow = goShadow.transform;
            }

            _shadowProjector = trShadow.GetComponent<Projector>();
            BattleShadow shadow = trShadow.gameObject.AddComponent<BattleShadow>();
            // The shadow is scaled by the leg size, matching the leg model and colliders.
            shadow._fScale = _stLegData.fSize;
            shadow._bIsFieldObject = false;
        }

        // Battle Log 생성 시작 Data 추가
        Singleton<BattleNetManager>.instance.AddLog_StartData(this);
        // State Change
        _eState = E_TANK_STATE.MAIN;

        // [Pause Init]
        PauseManager pauseMgr = Singleton<PauseManager>.instance;
        // A tank finished while all 3D objects are paused starts paused as well.
        if (pauseMgr != null && pauseMgr.IsOBJECT_3D_AllPause())
        {
            IsPause = true;
        }


        // Create Effect 재생
        if (_iCreateEffectID > 0)
        {
            // The create effect is attached to the leg's jump node, so it follows the leg model.
            GameObject goNode = GetNode_GameObject(GameObjectNodeType.eLeg_AniJump);

            // The effect name comes from the id, e.g. id 12 gives "enemy_effect_12".
            string strCreateEffect = string.Format("enemy_effect_{0}", _iCreateEffectID);
            SingletonMono<EffectManager>.instance.PlayEffect(strCreateEffect, false, goNode, 1.0f);
            // The tank is faded to alpha 0 and the part renderers were disabled in CreateLeg and
            // CreateTop. The 0.5 s delay belongs to this hidden state.
            _fCurCreateShowDelayTime = 0.5f;

            ChangeAlphaShader(this.gameObject);
            ChangeAlpha(this.gameObject, 0.0f);
        }
        else
        {
            // -1 marks the case with no create effect, as distinct from the 0.5 s delay.
            _fCurCreateShowDelayTime = -1.0f;
        }
    }

    /// <summary>
    /// Weapon, Top, Leg 를 각각 생성 또는 제거
    /// </summary>
	private void CreateParts()
    {
        // This guard repeats the _bLoad3D check so that calls from other places cannot load models
        // for a tank without 3D.
        if (!this._bLoad3D)
        { // 3D가 false 이면 그냥 무시한다.
            return;
        }
        // 새 무기 소켓 장착

        if (IsChangePartsFlag(E_PARTS_TYPE.WEAPON))
        {
            // The part coroutines run at the same time and may finish in any order, which is why
            // each one rescales the parts that already exist.
            this.StartCoroutine(CreateWeapon());
        }

        // 새 포탑 장착
        if (IsChangePartsFlag(E_PARTS_TYPE.TOP))
        {
            this.StartCoroutine(CreateTop());
        }

        // 새 바퀴 장착
        if (IsChangePartsFlag(E_PARTS_TYPE.LEG))
        {
            this.StartCoroutine(CreateLeg());
        }
    }

    /// <summary>
	/// Leg를 생성
	/// </summary>
	private IEnumerator CreateLeg()
    {

        // iTextureNum picks both the material and texture names. An empty name skips that
        // download.
        string strPart = _stLegData.strFileName;
        string strMaterial = _stLegData.GetMaterialName(_stLegData.iTextureNum);
        string strTexture = _stLegData.GetTextureName(_stLegData.iTextureNum);
        Material newMaterial = null;
        Texture2D newTexture = null;
        string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());

        WWW www = WWWManager.WWW(strPath);
        // Polls once per frame until the download finishes.
        while (www.isDone == false)
            yield return null;

        GameObject preLeg = null;
        // On any error, a popup is shown and the fallback "leg_0001" bundle is loaded instead. The
        // result of that second load is not checked for an error.
        if (string.IsNullOrEmpty(www.error))
            preLeg = WWWManager.AssetbundleLoad(www, strPart);
        else
        {
            //---------------------------------------------
            // 리소스가 없을 때 오류 처리
            //---------------------------------------------
            Debug.Log(www.error);
            PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in Model data", strPath), PopupError.E_ACTION.NONE);
            if (preLeg == null)
            {
                strPart = "leg_0001";
                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());

                www = WWWManager.WWW(strPath);
                while (www.isDone == false)
                    yield return null;

                preLeg = WWWManager.AssetbundleLoad(www, strPart);
            }
            //---------------------------------------------
        }


        // Material and texture are optional. On a load error each stays null and the model keeps
        // its own material or texture.
        if (strMaterial.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
            www = WWWManager.WWW(strPath);
            while (www.isDone == false)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
                newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
        }

        if (strTexture.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
            www = WWWManager.WWW(strPath);
            while (www.isDone == false)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
                newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
        }

        // 기존 객체가 있으면 삭제
        if (_goLegObject)
        {
            // 이전 연결 끊기
            if (_goTopObject)
            {
                // The top is detached first, because destroying the old leg would also destroy any
                // children still attached to it.
                _goTopObject.transform.parent = null;
            }

            // Animation info is removed while the old leg still exists.
            RemoveAnimationInfoBack(_goLegObject);

            // 이전 연결 끊기
            _goLegObject.transform.parent = null;

            GameObject.Destroy(_goLegObject);
            _goLegObject = null;

            // _goNodePosTop pointed into the destroyed leg, so it is cleared before the new leg
            // sets it again.
            _goNodePosTop = null;
        }

        // The new leg is spawned at the tank's position with no rotation; its "(Clone)" suffix is
        // stripped for clean names.
        _goLegObject = Instantiate(preLeg, this.transform.position, Quaternion.identity) as GameObject;
        _goLegObject.name = _goLegObject.name.Replace("(Clone)", string.Empty);
        AddComponentTankSub(_goLegObject, _stLegData, E_PARTS_TYPE.LEG);
        _subLeg = _goLegObject.GetComponent<TankSubLeg>();
        // Unlike the top's nodes, "pos_top" is read without a null check, so leg models are
        // expected to contain it.
        _goNodePosTop = AppUtil.FindChildRecursive(_goLegObject.transform, "pos_top").gameObject;

        // 텍스쳐 갱신
        Renderer[] listRenderer = _goLegObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < listRenderer.Length; i++)
        {
            // For each renderer, the default shader and material are recorded after the new
            // texture is applied. The origin material is the loaded one, or null when none was
            // loaded.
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
                // Renderers stay hidden while a create effect is pending, matching the alpha fade
                // in CoInitTank.
                listRenderer[i].enabled = false;
            }
        }

        PlayAnime(E_ANIME_ID.VIEW, E_ANIME_PARTS.ALL);
        SetAnimationInfoBack(_goLegObject);

        // The flag is cleared only after the leg is attached, so the wait in CoInitTank covers the
        // join as well.
        JoinLeg();
        OffChangePartsFlag(E_PARTS_TYPE.LEG);

        // Scaleㅡ 
        float fLegScale = _stLegData.fSize;
        // Scales are ratios to the parent because top sits on leg and weapons on top. For example,
        // sizes 2, 3 and 1.5 give local scales 2, 1.5 and 0.5, and the world sizes multiply back
        // to 2, 3 and 1.5. A zero fSize yields an infinite or NaN float rather than an exception.
        float fTopScale = _stTopData.fSize / fLegScale;
        float fWeaponScale = _stWeaponData.fSize / _stTopData.fSize;
        // 적용
        _goLegObject.transform.localScale = Vector3.one * fLegScale;

        // The top and weapons may not exist yet while the other coroutines are still loading, so
        // each scale is applied only when its object is present.
        if (_goTopObject != null)
            _goTopObject.transform.localScale = Vector3.one * fTopScale;
        if (_goWepObject != null)
            _goWepObject.transform.localScale = Vector3.one * fWeaponScale;
        if (_goWepObjectR != null)
            _goWepObjectR.transform.localScale = Vector3.one * fWeaponScale;

        // Collider
        if (_goNodeColliderParent != null)
        {
            // Keeps the trace colliders in step with a new leg size.
            _goNodeColliderParent.transform.localScale = Vector3.one * fLegScale;
        }
        
        Debug.Log("end leg");

        if (_delegateOnCompleteLoad != null)
        {
            // The delegate fires once per finished part, not once per tank, so it can run up to
            // three times.
            _delegateOnCompleteLoad.Invoke();
        }

        yield return null;
    }

    private IEnumerator CreateTop()
    {
        string strPart = string.Empty;
        // The dummy top id swaps in a fixed model name; any other id uses the table's file name.
        if (_stTopData.iId != Define.TOP_DUMMY_ID)
        {
            strPart = _stTopData.strFileName;
        }
        else if (_stTopData.iId == Define.TOP_DUMMY_ID)
        {
            strPart = Define.TOP_DUMMY_MODEL_STRING;
        }

        string strMaterial = _stTopData.GetMaterialName(_stTopData.iTextureNum);
        string strTexture = _stTopData.GetTextureName(_stTopData.iTextureNum);
        Material newMaterial = null;
        Texture2D newTexture = null;
        string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());

        WWW www = WWWManager.WWW(strPath);
        while (www.isDone == false)
            yield return null;

        GameObject preTop = null;
        if (string.IsNullOrEmpty(www.error))
            preTop = WWWManager.AssetbundleLoad(www, strPart);
        else
        {
            //---------------------------------------------
            // 리소스가 없을 때 오류 처리
            //---------------------------------------------
            Debug.Log(www.error);
            PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in Model data", strPath), PopupError.E_ACTION.NONE);
            if (preTop == null)
            {
                // The fallback top is "top_0001", loaded without an error check, as with the leg.
                strPart = "top_0001";
                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());

                www = WWWManager.WWW(strPath);
                while (www.isDone == false)
                    yield return null;

                preTop = WWWManager.AssetbundleLoad(www, strPart);
            }
            //---------------------------------------------
        }

        if (strMaterial.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
            www = WWWManager.WWW(strPath);
            while (www.isDone == false)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
                newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
        }

        if (strTexture.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
            www = WWWManager.WWW(strPath);
            while (www.isDone == false)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
                newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
        }

        // 기존 객체가 있으면 삭제
        if (_goTopObject)
        {
            // 무기가 연결됐는지 확인
            if (_goWepObject)
            {
                // Both weapon objects are detached before the old top is destroyed, so they
                // survive it.
                _goWepObject.transform.parent = null;
            }

            if (_goWepObjectR)
            {
                _goWepObjectR.transform.parent = null;
            }

            RemoveAnimationInfoBack(_goTopObject);

            // 이전 연결 끊기
            _goTopObject.transform.parent = null;

            GameObject.Destroy(_goTopObject);
            _goTopObject = null;

            // These nodes pointed into the destroyed top; they are set again below only if the new
            // model contains them.
            _goNodeHpBar = null;
            _goNodeTopRotate = null;
        }

        _goTopObject = Instantiate(preTop, this.transform.position, Quaternion.identity) as GameObject;
        _goTopObject.name = _goTopObject.name.Replace("(Clone)", string.Empty);
        AddComponentTankSub(_goTopObject, _stTopData, E_PARTS_TYPE.TOP);

        // The "hp", "rot_top" and "pos_w1" nodes are optional; each field is assigned only when
        // its node is found.
        Transform trNodeHpBar = AppUtil.FindChildRecursive(_goTopObject.transform, "hp");
        if (trNodeHpBar != null)
        {
            _goNodeHpBar = trNodeHpBar.gameObject;
        }

        Transform trNodeTopRotate = AppUtil.FindChildRecursive(_goTopObject.transform, "rot_top");
        if (trNodeTopRotate != null)
        {
            _goNodeTopRotate = trNodeTopRotate.gameObject;
        }

        Transform trPosW1 = AppUtil.FindChildRecursive(_goTopObject.transform, "pos_w1");
        if (trPosW1 != null)
        {
            _goNodePos_W1 = trPosW1.gameObject;
        }

        // 텍스쳐 갱신
        Renderer[] listRenderer = _goTopObject.GetComponentsInChildren<Renderer>();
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
            // One entry is added per renderer of the new top, in the same form as the leg's
            // entries.
            _rendererMaterialInfo.Add(listRenderer[i], matInfo);

            if (_iCreateEffectID > 0)
            {
                listRenderer[i].enabled = false;
            }
        }

        PlayAnime(E_ANIME_ID.VIEW, E_ANIME_PARTS.ALL);
        SetAnimationInfoBack(_goTopObject);

        // The top is joined before its flag is cleared, the same order as for the leg.
        JoinTop();
        OffChangePartsFlag(E_PARTS_TYPE.TOP);

        // Scaleㅡ 
        float fTopScale = _stTopData.fSize / _stLegData.fSize;
        // The top is scaled relative to the leg and the weapons relative to the top, the same
        // ratios CreateLeg sets.
        float fWeaponScale = _stWeaponData.fSize / _stTopData.fSize;
        // 적용
        _goTopObject.transform.localScale = Vector3.one * fTopScale;

        if (_goWepObject != null)
            _goWepObject.transform.localScale = Vector3.one * fWeaponScale;
        if (_goWepObjectR != null)
            _goWepObjectR.transform.localScale = Vector3.one * fWeaponScale;


        Debug.Log("end top");

        // Fires once for the finished top.
        if (_delegateOnCompleteLoad != null)
        {
            _delegateOnCompleteLoad.Invoke();
        }

        // The final yield ends the coroutine one frame later.
        yield return null;
    }
}
