/*
 * Checks the lobby and the move into the arena: saved progress shown and saved again, the buy-in,
 * reset, quit, the arena's setup, the fallback to the lobby, and landscape pooling. Most tests
 * pass start a prefs string, whose spaces become separate lines of the prefs file, and then click
 * lobby buttons through the command runner.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void lobby_shows_saved_progress_and_spins_the_car_with_turret_and_wheels()
	{
		this.start("Money1=1500 Exp=100 Mis1=10");
		GameObject vvCar = find("car01b");
		float vvAngle = vvCar.transform.eulerAngles.y;
		this.run("wait 0.5");

		// Exp 100 passes level 3's threshold of 80, leaving 20 into the level. The stored Mis1 of
		// 10 is raised to 400 and written back.
		Assert.Equal("3", text("cvsLobby/pnlValue_Level/txtLevel"));
		Assert.Equal("20", text("cvsLobby/pnlValue_Level/txtValue"));
		Assert.Equal("1.500", text("cvsLobby/pnlValue_Money1/txtValue"));
		Assert.Contains("Mis1=400", File.ReadAllLines(PlayerPrefs.path));
		// In half a second the car turns 40 degrees, rounded to whole degrees.
		Assert.Equal(40, vvCar.transform.eulerAngles.y - vvAngle, 0);
		Assert.Equal("acc_Turret1a(Clone)", vvCar.GetComponent<mbvStUnit>().goTurret.name);
		// Four wheel clones must hang directly under the child named lp1.
		Assert.Equal(4, vvCar.GetComponentsInChildren<Transform>().Count(vvTr => vvTr.name == "acc_Wheel1a(Clone)" && vvTr.parent.name == "lp1"));
	}

	[Fact]
	public void entering_the_arena_takes_the_buy_in_and_seeds_the_game_purse_in_a_started_scene()
	{
		this.start("Money1=1000");
		this.run("click cvsLobby click_ToArena");
		string vvShown = this.run("show", "mouse 300 200", "click Helm beginDrag");

		Assert.Equal("scnArena", Engine.ccvSceneName);
		// The 380 buy-in leaves 620 of the 1000 saved coins and seeds the game purse with 380.
		Assert.Equal(new[] { 620, 380, 380 }, new[] { AppValues.appMoney1, AppValues.appMoney1_Game, AppValues.appBuyin });
		Assert.Equal("380", text("cvsUi/pnlMoney1/txtMoney1"));
		Assert.Contains("text cvsUi/pnlMoney1/txtMoney1: 380", vvShown);
		Assert.DoesNotContain("pnlMarket", vvShown);
		// The show output must not list the market or game-over panel at the start of a game.
		Assert.DoesNotContain("pnlGameOver", vvShown);
	}

	[Fact]
	public void with_fewer_coins_than_the_buy_in_nothing_happens()
	{
		// 379 is one coin short of the 380 buy-in.
		this.start("Money1=379");
		this.run("click cvsLobby click_ToArena", "wait 0.1");

		Assert.Equal("scnLobby", Engine.ccvSceneName);
		Assert.Equal(379, AppValues.appMoney1);
	}

	[Fact]
	public void reset_restores_and_saves_the_defaults()
	{
		this.start("Money1=5000 Exp=900 Level=6 Mis3=40");
		this.run("click cvsLobby click_Reset");

		// Order sorts the saved lines, so the check does not depend on the order they were written
		// in.
		Assert.Equal(new[] { "Exp=0", "Level=1", "Mis1=400", "Mis2=20", "Mis3=4", "Money1=100" }, File.ReadAllLines(PlayerPrefs.path).Order());
		Assert.Equal(new[] { "100", "1" }, new[] { text("cvsLobby/pnlValue_Money1/txtValue"), text("cvsLobby/pnlValue_Level/txtLevel") });
	}

	[Fact]
	public void escape_quits()
	{
		this.start();
		this.run("press Escape");

		Assert.True(Engine.isQuit);
	}

	[Fact]
	public void arena_sets_up_teams_bases_units_landscape_and_hud()
	{
		this.start("Money1=1000 Mis2=30");
		this.run("click cvsLobby click_ToArena");
		GameObject vvLoading = find("pnlLoading");
		// The loading panel is read right after the click, before any time passes, and must be
		// hidden within 1.1 seconds.
		bool isLoadingAtFirst = vvLoading.activeSelf;
		this.run("wait 1.1");

		Assert.Equal(2, core.arrAiCores.Count);
		Assert.Equal(4, core.arrBasePoints.Count);
		Assert.True(player.isDeployed);
		Assert.Same(player.transform, Camera.main.transform.parent);
		Assert.Contains(core.theUnitMain.arrUnits.Cast<GameObject>(), vvGo => vvGo.GetComponent<mbvStUnit>().ccvTeamId == 2 && vvGo.GetComponent<mbvStUnit>().ccvUnitKindId == 5);
		Assert.Contains(core.theUnitMain.arrUnits.Cast<GameObject>(), vvGo => vvGo.GetComponent<mbvStUnit>().ccvUnitTypeId == UnitTypes.FLAG);
		Assert.Equal(25, GameObject.FindObjectsOfType<GameObject>().Count(vvGo => vvGo.tag == TagType.Ground));
		Assert.NotEmpty(core.theEnvMain.arrEnvs);
		// Mis2=30 from the prefs is kept, while the other stocks show their defaults.
		Assert.Equal(new[] { "380", "400", "30", "4" }, new[] { text("txtMoney1"), text("txtMis1Count"), text("txtMis2Count"), text("txtMis3Count") });
		Assert.True(isLoadingAtFirst);
		Assert.False(vvLoading.activeSelf);
		Assert.True(find("pnlIndicator").activeSelf);
		Assert.True(find("cvsUi/pnlIndicator/goItem/img_Car01_d").GetComponent<UnityEngine.UI.Image>().enabled);
	}

	[Fact]
	public void the_arena_sends_to_the_lobby_when_the_lobby_never_ran()
	{
		this.start();
		AppValues.appIsLobbyLoaded = false;
		// loadScene followed by a single step, with the lobby flag cleared, must send the game
		// back to the lobby.
		Engine.loadScene("scnArena");
		Engine.step();

		Assert.Equal("scnLobby", Engine.ccvSceneName);
	}

	[Fact]
	public void landscape_goes_back_to_its_pools_far_from_the_camera_and_is_reused()
	{
		this.startArena();
		Vector3 vvHome = player.transform.position;
		// The player is moved to z 400 so the landscape near home falls far from the camera.
		// Pooled items must be either active or hold node id 0. After the return home, some must
		// be back within 250 units while the node count stays the same.
		player.transform.position = new Vector3(0, 0, 400);
		this.run("wait 3");
		EnvMain vvEnv = core.theEnvMain;
		GameObject[] arrPooled = vvEnv.arrDisTree1a.Cast<GameObject>().Concat(vvEnv.arrDisGrass1a.Cast<GameObject>()).ToArray();
		int vvCells = vvEnv.arrEnvNodes.Count;
		player.transform.position = vvHome;
		this.run("wait 3");

		Assert.True(arrPooled.Length > 2);
		Assert.All(arrPooled, vvGo => Assert.True(vvGo.activeSelf || vvGo.GetComponent<mbvStEnv>().ccvEnvNodeId == 0));
		Assert.Contains(arrPooled, vvGo => vvGo.activeSelf && Vector3.Distance(vvGo.transform.position, vvHome) < 250);
		Assert.Equal(vvCells, vvEnv.arrEnvNodes.Count);
	}
}
