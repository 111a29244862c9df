/// <summary>
/// Runs the battle-start sequence as a state machine whose start, update and end steps are
/// swappable delegates. The states wait for loading to finish, play the mission-start cut-in and
/// sound, dim the background, clear it again, and then hand control to the battle. StartFade is the
/// entry point and relies on Awake having stored the instance. ChangeBattleStartUIState runs the
/// outgoing state's end step before installing and starting the new one, so FadeIn's cleanup runs
/// when the machine returns to None. Timing uses unscaled time counted from the Start state.
/// </summary>
public class BattleFadeIn : NUIGameScene
{
	/// <summary>
	/// Set in Awake; StartFade uses whichever instance awoke last.
	/// </summary>
	private static BattleFadeIn _this;
	
	private UnityEngine.UI.Image _imgBG;
	
	public UnityEngine.GameObject _goCutInObject;
	
	protected float _fCurTime;
	
	protected float _fTempSpeed;
	
	protected BattleFadeIn.eBattleStartUIState _curUIState;

	public static void StartFade()
	{
		BattleFadeIn._this.ChangeBattleStartUIState(BattleFadeIn.eBattleStartUIState.Start_Delay);
	}

	protected override void Awake()
	{
		BattleFadeIn._this = this;
		this._imgBG = base.transform.FindChild("bg").GetComponent<UnityEngine.UI.Image>();
		// Hidden at once, so Update does not run until Start_Delay activates the object.
		BattleFadeIn._this.gameObject.SetActive(false);
		this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_Default);
		this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_Default);
		this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_Default);
	}

	public override void Update()
	{
		// Unscaled time keeps the sequence running when Time.timeScale is slowed or zero.
		this._fCurTime += UnityEngine.Time.unscaledDeltaTime;
		this._updateBattleStartUI(UnityEngine.Time.unscaledDeltaTime);
	}

	public void ChangeBattleStartUIState(BattleFadeIn.eBattleStartUIState newState)
	{
		// Re-entering the current state is ignored, so its start and end steps never run twice for
		// one change.
		if (this._curUIState == newState)
		{
			return;
		}
		// The end step of the state being left runs first; for FadeIn this is the hand-over to
		// battle.
		this._endBattleStartUI();
		this._curUIState = newState;
		switch (newState)
		{
		case BattleFadeIn.eBattleStartUIState.None:
			this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_Default);
			this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_Default);
			this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_Default);
			break;
		case BattleFadeIn.eBattleStartUIState.Start_Delay:
			this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_Start_Delay);
			this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_Start_Delay);
			this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_Default);
			break;
		case BattleFadeIn.eBattleStartUIState.Start:
			this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_Start);
			this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_Start);
			this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_Default);
			break;
		case BattleFadeIn.eBattleStartUIState.FadeOut:
			this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_FadeOut);
			this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_FadeOut);
			this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_Default);
			break;
		case BattleFadeIn.eBattleStartUIState.FadeIn:
			this._startBattleStartUI = new BattleFadeIn.StartBattleStartUI(this.__start_FadeIn);
			this._updateBattleStartUI = new BattleFadeIn.UpdateBattleStartUI(this.__update_FadeIn);
			this._endBattleStartUI = new BattleFadeIn.EndBattleStartUI(this.__end_FadeIn);
			break;
		}
		this._startBattleStartUI();
		return;
	}

	protected void __start_Default()
	{
		return;
	}
	
	protected void __update_Default(float fDeltaTime)
	{
		return;
	}
	
	protected void __end_Default()
	{
		return;
	}
	
	protected void __start_Start_Delay()
	{
		base.gameObject.SetActive(true);
		return;
	}
	
	protected void __update_Start_Delay(float fDeltaTime)
	{
		// Checked every frame, so the sequence stays here for as long as loading is active.
		if (!Loading.IsActive())
		{
			this.ChangeBattleStartUIState(BattleFadeIn.eBattleStartUIState.Start);
		}
		return;
	}
	
	protected void __start_Start()
	{
		// The timer is reset here, so the 1, 4 and 5 second thresholds count from the cut-in
		// start.
		this._fCurTime = 0f;
		this.transform.localPosition = UnityEngine.Vector3.zero;
		this._goCutInObject.SetActive(true);
		UnityEngine.Animator component = this._goCutInObject.transform.FindChild("root/Misson_Signal_ani").GetComponent<UnityEngine.Animator>();
		component.Play("Misson_Start2");
		this._imgBG.enabled = true;
		UnityEngine.Color color = UnityEngine.Color.black;
		color.a = 0f;
		this._imgBG.color = color;
		ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM, -1f);
		// Sound suppression is lifted only to play the cut-in sound and then set again, so other
		// sounds stay muted until FadeIn ends.
		ga.util.SingletonMono<SoundManager>.instance.SetNotPlaySound(false);
		int startCutInSound = SoundData.GetBattleStartCutInSound(SharedData.iEpisodeId);
		ga.util.SingletonMono<SoundManager>.instance.Play(startCutInSound, null, false, -1, false, false, 0, 0f, null, false);
		ga.util.SingletonMono<SoundManager>.instance.SetNotPlaySound(true);
		SBattle._this._uiAttack._reloadGauge.gameObject.SetActive(false);
		return;
	}
	
	protected void __update_Start(float fDeltaTime)
	{
		// The Start state lasts a single frame.
		this.ChangeBattleStartUIState(eBattleStartUIState.FadeOut);
		return;
	}
	
	protected void __start_FadeOut()
	{
		this._fTempSpeed = 1f;
		return;
	}
	
	protected void __update_FadeOut(float fDeltaTime)
	{
		// Alpha rises at 1 per second during the first second and is capped at 0.5, so it reaches
		// the cap after about 0.5 s.
		if (this._fCurTime <= 1f)
		{
			UnityEngine.Color color = this._imgBG.color;
			color.a += this._fTempSpeed * fDeltaTime;
			if (color.a > 0.5f)
			{
				color.a = 0.5f;
			}
			this._imgBG.color = color;
		}
		// At 4 s the dimming ends and the background starts clearing.
		if (this._fCurTime >= 4f)
		{
			this.ChangeBattleStartUIState(eBattleStartUIState.FadeIn);
		}
		return;
	}
	
	protected void __start_FadeIn()
	{
		this._fTempSpeed = 1f;
		return;
	}
	
	protected void __update_FadeIn(float fDeltaTime)
	{
		UnityEngine.Color color = this._imgBG.color;
		// Starting from 0.5 at about 4 s, the background clears within half a second, and the
		// state ends at 5 s.
		color.a -= this._fTempSpeed * fDeltaTime;
		if (color.a < 0f)
		{
			color.a = 0f;
		}
		this._imgBG.color = color;
		if (this._fCurTime >= 5f)
		{
			this.ChangeBattleStartUIState(eBattleStartUIState.None);
		}
		return;
	}
	
	protected void __end_FadeIn()
	{
		// Reverses the Start state's changes: shows the reload gauge again, hides this UI and the
		// cut-in, and unmutes sound before the battle BGM plays.
		SBattle._this._uiAttack._reloadGauge.gameObject.SetActive(true);
		base.gameObject.SetActive(false);
		this._goCutInObject.SetActive(false);
		SBattle._this.OnFadeInEnd();
		ga.util.SingletonMono<SoundManager>.instance.SetNotPlaySound(false);
		int battleBGM = SoundData.GetBattleBGM(SharedData.iEpisodeId);
		SBattle._this.PlayBattleBGM(battleBGM, SBattle.eBattleBGMPlayType.Normal_BGM);
		ga.util.SingletonMono<BattleTankManager>.instance.ApplyStartSkillPerk();
		// Picks one appearing sortie slot at random: it counts the appearing entries among the 3
		// slots, draws from 1 to that count, then walks the slots again until the running count
		// equals the draw. For example, with slots 0 and 2 appearing and a draw of 2, slot 2 is
		// chosen. If no slot appears, no balloon changes.
		int num = 0;
		for (int i = 0; i < 3; i++)
		{
			if (SharedData.aTeamSorie[i] != null)
			{
				if (SharedData.aTeamSorie[i].bAppearance)
				{
					num++;
				}
			}
		}
		int num2 = UnityEngine.Random.Range(1, num + 1);
		num = 0;
		for (int j = 0; j < 3; j++)
		{
			if (SharedData.aTeamSorie[j] != null)
			{
				if (SharedData.aTeamSorie[j].bAppearance)
				{
					num++;
				}
				if (num == num2)
				{
					ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(SharedData.aTeamSorie[j].tank._iTankId, GameManager.eBalloonType.SORTIE, GameManager.eBalloonFlag.STANDBY);
					break;
				}
			}
		}
		return;
	}

	protected delegate void EndBattleStartUI();

	protected delegate void StartBattleStartUI();

	protected delegate void UpdateBattleStartUI(float fDeltaTime);
	
	protected BattleFadeIn.StartBattleStartUI _startBattleStartUI;
	
	protected BattleFadeIn.UpdateBattleStartUI _updateBattleStartUI;
	
	protected BattleFadeIn.EndBattleStartUI _endBattleStartUI;

	public enum eBattleStartUIState
	{
		None,
		Start_Delay,
		Start,
		FadeIn,
		FadeOut
	}
}
