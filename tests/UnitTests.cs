/*
 * Drives the game through its unit management screens against a local game server that answers
 * from JSON files copied into a temporary folder. xUnit builds UnitHome once for the class: it
 * starts the server, sets the world up and walks through language choice, guest login and the
 * title until home shows. Each test builds a UnitTests, whose constructor opens the unit manage
 * screen and whose Dispose taps back until the home menu shows. Tests call UI handlers by object
 * path, poll with Until and check the request log, SharedData and shown texts. Player data and
 * rewritten answer files persist across tests.
 */
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game server stand-in with the shipped answers and tables, and the program at home as a guest player, once for
/// the tests of the unit management screens.
/// </summary>
public sealed class UnitHome : IDisposable
{
	/// <summary>
	/// One folder per fixture under the system temp path; the GUID in N format is 32 hex digits
	/// without dashes. The server reads its answers from the data subfolder, which tests may
	/// overwrite.
	/// </summary>
	public readonly string strDir = Path.Combine(Path.GetTempPath(), "units-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter written = new StringWriter();
	readonly TextWriter log;
	readonly GameServer.Server server;

	public UnitHome()
	{
		// The server writes through a synchronized wrapper, and Log locks that same wrapper, so
		// reading the StringWriter does not interleave with a write made through it.
		log = TextWriter.Synchronized(written);
		Directory.CreateDirectory(Path.Combine(strDir, "data"));
		// Copies every shipped .json answer so a test can rewrite one without touching the
		// originals.
		foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
			File.Copy(strFile, Path.Combine(strDir, "data", Path.GetFileName(strFile)));
		server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
		World.Setup(Path.Combine(strDir, "persistent"), server.Port);
		// Each wait holds the next call back until that screen's object exists, so the steps run
		// in order: language, guest login, title tap, home.
		UnitTests.Until(() => GameObject.Find("PopLanguage") != null);
		Program.Send("PopLanguage", "OnClick_Eng", null);
		UnitTests.Until(() => GameObject.Find("selectLogin") != null);
		Program.Send("selectLogin", "OnClick_LoginGuest", null);
		UnitTests.Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
		Program.Send("STitle", "OnClickTouch", null);
		UnitTests.Until(() => GameObject.Find("SBase/LoginBonus") != null);   // home with the player's data
	}

	/// <summary>What the server has logged: a line a request.</summary>
	public string Log() { lock (log) return written.ToString(); }

	public JsonElement Data(string strFile) => JsonDocument.Parse(File.ReadAllText(Path.Combine(strDir, "data", strFile))).RootElement;

	public void Dispose()
	{
		World.Clear();
		server.Dispose();
		Directory.Delete(strDir, true);
	}
}

/// <summary>
/// Unit management as a player runs it from home: the menu opens the unit list of the player's units, a tap on a
/// unit's lock asks the server, and a promotion shows the items it takes and raises the level cap.
/// </summary>
public sealed class UnitTests : IClassFixture<UnitHome>, IDisposable
{
	const string Manage = "Canvas/scene/SUnitManage";
	readonly UnitHome home;

	public UnitTests(UnitHome home)
	{
		this.home = home;
		// A tap while the menu wheel still turns only stops it: the player taps again.
		for (int i = 0; i < 10 && GameObject.Find(Manage) == null; ++i)
		{
			// At most ten taps half a second apart, about five seconds, stopping as soon as the
			// manage screen exists; the third argument is the menu entry's path.
			Program.Send("Canvas/scene/SBase/_goRight", "OnClickMenu", "Canvas/scene/SBase/_goRight/Menu/menu23");
			Host.Wait(0.5f);
		}
		Until(() => GameObject.Find(Manage + "/_listView/Content/c0") != null);
	}

	public void Dispose()
	{
		// Up to five back taps a second apart, stopping once the home menu entry is found; the
		// Until after it fails the test if it never is.
		for (int i = 0; i < 5 && GameObject.Find("Canvas/scene/SBase/_goRight/Menu/menu23") == null; ++i)
		{
			Program.Send(Manage, "OnClickBack", null);
			Host.Wait(1);
		}
		Until(() => GameObject.Find("Canvas/scene/SBase/_goRight/Menu/menu23") != null);
	}

	internal static void Until(Func<bool> done)
	{
		// Polls up to 300 times with 0.1 s waits, about 30 s, then asserts one more call of done,
		// so done must be safe to call repeatedly.
		for (int i = 0; i < 300 && !done(); ++i)
			Host.Wait(0.1f);
		Assert.True(done());
	}

	/// <summary>
	/// GameObject.Find returns null for a missing path, so this throws a NullReferenceException
	/// rather than failing an assertion.
	/// </summary>
	static string Text(string strPath) => GameObject.Find(strPath).GetComponent<Text>().text;

	/// <summary>What the game logs while act runs.</summary>
	static string Logged(Action act)
	{
		// Console.Out is swapped for a synchronized writer and restored in finally, so a failing
		// assertion inside act still puts the console back.
		TextWriter console = Console.Out;
		StringWriter logged = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(logged));
		try { act(); }
		finally { Console.SetOut(console); }
		return logged.ToString();
	}

	[Fact]
	public void TheDetailShowsTheUnitOnceThePreviewTankIsBuilt()
	{
		const string Detail = Manage + "/SUnitDetail";
		string strLog = Logged(() =>
		{
			Program.Send(Manage + "/_listView/Content/c0", "OnClickDetail", null);
			Until(() => GameObject.Find(Detail + "/_goRight/unitframe/cardframe/cardframe/_txtName") != null);
			Assert.Equal("Unit 1", Text(Detail + "/_goRight/unitframe/cardframe/cardframe/_txtName"));
			// The expected commander value comes from the same calculation for unit 1001, turned
			// into text after the int cast.
			Assert.Equal(((int)StatsValuesMgr.Cal_CommanderAptitude(1001)).ToString(), Text(Detail + "/_topBar/_text12"));
			// The detail slides in only after the shared preview tank has its parts and the unit as commander.
			Until(() => GameObject.Find(Detail + "/_goLeft").transform.localPosition.x == 0);
			Tank tank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>()._tank;
			Assert.Equal(1001, tank._stCommander.lUnitSn);
		});
		// Any text containing Exception: printed to the console during the steps fails the test,
		// even when the screens looked right.
		Assert.DoesNotContain("Exception:", strLog);
		Program.Send(Detail, "OnClickBack", null);
		Until(() => GameObject.Find(Detail) == null);
	}

	[Fact]
	public void TheListShowsTheServersUnitsAndALockGoesToTheServerButNotForAPartner()
	{
		JsonElement units = home.Data("StartGameRes.json").GetProperty("Units");
		// Cells are named c0 to c(n-1), one per unit in the answer: with four units c3 must appear
		// and c4 must not.
		Until(() => GameObject.Find(Manage + "/_listView/Content/c" + (units.GetArrayLength() - 1)) != null);
		Assert.Null(GameObject.Find(Manage + "/_listView/Content/c" + units.GetArrayLength()));
		Assert.Equal("Lv." + units[0].GetProperty("Level").GetInt32(), Text(Manage + "/_listView/Content/c0/_textLv"));

		// The first unit is the partner: its lock button does nothing; the second one asks the server.
		Program.Send(Manage + "/_listView/Content/c0/_btnLock", "OnPointerClick", null);
		// An absence cannot be polled for, so a fixed second passes before the log is checked.
		Host.Wait(1);
		Assert.DoesNotContain("UnitLockReq", home.Log());
		Program.Send(Manage + "/_listView/Content/c1/_btnLock", "OnPointerClick", null);
		Until(() => home.Log().Contains("UnitLockReq"));
		Until(() => GameObject.Find(Manage + "/_listView/Content/c1/_btnLock").GetComponent<Image>().sprite.name == "locked");
	}

	[Fact]
	public void APromotionShowsTheItemsItTakesAndRaisesTheLevelCap()
	{
		Program.Send(Manage, "OnClickPromotion", null);
		Until(() => GameObject.Find(Manage + "/SLevelRaise/Item1") != null);
		// LevelRaiseItem row 1011 (rarity 10, raise type 1, step 1): item 1 ×1 and item 2 ×2; the player owns 3 and 10.
		Assert.Equal("<size=30><color=\"#11b0ffff\">3</color></size>/ 1", Text(Manage + "/SLevelRaise/Item0/_txtItemCnt"));
		Assert.Equal("<size=30><color=\"#11b0ffff\">10</color></size>/ 2", Text(Manage + "/SLevelRaise/Item1/_txtItemCnt"));
		// The label must contain text 13044; the counts 3 of 1 and 10 of 2 each cover the need.
		Assert.Contains(TextManager.Get(13044, TextManager.E_TYPE.TEXT).strText, Text(Manage + "/SLevelRaise/_txtLessOrEnough"));

		Program.Send(Manage + "/SLevelRaise/_goYesNo/yes", "OnPointerClick", null);
		Until(() => GameObject.Find(Manage + "/SUnitPromotionResult/explanation") != null);
		Assert.Contains("UnitLevelRaise2Req", home.Log());
		// The explanation is the unit's name, text 19000, 200 and text 19001 joined with no
		// spaces.
		Assert.Equal("Unit 1" + TextManager.Get(19000, TextManager.E_TYPE.TEXT).strText + "200" + TextManager.Get(19001, TextManager.E_TYPE.TEXT).strText,
			Text(Manage + "/SUnitPromotionResult/explanation"));
		Assert.Equal(1, SharedData.FindUnit(1001).iLevelRaise);
	}
	[Fact]
	public void AnExpItemRaisesTheUnitsLevel()
	{
		const string Use = Manage + "/SUnitUseItem";
		// The cell tap picks the second unit before the item screen opens, so the items go to it.
		Program.Send(Manage + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);
		Program.Send(Manage, "OnClickItem", null);
		Until(() => GameObject.Find(Use + "/_listview/Content/c1") != null);
		Program.Send(Use + "/_listview/Content/c1", "OnClickUse", null);   // item 101: 100 exp each
		Program.Send(Use, "OnClickPlus", null);
		Program.Send(Use, "OnClickPlus", null);
		// Two plus taps leave the count at 2, so 2 × 100 = 200 exp goes to the unit.
		Assert.Equal("2", Text(Use + "/_goItemFrame/count"));
		Program.Send(Use, "OnClickYes", null);
		Until(() => home.Log().Contains("UseItemUnit2Req"));
		Until(() => Text(Use + "/_goLeft/Text") == "Lv4");
	}

	[Fact]
	public void ADestroyedUnitLeavesTheListAndItsFameAndFpArePaid()
	{
		Program.Send(Manage, "OnClickFire", null);
		Until(() => GameObject.Find(Manage + "/SUnitDestruction") != null);
		Program.Send(Manage + "/_listView/Content/c0/_btnCell", "OnPointerClick", null);   // unit 1003, of the two in no team
		Program.Send(Manage + "/SUnitDestruction", "OnClickDestruction", null);
		// With one of the two listed units gone, c1 no longer exists; both the logged request and
		// that are waited for.
		Until(() => home.Log().Contains("UnitBreakReq") && GameObject.Find(Manage + "/_listView/Content/c1") == null);
		Assert.Null(SharedData.FindUnit(1003));
		Program.Send(Manage + "/SUnitDestruction", "OnClickBack", null);
		// Back in the manage list, cells c0 to c3 and no c4 mean four units remain.
		Until(() => GameObject.Find(Manage + "/_listView/Content/c3") != null && GameObject.Find(Manage + "/_listView/Content/c4") == null);
		Program.Send(Manage, "OnClickBack", null);
		Until(() => GameObject.Find("Canvas/scene/SBase/_topBar/_textFame") != null);
		// The home bar shows the values after the destruction: 310 fame and 4 of 50 units.
		Assert.Equal("310", Text("Canvas/scene/SBase/_topBar/_textFame"));
		Assert.Equal("4/50", Text("Canvas/scene/SBase/_topBar/_textUnit"));
	}
	[Fact]
	public void AUnitGoesIntoKeepAndBack()
	{
		Program.Send(Manage, "OnClickKeep", null);
		Until(() => GameObject.Find(Manage + "/SUnitKeep") != null);
		Program.Send(Manage + "/_listView/Content/c0/_btnCell", "OnPointerClick", null);   // unit 1003, of the two in no team
		Program.Send(Manage + "/SUnitKeep", "OnClickKeep", null);
		Until(() => home.Log().Contains("UnitKeepInReq") && SharedData.tableMyUnitKeep.Find(1003) != null);
		Assert.Null(SharedData.tableMyUnit.Find(1003));
		Program.Send(Manage, "OnClickRightKeep", null);   // the keep's list
		// The keep's list holds the one kept unit as c0; tapping it and Keep again moves it back
		// out.
		Until(() => GameObject.Find(Manage + "/_listView/Content/c0") != null);
		Program.Send(Manage + "/_listView/Content/c0/_btnCell", "OnPointerClick", null);
		Program.Send(Manage + "/SUnitKeep", "OnClickKeep", null);
		Until(() => home.Log().Contains("UnitKeepOutReq") && SharedData.tableMyUnit.Find(1003) != null);
	}
	[Fact]
	public void APerkPickedForASlotIsSentAndShownInTheDetail()
	{
		const string Detail = Manage + "/SUnitDetail", Perks = Detail + "/SUnitPerkSetting";
		const string Box = Detail + "/_goRightFrame/list/content/abillity/leterbox1";
		Program.Send(Manage + "/_listView/Content/c0", "OnClickDetail", null);
		Until(() => GameObject.Find(Box) != null);
		// The third argument is the path of the first perk box, the slot the picked perk goes to.
		Program.Send(Detail, "OnClickPerkSetting", Box);
		Until(() => GameObject.Find(Perks + "/_listView/Content/c0") != null);
		Program.Send(Perks, "OnClickPerks", Perks + "/_listView/Content/c0");   // perk 1, the server's only one
		Until(() => home.Log().Contains("UnitPerkUpdateReq") && GameObject.Find(Perks) == null);
		// The first box maps to index 0 of aiPerkId.
		Assert.Equal(1, SharedData.FindUnit(1001).aiPerkId[0]);
		Until(() => GameObject.Find(Box + "/name")?.GetComponent<Text>().text == "Attack up");
		Program.Send(Detail, "OnClickBack", null);
		Until(() => GameObject.Find(Detail) == null);
	}
	[Fact]
	public void TwoPerksSwappedInTheSortAreBothSent()
	{
		const string Detail = Manage + "/SUnitDetail", Perks = Detail + "/SUnitPerkSetting";
		const string Box = Detail + "/_goRightFrame/list/content/abillity/leterbox1";
		// Both answers are rewritten before the screen asks: the list gets perks 1 and 2 at
		// positions 1 and 2, and the position update answer swaps them.
		File.WriteAllText(Path.Combine(home.strDir, "data", "UnitPerkListRes.json"), "{ \"PerkIdList\": [ { \"PerkId\": 1, \"PosIndex\": 1 }, { \"PerkId\": 2, \"PosIndex\": 2 } ] }");
		File.WriteAllText(Path.Combine(home.strDir, "data", "UnitPerkPosUpdateRes.json"), "{ \"PerkIdList\": [ { \"PerkId\": 2, \"PosIndex\": 1 }, { \"PerkId\": 1, \"PosIndex\": 2 } ] }");
		Program.Send(Manage + "/_listView/Content/c0", "OnClickDetail", null);
		Until(() => GameObject.Find(Box) != null);
		Program.Send(Detail, "OnClickPerkSetting", Box);
		Until(() => GameObject.Find(Perks + "/_listView/Content/c1") != null);
		Program.Send(Perks, "OnClickLeftButton", null);   // the sort mode
		Until(() => GameObject.Find(Perks + "/_listView/Content/c1") != null);
		Program.Send(Perks, "OnClickPerks", Perks + "/_listView/Content/c0");
		Program.Send(Perks, "OnClickPerks", Perks + "/_listView/Content/c1");   // perks 1 and 2 change places
		Program.Send(Perks, "OnClickLeftButton", null);   // confirm
		Until(() => home.Log().Contains("UnitPerkPosUpdateReq"));
		// The change list is read from the non-public field _listChangePerkData of the running
		// SUnitPerkSetting through reflection.
		var sent = (System.Collections.Generic.List<UnitPerkData>)typeof(SUnitPerkSetting)
			.GetField("_listChangePerkData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(SUnitPerkSetting._this);
		// Each entry reads PerkId@PosIndex: perk 1 to position 2 and perk 2 to position 1, the
		// swap made by the two taps.
		Assert.Equal(new[] { "1@2", "2@1" }, sent.ConvertAll(d => d.PerkId + "@" + d.PosIndex).ToArray());
		Program.Send(Perks, "OnClickBack", null);
		Until(() => GameObject.Find(Perks) == null);
		Program.Send(Detail, "OnClickBack", null);
		Until(() => GameObject.Find(Detail) == null);
	}
	[Fact]
	public void AFriendshipItemRaisesANotYetPartnersFriendship()
	{
		const string Use = Manage + "/SUnitUseItem";
		// The item answer is rewritten so unit 1002 comes back with 5200 friendship points.
		File.WriteAllText(Path.Combine(home.strDir, "data", "UseItemUnit2Res.json"),
			"{ \"UnitData\": { \"UnitSn\": 1002, \"UnitId\": 2, \"Level\": 3, \"Exp\": 300, \"PartnerFlag\": -1, \"ImageId\": 2, \"FriendShipPoint\": 5200 } }");
		Program.Send(Manage + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);   // unit 1002, not yet a partner, at 42%
		Program.Send(Manage, "OnClickItem", null);
		Until(() => GameObject.Find(Use + "/_listview/Content/c2") != null);
		Program.Send(Use + "/_listview/Content/c2", "OnClickUse", null);   // item 501, a gift every unit likes: 1000 points
		Program.Send(Use, "OnClickPlus", null);
		Assert.Equal("1", Text(Use + "/_goItemFrame/count"));
		// From 42% one 1000-point gift shows 52.0%, so 100 points make one percent and the
		// answer's 5200 points match it.
		Assert.Equal("52.0%", Text(Use + "/_goItemFrame/Friendship/_txtPercentage"));   // before the server answers
		string strLog = Logged(() =>
		{
			Program.Send(Use, "OnClickYes", null);
			// Waits for both the request and the shared unit to hold the answer's 5200 points.
			Until(() => home.Log().Contains("UseItemUnit2Req") && SharedData.FindUnit(1002).iFriendshipPnt == 5200);
			// Past 50% the popup compares the unit's skill slots 0 and 1: row 2's skills 2 and 4.
			Until(() => GameObject.Find(Use + "/PopupFriendShipUp/_txtExplain")?.GetComponent<Text>().text.Contains("↓") == true);
			// The pattern needs Defense up, then exactly one arrow, then Armor up, with no other
			// arrow between.
			Assert.Matches("Defense up[^↓]*↓[^↓]*Armor up", Text(Use + "/PopupFriendShipUp/_txtExplain"));
		});
		Assert.DoesNotContain("Exception:", strLog);
	}
	[Fact]
	public void AnEvolutionUsesItsMaterialAndRaisesTheRarity()
	{
		const string Evo = Manage + "/SUnitEvolution";
		Program.Send(Manage + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);   // unit 1002: row 2 evolves with one more unit 2
		Program.Send(Manage, "OnClickEvolution", null);
		Until(() => GameObject.Find(Evo + "/_listView/Content/c0") != null);
		Program.Send(Evo + "/_listView/Content/c0/_btnCell", "OnPointerClick", null);   // unit 1012
		Program.Send(Evo + "/_btnEvolution", "OnPointerClick", null);
		Program.Send(Evo + "/popup1", "OnClickYes", null);
		Until(() => GameObject.Find(Evo + "/goProduction/SEvolutionProduction/Evolution") != null);
		Until(() => SEvolutionProduction._this._sprPrevCard.sprite?.name == "u2c.jpg");   // the card's image, a blank one
		Program.Send(Evo + "/goProduction/SEvolutionProduction/Evolution", "EndGame", null);   // the animation's last event
		Until(() => GameObject.Find(Evo + "/PopupBoard/_text") != null);
		// The material unit 1012 is gone and unit 1002's rarity, read as an int, is now 11.
		Assert.Null(SharedData.FindUnit(1012));
		Assert.Equal(11, (int)SharedData.FindUnit(1002).eRarity);
		// No wait follows the back call; the fixture's Dispose keeps tapping back until the home
		// menu shows.
		Program.Send(Evo, "OnClickBack", null);
	}
	[Fact]
	public void TheHeartOnACardMakesItsUnitThePartner()
	{
		const string Heart = Manage + "/CardFrame/cardframe/_friendship";
		Program.Send(Manage + "/_listView/Content/c3/_btnCell", "OnPointerClick", null);   // unit 1003, its gauge full
		Until(() => GameObject.Find(Heart + "/_imgPossiblePartner") != null);
		Program.Send(Heart + "/_imgPossiblePartner", "OnPointerClick", null);
		Program.Send(Heart, "OnClickYes", null);   // it replaces unit 1001
		Until(() => home.Log().Contains("UpdatePartnerReq"));
		// Unit 1003 becomes the shared partner and the replaced unit 1001 is left with partner
		// flag 0.
		Assert.Equal(1003, SharedData.stPartnerUnit.lUnitSn);
		Assert.Equal(0, SharedData.FindUnit(1001).iPartnerFlag);
	}
	[Fact]
	public void ASuccessionPassesTheMaterialsPerkToTheBase()
	{
		const string Succ = Manage + "/SUnitSuccession", Detail = Manage + "/SUnitDetail";
		Program.Send(Manage + "/_listView/Content/c0/_btnCell", "OnPointerClick", null);   // unit 1001, with perk 1
		Program.Send(Manage, "OnClickSuccession", null);
		Until(() => GameObject.Find(Succ + "/_listBasePerkView/Content/c1") != null);
		// Rewritten after the base's perk list is shown, so the next list request answers with the
		// material's single perk 2.
		File.WriteAllText(Path.Combine(home.strDir, "data", "UnitPerkListRes.json"), "{ \"PerkIdList\": [ { \"PerkId\": 2, \"PosIndex\": 1 } ] }");   // the material's perks
		Program.Send(Succ, "OnClickMaterial", Succ + "/_goCenter/frame/stuff/touch");
		Until(() => GameObject.Find(Succ + "/_listView/Content/c0") != null);
		Host.Wait(1);   // the list slides in before a pick counts
		Program.Send(Succ + "/_listView/Content/c0", "OnPointerClick", null);   // unit 1003
		Until(() => GameObject.Find(Succ + "/_listStuffView/Content/c0") != null);
		Program.Send(Succ + "/_listBasePerkView/Content/c0", "OnPointerClick", null);   // the base's empty slot
		Program.Send(Succ + "/_listStuffView/Content/c0", "OnPointerClick", null);   // perk 2
		Program.Send(Succ, "OnClickSuccession", null);
		Program.Send(Succ + "/popup1", "OnClickYes", null);
		Until(() => home.Log().Contains("UnitSuccessionReq") && GameObject.Find(Succ + "/UnitManageProductions") != null);
		Program.Send(Succ + "/UnitManageProductions", "OnClickLock", null);   // a tap skips the animation
		Until(() => GameObject.Find(Succ + "/PopupBoard") != null);
		Program.Send(Succ + "/PopupBoard", "OnClickYes", null);
		Program.Send(Succ, "OnClickBack", null);
		Until(() => GameObject.Find(Succ) == null);
		Program.Send(Manage + "/_listView/Content/c0", "OnClickDetail", null);   // the base's perks: the answer's PerkId1
		Until(() => GameObject.Find(Detail + "/_goRightFrame/list/content/abillity/leterbox1/name")?.GetComponent<Text>().text == "Defense up");
		Program.Send(Detail, "OnClickBack", null);
	}
}
