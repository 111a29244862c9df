using UnityEngine;

/// <summary>
/// The app's services, set up once by SRoot: the screen manager, the bundled game config and the
/// language kept in IniManager ("LANG"), plus what the app tells the server about its platform.
/// </summary>
public class App
{
	// The first screen. App.Init opens it through the screen manager.
	private const string FIRST_SCENE_NAME = "STitle";

	// The client is the Android build: its bundles, patch files and store page all carry "aos".
	private const string OS_NAME = "aos";

	public static SceneManager sceneManager
	{
		get;
		private set;
	}

	public static GameConfig gameConfig
	{
		get;
		private set;
	}

	public static Language language
	{
		get;
		private set;
	}

	public static DeviceOS DeviceOS
	{
		get { return DeviceOS.Android; }
	}

	public static Market Market
	{
		get { return Market.Google; }
	}

	/// <summary>
	/// Two-digit platform code: "01" for Google, "02" for Apple.
	/// </summary>
	public static string platformType
	{
		get { return (Market.Apple == Market) ? "02" : "01"; }
	}

	/// <summary>
	/// Reads the config and the saved language, then opens the title under moParent's "scene"
	/// child. IniManager must be initialised first. With no language chosen yet the text tables
	/// load in Japanese until the title's language popup sets one.
	/// </summary>
	public static void Init(MonoBehaviour moParent)
	{
		gameConfig = new GameConfig();

		Language.E_LANGUAGE eLang = (Language.E_LANGUAGE)IniManager.Instance.GetInt("LANG", 0);
		if (Language.E_LANGUAGE.NONE == eLang)
			eLang = Language.E_LANGUAGE.JPN;
		language = new Language(eLang);

		Defines.Define.Init();

		// The history starts empty, so the title is loaded as a screen of its own rather than
		// taken for one already on top.
		sceneManager = new SceneManager(moParent, FIRST_SCENE_NAME);
		sceneManager.ClearLastScene();
		sceneManager.ChangeScene(FIRST_SCENE_NAME, true);
	}

	/// <summary>
	/// The extension of the platform's bundles and the suffix of its config keys ("url_aos").
	/// </summary>
	public static string GetOS()
	{
		return OS_NAME;
	}

	/// <summary>
	/// iTimeout in seconds, or -1 (SleepTimeout.NeverSleep) to keep the screen on.
	/// </summary>
	public static void ScreenSleep(int iTimeout)
	{
		Screen.sleepTimeout = iTimeout;
	}

	/// <summary>
	/// True while any network is reachable; bLocalAreaNetwork tells whether it is Wi-Fi or cable
	/// rather than the carrier.
	/// </summary>
	public static bool IsInternetConnection(ref bool bLocalAreaNetwork)
	{
		NetworkReachability eReach = Application.internetReachability;
		bLocalAreaNetwork = (NetworkReachability.ReachableViaLocalAreaNetwork == eReach);
		return (NetworkReachability.NotReachable != eReach);
	}
}
