/*
 * Steps through the arena's screens: the return to the lobby after a game, the market, the ad
 * reward, the map and minimap, the debug selection panel, and the cell map used for paths. The
 * private win helper gives a quick win. Tests then click named buttons through the command runner
 * and compare shown texts, which put a dot between the thousands, against the saved state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests : Play
{
	// Wins at once: both heavy bolts on the only kind-5 flag of level 1.
	private void win()
	{
		ahead(unit(2, UnitTypes.LAND_MOBILE, 5), 8);
		this.run("press H", "release H", "press H", "release H", "wait 4");
	} // func

	[Fact]
	public void back_to_the_lobby_after_the_game_shows_its_saved_progress()
	{
		// Exp 79 is one short of level 3's threshold of 80. The win's single point gives 80, so
		// the lobby shows level 3 with 0 into it. The 620 left plus the 385 won shows as 1.005.
		this.startArena("Money1=1000 Exp=79");
		this.win();
		this.run("click cvsUi click_BackToLobby");

		Assert.Equal("scnLobby", Engine.ccvSceneName);
		Assert.Equal(new[] { "1.005", "3", "0" },
			new[] { text("cvsLobby/pnlValue_Money1/txtValue"), text("cvsLobby/pnlValue_Level/txtLevel"), text("cvsLobby/pnlValue_Level/txtValue") });
	}

	[Fact]
	public void a_second_game_counts_only_its_own_xp()
	{
		this.startArena("Money1=1000");
		this.win();
		// The first win saves Exp=1. After a second buy-in and win, the panel must show 1 for this
		// game alone while the saved total reaches 2.
		this.run("click cvsUi click_BackToLobby", "wait 0.1", "click cvsLobby click_ToArena", "wait 1.1");
		this.win();

		Assert.Equal("1", text("txtExp1"));
		Assert.Contains("Exp=2", File.ReadAllLines(PlayerPrefs.path));
	}

	[Fact]
	public void market_opens_with_its_prices_and_closes_from_the_market_button()
	{
		this.startArena();
		this.run("click Helm mouseDown_Market");
		// The texts are read while the market is open. The same Market button then closes it.
		string[] arrTexts = new[] { text("txtInfo1"), text("txtPrice01"), text("txtCount01"), text("txtPrice03"), text("txtCount03"), text("txtPrice_Hlt_01"), text("txtCount_Hlt_01") };
		this.run("click Helm mouseDown_Market");

		Assert.Equal(new[] { "Select an item for purchease", "20", "1.000", "70", "10", "50", "500" }, arrTexts);
		Assert.False(find("pnlMarket").activeSelf);
	}

	[Fact]
	public void buying_takes_the_price_adds_the_goods_shows_the_tooltip_and_closes()
	{
		this.startArena();
		player.ccvHealth = 1000;
		// A purchase closes the market, so it is reopened before each buy. The four buys take 180
		// of the 380 game coins, leaving 200.
		this.run("click Helm mouseDown_Market", "click pnlMarket click_Buy_Fire1");
		string vvTip = text("txtToolTip1");
		bool isOpen = find("pnlMarket").activeSelf;
		this.run("click Helm mouseDown_Market", "click pnlMarket click_Buy_Fire2", "click Helm mouseDown_Market", "click pnlMarket click_Buy_Fire3");
		this.run("click Helm mouseDown_Market", "click pnlMarket click_Buy_Fire4");

		Assert.Equal("1.000 Missiles have purchased", vvTip);
		Assert.False(isOpen);
		Assert.Equal(new[] { 200, 1400, 40, 14 }, new[] { core.aiCore.ccvMoney1, core.aiCore.ccvMis1, core.aiCore.ccvMis2, core.aiCore.ccvMis3 });
		Assert.Equal(new[] { "200", "1.400", "40", "14" }, new[] { text("txtMoney1"), text("txtMis1Count"), text("txtMis2Count"), text("txtMis3Count") });
		// Health is 1000 plus the 500 repairs, with up to 3 more from regeneration during the
		// clicks.
		Assert.InRange(player.ccvHealth, 1500, 1503);
		Assert.Equal("500 Rapairs have gained", text("txtToolTip1"));
	}

	[Fact]
	public void with_too_few_coins_or_an_unknown_item_nothing_is_bought()
	{
		this.startArena();
		core.aiCore.setMoney1(60);
		// With 60 coins the 70-coin Fire3 buy fails and shows the message. processBuy with 9,
		// which is not a known item, changes nothing, and the market stays open.
		this.run("click Helm mouseDown_Market", "click pnlMarket click_Buy_Fire3", "click pnlMarket processBuy 9");

		Assert.Equal(new[] { 60, 4 }, new[] { core.aiCore.ccvMoney1, core.aiCore.ccvMis3 });
		Assert.Equal("You dont have enought money", text("txtMissileInfo"));
		Assert.True(find("pnlMarket").activeSelf);
	}

	[Fact]
	public void watching_an_ad_earns_100_game_coins()
	{
		this.startArena();
		// The 380 purse plus the 100 reward gives 480.
		this.run("click Ads click_WatchAndEarn");

		Assert.Equal(480, core.aiCore.ccvMoney1);
		Assert.Equal("480", text("txtMoney1"));
	}

	[Fact]
	public void map_markers_of_both_teams_stand_where_the_units_are_and_the_map_opens_and_closes()
	{
		this.startArena();
		string vvShown = this.run("click pnlMap click_Open", "show");
		bool isOpen = find("pnlMap").activeSelf;
		long vvSecond = core.ccvSecond;
		while (core.ccvSecond == vvSecond) this.run("wait 0.02");
		Vector3 vvPlayer = player.transform.position;
		mbvStUnit[] arrUnits = core.theUnitMain.arrUnits.Cast<GameObject>().Select(vvGo => vvGo.GetComponent<mbvStUnit>()).ToArray();
		string vvClosed = this.run("click pnlMap click_Close", "show");

		Assert.True(isOpen);
		Assert.False(find("pnlMap").activeSelf);
		Assert.Contains("image cvsUi/pnlMap/mapItem_Friend01(Clone) at (0.0, 0.0, 0.0)", vvShown);
		Assert.Contains("image cvsUi/pnlMiniMap/mmItem_Enemy01(Clone) at ", vvClosed);
		// Once the map is closed, no big-map marker is listed, and no minimap marker is listed
		// outside its panel.
		Assert.DoesNotContain("image cvsUi/pnlMap/", vvClosed);
		Assert.DoesNotContain("\nimage mmItem_", vvClosed);
		// The minimap marker sits at twice the unit's x and z offset from the player, and the map
		// marker at 1.5 times that offset. For example, a unit 10 along x and 20 along z from the
		// player shows at (20, 40) on the minimap.
		Assert.All(arrUnits, vvUnit =>
		{
			Vector3 vvOffset = vvUnit.transform.position - vvPlayer;
			Assert.Equal(new Vector3(vvOffset.x * 2, vvOffset.z * 2, 0), vvUnit.goMiniMapItem.transform.localPosition);
			Assert.Equal(new Vector3(vvOffset.x * 1.5f, vvOffset.z * 1.5f, 0), vvUnit.goMapItem.transform.localPosition);
			Assert.Equal(vvUnit.ccvTeamId == 1 ? "mmItem_Friend01(Clone)" : "mmItem_Enemy01(Clone)", vvUnit.goMiniMapItem.name);
		});
		mbvStUnit vvTank = arrUnits.First(vvUnit => vvUnit.ccvTeamId == 2 && vvUnit is mbvUnit_Land1);
		// The marker turns opposite to the tank's yaw: a tank at 90 degrees shows 270, checked to
		// one decimal.
		Assert.Equal(360 - vvTank.transform.eulerAngles.y, vvTank.goMiniMapItem.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void in_test_mode_a_tap_on_a_unit_shows_its_name_and_its_ai_status_follows()
	{
		this.startArena("Money1=1000", RuntimePlatform.WindowsEditor);
		mbvStUnit vvEnemy = ahead(unit(2, UnitTypes.LAND_MOBILE, 2), 10);
		// WindowsEditor turns on test mode. The tap at (640, 235) must select the enemy 10 units
		// ahead, and 3.5 seconds later its AI status must show that it is targeted.
		this.run("mouse 640 235", "tap", "wait 3.5");

		Assert.True(core.cvsSelUnit.enabled);
		Assert.Equal(vvEnemy.name, text("txtSU_UnitName"));
		Assert.StartsWith("isTargeted: True", text("txtSU_Genel"));
	}

	[Fact]
	public void on_other_platforms_the_debug_texts_stay_off_and_a_tap_selects_nothing()
	{
		this.startArena();
		ahead(unit(2, UnitTypes.LAND_MOBILE, 2), 10);
		// On the default LinuxPlayer the same tap selects nothing, and both debug texts stay
		// disabled.
		this.run("mouse 640 235", "tap");

		Assert.False(core.txtLog.enabled);
		Assert.False(core.cvsSelUnit.enabled);
		Assert.Equal(string.Empty, text("txtSU_UnitName"));
	}

	[Fact]
	public void units_keep_their_cells_and_paths_go_around_occupied_cells()
	{
		this.startArena("Money1=1000 Level=2");
		mbvStUnit[] arrTanks = core.theUnitMain.arrUnits.Cast<GameObject>().Select(vvGo => vvGo.GetComponent<mbvStUnit>()).Where(vvUnit => vvUnit is mbvUnit_Land1).ToArray();
		// A tank's cell is the integer part of its x and z, so (50.5, 150.5) gives cell (50, 150).
		Assert.All(arrTanks, vvUnit => Assert.Equal(((int)vvUnit.transform.position.x, (int)vvUnit.transform.position.z), (vvUnit.ccvCellX, vvUnit.ccvCellZ)));
		MapMain vvMap = core.theMapMain;
		arrTanks[1].transform.position = new Vector3(50.5f, 0, 150.5f);
		arrTanks[1].updateCellPos();

		// Status 1 marks the occupied cell. A path from (45, 150) to (55, 150) must still be found
		// around it.
		Assert.Equal(1, vvMap.map_getCellStatus(50, 150));
		Assert.True(vvMap.map_ShortestPath_1_FillFullPath(45, 150, 55, 150, 1));

		// The first step from an occupied source ends in a pocket: the walk steps back and goes round.
		int[] vvDx = { 0, 0, 1, 2, 2, 2, 1, 0 }, vvDz = { 0, 1, 1, 1, 0, -1, -1, -1 };
		// The tanks fill the source (60, 150) and the seven other cells around (61, 150). That
		// leaves (61, 150) as a free cell walled in on every side, and the path must still reach
		// (70, 150).
		for (int i = 0; i < 8; i++)
		{
			arrTanks[i].transform.position = new Vector3(60.5f + vvDx[i], 0, 150.5f + vvDz[i]);
			arrTanks[i].updateCellPos();
		}
		Assert.True(vvMap.map_ShortestPath_1_FillFullPath(60, 150, 70, 150, 1));

		// Nine tanks fill the 3-by-3 block from (100, 150) to (102, 152), which holds the target
		// (101, 151), so no path can exist.
		for (int i = 0; i < 9; i++)
		{
			arrTanks[i].transform.position = new Vector3(100.5f + i % 3, 0, 150.5f + i / 3);
			arrTanks[i].updateCellPos();
		}
		Assert.False(vvMap.map_ShortestPath_1_FillFullPath(90, 151, 101, 151, 1));
	}
}
