using System;

/// <summary>
/// Device ids for the guest login off Android. No advertising-id service runs here, so the id is
/// one generated on first use and kept in IniManager, the same on every later run.
/// </summary>
public class AppUtils
{
	private const string KEY_AD_ID = "adid";

	private static AppUtils _instance = null;
	public static AppUtils Instance
	{
		get
		{
			if (null == _instance)
				_instance = new AppUtils();
			return _instance;
		}
	}

	/// <summary>
	/// bAdvertisingId asks for the platform's advertising id first, which no platform here offers.
	/// bKeep keeps a newly generated id for the next runs.
	/// </summary>
	public string GetAdId2(bool bAdvertisingId, bool bKeep)
	{
		string strId = IniManager.Instance.GetString(KEY_AD_ID, string.Empty);
		if (string.IsNullOrEmpty(strId))
		{
			strId = Guid.NewGuid().ToString();
			if (bKeep)
				IniManager.Instance.SetString(KEY_AD_ID, strId);
		}
		return strId;
	}
}
