using UnityEngine;

/// <summary>
/// Marks an effect played by EffectManager: its slot and whether the effect is paused.
/// </summary>
public class AutoDestructParticleSystemObject : MonoBehaviour
{
	public int _iEffectSlotID = -1;
	public bool _bIsPause;
}
