/*
 * Runs the player's active-skill presentation in battle as a state machine that steps through
 * casting, wipe-in, cut-in, wipe-out, firing and a closing delay. ChangePlayerSkillScnenState
 * swaps in three delegates (start, update, end) for each state, and Update drives the current
 * update delegate every frame with unscaled delta time while the state is not eNone.
 * StartPlayerActiveSkill must be called first: it stores the tank and skill, backs up the tank's
 * base action and speed, and picks the first state. One shared timer, _fTempTime, counts down in
 * some states and counts up in others. Cut-in prefabs are loaded from asset bundles by a coroutine
 * and cached by name. When the sequence finishes or the tank dies, __end_SkillPerk runs the
 * completion callback and shows the HP canvas again.
 */
using ga.util;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleUISkill : MonoBehaviour
{
    /// <summary>
    /// Cleared on every StartPlayerActiveSkill call; nothing shown here sets it to true.
    /// </summary>
    [HideInInspector]
    public bool _bIsSkillCameraScene;
    /// <summary>
    /// While this is eNone, Update does nothing, so the skill scene is idle.
    /// </summary>
    protected BattleUISkill.PlayerSkillSceneState _curPlayerSkillSceneState;
    public BattleUISkill.DelegateCutinComplete _delegateCutinComplete;
    /// <summary>
    /// Shots still to fire in ePlaySkill; -1 means no more shots are pending, and also marks a
    /// skill that has no shot animation.
    /// </summary>
    private int _iCurFireAniCount;
    /// <summary>
    /// Instantiated cut-in objects keyed by prefab name, including the "2" suffix. Entries are kept
    /// inactive and reused on later casts instead of being loaded again.
    /// </summary>
    private Dictionary<string, GameObject> _dicCutInObject = new Dictionary<string, GameObject>();
    /// <summary>
    /// Makes sure SkillPerk.OnSkill is called only once per ePlaySkill state.
    /// </summary>
    private bool _bIsApplySkillPerk;
    protected BattleUISkill.EndPlayerSkillScene _endPlayerSkillScene;
    /// <summary>
    /// Tank speed captured at skill start; __start_SkillPerk restores it only when the backed-up
    /// action was MOVE.
    /// </summary>
    protected float _fBackupTankCurSpeed;
    /// <summary>
    /// Shared timer: a countdown in Casting, PlayCutIn, PlaySkill and SkillPerk, and elapsed time
    /// in SceneStart and WipeOut. Each state's start delegate resets it.
    /// </summary>
    protected float _fTempTime;
    public GameObject _goMain;
    /// <summary>
    /// Makes the crew voice play only once per cut-in.
    /// </summary>
    protected bool _bIsPlaySkillVoice;
    protected Tank _playerSkillTank;
    protected GameObject _curCutInObject;
    protected Image _imgPlayer;
    /// <summary>
    /// Set once the portrait sprite has arrived and been resized, so the resize runs a single time.
    /// </summary>
    protected bool _bPlayerImgReSizeOK;
    protected Tank.E_ANIM_ACTION _backupBaseAction = Tank.E_ANIM_ACTION.IDLE;
    protected SkillPerk.TankSkill _curSkill;
    protected SkillGauge _skillGauge;
    public RectTransform _trWipe;
    /// <summary>
    /// The three wipe positions are set in Start; the wipe moves from origin to center and then
    /// from center to wipe-out.
    /// </summary>
    protected Vector3 _vWipeOriginPos;
    protected Vector3 _vWipeCenterPos;
    protected Vector3 _vWipeWipeOutPos;
    protected BattleUISkill.StartPlayerSkillScene _startPlayerSkillScene;
    protected BattleUISkill.UpdatePlayerSkillScene _updatePlayerSkillScene;
    public Tank GetSkillTank()
    {
        return this._playerSkillTank;
    }
    /// <summary>
    /// Does nothing if newState is already current, so re-entering a state never restarts its
    /// timer. Otherwise it runs the old state's end delegate, sets the new state, binds its
    /// handlers and runs its start delegate. Start delegates may call this again, which nests a
    /// second transition inside the first.
    /// </summary>
    public void ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState newState)
    {
        if (this._curPlayerSkillSceneState == newState)
        {
            return;
        }
        // Of all the end handlers, only eApplySkillPerk's does real work (__end_SkillPerk); every
        // other state ends with the empty default.
        this._endPlayerSkillScene();
        this._curPlayerSkillSceneState = newState;
        switch (newState)
        {
            case BattleUISkill.PlayerSkillSceneState.eNone:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__startDefault);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__updateDefault);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.eCasting:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_Casting);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_Casting);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.eStart:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_SceneStart);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_SceneStart);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.ePlayCutIn:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_PlayCutIn);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_PlayCutIn);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.eWipeOut:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_WipeOut);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_WipeOut);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.ePlaySkill:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_PlaySkill);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_PlaySkill);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
                break;
            case BattleUISkill.PlayerSkillSceneState.eApplySkillPerk:
                this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__start_SkillPerk);
                this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__update_SkillPerk);
                this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__end_SkillPerk);
                break;
        }
        this._startPlayerSkillScene();
    }
    protected void __startDefault()
    {
    }
    protected void __updateDefault(float fDeltaTime)
    {
    }
    protected void __endDefault()
    {
    }
    /// <summary>
    /// Picks the crew member from iUnitIndex (1 commander, 2 attacker, 3 driver) and returns that
    /// member's library id. The sound is 3 or 4 when the skill is the member's first skill id, and
    /// 5 or 6 otherwise, because Random.Range(0, 2) yields 0 or 1. Any other index, or a null
    /// skill, gives the commander's library id with sound 0; tank must still be non-null.
    /// </summary>
    public void GetSkillVoice(ref int iLibld, ref int iSound, Tank tank, SkillPerk.TankSkill curSkill)
    {
        iSound = 0;
        iLibld = 0;
        if (curSkill != null && curSkill.iUnitIndex == 1)
        {
            iLibld = tank._stCommander.iLibId;
            if (tank._stCommander.aiSkillID[0] == curSkill.skillGroup.iIndex)
            {
                iSound = 3 + UnityEngine.Random.Range(0, 2);
            }
            else
            {
                iSound = 5 + UnityEngine.Random.Range(0, 2);
            }
        }
        else if (curSkill != null && curSkill.iUnitIndex == 2)
        {
            iLibld = tank._stAttacker.iLibId;
            if (tank._stAttacker.aiSkillID[0] == curSkill.skillGroup.iIndex)
            {
                iSound = 3 + UnityEngine.Random.Range(0, 2);
            }
            else
            {
                iSound = 5 + UnityEngine.Random.Range(0, 2);
            }
        }
        else if (curSkill != null && curSkill.iUnitIndex == 3)
        {
            iLibld = tank._stDriver.iLibId;
            if (tank._stDriver.aiSkillID[0] == curSkill.skillGroup.iIndex)
            {
                iSound = 3 + UnityEngine.Random.Range(0, 2);
            }
            else
            {
                iSound = 5 + UnityEngine.Random.Range(0, 2);
            }
        }
        else
        {
            iLibld = tank._stCommander.iLibId;
            iSound = 0;
        }
    }
    /// <summary>
    /// A given parentsObject overrides the node lookup. The sound plays only for ids above 0 and is
    /// attached to the same object, which may be null. Weapon and left-leg nodes also get the
    /// effect mirrored on the right-side node, looked up even when parentsObject was given, and the
    /// mirror plays no sound.
    /// </summary>
    protected void __playEffect(Tank.GameObjectNodeType nodeType, string strEffect, int iSoundClipId, float fEffectScale, GameObject parentsObject = null)
    {
        GameObject gameObject = null;
        if (parentsObject != null)
        {
            gameObject = parentsObject;
        }
        else
        {
            gameObject = this._playerSkillTank.GetNode_GameObject(nodeType);
        }
        if (gameObject != null)
        {
            SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, gameObject, fEffectScale, false, false);
        }
        if (iSoundClipId > 0)
        {
            SingletonMono<SoundManager>.instance.Play(iSoundClipId, gameObject, false, -1, false, false, 0, 0f, null, false);
        }
        if (nodeType == Tank.GameObjectNodeType.eWeapon_Effe)
        {
            gameObject = this._playerSkillTank.GetNode_GameObject(Tank.GameObjectNodeType.eWeaponR_Effe);
            if (gameObject != null)
            {
                SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, gameObject, fEffectScale, false, false);
            }
        }
        else if (nodeType == Tank.GameObjectNodeType.eLeg_EffL)
        {
            gameObject = this._playerSkillTank.GetNode_GameObject(Tank.GameObjectNodeType.eLeg_EffR);
            if (gameObject != null)
            {
                SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, gameObject, fEffectScale, false, false);
            }
        }
    }
    /// <summary>
    /// Coroutine that loads a cut-in prefab from a local asset bundle under
    /// persistentDataPath/effect, with the OS name as the file extension. It polls each frame until
    /// the load is done. Any failure skips the cut-in by jumping to ePlaySkill. On success it sets
    /// _curCutInObject, which lets __update_SceneStart advance.
    /// </summary>
    private IEnumerator LoadSkillPrefab(string strPrefabName)
    {
        string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strPrefabName, App.GetOS());
        WWW www = WWWManager.WWW(strPath);
        while (!www.isDone)
        {
            yield return null;
        }
        GameObject preObject = null;
        if (string.IsNullOrEmpty(www.error))
        {
            preObject = WWWManager.AssetbundleLoad(www, strPrefabName, true);
        }
        else
        {
            Debug.Log(www.error);
            // preObject is still null on this path, so a load error always skips to ePlaySkill.
            if (preObject == null)
            {
                this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
                yield break;
            }
        }
        if (preObject == null)
        {
            Debug.LogWarning("Skill Prefab == null");
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
        }
        else
        {
            GameObject goObject = UnityEngine.Object.Instantiate<GameObject>(preObject);
            if (goObject == null)
            {
                Debug.LogWarning("Skill Prefab2 == null");
                this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
            }
            else
            {
                // Parented to the battle root canvas with worldPositionStays false, so the prefab
                // keeps its own local layout.
                goObject.transform.SetParent(SBattle._this.RootCanvas.transform, false);
                this._dicCutInObject.Add(strPrefabName, goObject);
                Text[] textList = goObject.GetComponentsInChildren<Text>(true);
                for (int i = 0; i < textList.Length; i++)
                {
                    // Every Text in the hierarchy, inactive ones included, gets the custom font
                    // from Resources.
                    textList[i].font = (Resources.Load("Font/custom") as Font);
                }
                // Kept hidden until __start_PlayCutIn activates it.
                goObject.SetActive(false);
                this._curCutInObject = goObject;
            }
        }
        yield return null;
    }
    /// <summary>
    /// An empty prefab name skips the cut-in straight to ePlaySkill. When the skill has a second
    /// text line, the name gets a "2" suffix, so prefab "X" becomes "X2". A cache hit sets
    /// _curCutInObject at once; a miss starts the coroutine, so the object only appears in a later
    /// frame.
    /// </summary>
    protected void __createCutInObject(string strPrefabName)
    {
        if (strPrefabName.Length <= 0)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
            return;
        }
        TextManager.UnitSkillTextData unitSkillText = TextManager.GetUnitSkillText(this._curSkill.skillGroup.iIndex);
        if (unitSkillText != null && unitSkillText.strText2 != null && unitSkillText.strText2.Length > 0)
        {
            strPrefabName += "2";
        }
        if (!this._dicCutInObject.ContainsKey(strPrefabName))
        {
            base.StartCoroutine("LoadSkillPrefab", strPrefabName);
        }
        else
        {
            this._curCutInObject = this._dicCutInObject[strPrefabName];
        }
    }
    /// <summary>
    /// iCast is in milliseconds; for example, 1500 gives a 1.5 s countdown. Effect 1 of each skill
    /// entry plays at the weapon's size scale.
    /// </summary>
    protected void __start_Casting()
    {
        this._fTempTime = (float)this._curSkill.skillGroup.iCast / 1000f;
        int count = this._curSkill.skillList.Count;
        for (int i = 0; i < count; i++)
        {
            if (this._curSkill.skillList[i].skillData.strEffect1.Length > 0)
            {
                this.__playEffect(this._curSkill.skillList[i].skillData.effNode1, this._curSkill.skillList[i].skillData.strEffect1, this._curSkill.skillList[i].skillData.iSe1, this._playerSkillTank._stWeaponData.fSize, null);
            }
        }
    }
    protected void __update_Casting(float fDeltaTime)
    {
        // The cast countdown is frozen while the battle is in the COMMAND state.
        if (SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.COMMAND)
        {
            return;
        }
        this._fTempTime -= fDeltaTime;
        if (this._fTempTime <= 0f)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eStart);
        }
    }
    /// <summary>
    /// Shows the skill UI, places the wipe at its origin, pauses 3D objects and effects, and
    /// requests the cut-in. This scene's own timers keep running because Update feeds them unscaled
    /// time.
    /// </summary>
    protected void __start_SceneStart()
    {
        this._goMain.SetActive(true);
        this._trWipe.gameObject.SetActive(true);
        this._trWipe.position = this._vWipeOriginPos;
        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);
        this.__createCutInObject(this._curSkill.skillGroup.strPrefab);
        this._fTempTime = 0f;
    }
    protected void __update_SceneStart(float fDeltaTime)
    {
        // Linear move over 0.33 s. For example, at 0.165 s num is 0.5, so x = -1128 + 0.5 * (-33 +
        // 1128) = -580.5.
        this._fTempTime += fDeltaTime;
        float num = this._fTempTime / 0.33f;
        if (num > 1f)
        {
            num = 1f;
        }
        Vector3 localPosition = Vector3.zero;
        localPosition.x = this._vWipeOriginPos.x + num * (this._vWipeCenterPos.x - this._vWipeOriginPos.x);
        localPosition.y = this._vWipeOriginPos.y + num * (this._vWipeCenterPos.y - this._vWipeOriginPos.y);
        this._trWipe.localPosition = localPosition;
        // The wipe holds at the center until the asynchronously loaded cut-in object exists.
        if (num >= 1f && this._curCutInObject != null)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlayCutIn);
        }
    }
    /// <summary>
    /// Starts a 2.9 s cut-in: hides the wipe, shows the cut-in object and picks a portrait id from
    /// the crew slot (0 if none matches). The portrait loads into the first Image found, and only
    /// if that Image is named "playerimg". The skill texts are filled in when they are non-empty.
    /// Plays the cut-in sound and pauses BGM, which __update_WipeOut resumes.
    /// </summary>
    protected void __start_PlayCutIn()
    {
        this._bIsPlaySkillVoice = false;
        this._fTempTime = 2.9f;
        SBattle._this.StartBattleUISlideAni(0.001f, true);
        this._trWipe.gameObject.SetActive(false);
        this._curCutInObject.SetActive(true);
        this._bPlayerImgReSizeOK = false;
        int num = 0;
        if (this._curSkill != null && this._curSkill.iUnitIndex == 1)
        {
            num = this._playerSkillTank._stCommander.GetImgId();
        }
        else if (this._curSkill != null && this._curSkill.iUnitIndex == 2)
        {
            num = this._playerSkillTank._stAttacker.GetImgId();
        }
        else if (this._curSkill != null && this._curSkill.iUnitIndex == 3)
        {
            num = this._playerSkillTank._stDriver.GetImgId();
        }
        // GetComponentInChildren returns the first Image only, so the portrait must be the first
        // Image in the hierarchy.
        this._imgPlayer = this._curCutInObject.GetComponentInChildren<Image>();
        if (this._imgPlayer != null && this._imgPlayer.name == "playerimg")
        {
            this._imgPlayer.sprite = null;
            AppUI.SetImageByAB(this._imgPlayer.gameObject, string.Format("u{0}s.png", num), false, null);
        }
        TextManager.UnitSkillTextData unitSkillText = TextManager.GetUnitSkillText(this._curSkill.skillGroup.iIndex);
        if (unitSkillText != null)
        {
            // No includeInactive argument, so only active Text objects are found; the object was
            // activated just above.
            Text[] componentsInChildren = this._curCutInObject.GetComponentsInChildren<Text>();
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                if (componentsInChildren[i].name == "skilltext1")
                {
                    if (unitSkillText.strText1 != null && unitSkillText.strText1.Length > 0)
                    {
                        componentsInChildren[i].text = unitSkillText.strText1;
                    }
                }
                else if (componentsInChildren[i].name == "skilltext2" && unitSkillText.strText2 != null && unitSkillText.strText2.Length > 0)
                {
                    componentsInChildren[i].text = unitSkillText.strText2;
                }
            }
        }
        SingletonMono<SoundManager>.instance.Play(this._curSkill.skillGroup.iCutInSoundID, null, false, -1, false, false, 0, 0f, null, true);
        SoundOutputManager.PauseBGM();
    }
    /// <summary>
    /// Once the sprite has loaded, it resizes the portrait to a 640 height while keeping the aspect
    /// ratio; for example, 512x1024 scales by 0.625 to 320x640. The voice fires once when the
    /// countdown reaches 2 s, which is 0.9 s into the cut-in.
    /// </summary>
    protected void __update_PlayCutIn(float fDeltaTime)
    {
        this._fTempTime -= fDeltaTime;
        if (!this._bPlayerImgReSizeOK && this._imgPlayer != null && this._imgPlayer.sprite != null)
        {
            float preferredWidth = this._imgPlayer.preferredWidth;
            float preferredHeight = this._imgPlayer.preferredHeight;
            float num = 640f / preferredHeight;
            float newWidth = preferredWidth * num;
            RectTransform component = this._imgPlayer.gameObject.GetComponent<RectTransform>();
            component.sizeDelta = new Vector2(newWidth, 640f);
            this._bPlayerImgReSizeOK = true;
        }
        if (this._fTempTime <= 0f)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eWipeOut);
        }
        else if (!this._bIsPlaySkillVoice && this._fTempTime <= 2f)
        {
            int iSound = 0;
            int iLibld = 0;
            this.GetSkillVoice(ref iLibld, ref iSound, this._playerSkillTank, this._curSkill);
            SingletonMono<SoundManager>.instance.PlayBattleVoice(iLibld, iSound);
            this._bIsPlaySkillVoice = true;
        }
    }
    /// <summary>
    /// Reverses the UI slide and restarts the wipe from the center; the cut-in object is hidden if
    /// one was loaded.
    /// </summary>
    protected void __start_WipeOut()
    {
        SBattle._this.StartBattleUISlideAni(0.001f, false);
        this._trWipe.gameObject.SetActive(true);
        this._trWipe.position = this._vWipeCenterPos;
        if (this._curCutInObject != null)
        {
            this._curCutInObject.SetActive(false);
        }
        this._fTempTime = 0f;
    }
    /// <summary>
    /// Same 0.33 s interpolation as the wipe-in, but from center to wipe-out. BGM resumes after
    /// ePlaySkill's start handler has run.
    /// </summary>
    protected void __update_WipeOut(float fDeltaTime)
    {
        this._fTempTime += fDeltaTime;
        float num = this._fTempTime / 0.33f;
        if (num > 1f)
        {
            num = 1f;
        }
        Vector3 localPosition = Vector3.zero;
        localPosition.x = this._vWipeCenterPos.x + num * (this._vWipeWipeOutPos.x - this._vWipeCenterPos.x);
        localPosition.y = this._vWipeCenterPos.y + num * (this._vWipeWipeOutPos.y - this._vWipeCenterPos.y);
        this._trWipe.localPosition = localPosition;
        if (num >= 1f)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
            SoundOutputManager.ResumeBGM();
        }
    }
    /// <summary>
    /// Unpauses the battle and plays effect 6 of each entry on the tank's HP object at scale 1.
    /// Shot-type skills fire their first shot now and apply the skill after 0.5 s. Others apply on
    /// the next update and set the counter to -1. For example, iHitNum 3 leaves 2 shots pending
    /// after the first.
    /// </summary>
    protected void __start_PlaySkill()
    {
        this._bIsApplySkillPerk = false;
        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
        int count = this._curSkill.skillList.Count;
        for (int i = 0; i < count; i++)
        {
            if (this._curSkill.skillList[i].skillData.strEffect6.Length > 0)
            {
                this.__playEffect(this._curSkill.skillList[i].skillData.effNode6, this._curSkill.skillList[i].skillData.strEffect6, 0, 1f, this._playerSkillTank._tankHP.gameObject);
            }
        }
        if (this._curSkill.skillGroup.bSkillType)
        {
            this._fTempTime = 0.5f;
            this._iCurFireAniCount = this._curSkill.skillGroup.iHitNum;
            this._playerSkillTank.ChangeAction(Tank.E_ANIM_ACTION.SHOT, false);
            this._iCurFireAniCount--;
            for (int j = 0; j < count; j++)
            {
                if (this._curSkill.skillList[j].skillData.strEffect2.Length > 0)
                {
                    this.__playEffect(this._curSkill.skillList[j].skillData.effNode2, this._curSkill.skillList[j].skillData.strEffect2, this._curSkill.skillList[j].skillData.iSe2, this._playerSkillTank._stWeaponData.fSize, null);
                }
            }
        }
        else
        {
            this._fTempTime = 0f;
            this._iCurFireAniCount = -1;
        }
    }
    /// <summary>
    /// Once the timer expires, OnSkill runs once; a -1 counter (no pending shots) moves straight to
    /// eApplySkillPerk. Each time the top animation stops, a pending shot fires again. With iHitNum
    /// 3 the counter goes 2, 1, 0. On the next idle frame it drops to -1 (clamped) and moves on
    /// once the skill has been applied.
    /// </summary>
    protected void __update_PlaySkill(float fDeltaTime)
    {
        this._fTempTime -= fDeltaTime;
        if (this._fTempTime <= 0f && !this._bIsApplySkillPerk)
        {
            this._playerSkillTank.GetSkillPerk().OnSkill(this._curSkill.skillGroup.iIndex, this._curSkill.iSlotIndex);
            this._bIsApplySkillPerk = true;
            if (this._iCurFireAniCount == -1)
            {
                this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eApplySkillPerk);
            }
        }
        if (!this._playerSkillTank.IsPlayAnime(Tank.E_ANIME_PARTS.TOP))
        {
            if (this._iCurFireAniCount <= 0)
            {
                // Clamped at -1 so idle frames before the perk timer expires cannot push the
                // counter lower.
                this._iCurFireAniCount--;
                this._iCurFireAniCount = Mathf.Max(this._iCurFireAniCount, -1);
                if (this._bIsApplySkillPerk)
                {
                    this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eApplySkillPerk);
                }
            }
            else
            {
                this._playerSkillTank.ChangeAction(Tank.E_ANIM_ACTION.SHOT, false);
                this._iCurFireAniCount--;
                int count = this._curSkill.skillList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (this._curSkill.skillList[i].skillData.strEffect2.Length > 0)
                    {
                        this.__playEffect(this._curSkill.skillList[i].skillData.effNode2, this._curSkill.skillList[i].skillData.strEffect2, this._curSkill.skillList[i].skillData.iSe2, this._playerSkillTank._stWeaponData.fSize, null);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Waits a delay from coefficient data, clears the gauge's skill-scene flag, restores the
    /// battle speed level and hides the skill UI. The tank's movement is restored only if it was
    /// moving when the skill started.
    /// </summary>
    protected void __start_SkillPerk()
    {
        this._fTempTime = Singleton<CoefficientDataMgr>.instance.PlayerActiveSkillDelayTime;
        this._skillGauge._bIsSkillSceneing = false;
        SharedData.ChangeBattleSpeedLevel(SBattle._iBattleSpeed, true);
        this._goMain.SetActive(false);
        if (this._curCutInObject != null)
        {
            this._curCutInObject.SetActive(false);
        }
        if (this._backupBaseAction == Tank.E_ANIM_ACTION.MOVE)
        {
            this._playerSkillTank.ChangeAction(this._backupBaseAction, false);
            this._playerSkillTank._tankPhysics._fCurTankSpeed = this._fBackupTankCurSpeed;
        }
    }
    /// <summary>
    /// Moving to eNone makes ChangePlayerSkillScnenState run __end_SkillPerk as this state's end
    /// handler.
    /// </summary>
    protected void __update_SkillPerk(float fDeltaTime)
    {
        this._fTempTime -= fDeltaTime;
        if (this._fTempTime <= 0f)
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eNone);
        }
    }
    /// <summary>
    /// Runs either as eApplySkillPerk's end handler or directly from Update when the tank dies. It
    /// forces eNone and resets the end handler to the default, so a later state change cannot
    /// invoke the callback a second time.
    /// </summary>
    protected void __end_SkillPerk()
    {
        if (this._delegateCutinComplete != null)
        {
            this._delegateCutinComplete(this._curSkill, this._playerSkillTank);
        }
        this._curPlayerSkillSceneState = BattleUISkill.PlayerSkillSceneState.eNone;
        this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
        SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP(true);
    }
    /// <summary>
    /// Wipe positions are in canvas units. The default handlers are bound here so that the first
    /// ChangePlayerSkillScnenState has a valid end delegate to call.
    /// </summary>
    private void Start()
    {
        this._vWipeOriginPos = new Vector3(-1128f, -677f, 0f);
        this._vWipeCenterPos = new Vector3(-33f, 50f, 0f);
        this._vWipeWipeOutPos = new Vector3(1056f, 772f, 0f);
        this._curPlayerSkillSceneState = BattleUISkill.PlayerSkillSceneState.eNone;
        this._startPlayerSkillScene = new BattleUISkill.StartPlayerSkillScene(this.__startDefault);
        this._updatePlayerSkillScene = new BattleUISkill.UpdatePlayerSkillScene(this.__updateDefault);
        this._endPlayerSkillScene = new BattleUISkill.EndPlayerSkillScene(this.__endDefault);
        this._goMain.SetActive(false);
    }
    /// <summary>
    /// Returns false for a null tank or skill. The tank and skill fields are assigned before the
    /// skill check, so a false return still overwrites them. With a cut-in, the first state is
    /// eCasting when iCast is positive and eStart otherwise; without one, it goes straight to
    /// ePlaySkill.
    /// </summary>
    public bool StartPlayerActiveSkill(Tank tank, SkillPerk.TankSkill curSkill, BattleUISkill.DelegateCutinComplete func, bool ShowSkillCutin, SkillGauge skillGauge)
    {
        if (tank == null)
        {
            return false;
        }
        this._playerSkillTank = tank;
        this._curSkill = curSkill;
        if (this._curSkill == null)
        {
            return false;
        }
        this._skillGauge = skillGauge;
        this._bIsSkillCameraScene = false;
        this._backupBaseAction = tank._eBaseAction;
        this._fBackupTankCurSpeed = tank._tankPhysics._fCurTankSpeed;
        this._curCutInObject = null;
        if (ShowSkillCutin)
        {
            if (this._curSkill.skillGroup.iCast > 0)
            {
                this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eCasting);
            }
            else
            {
                this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.eStart);
            }
        }
        else
        {
            this.ChangePlayerSkillScnenState(BattleUISkill.PlayerSkillSceneState.ePlaySkill);
        }
        // Assigned after the first state's start handler has already run; only __end_SkillPerk
        // reads it.
        this._delegateCutinComplete = func;
        SharedData.ResetGameSpeed();
        SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP(false);
        return true;
    }
    /// <summary>
    /// Unscaled delta time keeps the scene timers independent of game speed and pauses. A dead tank
    /// ends the sequence at once through __end_SkillPerk.
    /// </summary>
    private void Update()
    {
        if (this._curPlayerSkillSceneState != BattleUISkill.PlayerSkillSceneState.eNone)
        {
            if (!this._playerSkillTank.IsDead)
            {
                this._updatePlayerSkillScene(Time.unscaledDeltaTime);
            }
            else
            {
                this.__end_SkillPerk();
            }
        }
    }
    /// <summary>
    /// The declared order matches the normal sequence, although a skill without a cut-in skips from
    /// eNone to ePlaySkill.
    /// </summary>
    public enum PlayerSkillSceneState
    {
        eNone,
        eCasting,
        eStart,
        ePlayCutIn,
        eWipeOut,
        ePlaySkill,
        eApplySkillPerk
    }
    /// <summary>
    /// Each state binds one handler of each of these three kinds.
    /// </summary>
    protected delegate void EndPlayerSkillScene();
    protected delegate void StartPlayerSkillScene();
    protected delegate void UpdatePlayerSkillScene(float fDeltaTime);
    /// <summary>
    /// Called by __end_SkillPerk with the skill that was used and the tank that cast it.
    /// </summary>
    public delegate void DelegateCutinComplete(SkillPerk.TankSkill curSkill, Tank skillTank);
}
