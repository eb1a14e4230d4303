/*
 * Plays whole arena games through the Play helpers. Each test starts a fresh arena, feeds input
 * lines such as mouse, click, press and wait to the command runner, and reads the game's state
 * through core and player. Values needed from the middle of a run are saved into locals before
 * later commands change them, and all the checks come at the end. Some tests call the game's own
 * methods, such as hitUnit, tickAi or targetToPos, so they can reach a case without waiting for it
 * to happen in play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
	[Fact]
	public void helm_drag_drives_and_turns_the_tank_and_the_brake_stops_it()
	{
		this.startArena();
		Vector3 vvStart = player.transform.position;
		float vvYaw = player.transform.eulerAngles.y;
		// The drag goes from (300, 200) to (340, 300) and is held for one second before release.
		// The tank must then have moved more than 2 units and turned about 10 degrees.
		this.run("mouse 300 200", "click Helm beginDrag", "mouse 340 300", "wait 1", "click Helm endDrag");
		Vector3 vvMoved = player.transform.position;
		// The position is read half a second after the brake and again half a second later. If the
		// two are equal, the tank has stopped.
		this.run("click Helm mouseDown_Break", "wait 0.5");
		Vector3 vvStopped = player.transform.position;
		this.run("wait 0.5");

		Assert.True(Vector3.Distance(vvStart, vvMoved) > 2);
		// Precision 0 rounds both values to whole degrees, so a yaw change from 9.5 to 10.5
		// passes.
		Assert.Equal(10, player.transform.eulerAngles.y - vvYaw, 0);
		Assert.Equal(vvStopped, player.transform.position);
	}

	[Fact]
	public void f_fires_light_bolts_while_held_and_g_h_one_heavy_bolt_each()
	{
		this.startArena();
		player.transform.position = new Vector3(0, 0, -300);
		// F is held for one second. The light stock starts at 400, so a reading of 397 or 398
		// means two or three bolts were fired.
		this.run("press F", "wait 1", "release F");
		int vvMis1 = core.aiCore.ccvMis1;
		// A further second after release must leave the light count unchanged. G and H are pressed
		// once each and must lower the heavy stocks from 20 and 4 to 19 and 3.
		this.run("wait 1", "press G", "release G", "press H", "release H");

		Assert.InRange(vvMis1, 397, 398);
		Assert.Equal(vvMis1, core.aiCore.ccvMis1);
		Assert.Equal(new[] { 19, 3 }, new[] { core.aiCore.ccvMis2, core.aiCore.ccvMis3 });
		Assert.Equal(new[] { vvMis1.ToString(), "19", "3" }, new[] { text("txtMis1Count"), text("txtMis2Count"), text("txtMis3Count") });
		// At least one light bolt still in flight must have type BOLT_1c and the player as its
		// source.
		Assert.Contains(GameObject.FindObjectsOfType<mbvBolt1>(), vvBolt => vvBolt.ccvMissileTypeId == MissileType.BOLT_1c && vvBolt.goSource == player.gameObject);
	}

	[Fact]
	public void with_the_stock_at_zero_no_bolt_flies_and_missiles_left_shows()
	{
		this.startArena();
		// Four H presses use up the 4 heavy bolts in the starting stock. The last missile id is
		// read afterwards, so the fire click that follows can be shown to launch nothing.
		this.run("press H", "release H", "press H", "release H", "press H", "release H", "press H", "release H");
		int vvBolts = core.theUnitMain.ccvLastMissileId;
		this.run("click Helm mouseDown_Fire03");

		Assert.Equal(0, core.aiCore.ccvMis3);
		Assert.Equal(vvBolts, core.theUnitMain.ccvLastMissileId);
		Assert.Equal("0 Missiles Left, you can purchase from Market", text("txtMissileInfo"));
	}

	[Fact]
	public void a_hit_damages_shows_the_target_and_turns_it_on_the_shooter_a_kill_pays()
	{
		this.startArena();
		// A kind-2 enemy is placed 10 units ahead and hit by one G bolt. Its health, the target
		// panel text and its own target are read half a second later.
		mbvStUnit vvHeavy = ahead(unit(2, UnitTypes.LAND_MOBILE, 2), 10);
		this.run("press G", "release G", "wait 0.5");
		int vvHealth = vvHeavy.ccvHealth;
		string vvPanel = text("txtHealthInfo2");
		GameObject vvShooterTarget = vvHeavy.goTarget;
		// A kind-4 enemy 6 units ahead must die from one H bolt. It and its minimap marker are
		// compared with == null instead of Assert.Null, so the check goes through the type's own
		// equality operator.
		mbvStUnit vvLight = ahead(unit(2, UnitTypes.LAND_MOBILE, 4), 6);
		GameObject vvMiniMapItem = vvLight.goMiniMapItem;
		this.run("press H", "release H", "wait 0.5");

		// The friendly-fire test shows a kind-2 unit starting at 500 health, so one G bolt took
		// off 80.
		Assert.Equal(420, vvHealth);
		Assert.Equal("420", vvPanel);
		Assert.Same(player.gameObject, vvShooterTarget);
		Assert.True(vvLight == null);
		Assert.True(vvMiniMapItem == null);
		// The kill pays 5: the game purse goes from the 380 buy-in to 385 and game experience goes
		// to 1. The team core's money and the shown text must match.
		Assert.Equal(new[] { 385, 1, 385 }, new[] { AppValues.appMoney1_Game, AppValues.appExp_Game, core.aiCore.ccvMoney1 });
		Assert.Equal("385", text("txtMoney1"));
	}

	[Fact]
	public void a_killed_flag_drops_loot_and_shooting_it_heals_150()
	{
		this.startArena("Money1=1000 Level=2");
		ahead(unit(2, UnitTypes.LAND_MOBILE, 5), 8);
		// Two H bolts kill the kind-5 unit. After that a loot unit is looked up and moved 6 units
		// ahead.
		this.run("press H", "release H", "press H", "release H", "wait 0.5");
		mbvStUnit vvLoot = ahead(unit(2, UnitTypes.LOOT, 1), 6);
		// Health is set to 1000 so the gain is easy to see. Shooting the loot must remove it and
		// give 1150, with up to 3 more allowed for regeneration during the wait.
		player.ccvHealth = 1000;
		this.run("press G", "release G", "wait 0.3");

		Assert.True(vvLoot == null);
		Assert.InRange(player.ccvHealth, 1150, 1153);
		Assert.Equal("150 Rapairs have gained", text("txtToolTip1"));
		// With Level=2, one kind-5 kill leaves the game running.
		Assert.False(core.isGameOver());
	}

	[Fact]
	public void idle_enemies_target_drive_to_the_player_stop_in_hit_range_and_fire()
	{
		this.startArena();
		player.transform.position = new Vector3(0, 0, -300);
		mbvStUnit vvEnemy = unit(2, UnitTypes.LAND_MOBILE, 2);
		// The player is at z -300 and the enemy at z -275, so they start 25 apart. Twelve seconds
		// in all must bring the enemy to the player and stop it within range.
		vvEnemy.transform.position = new Vector3(0, 0, -275);
		// A plain move order drives without firing at the point.
		mbvStUnit vvMover = unit(2, UnitTypes.LAND_MOBILE, 4);
		vvMover.transform.position = new Vector3(-150, 0, -300);
		// The mover gets a plain move order from z -300 to z -200. Within three seconds it must
		// pass z -297 without firing any bolt.
		vvMover.targetToPos("Glo", new Vector3(-150, 0, -200));
		int vvHealth = player.ccvHealth;
		this.run("wait 3");
		GameObject vvTarget = vvEnemy.goTarget;
		Assert.True(vvMover.transform.position.z > -297);
		Assert.DoesNotContain(GameObject.FindObjectsOfType<mbvBolt1>(), vvBolt => vvBolt.goSource == vvMover.gameObject);
		this.run("wait 9");

		Assert.Same(player.gameObject, vvTarget);
		Assert.InRange(vvEnemy.getDistToPos(player.transform.position), 9, vvEnemy.ccvHitRange + 1);
		Assert.False(vvEnemy.isMoving);
		// Team 2's own light stock must have been used, which shows the enemy fired.
		Assert.True(core.getAiCore(2).ccvMis1 < 300);
		Assert.True(player.ccvHealth < vvHealth);
	}

	[Fact]
	public void spawning_bases_near_the_camera_add_units_every_5_seconds_up_to_their_maximum()
	{
		this.startArena("Money1=1000 Level=2");
		BasePoint vvBase = core.arrBasePoints.Cast<BasePoint>().First(vvB => vvB.isSpawn && vvB.ccvUnitKindId == 4);
		// The player is put 80 to the side of the kind-4 spawning base and 40 behind it. The
		// camera is parented to the player, so it is near the base.
		player.transform.position = vvBase.vecPos + new Vector3(80, 0, -40);
		this.run("wait 4.5");
		int vvAfterOneTick = vvBase.curUnitCount;
		// After 4.5 seconds exactly one unit must exist. Five more seconds for each unit of the
		// maximum must fill the base.
		this.run("wait " + (5 * vvBase.maxUnitCount));

		Assert.Equal(1, vvAfterOneTick);
		Assert.Equal(vvBase.maxUnitCount, vvBase.curUnitCount);
		Assert.Equal(vvBase.maxUnitCount, core.theUnitMain.getBasePointLevelUnitCount(vvBase.ccvBasePointLevelId, UnitTypes.LAND_MOBILE, 4));
		// A positive tmcTempStop after the full wave marks the pause that the wave test checks
		// step by step.
		Assert.True(vvBase.tmcTempStop > 0);
	}

	[Fact]
	public void player_destroyed_is_lost_and_three_seconds_later_the_game_over_panel_saves()
	{
		this.startArena();
		mbvStUnit vvEnemy = unit(2, UnitTypes.LAND_MOBILE, 2);
		ahead(vvEnemy, 10);
		// Health 10 makes the first hits fatal. Six seconds cover the loss plus the three-second
		// delay before the panel appears.
		player.ccvHealth = 10;
		vvEnemy.targetToObj(player.gameObject);
		string vvLog = this.log("wait 6");

		Assert.Equal("lost", core.stGameOverStatus);
		Assert.True(find("pnlGameOver").activeSelf);
		Assert.Equal(new[] { "Game Over", "You Lost!", "(-) 380", "(+) 380", "(+) 0" },
			new[] { text("txtHeader"), text("txtStatus"), text("txtValue1"), text("txtValue2"), text("txtValue3") });
		// 1000 is saved again after the loss: the 620 left after the 380 buy-in, plus the 380
		// shown on the panel.
		Assert.Contains("Money1=1000", File.ReadAllLines(PlayerPrefs.path));
		// log() captures console output, so the line written when the interstitial ad is shown can
		// be found in it.
		Assert.Contains("interstitial interstitial shown", vvLog);
	}

	[Fact]
	public void every_kind5_flag_destroyed_is_won()
	{
		this.startArena();
		ahead(unit(2, UnitTypes.LAND_MOBILE, 5), 8);
		// In level 1 two H bolts destroy the single kind-5 unit. The status is read at once, and
		// the panel 3.5 seconds later.
		this.run("press H", "release H", "press H", "release H", "wait 0.5");
		string vvStatus = core.stGameOverStatus;
		this.run("wait 3.5");

		Assert.Equal("won", vvStatus);
		Assert.Equal(new[] { "Congratulations!!!", "You Win!", "(+) 385", "1" }, new[] { text("txtHeader"), text("txtStatus"), text("txtValue2"), text("txtExp1") });
		// The single experience point from the win must also be saved to the prefs file.
		Assert.Contains("Exp=1", File.ReadAllLines(PlayerPrefs.path));
	}

	[Fact]
	public void the_tank_regains_3_health_a_second_up_to_its_maximum()
	{
		this.startArena();
		player.transform.position = new Vector3(0, 0, -300);
		// Health is lowered to 1000 away from enemies. Two seconds at 3 a second give 1006, which
		// is shown as 1.006 with a dot between the thousands.
		player.ccvHealth = 1000;
		this.run("wait 2");
		int vvHealth = player.ccvHealth;
		string vvPanel = text("txtHealthInfo1");
		// Set one below the maximum, health gets one more second of gain. It must stop at the
		// maximum rather than go 2 past it.
		player.ccvHealth = player.ccvHealthMax - 1;
		this.run("wait 1");

		Assert.Equal(1006, vvHealth);
		Assert.Equal("1.006", vvPanel);
		Assert.Equal(player.ccvHealthMax, player.ccvHealth);
	}

	[Fact]
	public void a_friendly_hit_does_no_damage_and_does_not_turn_the_unit_on_its_teammate()
	{
		this.startArena();
		mbvStUnit vvShooter = unit(2, UnitTypes.LAND_MOBILE, 4);
		mbvStUnit vvFriend = unit(2, UnitTypes.LAND_MOBILE, 2);
		vvFriend.transform.position = new Vector3(0, 0, 300);
		// Both units are on team 2, and hitUnit is called directly with 80 damage. The friend's
		// health staying at 500, with no target set, shows friendly fire is ignored.
		core.theUnitMain.hitUnit(vvShooter.gameObject, vvFriend.gameObject, vvShooter.gameObject, 80);

		Assert.Equal(500, vvFriend.ccvHealth);
		Assert.Null(vvFriend.goTarget);
	}

	[Fact]
	public void a_base_pauses_after_a_full_wave_and_resumes_on_a_tick_after_60_seconds()
	{
		this.startArena("Money1=1000 Level=2");
		BasePoint vvBase = core.arrBasePoints.Cast<BasePoint>().First(vvB => vvB.isSpawn && vvB.ccvUnitKindId == 2);
		player.transform.position = vvBase.vecPos + new Vector3(80, 0, -40);
		AiCore vvAiCore = core.getAiCore(2);
		// The clock is set to second 200 and team 2's AI is ticked by hand. The first tick fills
		// the wave and records the pause as starting at 200.
		core.ccvSecond = 200;
		vvAiCore.tickAi();
		long vvPausedAt = vvBase.tmcTempStop;
		// Emptying the count during the pause must spawn nothing, so genUnitCount stays at 1.
		vvBase.curUnitCount = 0;
		vvAiCore.tickAi();
		int vvWhilePaused = vvBase.genUnitCount;
		// Second 261 is 61 seconds after the pause began. The first tick there only ends the
		// pause, and the next tick spawns the second unit.
		core.ccvSecond = 261;
		vvAiCore.tickAi();
		int vvOnClearing = vvBase.genUnitCount;
		vvAiCore.tickAi();

		Assert.Equal(200, vvPausedAt);
		Assert.Equal(new[] { 1, 1, 2 }, new[] { vvWhilePaused, vvOnClearing, vvBase.genUnitCount });
	}

	[Fact]
	public void shot_loot_heals_the_player_no_higher_than_its_maximum()
	{
		this.startArena("Money1=1000 Level=2");
		// Loot is made directly with genLoot and then looked up as team 2's kind-1 loot.
		core.theUnitMain.genLoot(1, 2, 0, 300, 0);
		mbvStUnit vvLoot = unit(2, UnitTypes.LOOT, 1);
		// With health 10 below the maximum, the loot's heal is capped at the maximum, and the
		// tooltip panel still opens.
		player.ccvHealth = player.ccvHealthMax - 10;
		core.theUnitMain.hitUnit(player.gameObject, vvLoot.gameObject, player.gameObject, 15);

		Assert.Equal(player.ccvHealthMax, player.ccvHealth);
		Assert.True(find("pnlToolTip1").activeSelf);
	}

	[Fact]
	public void the_game_is_won_only_when_the_last_kind5_flag_falls()
	{
		this.startArena("Money1=1000 Level=2");
		UnitMain vvUnits = core.theUnitMain;
		// Killing a FLAG-type unit must not end the game. Only LAND_MOBILE units of kind 5 count
		// toward the win.
		vvUnits.hitUnit(player.gameObject, unit(2, UnitTypes.FLAG, 1).gameObject, player.gameObject, 1000);
		bool isOverAfterFlagUnit = core.isGameOver();
		vvUnits.hitUnit(player.gameObject, unit(2, UnitTypes.LAND_MOBILE, 5).gameObject, player.gameObject, 1000);
		this.run("wait 0.02");
		bool isOverWithFlagsLeft = core.isGameOver();
		// Each pass kills the next kind-5 unit. The loop ends when unit() returns null, and only
		// then must the status be won.
		while (unit(2, UnitTypes.LAND_MOBILE, 5) != null)
		{
			vvUnits.hitUnit(player.gameObject, unit(2, UnitTypes.LAND_MOBILE, 5).gameObject, player.gameObject, 1000);
		}

		Assert.False(isOverAfterFlagUnit);
		Assert.False(isOverWithFlagsLeft);
		Assert.Equal("won", core.stGameOverStatus);
	}
}
