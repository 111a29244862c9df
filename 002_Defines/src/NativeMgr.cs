using UnityEngine;

/// <summary>
/// A stand-in for the platform's local-notification bridge: no notification service runs here, so a
/// request is only kept as the one pending notification, and nothing reads it.
/// </summary>
public class NativeMgr : MonoBehaviour
{
	private static NativeMgr _instance = null;
	public static NativeMgr _this
	{
		get
		{
			if (null == _instance)
			{
				GameObject go = new GameObject("NativeMgr");
				_instance = go.AddComponent<NativeMgr>();
			}
			return _instance;
		}
	}

	// Fuel still missing when the fuel-full notification was last asked for; 0 means none.
	private int _iFuelPushMissing = 0;

	void Awake()
	{
		_instance = this;
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	/// <summary>
	/// Replaces the fuel-full notification; with no fuel missing there is none.
	/// </summary>
	public void registerFuelLocalPush(int iMissingFuel)
	{
		_iFuelPushMissing = (0 < iMissingFuel) ? iMissingFuel : 0;
	}
}
