using UnityEngine;
using Defines;

/// <summary>
/// The parameter frame of the organize, parts and unit screens: a column of StatsGraphs rows, one
/// per stat, each labelled from the client text table. The icon tables are static and loaded once
/// for every frame; the rows read them when they are made. The frame is named
/// "OrganizeParameterFrame" because the rows find their parent by that name.
/// </summary>
public class OrganizeParameterFrame : MonoBehaviour
{
	/// <summary>
	/// Number of rows of the default (organize) layout, client texts 2500 to 2507.
	/// </summary>
	private const int ROW_COUNT = 8;

	public static Sprite[] _asprIcons = null;
	public static Sprite[] _asprDots = null;
	public static Sprite[] _asprDetailIcons = null;
	public static Sprite[] _asprSimpleDetailIcons = null;
	public static Sprite[] _asprIconsForSimple = null;
	public static Sprite[] _asprDetailIcon_ForUnit = null;

	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		GameObject go = GameObject.Instantiate(goPrefab) as GameObject;
		go.name = "OrganizeParameterFrame";
		go.transform.SetParent(goParent.transform);
		return go;
	}

	void Awake()
	{
		if (null != _asprIcons)
			return;

		// Sizes follow the indexes the rows use: 8 weapon + 4 turret + 5 leg detail icons, 6 + 3
		// + 3 simple parts icons, and 6 unit icons.
		_asprIcons = LoadSprites("img/organize/parameter/icon{0}", ROW_COUNT);
		_asprDots = LoadSprites("img/organize/parameter/dot{0}", ROW_COUNT);
		_asprDetailIcons = LoadSprites("img/organize/parameter/detail{0}", 17);
		_asprSimpleDetailIcons = LoadSprites("img/organize/parameter/simpledetail{0}", 12);
		_asprIconsForSimple = LoadSprites("img/organize/parameter/simple{0}", ROW_COUNT);
		_asprDetailIcon_ForUnit = LoadSprites("img/organize/parameter/unit{0}", ROW_COUNT);
	}

	private static Sprite[] LoadSprites(string strFormat, int iCount)
	{
		Sprite[] aspr = new Sprite[iCount];
		for (int i = 0; i < iCount; ++i)
			aspr[i] = AppUI.LoadSprite(string.Format(strFormat, i));
		return aspr;
	}

	/// <summary>
	/// Rebuilds the rows for a tank (or, with null, for the item shown on an information screen).
	/// ENTIRE and INFORMATION show the values against the saved ones; EMPTY (a team slot without a
	/// team) shows the rows without the comparison arrow.
	/// </summary>
	public void InitParameterFrame(Tank tank, E_PARTS_PURPOSE ePurpose, STTeamData stTeam = null, bool bUnit = false)
	{
		for (int i = transform.childCount - 1; i >= 0; --i)
		{
			Transform trChild = transform.GetChild(i);
			if (trChild.name.StartsWith("stats"))
				DestroyImmediate(trChild.gameObject);
		}

		E_PARAMETER_USED eUsed;
		if (E_PARTS_PURPOSE.INFORMATION == ePurpose)
			eUsed = bUnit ? E_PARAMETER_USED.FOR_RADAR_UNITINFO : E_PARAMETER_USED.FOR_PARTSINFO;
		else
			eUsed = E_PARAMETER_USED.FOR_ENTIRECAL;

		if (null != tank)
			StatsValuesMgr.Init(eUsed, tank);

		GameObject goRow = (GameObject)Resources.Load("Prefab/Scene/SOrganize/StatsGraphs");
		for (int i = 0; i < ROW_COUNT; ++i)
		{
			GameObject goGraph = StatsGraphs.InstantiatePrefab(goRow, i, eUsed);
			goGraph.GetComponent<StatsGraphs>().SetArrowActive(E_PARTS_PURPOSE.EMPTY != ePurpose);
		}

		if (null != tank)
			StatsValuesMgr.Cal_CurrentTankStats(tank, E_CHOICE_GRAPH_CHART.NONE_VIEW);
	}
}
