using UnityEngine;

/// <summary>
/// A stand-in for the platform's local-notification bridge: no notification service runs here, so a
/// request does nothing.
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
	/// Would replace the fuel-full notification.
	/// </summary>
	public void registerFuelLocalPush(int iMissingFuel)
	{
	}
}
