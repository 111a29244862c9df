using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the battle objects. Unity's callbacks call the _Start/_Update/_LateUpdate/_FixedUpdate/
/// _OnDestroy hooks, and the update hooks stop while the object is paused. A PauseFlag other than
/// NONE registers the object with PauseManager, which sets IsPause; pausing also stops the
/// animations registered with SetAnimationInfoBack and the rigidbody set with
/// SetPauseTargetRigidBody, and resuming gives them back their speeds.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
	private PauseManager.E_PAUSE _ePauseFlag = PauseManager.E_PAUSE.NONE;
	private bool _bIsPause = false;

	/// <summary>
	/// True while paused; the fixed-step work of subclasses is skipped while it is set.
	/// </summary>
	protected bool _bPauseFixedUpdate = false;

	// Animations registered per part object, with the speeds they had when the pause began.
	private Dictionary<GameObject, Animation[]> _dicAnimation = new Dictionary<GameObject, Animation[]>();
	private Dictionary<GameObject, Animator[]> _dicAnimator = new Dictionary<GameObject, Animator[]>();
	private Dictionary<AnimationState, float> _dicPausedStateSpeed = new Dictionary<AnimationState, float>();
	private Dictionary<Animator, float> _dicPausedAnimatorSpeed = new Dictionary<Animator, float>();

	private Rigidbody _rigidbodyPause = null;
	private bool _bRigidbodyKinematic = false;
	private Vector3 _v3PausedVelocity = Vector3.zero;
	private Vector3 _v3PausedAngularVelocity = Vector3.zero;

	public PauseManager.E_PAUSE PauseFlag
	{
		get { return _ePauseFlag; }
		set
		{
			_ePauseFlag = value;
			if (PauseManager.E_PAUSE.NONE == _ePauseFlag)
				PauseManager.instance.RemovePauseTarget(this);
			else
				PauseManager.instance.AddPauseTarget(this);
		}
	}

	public bool IsPause
	{
		get { return _bIsPause; }
		set
		{
			if (_bIsPause == value)
				return;

			_bIsPause = value;
			_bPauseFixedUpdate = value;

			foreach (KeyValuePair<GameObject, Animation[]> pair in _dicAnimation)
				PauseAnimation(pair.Value, value, true);
			foreach (KeyValuePair<GameObject, Animator[]> pair in _dicAnimator)
				PauseAnimator(pair.Value, value, true);

			PauseRigidbody(value);
		}
	}

	void Start()
	{
		_Start();
	}

	void Update()
	{
		if (_bIsPause)
			return;
		_Update();
	}

	void LateUpdate()
	{
		if (_bIsPause)
			return;
		_LateUpdate();
	}

	void FixedUpdate()
	{
		if (_bPauseFixedUpdate)
			return;
		_FixedUpdate();
	}

	void OnDestroy()
	{
		PauseManager.instance.RemovePauseTarget(this);
		_OnDestroy();
	}

	protected virtual void _Start() {}
	protected virtual void _Update() {}
	protected virtual void _LateUpdate() {}
	protected virtual void _FixedUpdate() {}
	protected virtual void _OnDestroy() {}

	/// <summary>
	/// Registers the Animation and Animator components under goTarget so that a pause stops them.
	/// Registering while paused stops them at once.
	/// </summary>
	public void SetAnimationInfoBack(GameObject goTarget)
	{
		if (null == goTarget)
			return;

		RemoveAnimationInfoBack(goTarget);

		Animation[] aAnimation = goTarget.GetComponentsInChildren<Animation>(true);
		Animator[] aAnimator = goTarget.GetComponentsInChildren<Animator>(true);
		_dicAnimation[goTarget] = aAnimation;
		_dicAnimator[goTarget] = aAnimator;

		if (_bIsPause)
		{
			PauseAnimation(aAnimation, true, true);
			PauseAnimator(aAnimator, true, true);
		}
	}

	/// <summary>
	/// Forgets the animations under goTarget. While paused they get their speeds back unless
	/// bRestoreSpeed is false (for an object about to be destroyed).
	/// </summary>
	public void RemoveAnimationInfoBack(GameObject goTarget, bool bRestoreSpeed = true)
	{
		if (null == goTarget)
			return;

		Animation[] aAnimation;
		if (_dicAnimation.TryGetValue(goTarget, out aAnimation))
		{
			PauseAnimation(aAnimation, false, bRestoreSpeed && _bIsPause);
			_dicAnimation.Remove(goTarget);
		}

		Animator[] aAnimator;
		if (_dicAnimator.TryGetValue(goTarget, out aAnimator))
		{
			PauseAnimator(aAnimator, false, bRestoreSpeed && _bIsPause);
			_dicAnimator.Remove(goTarget);
		}
	}

	/// <summary>
	/// The rigidbody is held still (kinematic, velocities kept aside) while paused.
	/// </summary>
	public void SetPauseTargetRigidBody(Rigidbody rigidbody)
	{
		if (_bIsPause)
			PauseRigidbody(false);

		_rigidbodyPause = rigidbody;

		if (_bIsPause)
			PauseRigidbody(true);
	}

	private void PauseAnimation(Animation[] aAnimation, bool bPause, bool bApply)
	{
		if (null == aAnimation)
			return;

		foreach (Animation ani in aAnimation)
		{
			if (null == ani)
				continue;

			foreach (AnimationState state in ani)
			{
				if (bPause)
				{
					_dicPausedStateSpeed[state] = state.speed;
					if (bApply)
						state.speed = 0f;
				}
				else
				{
					float fSpeed;
					if (_dicPausedStateSpeed.TryGetValue(state, out fSpeed))
					{
						if (bApply)
							state.speed = fSpeed;
						_dicPausedStateSpeed.Remove(state);
					}
				}
			}
		}
	}

	private void PauseAnimator(Animator[] aAnimator, bool bPause, bool bApply)
	{
		if (null == aAnimator)
			return;

		foreach (Animator animator in aAnimator)
		{
			if (null == animator)
				continue;

			if (bPause)
			{
				_dicPausedAnimatorSpeed[animator] = animator.speed;
				if (bApply)
					animator.speed = 0f;
			}
			else
			{
				float fSpeed;
				if (_dicPausedAnimatorSpeed.TryGetValue(animator, out fSpeed))
				{
					if (bApply)
						animator.speed = fSpeed;
					_dicPausedAnimatorSpeed.Remove(animator);
				}
			}
		}
	}

	private void PauseRigidbody(bool bPause)
	{
		if (null == _rigidbodyPause)
			return;

		if (bPause)
		{
			_bRigidbodyKinematic = _rigidbodyPause.isKinematic;
			_v3PausedVelocity = _rigidbodyPause.velocity;
			_v3PausedAngularVelocity = _rigidbodyPause.angularVelocity;
			_rigidbodyPause.isKinematic = true;
		}
		else
		{
			_rigidbodyPause.isKinematic = _bRigidbodyKinematic;
			if (!_bRigidbodyKinematic)
			{
				_rigidbodyPause.velocity = _v3PausedVelocity;
				_rigidbodyPause.angularVelocity = _v3PausedAngularVelocity;
			}
		}
	}
}
