/*
 * Keeps an on-screen target ring over whatever the selected battle tank is attacking, either a
 * tank or a field object. InitTargetRing must run first, because it caches the Animator that every
 * other method uses. SetCurrentTargetState records whether the mode changed, and UpdatePos
 * consumes that flag on each call. UpdatePos follows the selected tank's current target and drives
 * the ring's Animator bools and clips for in/out and in-range/out-of-range. It also tells the
 * center HP UI when the target switches, then projects the target from the 3D camera into the 2D
 * camera's space.
 */
using UnityEngine;

public class TankChaser
{
	public enum eTargetStateType
	{
		eNone = 0,
		eSelTarget,
		eAutoTarget
	};
	
	/// <summary>
	/// Set by SetCurrentTargetState only when the new state differs from the old one. UpdatePos
	/// clears it once it has reacted.
	/// </summary>
	protected bool				_bIsChangeTargetType;
	protected eTargetStateType	_curTargetState;
	
	public Tank					_tank;
	public FieldObject			_fieldObject;
	public Transform			_trTarget;	
	public Camera				_cameraTarget;
	public Camera				_camera2D;	
	protected GameObject		_goTargetRing;	
	protected Animator			_targetAnimator;	
	
	public eTargetStateType GetCurrentTargetState()
	{
		return _curTargetState;
	}
	
	public void SetCurrentTargetState(eTargetStateType state)
	{
		// For example, going from eAutoTarget to eSelTarget sets the flag true. Setting eSelTarget
		// again sets it false, even if UpdatePos has not yet consumed the earlier change.
		_bIsChangeTargetType = (_curTargetState == state) ? false : true;
		
		_curTargetState = state;
	}
	
	
	public void InitTargetRing(GameObject goTargetRing)
	{
		_goTargetRing = goTargetRing;
		// The ring needs an Animator on itself or a child. It starts in the "out" state with
		// attackable set.
		_targetAnimator = _goTargetRing.GetComponentInChildren<Animator>();
		_targetAnimator.SetBool("in", false);
		_targetAnimator.SetBool("out", true);
		_targetAnimator.SetBool("bIsAttackAble", true);
		_targetAnimator.Play("Target_OUT");
	}
	
	public void SetActiveTargetRing(bool bIsActive)
	{
		// The ring stays hidden while the HP canvas is inactive, whatever bIsActive says.
		bool isActive = (bIsActive && SBattle._this._uiCanvasHPMgr.gameObject.activeSelf) ? true : false;

		// Only the Animator object's first child is toggled, so the Animator itself keeps running.
		Transform child = _targetAnimator.gameObject.transform.GetChild(0);
		child.gameObject.SetActive(isActive);
	}
	
	/// <summary>
	/// Returns true only when the selected tank's current target is in its AI controller's
	/// candidate list. A tank target is checked first, and a field object only when there is no
	/// tank target. With neither, it returns false.
	/// </summary>
	protected bool __isAttackable(Tank tank)
	{
		bool isAttackable = false;
		
		if(tank._tankAttackTarget != null)
		{
			for(int i = 0; i < tank._AiController._listAttackableTargetCandidate.Count; i++)
			{
				if(tank._AiController._listAttackableTargetCandidate[i].target == tank._tankAttackTarget)
				{
					isAttackable = true;
					break;
				}
			}
		}
		else if(tank._fieldObjectTarget != null)
		{
			for(int i = 0; i < tank._AiController._listAttackableTargetCandidate_FieldObject.Count; i++)
			{
				if(tank._AiController._listAttackableTargetCandidate_FieldObject[i].target == tank._fieldObjectTarget)
				{
					isAttackable = true;
					break;
				}
			}
		}
		
		return isAttackable;
	}
		
	public virtual void UpdatePos()
	{
		Tank tank = SBattle._this._SelectTank;
		
		if(tank.IsDead) {
			SetActiveTargetRing(false);
			return;
		}
		
		bool bIsAttackAble = __isAttackable(tank);
		bool bIsChange = false;
		
		// In selected-target mode the "in" clip plays once per mode change, and the flag is
		// cleared even when "in" was already set. _tank and _trTarget are not updated on this
		// path.
		if(_bIsChangeTargetType == true && _curTargetState == eTargetStateType.eSelTarget)
		{	
			if(!_targetAnimator.GetBool("in"))
			{
				_targetAnimator.SetBool("in", true);
				_targetAnimator.SetBool("out", false);
				
				if(bIsAttackAble == true)
				{
					_targetAnimator.SetBool("bIsAttackAble", true);
					_targetAnimator.Play("Target_IN");
				}
				else
				{
					
					_targetAnimator.SetBool("bIsAttackAble", false);
					_targetAnimator.Play("Target_IN_RangeOut");
				}
				
			}
			bIsChange = true;
			_bIsChangeTargetType = false;
		}
		else if(_curTargetState == eTargetStateType.eAutoTarget)
		{
			// Auto mode follows the selected tank's attack target. The "out" clip plays only when
			// that target differs from the tracked one and "out" is not already set.
			if(tank._tankAttackTarget != null)
			{
				if(_tank != tank._tankAttackTarget)
				{
					if(!_targetAnimator.GetBool("out"))
					{
						_targetAnimator.SetBool("out", true);
						_targetAnimator.SetBool("in", false);
						
						if(bIsAttackAble == true)
						{
							_targetAnimator.SetBool("bIsAttackAble", true);
							_targetAnimator.Play("Target_OUT");
						}
						else
						{
							_targetAnimator.SetBool("bIsAttackAble", false);
							_targetAnimator.Play("Target_OUT_RangeOut");
						}
					}
					
					bIsChange = true;
				}
				
				_bIsChangeTargetType = false;
				
				_fieldObject = null;
				_tank = tank._tankAttackTarget;
				
				_trTarget = _tank._goTopObject.transform;
				
				// The HP UI is notified only on an actual switch, not on every frame.
				if(bIsChange == true)
				{
					Defines.E_TANK_SIDE kSide = Defines.E_TANK_SIDE.ENEMY;
					
					if(_tank != null)
						kSide = _tank.IsEnemyTank() ? Defines.E_TANK_SIDE.ENEMY : Defines.E_TANK_SIDE.PLAYER;
					
					SBattle._this._centerHPUIMgr.ChangedTarget(kSide);
				}
			}
			else if(tank._fieldObjectTarget != null)
			{
				if(_fieldObject != tank._fieldObjectTarget)
				{	
					if(!_targetAnimator.GetBool("out"))
					{
						_targetAnimator.SetBool("out", true);
						_targetAnimator.SetBool("in", false);
						
						if(bIsAttackAble == true)
						{
							_targetAnimator.SetBool("bIsAttackAble", true);
							_targetAnimator.Play("Target_OUT");
						}
						else
						{
							_targetAnimator.SetBool("bIsAttackAble", false);
							_targetAnimator.Play("Target_OUT_RangeOut");
						}

					}
						
					bIsChange = true;
				}
				
				_bIsChangeTargetType = false;
				
				_tank = null;
				_fieldObject = tank._fieldObjectTarget;
				
				// Field objects without _goPosTop anchor the ring at their root transform.
				_trTarget = ( _fieldObject._goPosTop != null ) ? _fieldObject._goPosTop.transform : _fieldObject.transform;
				
				if(bIsChange == true)
				{
					Defines.E_TANK_SIDE kSide = Defines.E_TANK_SIDE.ENEMY;
					
					if(_fieldObject != null)
						kSide = _fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY ? Defines.E_TANK_SIDE.ENEMY : Defines.E_TANK_SIDE.PLAYER;
					
					SBattle._this._centerHPUIMgr.ChangedTarget(kSide);
				}
			}
			else
			{
				// With no target, the ring is hidden. The UI gets the ENEMY side only if something
				// was being tracked before.
				if (_tank != null || _fieldObject != null)
					bIsChange = true;
				
				_tank = null;
				_fieldObject = null;
				
				SetActiveTargetRing(false);
				
				if (bIsChange == true)
				{
					Defines.E_TANK_SIDE kSide = Defines.E_TANK_SIDE.ENEMY;
					
					SBattle._this._centerHPUIMgr.ChangedTarget(kSide);
				}
			}
		}
		
		if(_trTarget == null || _cameraTarget == null )
			return;
		
		if(_tank == null && _fieldObject == null)
			return;
		// The lock/unlock range clips replace the current clip only when it has finished
		// (normalizedTime at or above 1) or is not one of the four in/out clips. This way an entry
		// transition is not cut off.
		bool bOldIsAttackAble = _targetAnimator.GetBool("bIsAttackAble");
		AnimatorStateInfo asi = _targetAnimator.GetCurrentAnimatorStateInfo(0);
		if(bOldIsAttackAble != bIsAttackAble)
		{
			if(!(asi.normalizedTime < 1) || (!asi.IsName("Target_IN") && !asi.IsName("Target_OUT") &&
			   !asi.IsName("Target_IN_RangeOut") && !asi.IsName("Target_OUT_RangeOut")))
			{
				if(_targetAnimator.GetBool("in"))
				{
					if(bIsAttackAble == true)
					{
						_targetAnimator.SetBool("bIsAttackAble", true);
						_targetAnimator.Play("Target_Rock_RangeIN");
					}
					else
					{
						_targetAnimator.SetBool("bIsAttackAble", false);
						_targetAnimator.Play("Target_Rock_RangeOut");
					}
				}
				else if(_targetAnimator.GetBool("out"))
				{
					if(bIsAttackAble == true)
					{
						_targetAnimator.SetBool("bIsAttackAble", true);
						_targetAnimator.Play("Target_UnRock_RangeIN");
					}
					else
					{
						_targetAnimator.SetBool("bIsAttackAble", false);
						_targetAnimator.Play("Target_UnRock_RangeOut");
					}
				}
					
			}
		}

		Vector3 pos = Vector3.zero;
		
		if(_tank != null)
		{
			pos = _cameraTarget.WorldToScreenPoint(_trTarget.position);
			
			// A negative screen z means the target is behind the camera. When the target has died,
			// selected mode falls back to auto, so a later call picks up the attack target again.
			if(pos.z < 0 || !_tank.IsEnableRenderer || _tank.IsDead) {
				SetActiveTargetRing(false);
				if(_tank.IsDead) {
					if(_curTargetState == eTargetStateType.eSelTarget)
						_curTargetState = eTargetStateType.eAutoTarget;
					
					_tank = null;
				}
			} else SetActiveTargetRing(true);
		}
		else
		{
			pos = _cameraTarget.WorldToScreenPoint(_trTarget.position);
			
			if(pos.z < 0 || !_fieldObject.IsActive() || !_fieldObject.IsEnableRenderer || _fieldObject.IsDead() ) {
				SetActiveTargetRing(false);
				if(_fieldObject.IsDead()) {
					if(_curTargetState == eTargetStateType.eSelTarget)
						_curTargetState = eTargetStateType.eAutoTarget;
					
					_fieldObject = null;
				}
			} else SetActiveTargetRing(true);
		}
		
		// ScreenToWorldPoint treats z as the distance from the camera. Using the 2D camera's
		// negated z lands the ring at world z 0 when that camera is unrotated and faces +z.
		pos.z = -_camera2D.transform.position.z;

		_goTargetRing.transform.position = _camera2D.ScreenToWorldPoint(pos);
	}
}
