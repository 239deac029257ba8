/*
 * Plays each feature of the game end to end through the Play helpers: a test loads a level, feeds
 * scripted input lines, steps frames, then checks scene objects, saved PlayerPrefs, drawn GUI
 * entries and the ad counters. Each test starts with cleared preferences from the Play
 * constructor. Static state such as the GamePlayScript flags and the ad counters carries over
 * between tests, so a counter is read before the action and compared after it. The assembly
 * attribute keeps tests from running in parallel, which this shared state needs.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, in the order it comes up in play.
/// </summary>
public class JobTests : Play {
	[Fact]
	public void LevelStart_HelpOnTheFirstRun_ThenTheLabelChainStartsTheGame() {
		// The true flag leaves the "first" preference unset, so the help dialog is expected on
		// this run only.
		Load(4, true);
		Run("frames 1");
		Assert.True(Shown("help"));
		Assert.False(Shown("LeftJoystick") || Shown("RightJoystick") || Shown("pause"));
		// Pressing the help dialog closes it and brings up both sticks and the pause button, which
		// stayed hidden while help was up.
		Run("press 400 336");
		Assert.False(Shown("help"));
		Assert.True(Shown("LeftJoystick") && Shown("RightJoystick") && Shown("pause"));
		// Frames 1 + 29 + 100 add up to the 130 that Begin runs, so every later test starts at the
		// point where the label is at x 2 and the game has begun.
		Run("frames 29");
		Assert.Equal(0.2f, Named("Label").transform.position.x, 3);
		Assert.False(GamePlayScript.isGameStarted);
		Run("frames 100");
		Assert.Equal(2f, Named("Label").transform.position.x, 3);
		Assert.True(GamePlayScript.isGameStarted);
	}

	[Fact]
	public void Riding_ForwardBackTurnAndIdle() {
		Begin();
		GameObject horse = Named("Horse");
		// Forward at 0.8 for three frames reaches z 6, which is 2 units a frame, with the walk
		// clip and its sound playing.
		Run("left 0 0.8", "frames 3");
		Assert.Equal(6f, horse.transform.position.z, 3);
		Assert.Equal("walk", horse.animation.playing);
		Assert.True(horse.GetComponent<AudioSource>().isPlaying);
		// A full right turn for 30 frames and then a partial left turn for 10 frames must leave a
		// yaw of 12 degrees.
		Run("right 1 0", "frames 30", "right -0.6 0", "frames 10");
		Assert.Equal(12f, horse.transform.rotation.eulerAngles.y, 2);
		Run("right 0 0", "left 0 -0.8", "frames 1");
		Assert.Equal("walk_back", horse.animation.playing);
		// With both sticks centred the horse idles, turns kinematic and goes silent.
		Run("left 0 0", "frames 1");
		Assert.Equal("idle_03", horse.animation.playing);
		Assert.True(horse.GetComponent<Rigidbody>().isKinematic);
		Assert.False(horse.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Grabbing_ScoresOneAtATime_ThenThePopupAndPropReset() {
		Begin();
		// Grabbing a person saves the level score under the "GameSore" key as it is spelled, and
		// retags the person "default".
		Run("touch man1");
		Assert.Equal(300, collisionEntered.currentLevelScore);
		Assert.Equal(300, PlayerPrefs.GetInt("GameSore"));
		Assert.Equal("default", Named("man1").tag);
		Assert.True(Shown("wallet") && Shown("scoreshow"));
		Assert.Equal("300", Named("scoreshow").GetComponent<TextMesh>().text);
		// On the next frame the apple adds nothing, while the camera's local x moves to 0.956.
		Run("frames 1", "touch apple1");
		Assert.Equal(300, collisionEntered.currentLevelScore);
		Assert.Equal(0.956f, Named("Main Camera").transform.localPosition.x, 3);
		// After 15 frames the popup is hidden again and its scale is back at 0.5, but the wallet
		// is still shown.
		Run("frames 15");
		Assert.False(Shown("scoreshow"));
		Assert.Equal(0.5f, Named("scoreshow").transform.localScale.x);
		Assert.True(Shown("wallet"));
		// Eight frames later the wallet is gone and the camera is back at 0. A second touch on the
		// retagged man1 scores nothing.
		Run("frames 8", "touch man1");
		Assert.False(Shown("wallet"));
		Assert.Equal(0f, Named("Main Camera").transform.localPosition.x);
		Assert.Equal(300, collisionEntered.currentLevelScore);
		// Joan is worth 400 (700 − 300). Her grab is expected to show the bag and Miabag and hide
		// the apple and joanBag.
		Run("touch apple1", "frames 23", "touch joan");
		Assert.Equal(700, collisionEntered.currentLevelScore);
		Assert.True(Shown("bag") && Shown("Miabag"));
		Assert.False(Shown("apple") || Shown("joanBag"));
	}

	[Fact]
	public void Hud_ScoreLabel_AndEachOpenDialogOverTheDimmingTexture() {
		Begin();
		Run("touch man1", "frames 1");
		// Outside any dialog the HUD draws exactly one entry, the score label.
		Assert.Equal(new[] { "label '300' (101, 68, 200, 100)" }, GUI.drawn);
		// Pause, then the restart button; the next frame draws the dimming texture over the whole
		// 800 by 480 layout before the question.
		Run("press 760 34", "press 400 240", "frames 1");
		Assert.Equal("texture bg_transparent (0, 0, 800, 480)", GUI.drawn[1]);
		Assert.Equal("label 'Restart this level?' (200, 150, 400, 60)", GUI.drawn[2]);
	}

	[Fact]
	public void TimeUp_EmptyBarTiresTheHorse_ThenShowsTheTimeUpPicture() {
		Begin();
		int ads = ChartboostSDK.CBExternal.asked;
		// Riding forward for 960 frames empties the level 4 bar, which is expected to end the game
		// as tired.
		Run("left 0 0.8", "frames 960");
		Assert.True(GamePlayScript.tired && GamePlayScript.isGameOver);
		Assert.False(Shown("LeftJoystick") || Shown("RightJoystick"));
		GameObject horse = Named("Horse");
		Assert.Equal("death", horse.animation.playing);
		Assert.Equal(RigidbodyConstraints.FreezeAll, horse.GetComponent<Rigidbody>().constraints);
		// The level's cash is stored as 0, and the default of -1 shows that it was written at all.
		Assert.Equal(0, PlayerPrefs.GetInt("cash_level0", -1));
		Assert.Equal(ads + 1, ChartboostSDK.CBExternal.asked);
		// Right at game over the GameOver renderer has no sprite yet; the time-up picture comes 60
		// frames later.
		Assert.Null(Named("GameOver").GetComponent<SpriteRenderer>().sprite);
		Run("frames 60");
		Assert.Equal("timeup", Named("GameOver").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Shown("Mainmenu") && Shown("Restart") && Shown("Cashshow"));
		Assert.False(Shown("Next"));
	}

	[Fact]
	public void LevelComplete_1500PointsSaveTheResults() {
		Begin();
		int ads = ChartboostSDK.CBExternal.asked;
		Complete();
		Assert.True(GamePlayScript.isGameOver);
		int seconds = PlayerPrefs.GetInt("time_level0");
		Assert.Equal(3, seconds);
		// With 3 seconds, the time bonus is (30 − 3) / 60 of 100, truncated, added to a base of
		// 100, and the sum is multiplied by 10.
		Assert.Equal(10 * (100 + (int)((30 - seconds) / 60f * 100)), PlayerPrefs.GetInt("cash"));
		Assert.Equal(PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("cash_level0"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.Equal(3, PlayerPrefs.GetInt("level_star0"));
		Assert.Equal("Completed", Named("GameOver").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Shown("Mainmenu") && Shown("Next") && Shown("Restart"));
		Assert.Equal(ads + 1, ChartboostSDK.CBExternal.asked);
		// The bar is read after completion and must not change over the next 30 frames.
		float bar = Bar;
		Run("frames 30");
		Assert.Equal(bar, Bar);
	}

	[Fact]
	public void Crash_ShowsTheCrashedPictureAfterAFifthOfASecond() {
		Begin();
		int ads = ChartboostSDK.CBExternal.asked;
		// Code 1 is a crash, unlike the unknown code 4 in RuleTests.
		Send("SetGameOverWithCrash", 1);
		Assert.True(GamePlayScript.isCrashed && GamePlayScript.isGameOver);
		Assert.Contains("crash", AudioSource.played);
		Assert.Equal(0, PlayerPrefs.GetInt("cash_level0", -1));
		Assert.Equal(ads + 1, ChartboostSDK.CBExternal.asked);
		// After 5 frames the results are still hidden, and by 7 frames they show with 0 cash.
		Run("frames 5");
		Assert.False(Shown("Cashshow"));
		Run("frames 2");
		Assert.Equal("crashed", Named("GameOver").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("0", Named("Cashshow").GetComponent<TextMesh>().text);
		Assert.True(Shown("Mainmenu") && Shown("Restart"));
	}

	[Fact]
	public void Pause_OnlyAfterTheStart_StopsTheClock_AndResumes() {
		Load();
		int alerts = LeadBoltWrapper.asked;
		// At frame 60 the game has not started, so the pause press is ignored. By frame 130 it has
		// started and the press pauses.
		Run("frames 60", "press 760 34");
		Assert.False(GamePlayScript.isGamePaused);
		Run("frames 70", "press 760 34");
		Assert.True(GamePlayScript.isGamePaused);
		Assert.False(Shown("LeftJoystick") || Shown("RightJoystick"));
		Assert.Contains("button 'Resume' (300, 120, 200, 60)", GUI.drawn);
		Assert.Equal(alerts + 1, LeadBoltWrapper.asked);
		// The 300 paused frames must not count. Completing afterwards still records 3 seconds, the
		// same as an unpaused run.
		Run("frames 300", "press 760 34", "press 400 150");
		Assert.False(GamePlayScript.isGamePaused);
		Assert.True(Shown("LeftJoystick") && Shown("RightJoystick"));
		Run("frames 1");
		Assert.Equal(new[] { "label '0' (101, 68, 200, 100)" }, GUI.drawn);
		Complete();
		Assert.Equal(3, PlayerPrefs.GetInt("time_level0"));
	}

	[Fact]
	public void Restart_AsksFromThePause_AndReloadsAtOnceAfterGameOver() {
		Begin();
		// The restart dialog replaces the pause menu, so Resume is not drawn while Yes is.
		Run("press 760 34", "press 400 240", "frames 1");
		Assert.Contains("button 'Yes' (180, 250, 200, 60)", GUI.drawn);
		Assert.DoesNotContain("button 'Resume' (300, 120, 200, 60)", GUI.drawn);
		// The second button cancels and returns to the pause menu.
		Run("press 520 280", "frames 1");
		Assert.Contains("button 'Resume' (300, 120, 200, 60)", GUI.drawn);
		Run("press 400 240", "frames 1", "press 280 280");
		Assert.Equal(0f, Time.timeSinceLevelLoad);
		Assert.Equal(4, Application.loadedLevel);
		// The reloaded level has to play its 130-frame start again before Complete can score.
		Run("frames 130");
		Complete();
		// After game over the Restart button reloads at once, with no question asked.
		Run("press 558 351");
		Assert.Equal(0f, Time.timeSinceLevelLoad);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MainMenu_AsksFromThePause_CountsRateUs_AndLoadsTheMenu() {
		Begin();
		Run("press 760 34", "press 400 330", "press 520 280", "frames 1");
		Assert.Contains("button 'Resume' (300, 120, 200, 60)", GUI.drawn);
		Run("press 400 330", "frames 1", "press 280 280");
		Assert.Equal(0, Application.loadedLevel);
		// Leaving through the pause dialog counts the rate-us preference up to 1 and sets the ad
		// flag to 2.
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
		// A rate-us value of -1 must stay as it is when the Mainmenu button on the results is
		// used.
		PlayerPrefs.SetInt("rateus", -1);
		Begin();
		Complete();
		Run("press 242 351");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void NextLevel_LoadsTheNextBuildIndex() {
		Begin(9);
		Complete();
		Run("press 400 351");
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void Cart_SteersToTheActiveWaypoint_AndLoops() {
		Load();
		// Over the first 10 frames the cart drives past z 10 and its tyre turns.
		Run("frames 10");
		GameObject cart = Named("cart");
		Assert.True(cart.transform.position.z > 10);
		Assert.NotEqual(0f, Named("tyre1").transform.localRotation.x);
		// Reaching a waypoint advances the index and leaves only the next point active. After
		// point3 the index wraps to 0 and point1 comes back.
		Run("trigger cart point1");
		Assert.Equal(1, cart.GetComponent<cartScript>().waypoint);
		Assert.False(Named("point1").activeSelf || Named("point3").activeSelf);
		Assert.True(Named("point2").activeSelf);
		Run("trigger cart point2", "trigger cart point3");
		Assert.Equal(0, cart.GetComponent<cartScript>().waypoint);
		Assert.True(Named("point1").activeSelf);
	}

	[Fact]
	public void HorseRoute_IdlesAtTheSecondWaypoint_ThenWalks_AndRunsFromTheFirst() {
		Load();
		// Reaching way1 makes the horse idle in place. It starts walking between 149 and 151
		// frames later.
		Run("frames 1", "trigger routeHorse way1");
		GameObject horse = Named("routeHorse");
		Assert.Equal("Horse_Idle", horse.animation.playing);
		Vector3 stop = horse.transform.position;
		Run("frames 149");
		Assert.Equal(stop, horse.transform.position);
		Run("frames 2");
		Assert.Equal("Horse_Walk", horse.animation.playing);
		Run("frames 1");
		Vector3 step = horse.transform.position;
		Run("frames 1");
		// Walking covers 0.55 a frame. After the next three waypoints it runs at 1.5 a frame.
		Assert.Equal(0.55f, (horse.transform.position - step).magnitude, 3);
		Run("trigger routeHorse way2", "trigger routeHorse way3", "trigger routeHorse way4");
		Assert.Equal("Horse_Run", horse.animation.playing);
		step = horse.transform.position;
		Run("frames 1");
		Assert.Equal(1.5f, (horse.transform.position - step).magnitude, 3);
	}

	[Fact]
	public void Follower_StrafesWhileFacingItsTarget() {
		Load();
		Run("frames 30");
		Transform follower = Named("follower").transform, target = Named("followTarget").transform;
		Vector3 toTarget = target.position - follower.position;
		// The follower's forward, scaled by the distance, must match the offset to the target, so
		// it faces the target while its x passes 32.
		Assert.Equal(0f, (follower.TransformDirection(Vector3.forward) * toTarget.magnitude - toTarget).magnitude, 3);
		Assert.InRange(toTarget.magnitude, 10f, 10.2f);
		Assert.True(follower.position.x > 32);
	}

	[Fact]
	public void HorseDrive_MovesStraightAheadEveryFrame() {
		Load();
		Run("frames 10");
		// Ten frames of driving straight ahead must put the horse at z 5.5.
		Assert.Equal(5.5f, Named("driveHorse").transform.position.z, 3);
	}

	[Fact]
	public void Arrow_FadesToHalfOverNineTenthsOfASecond_AndLoops() {
		Load();
		// In the iTween stub a loop sets elapsed back to the delay while the start alpha is kept,
		// so one frame after the fade reaches 0.5 the alpha jumps back above 0.9.
		Run("frames 28");
		Assert.Equal(0.5f, Named("arrow").GetComponent<SpriteRenderer>().color.a, 3);
		Run("frames 1");
		Assert.True(Named("arrow").GetComponent<SpriteRenderer>().color.a > 0.9f);
	}

	[Fact]
	public void Checkpoints_PassOn_SkippingTheWaypoints() {
		Load();
		// Triggers from a waypoint and from siranColider must not count as checkpoints, so only
		// one checkpoint sound is played.
		Run("frames 1", "trigger Horse checkpoint1", "trigger Horse way1", "trigger Horse siranColider");
		Assert.False(Named("checkpoint1").activeSelf);
		Assert.True(Named("checkpoint2").activeSelf);
		Assert.Single(AudioSource.played, "checkpoint");
		Run("trigger Horse checkpoint2", "trigger Horse checkpoint3");
		Assert.False(Named("checkpoint2").activeSelf || Named("checkpoint3").activeSelf);
		Assert.Equal(3, AudioSource.played.Count);
	}

	[Fact]
	public void PathsAndHurdles_FollowTheAmbulanceAndTheTruck() {
		Load();
		// Turning the traffic off hides the hurdles and shows the paths. Turning the ambulance
		// off, with traffic back on, reverses both.
		Run("frames 1", "active traffic off", "frames 1");
		Assert.False(Named("hurdle1").activeSelf || Named("hurdle2").activeSelf);
		Assert.True(Named("path1").activeSelf && Named("path2").activeSelf);
		Run("active traffic on", "active ambulance off", "frames 1");
		Assert.True(Named("hurdle1").activeSelf && Named("hurdle2").activeSelf);
		Assert.False(Named("path1").activeSelf || Named("path2").activeSelf);
	}

	[Fact]
	public void Timer_PauseResumeIncrementDecrementAndToggle() {
		Load(0);
		Timer timer = new GameObject("timer").AddComponent<Timer>();
		// The 0.9-second period makes Toggle return true once after it passes and then false until
		// the next one.
		timer.SetTimeDuration(0.9f);
		Run("frames 16");
		Assert.False(timer.Toggle());
		Run("frames 15");
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		// While paused, 30 frames leave the elapsed time at 1 second. After resume, the same 30
		// frames bring it to 2.
		timer.pause();
		Run("frames 30");
		Assert.Equal(1f, timer.GetElapsedSeconds(), 3);
		Assert.False(timer.Toggle());
		timer.resume();
		Run("frames 30");
		Assert.Equal(2f, timer.GetElapsedSeconds(), 3);
		Assert.True(timer.Toggle());
		// Increment takes time off: 2 − 1.5 = 0.5. Decrement(1) then reads 1 as whole seconds, and
		// Increment(5) stops at 0 rather than going negative.
		timer.Increment(1.5f);
		Assert.Equal(0.5f, timer.GetElapsedSeconds(), 3);
		timer.Decrement(1);
		Assert.Equal(1, timer.GetElapsedTime());
		timer.Increment(5);
		Assert.Equal(0f, timer.GetElapsedSeconds(), 3);
		timer.Decrement(9);
		Assert.Equal(0f, timer.GetElapsedSeconds(), 3);
	}

	[Fact]
	public void Utils_ScaleFromThe800By480Layout_AndReportTheBackKey() {
		// At the 800 by 480 layout every scaling helper returns its input unchanged.
		Assert.Equal(400f, Utils.getX(400));
		Assert.Equal(240f, Utils.getY(240));
		Assert.Equal(800f, Utils.percX(800));
		Assert.Equal(480f, Utils.percY(480));
		Assert.False(new Utils().isBackKeyPressed());
		Input.key = KeyCode.Escape;
		Assert.True(new Utils().isBackKeyPressed());
		// The key is reset so that later tests do not see Escape held.
		Input.key = KeyCode.None;
	}
}
