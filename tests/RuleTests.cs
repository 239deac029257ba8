/*
 * Pins down the thresholds and formulas behind the game's features: when the help is skipped, bar
 * drain rates, stick dead zones, the cash formula per level, star and best-time updates, coin
 * boxes from level index 13, and which outcome codes end a game. Saved preferences carry across
 * the Begin calls within one test, which is what the only-rising and never-paid-twice checks rely
 * on.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Play {
	[Fact]
	public void LevelStart_LaterRunsSkipTheHelp() {
		Load();
		Run("frames 1");
		Assert.False(Shown("help"));
		Assert.True(Shown("LeftJoystick") && Shown("RightJoystick") && Shown("pause"));
	}

	[Theory]
	[InlineData(4, 0.028f)]
	[InlineData(13, 0.018f)]
	public void LifeBar_DrainsAtTheLevelsRate(int level, float perSecond) {
		Load(level);
		Run("frames 1");
		float full = Bar;
		Run("frames 30");
		Assert.Equal(full - perSecond, Bar, 4);
	}

	[Fact]
	public void Riding_StickThresholds() {
		Begin();
		GameObject horse = Named("Horse");
		// A forward push of 0.35 does not move the horse and 0.4 does. A turn of 0.8 or -0.5 does
		// not turn it, while 1 does.
		Run("left 0 0.35", "right 1 0", "frames 5");
		Assert.Equal("idle_03", horse.animation.playing);
		Assert.Equal(0f, horse.transform.position.z);
		Assert.Equal(0f, horse.transform.rotation.eulerAngles.y);
		Run("left 0 0.4", "right 0.8 0", "frames 5");
		Assert.Equal("walk", horse.animation.playing);
		Assert.Equal(0f, horse.transform.rotation.eulerAngles.y);
		Run("right -0.5 0", "frames 5", "left 0 1.1", "frames 1");
		Assert.Equal(0f, horse.transform.rotation.eulerAngles.y);
		Assert.Equal(20f, horse.transform.position.z, 3);
	}

	[Theory]
	[InlineData(8, 500, 60, 0)]
	[InlineData(9, 600, 30, 100)]
	public void Results_LevelBaseTimeBonusAndLifeBonusAfterTheFifthLevel(int level, int levelBase, int worstTime, int lifeBonus) {
		Begin(level);
		Complete();
		int seconds = PlayerPrefs.GetInt("time_level" + (level - 4));
		// Preference keys use the level index, which is the build index minus 4. For build 9: 10 ×
		// (600 + time bonus against 30 s + 100 life bonus).
		Assert.Equal(10 * (levelBase + (int)((worstTime - seconds) / 60f * 100) + lifeBonus), PlayerPrefs.GetInt("cash"));
	}

	// Completes level 4 that many frames after the start, with a bar that does not run out first.
	static void FinishAfter(int frames) {
		Begin();
		// A bar of scale 9 keeps the long runs from timing out before Complete.
		Named("lifebar").transform.localScale = Vector3.one * 9;
		Run("frames " + frames);
		Complete();
	}

	[Fact]
	public void Results_StarsByTime_OnlyRising_BestTimeOnlyFalling_ASlowFinishTakesCash() {
		FinishAfter(2800);
		Assert.Equal(1, PlayerPrefs.GetInt("level_star0"));
		Assert.Equal(96, PlayerPrefs.GetInt("time_level0"));
		// At 96 s the time bonus is (30 − 96) / 60 × 100 = −110, so the cash is 10 × (100 − 110) =
		// −100.
		Assert.Equal(-100, PlayerPrefs.GetInt("cash"));
		FinishAfter(2400);
		Assert.Equal(2, PlayerPrefs.GetInt("level_star0"));
		Assert.Equal(83, PlayerPrefs.GetInt("time_level0"));
		// A slower rerun keeps 2 stars and the best time of 83.
		FinishAfter(2800);
		Assert.Equal(2, PlayerPrefs.GetInt("level_star0"));
		Assert.Equal(83, PlayerPrefs.GetInt("time_level0"));
		FinishAfter(0);
		Assert.Equal(3, PlayerPrefs.GetInt("level_star0"));
		Assert.Equal(3, PlayerPrefs.GetInt("time_level0"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void Results_BoxFromLevelIndex13OnceACoinWasCounted_NeverPaidTwice() {
		Begin(16);
		// A coin at build 16 (index 12) and a run at index 13 without a coin must leave no coins.
		Send("Coin_Tick", 1);
		Complete();
		Begin(17);
		Complete();
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		for (int run = 0; run < 2; run++) {
			Begin(17);
			Send("Coin_Tick", 1);
			Complete();
		}
		Assert.Equal(3, PlayerPrefs.GetInt("box_level13"));
		// Both coin runs at index 13 pay 300 in total, one payment, and "levels" becomes the index
		// plus 2.
		Assert.Equal(300, PlayerPrefs.GetInt("coins"));
		Assert.Equal(15, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void Outcomes_NoNextAfterBuildIndex22_AndAnUnknownCodeEndsNothing() {
		Begin(23);
		Complete();
		Assert.False(Shown("Next"));
		// Without a Next button, Restart is expected at local x 0.385.
		Assert.Equal(0.385f, Named("Restart").transform.localPosition.x, 3);
		Begin();
		int ads = ChartboostSDK.CBExternal.asked;
		Send("SetGameOverWithCrash", 4);
		Assert.False(GamePlayScript.isGameOver);
		Assert.Equal(-1, PlayerPrefs.GetInt("cash_level0", -1));
		Assert.Equal(ads, ChartboostSDK.CBExternal.asked);
	}
}
