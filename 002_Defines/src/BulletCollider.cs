/*
 * Drives one moving bullet effect of a boss skill and reports which tanks it touches. Init hands
 * it the owning skill, the effect, a hit list shared with the caller, a terrain option and a side
 * filter. Update then moves the object along the effect's direction and, during a collision test,
 * raycasts forward for the terrain point. Trigger callbacks add each allowed tank once per test
 * and notify the owning skill for real-time hits. Init must run before StartCollisionTest, which
 * clears the list it was given.
 */
using UnityEngine;
using System.Collections.Generic;

using Defines;
using ga.util;

public class BulletCollider : MonoBehaviour {
	protected BossSkillBase							_ownerBossSkill;
	protected BossSkillBase.BulletEffect			_bulletEffect;

	protected bool									_bIsCollisionTest;
	/// <summary>
	/// The list object passed to Init, so clearing or adding here is seen by the caller.
	/// </summary>
	protected List<Tank>							_hitList;

	protected bool									_bTerrainHit;
	/// <summary>
	/// Compared against Define_BossSkill.eCollisionTarget: Player or Enemy admit only tanks of that
	/// side, Auto admits any.
	/// </summary>
	protected int									_collisionSide;

	public bool										_bIsTerrainHit;
	public Vector3									_vTerrainHitPos;

	public void StartCollisionTest () {
		_hitList.Clear ();
		_bIsCollisionTest = true;
		_bIsTerrainHit = false;
	}

	public void StopCollisionTest () {
		_bIsCollisionTest = false;
		_bIsTerrainHit = false;
	}

	/// <summary>
	/// Returns true only when the tank passes the side filter and is not yet listed, matching by
	/// tank id; callers use that true to fire a hit once per tank per test.
	/// </summary>
	protected bool __addHitList (Tank tank) {
		if (_collisionSide == (int)Define_BossSkill.eCollisionTarget.Player && tank._eTankSide ==  E_TANK_SIDE.PLAYER ||
		    _collisionSide == (int)Define_BossSkill.eCollisionTarget.Enemy && tank._eTankSide ==  E_TANK_SIDE.ENEMY ||
		    _collisionSide == (int)Define_BossSkill.eCollisionTarget.Auto) {
			foreach (Tank obj in _hitList) {
				if (obj._iTankId == tank._iTankId) {
					return false;
				}
			}
			
			_hitList.Add (tank);
			return true;
		} else {
			return false;
		}
	}

	protected bool __delHitList (Tank tank) {
		if (_collisionSide == (int)Define_BossSkill.eCollisionTarget.Player && tank._eTankSide ==  E_TANK_SIDE.PLAYER ||
		    _collisionSide == (int)Define_BossSkill.eCollisionTarget.Enemy && tank._eTankSide ==  E_TANK_SIDE.ENEMY ||
		    _collisionSide == (int)Define_BossSkill.eCollisionTarget.Auto) {
			int iCount = _hitList.Count;
			for (int i=0; i<iCount; i++) {
				if (_hitList [i]._iTankId == tank._iTankId) {
					_hitList.RemoveAt (i);
					return true;
				}
			}
			return false;
		} else {
			return false;
		}
	}

	public void Init (BossSkillBase skill, BossSkillBase.BulletEffect bulletEffect, List<Tank> hitList, bool bTerrainHit, int iSide) {
		_bIsTerrainHit = false;

		_ownerBossSkill = skill;
		_bulletEffect = bulletEffect;
		_hitList = hitList;
		_collisionSide = iSide;

		_bTerrainHit = bTerrainHit;
	}

	void Start () {
		// Layer 0 is Unity's default layer.
		gameObject.layer = 0;
	}

	void Update () {
		if (_bulletEffect == null || _bulletEffect.bAddComponent == false) {
			return;
		}
		
		if (Singleton<PauseManager>.instance != null && Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause ()) {
			return;
		}
		
		if (_bIsCollisionTest) {
			if (_bTerrainHit) {
				RaycastHit hit;
				// The ray runs 2000 units along the object's forward axis and hits only the
				// background layer; a miss clears the flag, so it reflects the latest frame.
				if (Physics.Raycast (transform.position, transform.forward, out hit, 2000f, 1 << Defines.Define.LAYER_BG)) {
					_vTerrainHitPos = hit.point;
					_bIsTerrainHit = true;
				} else {
					_bIsTerrainHit = false;
				}
			}
		}

		// Multiplying by Time.deltaTime makes fMoveSpeed a distance per second; a speed of 0
		// leaves the object in place.
		if (_bulletEffect.fMoveSpeed != 0f) {
			Vector3 vMove = _bulletEffect.vDir*(_bulletEffect.fMoveSpeed * Time.deltaTime);
			transform.position = transform.position + vMove;
		}
	}

	/// <summary>
	/// Climbs at most two parents from the collider, for colliders nested up to two levels below
	/// the tank; with fewer levels it stops at the top object.
	/// </summary>
	protected Transform __getTank (Collider other) {
		Transform tParent = other.gameObject.transform;
		if (tParent.parent != null)
			tParent = tParent.parent;
		if (tParent.parent != null)
			tParent = tParent.parent;
		return tParent;
	}
	void OnTriggerEnter(Collider other) {
		if (_bIsCollisionTest == false) {
			return;
		}

		Transform tParent = __getTank (other);
		Tank tank = tParent.GetComponent<Tank> ();
		if (tank != null) {
			bool bRealTime = __addHitList (tank);
			if (bRealTime) {
				if (_ownerBossSkill._bossSkillData._bIsRealTimeHit) {
					_ownerBossSkill.OnRealTimeHit (tank);
				}
			}
		}
    }

	/// <summary>
	/// Repeats the Enter check, so a tank already inside when the test starts is still caught, and
	/// the hit list keeps it from firing twice.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (_bIsCollisionTest == false) {
			return;
		}

		Transform tParent = __getTank (other);
		Tank tank = tParent.GetComponent<Tank> ();
		if (tank != null) {
			bool bRealTime = __addHitList (tank);
			if (bRealTime) {
				if (_ownerBossSkill._bossSkillData._bIsRealTimeHit) {
					_ownerBossSkill.OnRealTimeHit (tank);
				}
			}
		}
	}

	void OnTriggerExit(Collider other) {
		
	}
}
