/*
 * Drives a tank's animation and appearance: which clips play on its leg, turret and two weapon
 * objects, how fast the move clip runs, the staged death sequence, material colour and
 * transparency, status balloons, and the hit and damage rolls. ChangeAction only records a
 * requested base or one-shot action. UpdateAction later turns that request into PlayAnime calls,
 * choosing clips from the per-part _eAnimeLeg and _eAnimeTop states. Those states are written only
 * by the two PlayAnime overloads. The shader and alpha helpers touch only renderers that have an
 * entry in _rendererMaterialInfo.
 */
using UnityEngine;
using System;
using ga.util;

/// <summary>
/// タンク制御基底クラス.
/// </summary>
public partial class Tank : BaseMonoBehaviour
{
	/**
	 * 下パーツの傾き補正
	 * */
	protected void CounteractPartsSlant() {
		// Without a leg object there is nothing to straighten.
		if (_goLegObject == null) {
			return;
		}
		// Keeps only the yaw. The leg part therefore stays level while the body pitches or rolls
		// on slopes, but still turns with it.
		Vector3 angle = transform.rotation.eulerAngles;
		angle.x = 0.0f;
		angle.z = 0.0f;
		_goLegObject.transform.rotation = Quaternion.Euler(angle);
	}

	/// <summary>
	/// アニメーションの設定
	/// </summary>
	/// <param name="eAnime">アニメID</param>
	public void PlayAnime( E_ANIME_ID eAnime, E_ANIME_PARTS eParts = E_ANIME_PARTS.ALL, bool bRestart = true ) {
        // 連射か単発の再生先で攻撃シーンを分ける
        if(eAnime == E_ANIME_ID.SHOT) {
            // A generic SHOT request becomes the rapid or single-shot clip, chosen by the equipped
            // weapon's bIsShotRapid.
            eAnime = _stWeaponData.bIsShotRapid ? E_ANIME_ID.SHOT_RAPID : E_ANIME_ID.SHOT_ONE;
        }

		// eAnime must index into ANIME_NAME. Any variant clip name is built from this base name.
		string strAniName = ANIME_NAME[(int)eAnime];
        // When the variant flag is set, the clip named ANIME_NAME[MOVE] or ANIME_NAME[IDLE] plus
        // "1" is played in place of the base clip. The tracked state still records plain MOVE or
        // IDLE.
        if (eAnime == E_ANIME_ID.MOVE && _bIsMove1Ani == true)
        {
            strAniName += "1";
        }else if (eAnime == E_ANIME_ID.IDLE && _bIsIdle1Ani == true)
        {
            strAniName += "1";
        }
		bool bIsLoop = false;
		// The default cross-fade lasts five frames, converted to seconds. For example, at a
		// FRAME_RATE of 30 it is about 0.17 s.
		float fFadeSec = 5.0f / Defines.Define.FRAME_RATE;
		switch ( eAnime ) {
            case E_ANIME_ID.IDLE:
		    case E_ANIME_ID.MOVE:
		    case E_ANIME_ID.PRELIMINARY:
			    // Only these three clips loop. Every other clip plays once, so IsPlayAnime can
			    // report when it has finished.
			    bIsLoop = true;
			    break;
		    case E_ANIME_ID.MOVE_STOP:
			    // Stopping a move blends three times longer, fifteen frames, so the tank eases out
			    // of its moving pose.
			    fFadeSec = 15.0f / Defines.Define.FRAME_RATE;
			    break;
		    case E_ANIME_ID.DAMAGE_FRONT:
            case E_ANIME_ID.DAMAGE_BACK:
			    // A fade of zero makes a damage reaction snap in at once. Setting _bIsSetupPosOn
			    // to false here is the only change to that field in this file.
			    fFadeSec = 0.0f;
			    _bIsSetupPosOn = false;
			    break;
		}

		// The TOP branch drives the turret and both weapons together, so they always share one
		// tracked state.
		if( eParts == E_ANIME_PARTS.ALL || eParts == E_ANIME_PARTS.LEG ) {
			// The tracked state is set even when the object or clip is missing, because
			// _PlayAnimeExec fails silently.
			_PlayAnimeExec( _goLegObject, strAniName, fFadeSec, bRestart, bIsLoop );
			_eAnimeLeg = eAnime;
		}
		if( eParts == E_ANIME_PARTS.ALL || eParts == E_ANIME_PARTS.TOP ) {
            _PlayAnimeExec(_goTopObject, strAniName, fFadeSec, bRestart, bIsLoop);
            _PlayAnimeExec(_goWepObject, strAniName, fFadeSec, bRestart, bIsLoop);
            _PlayAnimeExec(_goWepObjectR, strAniName, fFadeSec, bRestart, bIsLoop);
            _eAnimeTop = eAnime;
		}
	}

	/// <summary>
	/// アニメーションの設定(文字列版).
	/// </summary>
	public void PlayAnime(string strAniName, bool bLoop = false, bool bRestart = true)
	{
		// Plays an arbitrary clip name on all four parts with the default five-frame fade.
		float fFadeSec = 5.0f / Defines.Define.FRAME_RATE;
        _PlayAnimeExec(_goLegObject, strAniName, fFadeSec, bRestart, bLoop);
    	_PlayAnimeExec(_goTopObject, strAniName, fFadeSec, bRestart, bLoop);
        _PlayAnimeExec(_goWepObject, strAniName, fFadeSec, bRestart, bLoop);
		_PlayAnimeExec(_goWepObjectR, strAniName, fFadeSec, bRestart, bLoop);
		// Both parts are marked ETC_ANI. On the next idle or move update they are switched to IDLE
		// or MOVE_START, which ends the custom clip.
		_eAnimeLeg = E_ANIME_ID.ETC_ANI;
		_eAnimeTop = E_ANIME_ID.ETC_ANI;
	}

	/// <summary>
	/// アニメーションの設定実行.
	/// </summary>
	private void _PlayAnimeExec(GameObject goObject, string strAnime, float fFadeSec, bool bRestart, bool bLoop)
	{
		// Objects with no Animation component are skipped. Nothing is reported to the caller.
		if( (bool)goObject && goObject.GetComponent<Animation>() != null ) 
		{
			if( (bool)goObject.GetComponent<Animation>().GetClip(strAnime) == false ) 
			{
				// A missing clip falls back to looping IDLE. If IDLE is missing too, the object is
				// left unchanged.
				if( (bool)goObject.GetComponent<Animation>().GetClip(ANIME_NAME[(int)E_ANIME_ID.IDLE]) == false )
				{
					return;
				}
				// wrapMode is set on the whole Animation component, not on a single clip state.
				// IsPlayAnime reads this same component-level value.
				goObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				goObject.GetComponent<Animation>().CrossFade( ANIME_NAME[(int)E_ANIME_ID.IDLE], fFadeSec );
			}
			else {
				goObject.GetComponent<Animation>().wrapMode = bLoop ? WrapMode.Loop : WrapMode.Once;
				if( bRestart ) {
					// Rewinding before the cross-fade makes a one-shot clip that is already
					// playing start again from its first frame. Callers that pass false, such as
					// the damage clips, let a clip in progress continue.
					goObject.GetComponent<Animation>()[strAnime].time = 0.0f;
				}
				goObject.GetComponent<Animation>().CrossFade( strAnime, fFadeSec );
			}
		}
	}


	/// <summary>
	/// アクションの変更.
	/// </summary>
	public void ChangeAction( E_ANIM_ACTION eAction, bool bDamageFront = false )
	{
		// Base actions replace _eBaseAction and drop any pending one-shot. One-shot actions only
		// set _eInstanceAction, which the next UpdateAction consumes. Enum values not listed here
		// are ignored.
		switch( eAction ) {
			case E_ANIM_ACTION.NONE:
			case E_ANIM_ACTION.IDLE:
			case E_ANIM_ACTION.MOVE:
			case E_ANIM_ACTION.BOSSSKILL:
				_eBaseAction = eAction;
				_eInstanceAction = E_ANIM_ACTION.NONE;
				break;
			case E_ANIM_ACTION.DEAD:
				_eBaseAction = eAction;
				_eInstanceAction = E_ANIM_ACTION.NONE;
				// Entering DEAD restarts the death sequence at Count. The facing flag later
				// selects the DEAD_FRONT or DEAD_BACK clip.
				_curDieState = Tank.eDieState.Count;
				_isDamageFront = bDamageFront;
				break;
			case E_ANIM_ACTION.DAMAGE:
				// Damage does not change the base action, so the tank resumes idling or moving
				// after the reaction.
				_eInstanceAction = eAction;
				_isDamageFront = bDamageFront;
				break;
			case E_ANIM_ACTION.SHOT:
				_eInstanceAction = eAction;
				break;
			case E_ANIM_ACTION.PRELIMINARY:
				_eInstanceAction = eAction;
				break;
		}
	}
	
	/// <summary>
	/// アニメが再生中か.
	/// </summary>
	public bool IsPlayAnime(E_ANIME_PARTS eAnimeParts = E_ANIME_PARTS.ALL)
	{
		bool isAnime = false;
		// ALL checks only the leg object. TOP returns true if the turret or either weapon is still
		// playing the tracked top clip.
		if( eAnimeParts == E_ANIME_PARTS.ALL || eAnimeParts == E_ANIME_PARTS.LEG ) {
			isAnime = IsPlayAnime(_goLegObject, _eAnimeLeg);
		}
		else if( eAnimeParts == E_ANIME_PARTS.TOP ) {
			isAnime = IsPlayAnime(_goTopObject, _eAnimeTop);
			if(!isAnime) {
				isAnime = IsPlayAnime(_goWepObject, _eAnimeTop);
			}
			if(!isAnime) {
				isAnime = IsPlayAnime(_goWepObjectR, _eAnimeTop);
			}
		}

		return isAnime;
    }
	protected bool IsPlayAnime(GameObject goObj, E_ANIME_ID eAnime) {
		// Always looks up the base name, so a tank playing a "1" variant reports false for MOVE
		// and IDLE.
		string strAnim = ANIME_NAME[(int)eAnime];

		if ( goObj == null ) {
			return	false;
		}
		if ( goObj.GetComponent<Animation>() == null ) {
			return	false;
		}
		if ( goObj.GetComponent<Animation>()[strAnim] == null ) {
			return false;
		}
		if ( goObj.GetComponent<Animation>().IsPlaying(strAnim) == false ) {
			return	false;
		}
		// A looping component counts as playing for as long as the clip is active.
		if ( goObj.GetComponent<Animation>().wrapMode == WrapMode.Loop ) {
			return	true;
		}

		// For one-shot clips, normalizedTime reaches 1 at the end of the clip. For example, a
		// value of 0.6 means 60% played, so the result is true.
		return	(goObj.GetComponent<Animation>()[strAnim].normalizedTime < 1.0f) ? true : false;
	}

	/// <summary>
	/// Does nothing if the object, its Animation component or the named clip is missing.
	/// </summary>
	private void SetAnimeSpeed(GameObject goObj, E_ANIME_ID eAnime, float fSpeed) {
		string strAnim = ANIME_NAME[(int)eAnime];

		if ( goObj == null ) {
			return;
		}
		if ( goObj.GetComponent<Animation>() == null ) {
			return;
		}
		if ( goObj.GetComponent<Animation>()[strAnim] == null ) {
			return;
		}
		goObj.GetComponent<Animation>()[strAnim].speed = fSpeed;
	}

	/// <summary>
	/// アニメーションの更新処理.
	/// </summary>
	private void UpdateAction()
	{
		// Base actions not listed here, such as BOSSSKILL, run no per-frame clip logic.
		switch( _eBaseAction ) {
			case E_ANIM_ACTION.NONE:
				break;
			case E_ANIM_ACTION.IDLE:
				UpdateActionIdle();
				break;
			case E_ANIM_ACTION.MOVE:
				UpdateActionMove();
				break;
			case E_ANIM_ACTION.DEAD:
				UpdateActionDead();
				break;
		}

		if(IsFlag(E_TANK_FLAG.PREVIEW) == false) {
			if(_tankPhysics != null) {
				// Covers a tank that is turning with zero linear speed during a move. Without the
				// fixed speed of 1.0, the speed formula below would yield 0 and freeze the move
				// clip while the tank rotates.
				if(_tankPhysics._bHasRotating == true && _eMoveState == E_MOVE_STATE.MOVING && _tankPhysics._fCurTankSpeed == 0 && SBattle._this.IsSkillSceneingTank(_iTankId) == false && _skillPerk.IsNotUse(SkillPerk.eActionValueType.Radius_NotUse) == false) {
					SetAnimeSpeed(_goTopObject, E_ANIME_ID.MOVE, 1.0f);
					SetAnimeSpeed(_goLegObject, E_ANIME_ID.MOVE, 1.0f);
					SetAnimeSpeed(_goWepObject, E_ANIME_ID.MOVE, 1.0f);
					SetAnimeSpeed(_goWepObjectR, E_ANIME_ID.MOVE, 1.0f);
				} else {
					// Playback speed scales with ground speed. The speed is converted with
					// SPEED_KHOUR_TO_MSEC, divided by FRAME_RATE and doubled, so a stationary tank
					// gets a speed of 0.
					float fAnimeSpeed = (_tankPhysics.GetSpeedKHour() * TankPhysics.SPEED_KHOUR_TO_MSEC) / Defines.Define.FRAME_RATE * 2.0f;
			
					SetAnimeSpeed(_goTopObject, E_ANIME_ID.MOVE, fAnimeSpeed);
					SetAnimeSpeed(_goLegObject, E_ANIME_ID.MOVE, fAnimeSpeed);
					SetAnimeSpeed(_goWepObject, E_ANIME_ID.MOVE, fAnimeSpeed);
					SetAnimeSpeed(_goWepObjectR, E_ANIME_ID.MOVE, fAnimeSpeed);
				}
			}
		}
	}
	/// <summary>
	/// IDLE状態のアニメ更新処理.
	/// </summary>
	private void UpdateActionIdle()
	{
		//----------------------------
		// 単発アニメの更新	
		switch( _eInstanceAction ) {
			// While idle, a damage reaction plays on all parts without rewinding, so repeated hits
			// do not restart it.
			case E_ANIM_ACTION.DAMAGE:
				if( _isDamageFront ) {
					PlayAnime( E_ANIME_ID.DAMAGE_FRONT, E_ANIME_PARTS.ALL, false );
				} else {
					PlayAnime( E_ANIME_ID.DAMAGE_BACK, E_ANIME_PARTS.ALL, false );
				}
				// Each one-shot request is consumed in the same frame, so it triggers at most one
				// PlayAnime.
				_eInstanceAction = E_ANIM_ACTION.NONE;
				break;
			case E_ANIM_ACTION.SHOT:
				PlayAnime( E_ANIME_ID.SHOT, E_ANIME_PARTS.ALL, true );
				_eInstanceAction = E_ANIM_ACTION.NONE;
				break;
			case E_ANIM_ACTION.PRELIMINARY:
				PlayAnime( E_ANIME_ID.PRELIMINARY, E_ANIME_PARTS.ALL, true );
				_eInstanceAction = E_ANIM_ACTION.NONE;
				break;
		}

		//----------------------------
		// 登場アニメは待機状態に切り替え
		switch( _eAnimeTop ) {
		// Intro, custom and start states go straight to IDLE on the turret. Top states not listed
		// here, such as shots, are left playing.
		case E_ANIME_ID.ETC_ANI:
		case E_ANIME_ID.NONE:
		case E_ANIME_ID.VIEW:
		case E_ANIME_ID.MOVE_START:
			PlayAnime( E_ANIME_ID.IDLE, E_ANIME_PARTS.TOP );
			break;
		case E_ANIME_ID.MOVE:
			// A turret caught in MOVE first plays MOVE_STOP. Once that clip finishes, the next
			// case returns it to IDLE.
			PlayAnime( E_ANIME_ID.MOVE_STOP, E_ANIME_PARTS.TOP );
			break;
		case E_ANIME_ID.MOVE_STOP:
		case E_ANIME_ID.DAMAGE_FRONT:
		case E_ANIME_ID.DAMAGE_BACK:
			if( IsPlayAnime( E_ANIME_PARTS.TOP ) == false ) {
				PlayAnime( E_ANIME_ID.IDLE, E_ANIME_PARTS.TOP );
			}
			break;
		}
		switch ( _eAnimeLeg ) {
            case E_ANIME_ID.ETC_ANI:
            case E_ANIME_ID.NONE:
			case E_ANIME_ID.VIEW:
			case E_ANIME_ID.MOVE_START:
				PlayAnime( E_ANIME_ID.IDLE, E_ANIME_PARTS.LEG );
				break;
			case E_ANIME_ID.MOVE:
				PlayAnime( E_ANIME_ID.MOVE_STOP, E_ANIME_PARTS.LEG );
				break;
			case E_ANIME_ID.MOVE_STOP:
			case E_ANIME_ID.DAMAGE_FRONT:
			case E_ANIME_ID.DAMAGE_BACK:
			case E_ANIME_ID.SHOT_RAPID:
			case E_ANIME_ID.SHOT_ONE:
			case E_ANIME_ID.PRELIMINARY:
			case E_ANIME_ID.SETUP:
				// The leg waits for its one-shot clip, including shots and setup, to finish before
				// it falls back to IDLE.
				if( IsPlayAnime( E_ANIME_PARTS.LEG ) == false ) {
					PlayAnime( E_ANIME_ID.IDLE, E_ANIME_PARTS.LEG );
				}
				break;
		}
	}

	/// <summary>
	/// Move状態のアニメ更新処理.
	/// </summary>
	private void UpdateActionMove()
	{
		//----------------------------
		// 単発アニメの更新	
		switch( _eInstanceAction ) {
			case E_ANIM_ACTION.DAMAGE:
				if( _isDamageFront ) {
					// While moving, damage plays only on the turret and weapons, so the legs keep
					// their move clip.
					PlayAnime( E_ANIME_ID.DAMAGE_FRONT, E_ANIME_PARTS.TOP, false );
				} else {
					PlayAnime( E_ANIME_ID.DAMAGE_BACK, E_ANIME_PARTS.TOP, false );
				}
				_eInstanceAction = E_ANIM_ACTION.NONE;
				break;
			case E_ANIM_ACTION.SHOT:
				PlayAnime( E_ANIME_ID.SHOT, E_ANIME_PARTS.TOP, true );
				break;
			case E_ANIM_ACTION.PRELIMINARY:
				PlayAnime( E_ANIME_ID.PRELIMINARY, E_ANIME_PARTS.ALL, true );
				break;
		}
		// The pending one-shot is cleared unconditionally here, covering the SHOT and PRELIMINARY
		// cases above.
		_eInstanceAction = E_ANIM_ACTION.NONE;

		//----------------------------
		// 登場アニメは待機状態に切り替え
		switch( _eAnimeTop ) {
			case E_ANIME_ID.VIEW:
			case E_ANIME_ID.IDLE:
            case E_ANIME_ID.ETC_ANI:
            case E_ANIME_ID.NONE:
				// Any resting turret state begins the move with MOVE_START. MOVE follows once that
				// clip has finished.
				PlayAnime( E_ANIME_ID.MOVE_START, E_ANIME_PARTS.TOP );
				break;
			case E_ANIME_ID.DAMAGE_FRONT:
			case E_ANIME_ID.DAMAGE_BACK:
				// Damage clips on the turret are left to run while moving. This switch does not
				// move them back to MOVE.
				break;
			case E_ANIME_ID.MOVE_START:
				if( IsPlayAnime( E_ANIME_PARTS.TOP ) == false ) {
					PlayAnime( E_ANIME_ID.MOVE, E_ANIME_PARTS.TOP );
				}
				break;
            case E_ANIME_ID.MOVE:
			case E_ANIME_ID.SHOT_RAPID:
			case E_ANIME_ID.SHOT_ONE:
			case E_ANIME_ID.PRELIMINARY:
			case E_ANIME_ID.SETUP:
				break;
			case E_ANIME_ID.MOVE_STOP:
				// A stop that was interrupted by renewed movement jumps straight back to MOVE
				// without MOVE_START.
				PlayAnime( E_ANIME_ID.MOVE, E_ANIME_PARTS.TOP );
				break;
		}
		switch ( _eAnimeLeg ) {
            case E_ANIME_ID.IDLE:
            case E_ANIME_ID.ETC_ANI:
            case E_ANIME_ID.NONE:
			case E_ANIME_ID.DAMAGE_FRONT:
			case E_ANIME_ID.DAMAGE_BACK:
			case E_ANIME_ID.VIEW:
				// The leg restarts its movement cycle after any resting, damage or intro clip.
				PlayAnime( E_ANIME_ID.MOVE_START, E_ANIME_PARTS.LEG );
				break;
			case E_ANIME_ID.MOVE_START:
			case E_ANIME_ID.SHOT_RAPID:
			case E_ANIME_ID.SHOT_ONE:
			case E_ANIME_ID.PRELIMINARY:
			case E_ANIME_ID.SETUP:
				if( IsPlayAnime( E_ANIME_PARTS.LEG ) == false ) {
					PlayAnime( E_ANIME_ID.MOVE, E_ANIME_PARTS.LEG );
				}
				break;
			case E_ANIME_ID.MOVE:
				break;
			case E_ANIME_ID.MOVE_STOP:
				PlayAnime( E_ANIME_ID.MOVE, E_ANIME_PARTS.LEG );
				break;
		}
	}

	/// <summary>
	/// Dead状態のアニメ更新処理.
	/// </summary>
	private void UpdateActionDead()
	{
		//----------------------------
		// 単発アニメの更新	
		_eInstanceAction = E_ANIM_ACTION.NONE;

		//----------------------------
		// 死亡アニメに切り替え
		switch( _eAnimeTop ) {
			case E_ANIME_ID.VIEW:
			case E_ANIME_ID.IDLE:
			case E_ANIME_ID.MOVE_START:
			case E_ANIME_ID.MOVE:
			case E_ANIME_ID.MOVE_STOP:
			case E_ANIME_ID.DAMAGE_FRONT:
			case E_ANIME_ID.DAMAGE_BACK:
			case E_ANIME_ID.SHOT_RAPID:
			case E_ANIME_ID.SHOT_ONE:
			case E_ANIME_ID.PRELIMINARY:
			case E_ANIME_ID.SETUP:
            case E_ANIME_ID.ETC_ANI:
            case E_ANIME_ID.NONE:
                // Every state except the two death clips triggers the death clip, so this runs
                // once. After that, _eAnimeTop is DEAD_FRONT or DEAD_BACK and is skipped.
                if ( _isDamageFront ) {
					PlayAnime( E_ANIME_ID.DEAD_FRONT, E_ANIME_PARTS.TOP );
				} else {
					PlayAnime( E_ANIME_ID.DEAD_BACK, E_ANIME_PARTS.TOP );
				}
				break;
			case E_ANIME_ID.DEAD_FRONT:
			case E_ANIME_ID.DEAD_BACK:
				break;
		}
		switch ( _eAnimeLeg ) {
			case E_ANIME_ID.VIEW:
			case E_ANIME_ID.IDLE:
			case E_ANIME_ID.MOVE_START:
			case E_ANIME_ID.MOVE:
			case E_ANIME_ID.MOVE_STOP:
			case E_ANIME_ID.DAMAGE_FRONT:
			case E_ANIME_ID.DAMAGE_BACK:
			case E_ANIME_ID.SHOT_RAPID:
			case E_ANIME_ID.SHOT_ONE:
			case E_ANIME_ID.PRELIMINARY:
			case E_ANIME_ID.SETUP:
	        case E_ANIME_ID.ETC_ANI:
			case E_ANIME_ID.NONE:
				// This block runs once per death, because PlayAnime below changes _eAnimeLeg to a
				// death clip that the switch skips.
				__resetForDie();

				if ( _isDamageFront ) {
					PlayAnime( E_ANIME_ID.DEAD_FRONT, E_ANIME_PARTS.LEG );
				} else {
					PlayAnime( E_ANIME_ID.DEAD_BACK, E_ANIME_PARTS.LEG );
				}
				
				// 暗い色にする
				SetMaterialColor( new Color( _Define_Hitstop_Time, _Define_Hitstop_Time, _Define_Hitstop_Time, 1.0f ) );

				float fSize;
				if( IsPlayerTank() || IsNetTank() ) {
					// For player and networked tanks, the effect scale is the mean of the three
					// part sizes. For example, sizes of 1, 2 and 3 give 2.
					fSize = (_stLegData.fSize + _stTopData.fSize + _stWeaponData.fSize) / 3.0f;
				}
				else {
					// Other tanks take their effect size from their enemy data entry.
					EnemyData.Param stEnemyData = EnemyManager.Get(_iEnemyDataId);
					fSize = stEnemyData.fEffectSize;
				}
				_subLeg.PlayDestroyEffectSound( fSize );
				break;
			case E_ANIME_ID.DEAD_FRONT:
			case E_ANIME_ID.DEAD_BACK:
				break;
		}
		// All the thresholds below are compared with this accumulated total in seconds.
		_fWaitDeadErase += Time.deltaTime;
		if( _curDieState == Tank.eDieState.Count ) {
			// 余韻後、エフェクト表示
			if( _fWaitDeadErase >= 1.0f ) {
				// After about 1 s the destroyed handler runs once, then the sequence moves to the
				// bonus-enemy stage.
				OnDead_Destroyed();
				_curDieState = eDieState.BonusEnemy;
			}
		} else if( _curDieState == Tank.eDieState.BonusEnemy ) {
			// ボーナスエネミー登場
			if( _fWaitDeadErase >= 1.5f ) {
				GameManager.BonusEnemyData stBonusEnemyData = ga.util.Singleton<GameManager>.instance.GetBonusEnemyData( _iTankId );
				// A bonus enemy is queued only for a local enemy tank that has
				// _bIsAppearBonusEnemy set and bonus data with an iEnemyDataID above 0.
				if(IsNetTank() == false && IsEnemyTank() && _bIsAppearBonusEnemy && stBonusEnemyData != null && stBonusEnemyData.iEnemyDataID > 0 ) {
					ga.util.Singleton<SequenceManager>.instance.AddReserveBonusEnemy( this );
				}

				//----------------------------
				// start 消えます
				// 自分以外なら次のステートへ move : 2013/08/09
				if( IsPlayerTank() == false ) { 
					// でかタンクがいると見た目が悪いので、透過処理に切り替える
					_curDieState = eDieState.FadeOut;
					// Swaps to a transparent shader now, so the alpha fade from 5 s onward has a
					// visible effect.
					ChangeAlphaShader( this.gameObject );
				} else {
					// Finish.
					_curDieState = eDieState.End;
				}
			}
		} else if ( _curDieState == Tank.eDieState.FadeOut ) {
			if( _fWaitDeadErase >= 5.0f ) {
				// Alpha falls linearly from 1 at 5 s to 0 at 8 s. For example, at 6.5 s it is
				// Lerp(1,0,0.5) = 0.5.
				float fAlpha = Mathf.Lerp( 1.0f, 0.0f, ( _fWaitDeadErase - 5.0f ) / 3.0f );
				ChangeAlpha( this.gameObject, fAlpha );

				if( _fWaitDeadErase >= 8.0f ) {
					_curDieState = eDieState.Disappear;
				}
			}
		} else if ( _curDieState == Tank.eDieState.Disappear ) {
			// Renderers are hidden one update after the fade completes, and the sequence then
			// ends.
			IsEnableRenderer = false;
			_curDieState = eDieState.End;
		} else {
			// Finish.
		}
	}
	//--------------------------------------------------
	// 透過シェーダーに切り替え
	//--------------------------------------------------
	public void ChangeAlphaShader( GameObject goObject )
	{
		// シェーダーを取得
		Shader shaderAlhpa = Shader.Find( "Transparent/Diffuse" );
		
		// 指定したゲームオブジェクトのRendererを全て取得
		Renderer[] arrRenderers = goObject.GetComponentsInChildren<Renderer>();

		// 取得したRendererを処理
		MaterialInfo materialInfo = null;
		// Only renderers registered in _rendererMaterialInfo with non-null info are changed. Other
		// renderers under goObject keep their material.
		Renderer r = null;
		for( int i = 0; i < arrRenderers.Length; ++i ) {
			r = arrRenderers[ i ];
			if (!_rendererMaterialInfo.ContainsKey (r)) {
				continue;
			}
			materialInfo = _rendererMaterialInfo[ r ];
			if ( materialInfo == null ) {
				continue;
			}

			//--------------------------------------------------
			// シェーダー切り替え

			if( materialInfo._matOriginMaterial != null ) {
				// The current colour, including any death darkening, is carried onto
				// _matDefMaterial before the shader swap.
				Color color = r.material.color;
				r.material = materialInfo._matDefMaterial;
				r.material.color = color;
			}

			r.material.shader = shaderAlhpa;
			//--------------------------------------------------
		}
	}

	//--------------------------------------------------
	// 元のシェーダーに戻す
	//--------------------------------------------------
	public void ChangeOriginShader()
	{
		// 指定したゲームオブジェクトのRendererを全て取得
		Renderer[] arrRenderers = this.gameObject.GetComponentsInChildren<Renderer>();

		// 取得したRendererを処理
		MaterialInfo materialInfo = null;
		// Works on this tank's own hierarchy, unlike ChangeAlphaShader and ChangeAlpha, which take
		// the object as an argument.
		Renderer r = null;
		for( int i = 0; i < arrRenderers.Length; ++i ) {
			r = arrRenderers[ i ];
			if (!_rendererMaterialInfo.ContainsKey (r)) {
				continue;
			}
			materialInfo = _rendererMaterialInfo[ r ];
			if ( materialInfo == null ) {
				continue;
			}

			//--------------------------------------------------
			// シェーダー切り替え

			if( materialInfo._matOriginMaterial == null) {
				// With no stored origin material, only the shader is restored. Otherwise the whole
				// material is reassigned.
				r.material.shader = materialInfo._shaderDefMaterial;
			} else {
				r.material = materialInfo._matOriginMaterial;
			}
			// White also resets alpha to 1, which undoes both the darkening and the fade.
			r.material.color = Color.white;
			//--------------------------------------------------
		}
	}
	
	//--------------------------------------------------
	// アルファ処理用処理
	// @param: GameObject goObject
	//		   Rendererから開始するのではなく、指定したゲームオブジェクトから
	//		   Rendererを探し、透過処理を実施する
	//		 float fAlpha
	//		   変更するアルファ値
	//--------------------------------------------------
	public void ChangeAlpha( GameObject goObject, float fAlpha )
	{
		
		// 指定したゲームオブジェクトのRendererを全て取得
		Renderer[] arrRenderers = goObject.GetComponentsInChildren<Renderer>();

		// 取得したRendererを処理
		MaterialInfo materialInfo = null;
		// Only the alpha channel changes. The RGB values left by SetMaterialColor are kept.
		Renderer r = null;
		Color color;
		for( int i = 0; i < arrRenderers.Length; ++i ) {
			r = arrRenderers[ i ];
			if (!_rendererMaterialInfo.ContainsKey (r)) {
				continue;
			}
			materialInfo = _rendererMaterialInfo[r];
			if ( materialInfo == null ) {
				continue;
			}

			//--------------------------------------------------
			// Alpha値の変更

			color = r.material.color;
			// fAlpha is written as given. This method does not clamp it.
			color.a = fAlpha;
			r.material.color = color;
			//--------------------------------------------------
		}
	}

	//--------------------------------------------------
	// 各パーツの色を変更する処理(共通外).
	//--------------------------------------------------
	public void SetMaterialColor(Color color)
	{
		// Unity's Renderer.material gives each renderer its own material instance, so the colour
		// change does not alter shared assets.
		Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
		foreach ( Renderer r in renderers ) {
			if ( r is MeshRenderer || r is SkinnedMeshRenderer ) {
				string name = r.material.name;
				// Names of three characters or fewer are skipped. This also guarantees that
				// name[3] exists for the weapon test below.
				if( name == null || name.Length <= 3 ) {
					continue;
				}
				// Matches names that start with "top_" or "leg_", or with 'w' followed by digits
				// at index 1 and index 3. For example, "w1x2" matches.
				if ( name.IndexOf( "top_" ) == 0 || name.IndexOf( "leg_" ) == 0 || ( name[ 0 ] == 'w' && Char.IsNumber( name[ 1 ] ) && Char.IsNumber( name[ 3 ] ) ) ) {
					r.material.color = color;
				}
			}
		}
	}

	//--------------------------------------------------
	// 足の色を変更する処理.
	//--------------------------------------------------
	public void SetMaterialColor_Leg(Color color)
	{
		// Same filter as SetMaterialColor, limited to names starting with "leg_".
		Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
		foreach ( Renderer r in renderers ) {
			if ( r is MeshRenderer || r is SkinnedMeshRenderer ) {
				string name = r.material.name;
				if( name == null || name.Length <= 3 ) {
					continue;
				}
				if ( name.IndexOf( "leg_" ) == 0 ) {
					r.material.color = color;
				}
			}
		}
	}
	//--------------------------------------------------
	// 砲台の色を変更する処理.
	//--------------------------------------------------
	public void SetMaterialColor_Top(Color color)
	{
		// Same filter as SetMaterialColor, limited to names starting with "top_".
		Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
		foreach ( Renderer r in renderers ) {
			if ( r is MeshRenderer || r is SkinnedMeshRenderer ) {
				string name = r.material.name;
				if( name == null || name.Length <= 3 ) {
					continue;
				}
				if ( name.IndexOf( "top_" ) == 0 ) {
					r.material.color = color;
				}
			}
		}
	}
	//--------------------------------------------------
	// 武器の色を変更する処理.
	//--------------------------------------------------
	public void SetMaterialColor_Weapon(Color color)
	{
		// Same filter as SetMaterialColor, limited to the 'w', digit, any, digit weapon pattern.
		Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
		foreach ( Renderer r in renderers ) {
			if ( r is MeshRenderer || r is SkinnedMeshRenderer ) {
				string name = r.material.name;
				if( name == null || name.Length <= 3 ) {
					continue;
				}
				if ( ( name[ 0 ] == 'w' && Char.IsNumber( name[ 1 ] ) && Char.IsNumber( name[ 3 ] ) ) ) {
					r.material.color = color;
				}
			}
		}
	}

	/// <summary>
	/// ステータスを更新.
	/// </summary>
	private void UpdateStatus() {
		// Only the player tank drives battle balloons. Other tanks do nothing here.
		if( IsPlayerTank() ) {
			// At or below the pinch HP rate, an unused pinch balloon is queued as STANDBY. Above
			// it, any pinch balloon in use is set to HIDE.
			if(_HP.GetRate() <= GameManager.BORDER_PLAYER_PINCH_RATE) {
				if(ga.util.Singleton<GameManager>.instance.Battle_GetBalloonFlag(_iTankId, GameManager.eBalloonType.PLAYER_PINCH) == GameManager.eBalloonFlag.NOT_USING) {
					ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(_iTankId, GameManager.eBalloonType.PLAYER_PINCH, GameManager.eBalloonFlag.STANDBY);
				}
			}
			else {
				if(ga.util.Singleton<GameManager>.instance.Battle_GetBalloonFlag(_iTankId, GameManager.eBalloonType.PLAYER_PINCH) != GameManager.eBalloonFlag.NOT_USING) {
					ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(_iTankId, GameManager.eBalloonType.PLAYER_PINCH, GameManager.eBalloonFlag.HIDE);
				}
			}

			// Any attack state other than ATTACK hides a fighting balloon that is in use.
			switch(_eAttackState) {
			default:
				// 戦闘中吹き出しを表示待機状態から非表示に
				if(ga.util.Singleton<GameManager>.instance.Battle_GetBalloonFlag(_iTankId, GameManager.eBalloonType.FIGHTING) != GameManager.eBalloonFlag.NOT_USING) {
					ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(_iTankId, GameManager.eBalloonType.FIGHTING, GameManager.eBalloonFlag.HIDE);
				}
				break;
			case E_ATTACK_STATE.ATTACK:
				// アタックステートなら戦闘中吹き出しを表示待機状態に
				if(_fieldObjectTarget == null && ga.util.Singleton<GameManager>.instance.Battle_GetBalloonFlag(_iTankId, GameManager.eBalloonType.FIGHTING) == GameManager.eBalloonFlag.NOT_USING) {
					ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(_iTankId, GameManager.eBalloonType.FIGHTING, GameManager.eBalloonFlag.STANDBY);
				}
				break;
			}
		}
		else {
		}
	}
	/// <summary>
	/// 回避率計算.
	/// やられるタンク側から攻撃者を渡すこと.
	/// </summary>
	public bool CalcMissAttack(Tank tankTarget)
	{
		// true means the attack misses.
		bool bResult = false;

		if(tankTarget != null) {
			SkillPerk skillPerk = tankTarget.GetSkillPerk();
			if(skillPerk != null) {
				skillPerk.OnDamaged_AttackerAccuracyCalc();
			}

			// This tank's skills add accuracy against tankTarget. A marked target adds a further
			// 20.
			int iLocalResourceAccuracyAdd = _skillPerk.OnAttack_GetRealTimeAccuracyAddPercentage(tankTarget);
			if(skillPerk != null && skillPerk.IsMarking()) {
				iLocalResourceAccuracyAdd += 20;
			}
			// A tank that is in a collision counts as stationary for the accuracy calculation.
			float fCurTankSpeed = (_bIsingCollision) ? 0 : _tankPhysics._fCurTankSpeed;
			float fTargetTankSpeed = (tankTarget == null || (tankTarget != null && tankTarget._bIsingCollision)) ? 0 : tankTarget._tankPhysics._fCurTankSpeed;
			float fAccuracyTotal = _accuracy.Calc(fCurTankSpeed, fTargetTankSpeed, this, iLocalResourceAccuracyAdd);
			// Avoidance values are percentages. For example, an accuracy of 0.9 against 15 + 5
			// avoidance gives 0.7.
			fAccuracyTotal -= (tankTarget._iAvoidance + tankTarget._iAvoidance_Once) * 0.01f;

			float fRandomValue = UnityEngine.Random.Range( 0.0f, 1.0f );
			// A hit needs accuracy of at least a uniform roll in [0,1]. At an accuracy of 0.7,
			// about 30% of attacks miss.
			bResult = (fAccuracyTotal >= fRandomValue) ? false : true;
		}
		else {
			// A null target always counts as a miss.
			bResult = true;
		}

		return bResult;
	}

	/// <summary>
	/// ダメージ計算.
	/// iDamage Playerが攻撃者となる攻撃に対してのダメージを計算して返す.
	/// iRounds 攻撃回数.
	/// やられるタンク側からダメージ数を渡すこと.
	/// </summary>
	protected void __calcTatalDamage_By_SkillPerk( ref int iDamage, int iRounds, Tank tankAttacker, DamageType eDamageType )
	{
		// Without an attacker, iDamage is returned unchanged and no skill hooks run.
		if( tankAttacker == null ) {
			return;
		}

		bool bEscape = false;
		int iDamageWhole = 0;
		float fDamageRate = 0.0f;

		int iDamageLocal = 0;
		float fDamageRateLocal = 0.0f;
		//--------------------------------------------
		// 攻撃者目線のスキル操作
		tankAttacker.GetSkillPerk().OnAttackDamage(ref iDamageLocal, ref fDamageRateLocal, iDamage, this);
		// Each hook writes into fresh locals, and the results are summed into one flat bonus and
		// one rate.
		iDamageWhole += iDamageLocal;
		fDamageRate += fDamageRateLocal;

		//----------------------------------------------
		// 被害者目線のスキル操作
		iDamageLocal = 0;
		fDamageRateLocal = 0.0f;
		// ダメージ取得時のスキルを先に処理
		_skillPerk.OnDamaged( ref bEscape, ref iDamageLocal, ref fDamageRateLocal, iDamage, iRounds, tankAttacker, eDamageType );
		iDamageWhole += iDamageLocal;
		fDamageRate += fDamageRateLocal;

		iDamageLocal = 0;
		fDamageRateLocal = 0.0f;
		// ダメージ取得時のが全部処理した後実施
		_skillPerk.OnDamaged_Last( ref iDamageLocal, ref fDamageRateLocal, iDamage );
		iDamageWhole += iDamageLocal;
		fDamageRate += fDamageRateLocal;

		//----------------------------------------------------
		//---- 結果
		iDamage = iDamage + iDamageWhole;
		// The flat bonus is applied before the rate. For example, 100 base damage with +10 flat
		// and a rate of +0.2 gives 110 + 22 = 132.
		iDamage = iDamage + (int)(iDamage * fDamageRate);

		iDamage = Mathf.Max( 0, iDamage );

		// ダメージなしは回避のみ
		if(bEscape) {
			// An escape always cancels the damage, whatever the bonuses.
			iDamage = 0;
		}
		else {
			// Any hit that is not escaped deals at least 1 damage, even when the skills reduce it
			// below zero.
			iDamage = Mathf.Max(1, iDamage);
		}
	}
}
