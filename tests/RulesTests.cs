/*
 * Checks game rules that need no running scene: loading saved progress, level thresholds from
 * experience, and language texts. Tests either point PlayerPrefs.path at their own temp file or
 * call the static helpers directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void loadPlayerPrefs_raises_stored_money_and_missiles_to_the_defaults()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllLines(PlayerPrefs.path, new[] { "Money1=5", "Mis1=10", "Mis2=30", "Mis3=0", "Exp=7", "Level=0" });

		AppValues.loadPlayerPrefs();

		// Stored values below the defaults are raised: money 5 to 100, Mis1 10 to 400 and Mis3 0
		// to 4. Mis2=30 is above its default of 20 and is kept, as are Exp and even Level 0.
		Assert.Equal(new[] { 100, 400, 30, 4, 7, 0 },
			new[] { AppValues.appMoney1, AppValues.appMis1, AppValues.appMis2, AppValues.appMis3, AppValues.appExp, AppValues.appLevel });
	}

	[Fact]
	public void loadPlayerPrefs_without_saved_progress_gives_the_defaults()
	{
		// GetTempFileName creates an empty file, so nothing is stored and every value comes from
		// the defaults.
		PlayerPrefs.path = Path.GetTempFileName();

		AppValues.loadPlayerPrefs();

		Assert.Equal(new[] { 100, 0, 1, 400, 20, 4 },
			new[] { AppValues.appMoney1, AppValues.appExp, AppValues.appLevel, AppValues.appMis1, AppValues.appMis2, AppValues.appMis3 });
	}

	/// <summary>
	/// 29 XP is still level 1 and 30 is level 2, matching the thresholds 30, 80 and 150 checked
	/// below. A very large XP is capped at level 100.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(29, 1)]
	[InlineData(30, 2)]
	[InlineData(79, 2)]
	[InlineData(80, 3)]
	[InlineData(150, 4)]
	[InlineData(100000000, 100)]
	public void level_is_the_last_whose_threshold_the_xp_reached(int ppXp, int ppLevel)
	{
		Assert.Equal(ppLevel, Level.GetCurrentLevel(ppXp));
	}

	[Fact]
	public void level_thresholds_are_rounded_to_tens()
	{
		Assert.Equal(new[] { 0, 0, 30, 80, 150 },
			new[] { Level.GetXPNeededForLevel(0), Level.GetXPNeededForLevel(1), Level.GetXPNeededForLevel(2), Level.GetXPNeededForLevel(3), Level.GetXPNeededForLevel(4) });
	}

	[Fact]
	public void texts_come_in_english_or_turkish_and_unknown_ones_as_their_code()
	{
		LangTexts.initComp(2);
		string vvTurkish = LangTexts.getLangText("GOver_Lost");
		// Language 3 has no table, so the code itself comes back. Language 1 is set afterwards
		// because the setting is static and the English checks need it.
		LangTexts.initComp(3);
		string vvOther = LangTexts.getLangText("GOver_Lost");
		LangTexts.initComp(1);

		Assert.Equal("Kaybettin!", vvTurkish);
		Assert.Equal("GOver_Lost", vvOther);
		Assert.Equal("You Lost!", LangTexts.getLangText("GOver_Lost"));
		Assert.Equal("No_Such", LangTexts.getLangText("No_Such"));
	}
}
