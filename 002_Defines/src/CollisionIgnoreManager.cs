using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the colliders whose collisions with each other are ignored (tank bodies: TankPhysics),
/// each with the group it belongs to and the group it ignores.
/// </summary>
public class CollisionIgnoreManager : ga.util.SingletonMono<CollisionIgnoreManager>
{
	public enum eIgnoreMask
	{
		eIGNORE_MASK_TANK = 1,
	}

	protected class IgnoreData
	{
		public eIgnoreMask eMask;
		public eIgnoreMask eIgnoreWith;
	}

	protected Dictionary<Collider, IgnoreData> _dicIgnore = new Dictionary<Collider, IgnoreData>();

	public void addIgnore(Collider collider, eIgnoreMask eMask, eIgnoreMask eIgnoreWith)
	{
		_dicIgnore[collider] = new IgnoreData { eMask = eMask, eIgnoreWith = eIgnoreWith };
	}

	public void removeIgnore(Collider collider)
	{
		_dicIgnore.Remove(collider);
	}
}
