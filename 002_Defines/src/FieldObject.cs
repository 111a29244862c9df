/*
 * Represents a destructible object placed on the battle field. SetParams must run first: it picks
 * the side and ids, loads the data row, and sets HP and the cover and obstacle flags. On start, a
 * coroutine loads the model and its "_d" destroyed variant from an asset bundle, then sets layers
 * and colliders. Each frame the owner calls UpdateFieldObject, which ticks the idle effect,
 * lifetime, contact damage, the state delegate and timed hit effects. Death runs through
 * eDead_Damage into eDead, whose staged timer swaps to the destroyed model, updates battle
 * counters, drops items, then fades the wreck out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



/// <summary>
/// Lifecycle state is held in _curState and driven by three delegates swapped by ChangeState; the
/// death sequence has its own sub-state in _curDieState.
/// </summary>
public class FieldObject : BaseMonoBehaviour
{

    [HideInInspector]
    public Tank _summonerTank = null;
    [HideInInspector]
    public int _iSummon_DecreaseHP = 0;

    [HideInInspector]
    public TankHP _objectHP = null;
    [HideInInspector]
    public int _iSummonerSkillGroupID = -1;
    [HideInInspector]
    public int _iCenterAllocNumber = -1;

    [HideInInspector]
    public int _iFieldObjectId;
    [HideInInspector]
    public int _iDataId = 0;
    [HideInInspector]
    public GameObject _goHP = null;
    [HideInInspector]
    public GameObject _goPosTop = null;
    protected List<Transform> _trRayPosList = null;
    /// <summary>
    /// Remaining lifetime in seconds; any value at or below zero means no limit, and when a
    /// positive value counts down past zero UpdateFieldObject calls Dead().
    /// </summary>
    [HideInInspector]
    public float _fCurLife = -1;
    [HideInInspector]
    public Defines.E_TANK_SIDE _eSide = Defines.E_TANK_SIDE.PLAYER;
    [HideInInspector]
    public bool _bIsVisibleSearchRange = false;
    /// <summary>
    /// Set from the data row's bIsBallisticThrough and used by SetLayer_By_Cover to choose between
    /// the cover and non-cover layers.
    /// </summary>
    protected bool _bIsCurCover = true;
    /// <summary>
    /// Set from the data row's bCollisionDamage; obstacles get a kinematic Rigidbody, an HP prefab
    /// and contact damage, while non-obstacles have their colliders made triggers.
    /// </summary>
    protected bool _bIsObstacle = true;
    protected bool _bIsNonTargetting = false;
    public bool IsNonTargetting
    {
        get
        {
            return _bIsNonTargetting;
        }
        set
        {
            _bIsNonTargetting = value;
        }
    }

    [HideInInspector]
    public int _iCurHP = 10;
    [HideInInspector]
    public int _iCurrentMissionLevel = 0;
    protected int _iMaxHP = 10;
    public bool _bIsAlwaysDrawInCommandMap = false;
    public bool _bIsOutLineIcon = false;
    public int _iCommandMapIconNum = 0;
    [HideInInspector]
    public bool _bIsMissionCount = true;
    [HideInInspector]
    public bool _bIsRealDead = true;

    public bool _bIsAppearBonusEnemy = false;
    public int _iBonusEnemyID = 10001;


    /// <summary>
    /// Per-tank contact record for enemy tanks touching this obstacle, kept across enter and exit
    /// so the damage cool time survives a brief separation.
    /// </summary>
    public class ContactData
    {
        public Tank tank;
        public bool _bIsIn;
        public float _fCoolTime;
        public Vector3 _vNormal;
        public Vector3 _vContactPos;
    }

    protected List<ContactData> _contactList = new List<ContactData>();
    /// <summary>
    /// Seconds between two contact damage hits on the same tank.
    /// </summary>
    protected float _fContactDamageCoolTimeMax = 1.0f;

    protected FieldObjectData.Param _paramData = null;
    protected GameObject _goModel = null;
    protected GameObject _goChangeModelPrefab = null;
    protected GameObject _goChangeModel = null;
    protected Tank _tankAttacker_Dead;
    protected float _fDeadDelayTime;


    /// <summary>
    /// Looping hit effects and sounds that must be stopped once their fPlayTime runs out; drained
    /// in UpdateFieldObject.
    /// </summary>
    private List<TankSubLeg.HitData> _hitDataList = new List<TankSubLeg.HitData>();

    public enum eFieldObjectState
    {
        eNone,
        eActive,
        eDead_Damage,   //한방에 죽을때 체력게이지가 죽는 애니가 나올때까지 딜레이
        eDead,
    }


    protected eFieldObjectState _curState;

    protected delegate void StartState();
    protected delegate void UpdateState(float fDeltaTime);
    protected delegate void EndState();

    protected StartState _startState = null;
    protected UpdateState _updateState = null;
    protected EndState _endState = null;


    private float _fWaitDeadErase;

    protected int _iIdleSoundID = -1;
    protected int _iIdleEffectID = -1;


    /// <summary>
    /// A positive per-object level overrides the battle's level; zero or below falls back to the
    /// current mission level from SBattle.
    /// </summary>
    public int GetCurrentMissionLevel()
    {
    	return _iCurrentMissionLevel <= 0 ? SBattle._this.GetCurrentMissionLevel() : _iCurrentMissionLevel;
    }


	public int GetMaxHP()
	{
		return _iMaxHP;
	}

	/// <summary>
	/// Clamped to 0..1, so a negative HP reads as 0; for example 25 of 100 gives 0.25.
	/// </summary>
	public float GetHPRate()
	{
		return Mathf.Clamp(_iCurHP / (float)GetMaxHP(), 0.0f, 1.0f);
	}

	public Tank Get_AttackerTank_Dead()
	{
		return _tankAttacker_Dead;
	}


	public bool IsShowHP()
	{
		return _paramData.bShowHP;
	}


	/// <summary>
	/// Effect and sound come from the attacker's weapon sound-effect set; a positive fPlayTime
	/// makes the effect loop and records both slots so UpdateFieldObject can stop them later.
	/// </summary>
	public void PlayHitAreaEffectSound(float fEffectScale, float fPlayTime, Tank tankAttacker)
	{
		SoundEffectSetData.Param param = SoundEffectSetDataMgr.Get(tankAttacker._stWeaponData.iSndEffWpnIndex);

		// Effects attach to the "pos_top" child when the model has one, otherwise to the object
		// itself.
		GameObject goAttacher = _goPosTop == null ? gameObject : _goPosTop;

		bool bIsLoop = fPlayTime <= 0 ? false : true;
        int iEffectSlot = EffectManager.instance.PlayEffect(param.strEffect3, bIsLoop, goAttacher, fEffectScale, false, false);

        int iSoundSlot = SoundManager.instance.Play(param.iSound3, goAttacher, false, -1, false, false, 0, 0f, null, false);

        if(fPlayTime > 0)
        {
            TankSubLeg.HitData hitData = new TankSubLeg.HitData();
            hitData.iEffectSlot = iEffectSlot;
            hitData.iSoundSlot = iSoundSlot;
            hitData.fPlayTime = fPlayTime;
            _hitDataList.Add(hitData);
        }
	}

	/// <summary>
	/// Like PlayHitAreaEffectSound but uses the set's fourth effect and sound, and places the
	/// effect at the hit position instead of attaching it.
	/// </summary>
	public void PlayHitEffectSound(int iDamage, float fPlayTime, Tank tankAttacker, Vector3 vHitPos)
	{
		SoundEffectSetData.Param param = SoundEffectSetDataMgr.Get(tankAttacker._stWeaponData.iSndEffWpnIndex);

		// Scale grows slowly with damage: 1670 damage gives (1 + 100) / 100 = 1.01, and 16700
		// gives 1.1.
		float fEffectScale = ((float)iDamage / 1670f + 100f) / 100f;

		GameObject goAttacher = _goPosTop == null ? gameObject : _goPosTop;

        bool bIsLoop = fPlayTime <= 0 ? false : true;
		int iEffectSlot = EffectManager.instance.PlayEffect(param.strEffect4, bIsLoop, vHitPos, fEffectScale, false, null, false);

		int iSoundSlot = SoundManager.instance.Play(param.iSound4, goAttacher, false, -1, false, false, 0, 0f, null, false);

		if(fPlayTime > 0)
        {
            TankSubLeg.HitData hitData = new TankSubLeg.HitData();
            hitData.iEffectSlot = iEffectSlot;
            hitData.iSoundSlot = iSoundSlot;
            hitData.fPlayTime = fPlayTime;
            _hitDataList.Add(hitData);
        }
	}

	/// <summary>
	/// A timed critical hit plays one sound and records it with effect slot -1 so only the sound is
	/// stopped later; an untimed one plays a different one-shot sound that is not tracked.
	/// </summary>
	public void PlayCriticalHitSound(float fPlayTime)
	{
        GameObject goAttacher = _goPosTop == null ? gameObject : _goPosTop;

        if(fPlayTime > 0)
        {
            int iSoundSlot = SoundManager.instance.Play(76127, goAttacher, false, -1, false, false, 0, 0f, null, false);

            TankSubLeg.HitData hitData = new TankSubLeg.HitData();
            hitData.iEffectSlot = -1;
            hitData.iSoundSlot = iSoundSlot;
            hitData.fPlayTime = fPlayTime;
            _hitDataList.Add(hitData);
        }
        else
        {
            SoundManager.instance.Play(76126, goAttacher, false, -1, false, false, 0, 0f, null, false);
        }
	}


	/// <summary>
	/// Either part is skipped when the data row leaves its effect name empty or its sound id at
	/// zero or below.
	/// </summary>
	public void PlayDeadEffectSound()
	{
		GameObject goAttacher = _goPosTop == null ? gameObject : _goPosTop;

		if (_paramData.strDeadEffect != null && _paramData.strDeadEffect.Length > 0)
		{
			EffectManager.instance.PlayEffect(_paramData.strDeadEffect, false, goAttacher, _paramData.fEffectSize, false, false);
		}

		if (_paramData.iDeadSoundID > 0)
		{
			SoundManager.instance.Play(_paramData.iDeadSoundID, goAttacher, false, -1, false, false, 0, 0f, null, false);
		}
	}

	/// <summary>
	/// Called every frame while active; the stored slot ids keep each effect and sound from being
	/// started more than once until StopIdleEffectSound resets them.
	/// </summary>
	public void PlayIdleEffectSound()
	{
		GameObject goAttacher = _goPosTop == null ? gameObject : _goPosTop;

		if(_iIdleEffectID < 0 && _paramData.strIdleEffect != null && _paramData.strIdleEffect.Length > 0)
		{
            _iIdleEffectID = EffectManager.instance.PlayEffect(_paramData.strIdleEffect, false, goAttacher, _paramData.fEffectSize, false, false);
		}

        if(_iIdleSoundID < 0 && _paramData.iIdleSoundID > 0)
		{
            _iIdleSoundID = SoundManager.instance.Play(_paramData.iIdleSoundID, goAttacher, false, -1, false, false, 0, 0f, null, false);
		}
	}

	/// <summary>
	/// Resetting both ids to -1 lets PlayIdleEffectSound start them again, for example after
	/// SetRevival returns the object to eActive.
	/// </summary>
	public void StopIdleEffectSound()
	{
		EffectManager.instance.StopEffect(_iIdleEffectID, true);
		_iIdleEffectID = -1;

		SoundManager.instance.Stop(_iIdleSoundID, -1f);
		_iIdleSoundID = -1;
	}


	/// <summary>
	/// Stages of the death sequence, advanced by UpdateDieState on the elapsed time in
	/// _fWaitDeadErase; the order matters because IsDead compares with &gt;=.
	/// </summary>
	private enum eDieState
    {
        None,
        Count,
        BonusEnemy,
        FadeOut,
        Disappear,
        End,
    };

	private eDieState _curDieState;

    public eFieldObjectState CurState
    {
        get
        {
            return _curState;
        }
    }

    /// <summary>
    /// Re-entering the current state does nothing. Otherwise the old state's end delegate runs, the
    /// delegates are swapped, and the new start delegate runs; eDead_Damage keeps the previous end
    /// delegate.
    /// </summary>
    public void ChangeState(eFieldObjectState newState)
    {
		if (_curState == newState)
            return;

        _endState();

        _curState = newState;

		if (_curState == eFieldObjectState.eDead)
        {
            _startState = new StartState(this.StartDieState);
            _updateState = new UpdateState(this.UpdateDieState);
            _endState = new EndState(this.EndDieState);
        }
		else if (_curState == eFieldObjectState.eDead_Damage)
        {
            _startState = new StartState(this.StartDead_DemageState);
            _updateState = new UpdateState(this.UpdateDead_DemageState);
        }
        else
        {
            _startState = new StartState(this.StartBase);
            _updateState = new UpdateState(this.UpdateBase);
            _endState = new EndState(this.EndBase);
        }

        _startState();
    }

    /// <summary>
    /// Installs the empty base delegates so the first ChangeState has an end delegate to call.
    /// </summary>
    void Awake()
    {
        _curState = eFieldObjectState.eNone;

        _startState = new StartState(this.StartBase);
        _updateState = new UpdateState(this.UpdateBase);
        _endState = new EndState(this.EndBase);
    }

    /// <summary>
    /// Model loading is asynchronous, so the object stays in eNone until CoInitFieldObject
    /// finishes.
    /// </summary>
    protected override void _Start()
    {
        StartCoroutine(CoInitFieldObject());
    }

    /// <summary>
    /// Needs _paramData, so SetParams must have run before Start.
    /// </summary>
    IEnumerator CoInitFieldObject()
    {
        string strPrefab = _paramData.strModelName;
        string strChangePrefab = strPrefab + "_d";
        GameObject preFieldObject = null;

        // Bundle path is the persistent data folder, then fieldobject/, then the model name with
        // the platform name as extension.
        string strPath = string.Format("file:///{0}/fieldobject/{1}.{2}", Application.persistentDataPath, strPrefab, App.GetOS());
        WWW www = WWWManager.WWW(strPath);
        while (!www.isDone)
        {
            yield return null;
        }

        // A load error only logs and shows a popup; the code below still runs on the same request.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
            PopupError.InstantiatePopup(GameObject.Find("RootCanvas"), string.Format("There is not exist {0} in FieldObject data", strPath), PopupError.E_ACTION.NONE);
        }

        preFieldObject = WWWManager.AssetbundleLoad(www, strPrefab, false);
        // The destroyed variant is optional; when it is absent, _goChangeModelPrefab stays null
        // and the death sequence runs without a replacement model.
        _goChangeModelPrefab = WWWManager.AssetbundleLoad(www, strChangePrefab, true);

        _goModel = (GameObject)Instantiate(preFieldObject, transform.position, transform.rotation);
        _goModel.name = _goModel.name.Replace("(Clone)", string.Empty);
        _goModel.transform.SetParent(transform);
        _goModel.transform.localScale = Vector3.one;

        Transform trHP = _goModel.transform.Find("hp");
        if (trHP != null)
        {
            _goHP = trHP.gameObject;
        }

        Transform trPosTop = _goModel.transform.Find("pos_top");
        if (trPosTop != null)
        {
            _goPosTop = trPosTop.gameObject;
        }

        if (_bIsObstacle)
        {
            // A kinematic Rigidbody lets the object take part in collision callbacks without being
            // moved by physics.
            Rigidbody rigidBody = gameObject.AddComponent<Rigidbody>();
            rigidBody.isKinematic = true;
        }

        SetLayer_By_Cover(_bEnableRenderer);
        SetColliderSetting_By_Obstacle();

        // Set directly instead of through ChangeState, so no start delegate runs when the object
        // becomes active.
        _curState = eFieldObjectState.eActive;

        Transform trShadow = _goModel.transform.Find("shadow");
        if (trShadow != null)
        {
            Projector proj = trShadow.GetComponent<Projector>();
            Shader newShader = Shader.Find("Projector/Multiply");
            proj.material.shader = newShader;

            BattleShadow shadow = trShadow.gameObject.AddComponent<BattleShadow>();
            shadow._fScale = transform.localScale.x;
            shadow._bIsFieldObject = true;
        }

        yield return null;
    }

    protected void StartBase()
    {
    }

    protected void UpdateBase(float fDeltaTime)
    {
    }

    protected void EndBase()
    {
    }

    /// <summary>
    /// Colliders are switched off at once so the dying object stops blocking and being hit during
    /// the delay.
    /// </summary>
    protected void StartDead_DemageState()
    {
        SetColliderOnOff(_goModel, false);
    }

    /// <summary>
    /// _fDeadDelayTime is set by SetDestroyed_By_Damage, so the object waits half a second before
    /// entering eDead.
    /// </summary>
    protected void UpdateDead_DemageState(float fDeltaTime)
    {
        _fDeadDelayTime -= fDeltaTime;
        if(_fDeadDelayTime <= 0.0f)
        {
			ChangeState(eFieldObjectState.eDead);
        }
    }

    /// <summary>
    /// Only prepares the sequence; the destroyed model is built by a coroutine, and UpdateDieState
    /// waits for it before doing anything.
    /// </summary>
    protected void StartDieState()
    {
        _bIsRealDead = true;

        _fWaitDeadErase = 0.0f;
        _curDieState = eDieState.None;
        _goChangeModel = null;
		if (_goChangeModelPrefab != null)
        {
            StartCoroutine(CreateChangeModel());
        }
		else
        {
        }
    }

    protected void UpdateDieState(float fDeltaTime)
    {
        // Nothing in the death sequence runs until CreateChangeModel has produced the destroyed
        // model; without a "_d" prefab the sequence runs with no destroyed model to show.
        if (_goChangeModel != null || _goChangeModelPrefab == null)
        {
            // The first tick's time is discarded, because the None branch below resets the timer
            // to zero after doing its work.
            _fWaitDeadErase += fDeltaTime;
            // One-time work: hide the intact model, show and animate the destroyed one, switch
            // effects, and update counters and drops for the side that lost the object.
            if (_curDieState == eDieState.None)
            {
                SBattle._this._uiCanvasHPMgr.SetTargeted();
                SetRenderOnOff(_goModel, false);
                SetColliderOnOff(_goModel, false);

                if (_goChangeModel != null)
                    SetRenderOnOff(_goChangeModel, true);

                Animation ani = _goChangeModel != null ? _goChangeModel.GetComponent<Animation>() : null;
                if (ani != null)
                {
                    ani.Play();
                }

				StopIdleEffectSound();

                PlayDeadEffectSound();

                _curDieState = eDieState.Count;
                _fWaitDeadErase = 0.0f;

                if (_eSide == Defines.E_TANK_SIDE.ENEMY)
                {
                    GameManager.instance.BattleData._iEnemyFieldObjectCount -= 1;
                    GameManager.instance.BattleData._iCurrentEnemyFieldObjectDefeat++;
                    if (_bIsMissionCount)
                    {
                        GameManager.instance.BattleData._iMissionEnemyFieldObjectCount -= 1;
                        GameManager.instance.BattleData._iCurrentMissionEnemyFieldObjectDefeat++;
                        GameManager.instance.BattleData._iCurrentMissionStepEnemyFieldObjectDefeat++;
                    }

                    BattleFlowMgr.instance.SetEndDirectionObject(this);

                    // Each drop entry is marked used so a revived and destroyed again object
                    // cannot drop it twice.
                    GameManager.DropItemData dropItemData = GameManager.instance.GetDropItemData(_iFieldObjectId);
                    if (dropItemData != null && dropItemData.bIsUsed == false)
                    {
                        dropItemData.bIsUsed = true;

                        SBattle._this._dropItemMgr.CreateBattleDropItem(dropItemData.iGrade, dropItemData.iCount, this);
                    }
                }
                else if (_eSide == Defines.E_TANK_SIDE.PLAYER)
                {
                    GameManager.instance.BattleData._iCurrentPlayerFieldObjectDefeat++;
                }
            }

            // Timeline from the None step: at 1.0s move to BonusEnemy, at 1.5s reserve a bonus
            // enemy and switch to a transparent shader, from 5.0s fade out, at 8.0s disappear.
            if (_curDieState == eDieState.Count)
            {
                if (_fWaitDeadErase >= 1.0f)
                {
                    _curDieState = eDieState.BonusEnemy;
                }
            }
            else if (_curDieState == eDieState.BonusEnemy)
            {
                if (_fWaitDeadErase >= 1.5f)
                {
                    if (_bIsAppearBonusEnemy && _iBonusEnemyID > 0)
                    {
                        SequenceManager.instance.AddReserveBonusEnemy(this);
                    }

                    _curDieState = eDieState.FadeOut;
                    if (_goChangeModel != null)
                        ChangeAlphaShader(_goChangeModel);
                }
            }
            else if (_curDieState == eDieState.FadeOut)
            {
                if (_fWaitDeadErase >= 5.0f)
                {
                    // Alpha falls linearly over three seconds: at 6.5s the fraction is 0.5, giving
                    // alpha 0.5; Lerp clamps, so it stays at 0 afterwards.
                    float fAlpha = Mathf.Lerp(1, 0, (_fWaitDeadErase - 5.0f) / 3.0f);
                    if (_goChangeModel != null)
                        ChangeAlpha(_goChangeModel, fAlpha);

                    if (_fWaitDeadErase >= 8.0f)
                    {
                        _curDieState = eDieState.Disappear;
                    }
                }
            }
            else if (_curDieState == eDieState.Disappear)
            {
				// Hiding moves the object to a no-render layer through the IsEnableRenderer
				// setter; End then stops any further stage work.
				IsEnableRenderer = false;

                _curDieState = eDieState.End;
            }
            else
            {
            }
        }
    }

    protected void EndDieState()
    {
    }

    /// <summary>
    /// Builds the destroyed model hidden and with its animation stopped, so UpdateDieState can
    /// reveal and play it in the same frame it hides the intact model.
    /// </summary>
    IEnumerator CreateChangeModel()
    {
        _goChangeModel = (GameObject)Instantiate(_goChangeModelPrefab, transform.position, transform.rotation);
        _goChangeModel.name = _goChangeModel.name.Replace("(Clone)", string.Empty);
        _goChangeModel.transform.SetParent(transform);
        _goChangeModel.transform.localScale = Vector3.one;

        Animation ani = _goChangeModel.GetComponent<Animation>();
        if (ani != null)
        {
            ani.Stop();
        }

        // The shadow projector gets the same setup as the intact model's shadow in
        // CoInitFieldObject.
        Transform trShadow = _goChangeModel.transform.Find("shadow");
        if (trShadow != null)
        {
            Projector proj = trShadow.GetComponent<Projector>();
            Shader newShader = Shader.Find("Projector/Multiply");
            proj.material.shader = newShader;

            BattleShadow shadow = trShadow.gameObject.AddComponent<BattleShadow>();
            shadow._fScale = transform.localScale.x;
            shadow._bIsFieldObject = true;
        }

        SetRenderOnOff(_goChangeModel, false);

        yield return null;
    }

    /// <summary>
    /// Relies on enum order: eActive, eDead_Damage and eDead all count as active, only eNone does
    /// not.
    /// </summary>
    public bool IsActive()
    {
        if(_curState >= eFieldObjectState.eActive)
            return true;
        return false;
    }

    /// <summary>
    /// A normally destroyed object counts as dead only after the first death tick, once counters
    /// have been updated; Dead() sets End, so it counts at once.
    /// </summary>
    public bool IsDead()
    {
		if (_curState == eFieldObjectState.eDead && _curDieState >= eDieState.Count)
        {
			return true;
        }
        return false;
    }

	public bool IsEnableRenderer
	{
		get
		{
			return _bEnableRenderer;
		}

		set
		{
			// The layer is only rewritten when the value changes, since SetLayer_By_Cover walks
			// every child transform.
			if (value != _bEnableRenderer)
			{
				SetLayer_By_Cover(value);
			}

			_bEnableRenderer = value;
		}
	}

	protected bool _bEnableRenderer = true;


    /// <summary>
    /// Expects at least three arguments in order: side, field object id, data id; a wrong type or a
    /// short array throws on the casts.
    /// </summary>
    public virtual void SetParams(params object[] aParam)
    {
		_eSide = (Defines.E_TANK_SIDE)aParam[0];
		_iFieldObjectId = (int)aParam[1];
		_iDataId = (int)aParam[2];

		BattleTankManager btm = BattleTankManager.instance;
		if (btm != null)
		{
			btm.AddFieldObject(this, _eSide);
		}

        // With no data row the method returns early, leaving HP and the cover and obstacle flags
        // at their defaults.
        _paramData = FieldObjectDataManager.Get(_iDataId);
        if (_paramData == null)
        {
            Debug.LogError("Field Object Data Error!!");
            return;
        }


        int iMissionLevel = GetCurrentMissionLevel();
        // Max HP is the data row's HP scaled by the mission level, and current HP starts full.
        _iMaxHP = _paramData.CalcValue_By_MissionLevel(_paramData.iHP, iMissionLevel);
        _iCurHP = _iMaxHP;
        _bIsCurCover = _paramData.bIsBallisticThrough;
		_bIsObstacle = _paramData.bCollisionDamage;
		_bIsNonTargetting = false;

        if(_bIsObstacle)
        {
			TankHP.InstantiatePrefab(this, _iFieldObjectId, _eSide == Defines.E_TANK_SIDE.PLAYER, true);
        }
    }

	/// <summary>
	/// Four combinations: visible cover, visible non-cover, hidden cover, and a hidden non-cover
	/// that uses the generic no-render layer; the layer is applied to the root and every child.
	/// </summary>
	protected void SetLayer_By_Cover(bool bIsRender)
    {
        int iLayer = 0;
        if (bIsRender)
        {
			iLayer = _bIsCurCover ? Defines.Define.LAYER_FIELDOBJECT_COVER : Defines.Define.LAYER_FIELDOBJECT_NONCOVER;
        }
        else
        {
			iLayer = _bIsCurCover ? Defines.Define.LAYER_NO_RENDER_FIELDOBJECT_COVER : Defines.Define.LAYER_NO_RENDER;
        }
        gameObject.layer = iLayer;

        Transform[] aTransform = gameObject.GetComponentsInChildren<Transform>();
        for(int i = 0; i < aTransform.Length; i++)
        {
            aTransform[i].gameObject.layer = iLayer;
        }
    }

    /// <summary>
    /// Only ever makes colliders triggers; for an obstacle it leaves them as they were.
    /// </summary>
    protected void SetColliderSetting_By_Obstacle()
    {
        Collider[] aColliders = gameObject.GetComponentsInChildren<Collider>();
        for (int i = 0, imax = aColliders.Length; i < imax; i++)
        {
            Collider col = aColliders[i];
            if (!_bIsObstacle)
            {
                col.isTrigger = true;
            }
        }
    }

    protected void SetRenderOnOff(GameObject goObject, bool bIsOn)
    {
        Renderer[] aRenderer = goObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < aRenderer.Length; i++)
        {
            aRenderer[i].enabled = bIsOn;   
        }
    }

	public void SetColliderOnOff(bool bIsOn)
	{
		Collider[] aColliders = _goModel.GetComponentsInChildren<Collider>();
		for (int i = 0; i < aColliders.Length; i++)
		{
			aColliders[i].enabled = bIsOn;
		}
	}

    protected void SetColliderOnOff(GameObject goObject, bool bIsOn)
    {
        Collider[] aColliders = goObject.GetComponentsInChildren<Collider>();
        for (int i = 0; i < aColliders.Length; i++)
        {
            aColliders[i].enabled = bIsOn;
        }
    }

    /// <summary>
    /// Renderer.material gives each renderer its own material instance, so changing the shader
    /// affects only this object's wreck.
    /// </summary>
    protected void ChangeAlphaShader(GameObject goObject)
    {
        Shader shader = Shader.Find("Transparent/Diffuse");
        Renderer[] aRenderer = goObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < aRenderer.Length; i++)
        {
            aRenderer[i].material.shader = shader;   
        }
    }

    /// <summary>
    /// Expects a shader with a color alpha, which ChangeAlphaShader has installed beforehand.
    /// </summary>
    protected void ChangeAlpha(GameObject goObject, float fAlpha)
    {
        Color color;
        Renderer[] aRenderer = goObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < aRenderer.Length; i++)
        {
            color = aRenderer[i].material.color;
            color.a = fAlpha;
            aRenderer[i].material.color = color;
        }
    }

	public void SetHPGaugeMax()
	{
		if (_objectHP != null && _objectHP._hpGauge != null)
		{
			_objectHP._hpGauge.SetRealGaugeRate(1.0f);
		}
	}


	/// <summary>
	/// Does not change _iCurHP; it enforces a minimum of 1 damage, plays hit feedback, shows the
	/// damage number and returns the damage for the caller to apply.
	/// </summary>
	public int SetDamage(int iDamage, int iRounds, bool bIsCritical, float fPlayTime, Tank tankAttacker, FieldObject fieldObjectAttacker, Vector3 vHitPos)
	{
		iDamage = Mathf.Max(1, iDamage);

		PlayHitEffectSound(iDamage, fPlayTime, tankAttacker, vHitPos);

		if (bIsCritical)
		{
			PlayCriticalHitSound(fPlayTime);
		}

		DamageUIManager dam = SBattle._this.GetComponent<DamageUIManager>();
		dam.SetDamage(gameObject, iDamage, iRounds, bIsCritical, fPlayTime, false, true, false, true, tankAttacker, false);

        return iDamage;
	}

	/// <summary>
	/// Ignored once death has started. Otherwise it stores the killer, starts the half-second
	/// eDead_Damage delay, and charges the summoner its HP penalty.
	/// </summary>
	public void SetDestroyed_By_Damage(bool bIsFront_Dead, Tank tankAttacker_Dead)
    {
		if (_curState == eFieldObjectState.eDead || _curState == eFieldObjectState.eDead_Damage)
			return;

        _tankAttacker_Dead = tankAttacker_Dead;

        _fDeadDelayTime = 0.5f;
        ChangeState(eFieldObjectState.eDead_Damage);

        if(_summonerTank != null && _iSummon_DecreaseHP > 0 && _summonerTank.IsDead == false)
        {
            // Integer percent of the summoner's max HP: a 2000 max HP and a value of 15 give 300.
            int iCurDecreaseHP = _summonerTank._HP.GetMaxHP() * _iSummon_DecreaseHP / 100;
            _summonerTank.SetHPDecrease(iCurDecreaseHP, false);
        }
    }

    //직선 충돌시 ray랑 min point 를 구해준다. 필드 오브젝트 용도만 존재한다.
    public bool GetMinDistance_By_RayCastColliders(out Vector3 vOutHitPoint, out float fOutDistance, Ray ray)
    {
        // Tests every child collider and keeps the nearest hit; the distance stays at
        // float.MaxValue, and false is returned, when none is hit.
        fOutDistance = float.MaxValue;
        vOutHitPoint = Vector3.zero;

        Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
        for(int j = 0; j < colliders.Length; j++)
        {
            RaycastHit hit;
            if (colliders[j].Raycast(ray, out hit, float.MaxValue))
            {
                if (fOutDistance > hit.distance)
                {
                    fOutDistance = hit.distance;
                    vOutHitPoint = hit.point;
                }
            }
        }

        return fOutDistance == float.MaxValue ? false : true;
    }


    /// <summary>
    /// Built once on first call from children named "pos_top" or "ray"; later changes to the
    /// hierarchy are not picked up.
    /// </summary>
    public List<Transform> Get_RayPosTr_List()
    {
        if (_trRayPosList == null)
        {
            _trRayPosList = new List<Transform>();
            Transform[] aTrs = GetComponentsInChildren<Transform>();
            for (int i = 0; i < aTrs.Length; i++)
            {
                if (aTrs[i].name == "pos_top" || aTrs[i].name == "ray")
                {
                    _trRayPosList.Add(aTrs[i]);
                }
            }
        }

        return _trRayPosList;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Assumes the touching collider sits two levels below the Tank component; other colliders
        // without that grandparent fail here.
        Tank targetTank = collision.collider.gameObject.transform.parent.parent.GetComponent<Tank>();
        if (targetTank == null)
            return;

        // Enemy tanks get a contact record used for damage; same-side tanks are only flagged as
        // colliding.
        if (_eSide != targetTank._eTankSide)
        {
            Vector3 vNormall = Vector3.zero;
            Vector3 vContactPos = Vector3.zero;

            int iCount = collision.contacts.Length;
            for (int i = 0; i < iCount; i++)
            {
                vNormall += collision.contacts[i].normal;
                vContactPos += collision.contacts[i].point;
            }
            // Normals and points are averaged over all contacts, and the normal is flattened to
            // the ground plane so the push-back in UpdateFieldObject is horizontal.
            if (iCount > 0)
            {
                vNormall /= iCount;
                vNormall.y = 0.0f;
                vNormall = vNormall.normalized;

                vContactPos /= iCount;
            }

            ContactData contact = _contactList.Find(item => item.tank == targetTank);
            if (contact == null)
            {
                ContactData newContact = new ContactData();
                newContact.tank = targetTank;
                newContact._bIsIn = true;
                newContact._fCoolTime = 0.0f;
                newContact._vNormal = vNormall;
                newContact._vContactPos = vContactPos;
                _contactList.Add(newContact);
            }
            else
            {
                contact._bIsIn = true;
                contact._vNormal = vNormall;
                contact._vContactPos = vContactPos;
            }
        }
        else
        {
            targetTank._bIsingCollision = true;
        }
    }

    /// <summary>
    /// Keeps the record and its cool time but marks the tank out, so re-entering soon after cannot
    /// skip the cool time.
    /// </summary>
    void OnCollisionExit(Collision collision)
    {
        Tank targetTank = collision.collider.gameObject.transform.parent.parent.GetComponent<Tank>();
        if (targetTank == null)
            return;

        if (_eSide != targetTank._eTankSide)
        {
            ContactData contact = _contactList.Find(item => item.tank == targetTank);
            if (contact == null)
            {
            }
            else
            {
                contact._bIsIn = false;
                contact._vNormal = Vector3.zero;
            }
        }
        else
        {
            targetTank._bIsingCollision = false;
        }
    }

    public void UpdateFieldObject(float fDeltaTime)
    {
		if (_curState == eFieldObjectState.eActive)
        {
            PlayIdleEffectSound();
        }

        // Dead() ends the object quietly, without the normal death sequence's counters or drops.
        if (_fCurLife > 0.0f)
        {
            _fCurLife -= Time.deltaTime;
            if (_fCurLife <= 0f)
            {
                Dead();
            }
        }

        // Contact damage only runs for live obstacles; each touching enemy tank takes a hit
        // whenever its cool time reaches zero.
        if (_bIsObstacle && _curState == eFieldObjectState.eActive)
        {
            for (int i = 0; i < _contactList.Count; i++)
            {
                ContactData contact = _contactList[i];

                if (contact._fCoolTime >= 0.0f)
                {
                    contact._fCoolTime -= fDeltaTime;
                }


                if (contact._bIsIn && contact._fCoolTime <= 0.0f)
                {
                    if (contact.tank.IsDead)
                        continue;

                    int iDamage = OnContactDamage(contact.tank, contact._vContactPos);
                    contact._fCoolTime = _fContactDamageCoolTimeMax;

                    // The tank is pushed away along the contact normal only if the hit would leave
                    // this object's HP above zero.
                    if (_iCurHP - iDamage > 0)
                    {
                        contact.tank._tankPhysics._vAddForce += -contact._vNormal * 50.0f;
                        contact.tank._tankPhysics._fAddForceTime = 0.1f;
                    }
                }
            }
        }
        

        // Runs the current state's update after contact handling, so a death started above
        // advances in the same frame.
        _updateState(fDeltaTime);

        for(int i = 0; i < _hitDataList.Count; ++i)
        {
            _hitDataList[i].fPlayTime -= Time.deltaTime;
            if(_hitDataList[i].fPlayTime <= 0)
            {
                if(_hitDataList[i].iEffectSlot >= 0)
                    EffectManager.instance.StopEffectLoop(_hitDataList[i].iEffectSlot);
                if(_hitDataList[i].iSoundSlot >= 0)
                    SoundManager.instance.Stop(_hitDataList[i].iSoundSlot);
                
                // Stepping the index back keeps the next entry from being skipped after removal.
                _hitDataList.RemoveAt(i);
                --i;
            }
        }
    }

    /// <summary>
    /// Base damage is the tank's weight divided by the collision coefficient, then randomized by
    /// about ten percent: weight 5000 and coefficient 10 give 500, drawn from 450 to 549 since the
    /// integer upper bound is exclusive.
    /// </summary>
    protected int OnContactDamage(Tank target, Vector3 vContactPos)
    {
        int iDamage = target._weight.GetWeight() / CoefficientDataMgr.instance.Coef_Conflict;
        int iRange = iDamage / 10;
        iDamage = Random.Range(iDamage - iRange, iDamage + iRange);

        int iResultDamage = SetDamage(iDamage, 1, false, 0f, target, null, vContactPos);
        return iResultDamage;
    }

	/// <summary>
	/// Restores the intact model and visibility, reverses the counters the death sequence changed
	/// (defeat counts only when _bIsRealDead), clears contacts and returns to eActive.
	/// </summary>
	public void SetRevival()
	{
        _tankAttacker_Dead = null;
		SetRenderOnOff(_goModel, true);
		SetColliderOnOff(_goModel, true);

		if (_goChangeModel != null)
			SetRenderOnOff(_goChangeModel, false);

		IsEnableRenderer = true;

		if (_eSide == Defines.E_TANK_SIDE.ENEMY)
		{
			GameManager.instance.BattleData._iEnemyFieldObjectCount += 1;
			if (_bIsRealDead)
			{
				GameManager.instance.BattleData._iCurrentEnemyFieldObjectDefeat -= 1;
			}

			if (_bIsMissionCount)
			{
				GameManager.instance.BattleData._iMissionEnemyFieldObjectCount += 1;

				if (_bIsRealDead)
				{
                    GameManager.instance.BattleData._iCurrentMissionEnemyFieldObjectDefeat--;
                    GameManager.instance.BattleData._iCurrentMissionStepEnemyFieldObjectDefeat--;
				}
			}
		}
		else if (_eSide == Defines.E_TANK_SIDE.PLAYER)
		{
			if (_bIsRealDead)
			{
				GameManager.instance.BattleData._iCurrentPlayerFieldObjectDefeat -= 1;
			}
		}

		_contactList.Clear();
		ChangeState(eFieldObjectState.eActive);
	}

	/// <summary>
	/// Removes the object at once without the death sequence: state and die stage are set directly,
	/// so no start or end delegate runs, and no counters, drops or effects fire.
	/// </summary>
	public void Dead()
	{
		if (!IsActive() || IsDead())
			return;

		_bIsRealDead = false;
		_curState = eFieldObjectState.eDead;
		IsEnableRenderer = false;
		_curDieState = eDieState.End;

		SetColliderOnOff(_goModel, false);

		StopIdleEffectSound();
	}
}
