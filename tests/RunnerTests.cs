/*
 * Plays the runner through levels 0 to 2 and through small custom levels. Input comes from waits,
 * swipes, keys, tilt, and "touch" and "leave" commands on tagged colliders. The tests then check
 * positions, headings, the Config statics, the clips that played and the animations that run.
 * Start seeds UnityEngine.Random, so random choices of lands, obstacles and crystals repeat from
 * run to run. Tests that set Config fields before Start rely on the base constructor putting those
 * statics back before the next test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The runner's jobs, through the host's levels and typed commands.</summary>
public class RunnerTests : GameTest
{
	static Vector3 Position(string name) { return Find(name).transform.position; }
	/// <summary>
	/// Heading is the player's yaw in degrees, so turns show up as 0, 90 and 180.
	/// </summary>
	static float Heading() { return Find("Player").transform.eulerAngles.y; }

	[Fact]
	public void SplashFadesThenLoadsTheMainMenu()
	{
		Start(0);
		// At 3.5 s the fade has not turned forward yet; by 3.8 s it has, while level 0 is still
		// loaded, and one second later level 1 is loaded.
		Run("wait 3.5");
		Assert.False(Find("Fade").GetComponent<TweenColor>().forward);
		Run("wait 0.3");
		Assert.True(Find("Fade").GetComponent<TweenColor>().forward);
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuIdlesUntilPlayThenRunsOffAndLoadsTheGame()
	{
		Start(1);
		Run("wait 15");
		// Any one of the three idle clips may be playing, because the menu character picks among
		// them at random.
		Assert.Contains(Playing("Gladba"), new[] { "chest", "idle1", "idle2" });
		Assert.True(Played("goom") && Played("yell1"));
		Assert.True(Played("menuMusic"));
		Vector3 start = Position("Gladba");
		Run("send MainMenu gotoGame", "wait 0.3");
		Assert.True(Played("wrar"));
		Assert.True(Find("Fade").GetComponent<TweenColor>().forward);
		Assert.Equal("run", Playing("Gladba"));
		// The played list is cleared here, so the next check proves that "goom" is not played
		// again once the run-off has begun.
		AudioSource.played.Clear();
		Run("wait 1.5");
		Assert.True(Position("Gladba").z > start.z + 20);
		Assert.False(Played("goom"));
		Run("wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MuteButtonsFollowTheSettingAndSetTheVolume()
	{
		// This is set before Start so the menu reads it when it builds its buttons. A muted start
		// shows only the unmute button.
		Config.IS_MUTE = true;
		Start(1);
		Run("wait 0.1");
		Assert.False(Any("MuteButton").activeSelf);
		Assert.True(Any("UnMuteButton").activeSelf);
		Run("send MainMenu unMute");
		Assert.Equal(1, AudioListener.volume);
		Run("send MainMenu mute");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Config.IS_MUTE);
		// Loading level 2 in the same test checks that the in-game manager keeps the same mute
		// buttons and volume.
		Start(2);
		Run("send UiManager unMute", "send UiManager callPause");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Any("MuteButton").activeSelf);
		Assert.False(Any("UnMuteButton").activeSelf);
	}

	[Fact]
	public void RunningMovesCountsMetresSpeedsUpAndShowsTheHud()
	{
		Start(2);
		Vector3 start = Position("Player");
		Run("wait 1");
		// After one second the player has moved 40 to 50 units along z, while the meters count has
		// reached 50 to 70.
		Assert.InRange(Position("Player").z - start.z, 40, 50);
		Assert.InRange(Config.METERS, 50, 70);
		// The HUD text is "Meters: " followed by the number, so the prefix is cut off before
		// parsing.
		Assert.InRange(int.Parse(Find("TextMeters").GetComponent<UILabel>().text.Substring("Meters: ".Length)), 50, 70);
		Assert.Equal("Highest 0", Find("TextHighest").GetComponent<UILabel>().text);
		Assert.True(Played("step1") || Played("step2"));
		Run("wait 5.5");
		// After 6.5 s of running, G_SPEED is expected at 15.33 to three decimal places.
		Assert.Equal(15.33f, Config.G_SPEED, 3);
		// Setting 999 makes the next frame cross 1000, which shows the milestone label and starts
		// its animation.
		Config.METERS = 999;
		Run("wait 0.1");
		Assert.Equal("1000 Meters", Find("TextMeterUpdate").GetComponent<UILabel>().text);
		Assert.Equal("Default", Playing("TextMeterUpdate"));
		// A speed of 30.1 is expected unchanged after six more seconds, so the rise adds nothing
		// from that value onward.
		Config.G_SPEED = 30.1f;
		Run("wait 6");
		Assert.Equal(30.1f, Config.G_SPEED);
	}

	[Fact]
	public void SwipesTurnOnlyInAMatchingCorner()
	{
		Start(2);
		// The swipe arguments are a start and an end point. 100 to 300 along x is a rightward
		// swipe, and it turns nothing on straight ground.
		Run("swipe 100 300 300 300");
		Assert.Equal(0, Heading());
		// Inside a right corner, a leftward swipe does not turn; only the rightward one on the
		// next line does.
		Run("touch rightCorner", "swipe 300 300 100 300");
		Assert.Equal(0, Heading());
		Run("swipe 100 300 300 300");
		Assert.Equal(90, Heading());
		Run("leave rightCorner", "swipe 100 300 300 300");
		Assert.Equal(90, Heading());
	}

	[Fact]
	public void SwipeUpJumpsAndLandsAtTheStartHeightAndSwipeDownSlides()
	{
		Start(2);
		Run("wait 0.1");
		float ground = Position("Player").y;
		// Swiping from y 100 to y 300 jumps. Within 0.8 s the player lands back at exactly the
		// height measured before the jump.
		Run("swipe 300 100 300 300", "wait 0.2");
		Assert.True(Config.IS_JUMPING);
		Assert.Equal("jump", Playing("Character"));
		Assert.True(Position("Player").y > ground + 2);
		Run("wait 0.6");
		Assert.False(Config.IS_JUMPING);
		Assert.Equal(ground, Position("Player").y);
		Assert.Equal("run", Playing("Character"));
		// The reverse swipe slides, and the slide ends within 0.7 s.
		Run("swipe 300 300 300 100");
		Assert.True(Config.IS_SLIDING);
		Assert.Equal("slide", Playing("Character"));
		Run("wait 0.7");
		Assert.False(Config.IS_SLIDING);
		Assert.Equal("run", Playing("Character"));
	}

	[Fact]
	public void KeysJumpSlideAndTurn()
	{
		Start(2);
		Run("key w");
		Assert.True(Config.IS_JUMPING);
		Run("wait 0.8", "key s");
		Assert.True(Config.IS_SLIDING);
		// Without a corner, neither a nor d turns; d turns only once the right corner is touched.
		Run("wait 0.8", "key a", "key d");
		Assert.Equal(0, Heading());
		Run("touch rightCorner", "key d");
		Assert.Equal(90, Heading());
	}

	[Fact]
	public void ArrowsStrafeOnStraightGroundAndTurnOnceInACorner()
	{
		Start(2);
		float x = Position("Player").x;
		// Holding right for half a second strafes 10 to 15 units, and nothing drifts after the key
		// is released.
		Run("press right", "wait 0.5", "release right");
		Assert.InRange(Position("Player").x - x, 10, 15);
		x = Position("Player").x;
		Run("wait 0.5");
		Assert.Equal(x, Position("Player").x, 3);
		Run("touch rightCorner", "key right");
		Assert.Equal(90, Heading());
		// A second press in the same corner does not turn again. Leaving the corner and touching
		// it again allows one more turn, to 180.
		Run("key right");
		Assert.Equal(90, Heading());
		Run("leave rightCorner", "touch rightCorner", "key right");
		Assert.Equal(180, Heading());
	}

	[Fact]
	public void TiltMovesSidewaysAndBarricadesStopItOnTheirSide()
	{
		Start(2);
		float x = Position("Player").x;
		// A tilt of 0.5 held for one second moves x down by 45 to 55 units.
		Run("tilt 0.5", "wait 1", "tilt 0");
		Assert.InRange(x - Position("Player").x, 45, 55);
		// While the left barricade is touched, neither tilt nor the left arrow moves the player,
		// but right still does. After the barricade is left, left works again.
		Run("touch baricadeLeft");
		x = Position("Player").x;
		Run("tilt 0.5", "wait 0.5", "press left", "wait 0.5", "release left", "tilt 0");
		Assert.Equal(x, Position("Player").x, 3);
		Run("press right", "wait 0.5", "release right");
		Assert.True(Position("Player").x > x + 10);
		x = Position("Player").x;
		Run("leave baricadeLeft", "press left", "wait 0.5", "release left");
		Assert.True(Position("Player").x < x - 10);
	}

	[Fact]
	public void PinsTurnThePlayerOnlyDuringSuperSpeed()
	{
		Start(2);
		// Outside super speed, a right pin does not turn the player even with the right corner
		// still touched.
		Run("wait 0.1", "touch rightCorner", "touch pinRight");
		Assert.Equal(0, Heading());
		// The right corner is still touched here. During super speed, the d key does not turn the
		// player, but the pin does on the next line.
		Run("leave pinRight", "touch speedUp", "key d");
		Assert.Equal(0, Heading());
		Run("touch pinRight");
		Assert.Equal(90, Heading());
	}

	[Fact]
	public void EndingSpawnsTheNextLandAtThePointRegistryAndLeavingDestroysThePassedOne()
	{
		Start(2);
		Run("wait 0.1");
		Assert.NotNull(Find("TutorialLand(Clone)"));
		Vector3 point = Find("PointRegistry").transform.position;
		Run("touch Ending");
		Vector3 next = Find("Land1(Clone)").transform.position;
		// The next land is placed at the registry's x and z, at a fixed height of 25.
		Assert.Equal(new[] { point.x, 25, point.z }, new[] { next.x, next.y, next.z });
		Run("leave Ending");
		// Leaving the ending destroys the land that was passed, while the new one stays.
		Assert.Null(Find("TutorialLand(Clone)"));
		Assert.NotNull(Find("Land1(Clone)"));
	}

	[Fact]
	public void TrackStartsWithTheStartLandOnceTheTutorialIsDoneAndAddsLandKindsOverTime()
	{
		Config.IS_TUTORIAL_FINISHED = true;
		Start(2);
		Run("wait 0.1");
		Assert.NotNull(Find("StartLand(Clone)"));
		Assert.Null(Find("TutorialLand(Clone)"));
		// The first six land changes log no corner land. After ten more seconds, ten further
		// changes include at least one.
		for (int i = 0; i < 6; i++) Run("touch Ending", "leave Ending", "wait 0.2");
		Assert.DoesNotContain(log, l => l == "LandLeft" || l == "LandRight");
		Run("wait 10");
		for (int i = 0; i < 10; i++) Run("touch Ending", "leave Ending", "wait 0.2");
		Assert.Contains(log, l => l == "LandLeft" || l == "LandRight");
	}

	[Fact]
	public void CornerPiecesTurnEveryLaterPiece()
	{
		Start(2);
		// The land list is cut to its third entry alone, so every spawned piece is a "LandRight"
		// piece.
		PlaceGenerator.instance.lands = new[] { PlaceGenerator.instance.lands[2] };
		Run("wait 0.1", "touch Ending", "wait 0.2", "touch Ending", "wait 0.2", "touch Ending");
		float[] headings = Engine.objects.Where(g => g.name == "LandRight(Clone)").Select(g => g.transform.eulerAngles.y).ToArray();
		// Each corner piece adds 90 degrees to every piece spawned after it, giving 0, 90 and 180
		// for three pieces.
		Assert.Equal(new float[] { 0, 90, 180 }, headings);
	}

	[Fact]
	public void DifficultyRisesEveryEightSecondsUpToSixteen()
	{
		Start(2);
		// After 8.1 s the difficulty is 6. Starting again from 15, it reaches 16 within eight
		// seconds and stays there eight seconds later.
		Run("wait 8.1");
		Assert.Equal(6, Config.OBS_DIF);
		Config.OBS_DIF = 15;
		Run("wait 8");
		Assert.Equal(16, Config.OBS_DIF);
		Run("wait 8");
		Assert.Equal(16, Config.OBS_DIF);
	}

	[Theory]
	[InlineData(2, "")]
	[InlineData(3, "1")]
	[InlineData(4, "2")]
	[InlineData(5, "3")]
	[InlineData(6, "14")]
	[InlineData(9, "13")]
	[InlineData(10, "4")]
	[InlineData(13, "14")]
	[InlineData(14, "134")]
	public void ObstacleSlotsFollowTheAppearanceValue(int appearance, string slots)
	{
		Start(2);
		Run("wait 0.04");
		Config.OBS_APPEARANCE = appearance;
		Run("wait 0.5");
		// The numbers of the active Obstacle1 to Obstacle4 slots are joined in order. Appearance
		// 14 expects slots 1, 3 and 4, giving "134"; appearance 2 expects none, giving "".
		string shown = string.Concat(Enumerable.Range(1, 4).Where(i => Any("Obstacle" + i).activeSelf));
		Assert.Equal(slots, shown);
	}

	[Fact]
	public void RandomPiecesShowOneVariantAndCrystalsOnALane()
	{
		Start(2);
		Run("wait 0.2");
		// Exactly one of Rock and Beam is active, and the crystals sit on one of the lanes at x
		// -4, 0 or 4.
		Assert.Single(new[] { "Rock", "Beam" }, n => Any(n).activeSelf);
		Assert.Contains(Any("CrystalHolder").transform.localPosition.x, new float[] { -4, 0, 4 });
	}

	[Fact]
	public void CrystalsCountAndTheFirstAndEvery25thRaiseTheMultiplier()
	{
		// Seed 3 is used in place of the default seed 1.
		Start(2, 3);
		Run("wait 0.1", "touch Crystal", "wait 0.1");
		Assert.Equal(1, Config.CRYSTAL_COUNT);
		Assert.Equal(1, Config.MULTIPLIER);
		Assert.NotNull(Find("Spark(Clone)"));
		Assert.True(Played("crystal"));
		Run("touch Crystal", "wait 0.1");
		Assert.Equal(2, Config.CRYSTAL_COUNT);
		Assert.Equal(1, Config.MULTIPLIER);
		// With the count preset to 25, the next crystal makes it 26 and raises the multiplier from
		// 1 to 2. The second crystal alone left it at 1.
		Config.CRYSTAL_COUNT = 25;
		Run("touch Crystal", "wait 0.1");
		Assert.Equal(2, Config.MULTIPLIER);
	}

	[Fact]
	public void MagnetPullsCrystalsWithin25UnitsForTenSeconds()
	{
		Start(2, 3);
		Run("wait 0.1", "touch magnet");
		Assert.True(Config.HAS_MAGENT);
		Assert.NotNull(Find("MagnetEffect(Clone)"));
		Vector3 crystal = Position("Crystal");
		Run("wait 0.1");
		// For the first 0.1 s after pickup the crystal has not moved; by 0.7 s it has moved more
		// than one unit.
		Assert.Equal(crystal, Position("Crystal"));
		Run("wait 0.6");
		Assert.True(Vector3.Distance(Position("Crystal"), crystal) > 1);
		// At about ten seconds after pickup, the magnet flag is cleared.
		Run("wait 9.3");
		Assert.False(Config.HAS_MAGENT);
	}

	[Fact]
	public void MultiplierAddsTenAndPlaysTheX10Animation()
	{
		Start(2);
		Run("wait 0.1", "touch multiplier");
		Assert.Equal(10, Config.MULTIPLIER);
		Assert.Equal("Default", Playing("TextCrystalx10"));
		Assert.NotNull(Find("MultiplierEffect(Clone)"));
	}

	[Fact]
	public void SpeedUpBoostsForTwelveSecondsWithNoDeathsAndBarricadesPushBack()
	{
		Start(2);
		Run("wait 0.1", "touch speedUp");
		PlayerControll player = PlayerControll.instance;
		// Super speed sets the player's speed to 7.72, and it drops back to 3 once twelve seconds
		// have passed.
		Assert.Equal(7.72f, player.speed);
		Assert.Equal("gladbaSizeUp", Playing("GladbaSizer"));
		Run("touch gObs", "touch uObs", "touch fallGroundRight", "touch baricadeFront");
		Assert.False(Config.GOLEM_IS_DEAD);
		float x = Position("Player").x;
		Run("touch baricadeLeft");
		// During super speed, touching the left barricade pushes the player 3.3 units toward +x
		// instead of killing.
		Assert.Equal(x + 3.3f, Position("Player").x, 3);
		Run("wait 12");
		Assert.Equal(3, player.speed);
		Assert.Equal("gladbaSizeDown", Playing("GladbaSizer"));
		Run("wait 1");
		Assert.False(Config.SUPER_SPEED);
	}

	[Fact]
	public void PickupsHideUntilTheirDelaysReenableThem()
	{
		Start(2);
		Run("wait 0.1", "touch magnet", "touch multiplier", "touch speedUp");
		// Find returns null because the picked-up magnet is made inactive, not destroyed.
		Assert.Null(Find("Magnet"));
		Assert.False(Config.canMagnet || Config.canMulti || Config.canSpeedUp);
		// A new land is spawned, and its pickups must also stay hidden while the flags are off.
		Run("touch Ending", "wait 0.2");
		Assert.False(Shown("Magnet") || Shown("Multiplier") || Shown("SpeedUp"));
		// Each pickup comes back at its own delay: the magnet by 40 s, super speed by 72 s and the
		// multiplier by 100 s after pickup.
		Run("wait 40");
		Assert.True(Config.canMagnet && Shown("Magnet"));
		Assert.False(Config.canSpeedUp || Shown("SpeedUp"));
		Run("wait 32");
		Assert.True(Config.canSpeedUp && Shown("SpeedUp"));
		Assert.False(Config.canMulti || Shown("Multiplier"));
		Run("wait 28");
		Assert.True(Config.canMulti && Shown("Multiplier"));
	}

	/// <summary>Whether the pickup can be met, as touch finds it.</summary>
	static bool Shown(string pickup) { return Any(pickup).activeInHierarchy && Any(pickup).GetComponent<Collider>().enabled; }

	[Fact]
	public void PowerUpsUnlockAfterTheTutorialAt10And40And90Seconds()
	{
		Config.IS_TUTORIAL_FINISHED = true;
		// All three unlock flags are cleared before Start. Only the timers can then set them, at
		// about 10, 40 and 90 seconds.
		Config.canMagnet = Config.canMulti = Config.canSpeedUp = false;
		Start(2);
		Run("wait 9.9");
		Assert.False(Config.canMagnet);
		Run("wait 0.2");
		Assert.True(Config.canMagnet);
		Run("wait 30");
		Assert.True(Config.canSpeedUp);
		Assert.False(Config.canMulti);
		Run("wait 50");
		Assert.True(Config.canMulti);
	}

	[Fact]
	public void GroundObstacleEndsTheRunUnlessJumpingAndGameOverShowsTheScore()
	{
		Start(2);
		// A ground obstacle met mid-jump is passed. The same obstacle met a second later, after
		// landing, ends the run.
		Run("wait 0.1", "key w", "touch gObs");
		Assert.False(Config.GOLEM_IS_DEAD);
		Run("wait 1", "touch gObs");
		Assert.True(Config.GOLEM_IS_DEAD && Config.IS_GAME_OVER);
		Assert.Equal("wallDeath", Playing("Character"));
		Assert.True(Played("hit1") || Played("hit2"));
		Assert.True(Find("GameOverScreen").activeInHierarchy);
		// The score label wraps the number in quotes.
		Assert.Equal("SCORE \"" + Config.SCORE + "\"", Find("TextScore").GetComponent<UILabel>().text);
		float z = Position("Player").z;
		Run("wait 1");
		// After death the player's z stays fixed.
		Assert.Equal(z, Position("Player").z);
	}

	[Theory]
	[InlineData("uObs", "slideDeath")]
	[InlineData("baricadeFront", "wallDeath")]
	[InlineData("fallGroundRight", "fallRight")]
	[InlineData("fallGroundLeft", "fallLeft")]
	public void EachDeathPlaysItsAnimation(string tag, string clip)
	{
		Start(2);
		Run("wait 0.1", "touch " + tag);
		Assert.True(Config.IS_GAME_OVER);
		Assert.Equal(clip, Playing("Character"));
	}

	[Fact]
	public void SlidingPassesUnderAndJumpingOverAGapFallsToARandomSide()
	{
		Start(2);
		// A slide passes under the upper obstacle and a jump clears the gap. Meeting the gap on
		// the ground afterwards falls to either side at random and hides the shadow.
		Run("wait 0.1", "key s", "touch uObs", "key w", "touch fallGround");
		Assert.False(Config.GOLEM_IS_DEAD);
		Run("wait 1", "touch fallGround");
		Assert.Contains(Playing("Character"), new[] { "fallRight", "fallLeft" });
		Assert.False(Any("Shadow").activeSelf);
	}

	[Fact]
	public void GameOverKeepsTheHighScoreAndBlinksOnlyForANewOne()
	{
		Start(2);
		Run("wait 0.1");
		Config.METERS = 500;
		Config.MULTIPLIER = 10;
		Run("touch gObs");
		// Both asserted scores fit meters × (multiplier + 1): 500 × 11 = 5500 here and 100 × 1 =
		// 100 below.
		Assert.Equal(5500, Config.SCORE);
		// The best score is kept under the PlayerPrefs key "777".
		Assert.Equal(5500, PlayerPrefs.GetInt("777"));
		Assert.Equal("HIGHSCORE \"5500\"", Find("TextHScore").GetComponent<UILabel>().text);
		Assert.True(Find("NewHighScoreBlink").activeSelf);
		Run("send UiManager RestartGame", "wait 0.1");
		Assert.Equal("Highest 5500", Find("TextHighest").GetComponent<UILabel>().text);
		Config.METERS = 100;
		Config.MULTIPLIER = 0;
		Run("touch gObs");
		Assert.Equal(100, Config.SCORE);
		// A lower score leaves the stored best unchanged and does not show the blink.
		Assert.Equal(5500, PlayerPrefs.GetInt("777"));
		Assert.False(Any("NewHighScoreBlink").activeSelf);
	}

	[Fact]
	public void GameOverPostsTheScoreAndOpensTheLeaderboardWhenOnline()
	{
		Start(2);
		LogIn();
		Assert.True(IDNETSampleOld.instance.isOnline);
		Config.METERS = 2000000000;
		// The score is posted within 1.1 s. The leaderboard opens only between 1.1 s and 1.3 s, by
		// which time the score label is hidden.
		Run("touch gObs", "wait 1.1");
		Assert.Contains("Score post successfull", log);
		Assert.DoesNotContain("Box: Leaderboard", GUI.drawn);
		Assert.False(Any("TextScore").activeSelf);
		Run("wait 0.2");
		Assert.Contains("Box: Leaderboard", GUI.drawn);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeGoesOn()
	{
		Start(2);
		Run("wait 0.5", "send UiManager callPause");
		Assert.True(Find("PauseScreen").activeSelf);
		// While paused, no character clip plays, and neither the meters nor z change.
		Assert.Null(Playing("Character"));
		int meters = Config.METERS;
		float z = Position("Player").z;
		Run("wait 2");
		Assert.Equal(meters, Config.METERS);
		Assert.Equal(z, Position("Player").z);
		Run("send UiManager callUnPause", "wait 0.5");
		Assert.Null(Find("PauseScreen"));
		Assert.Equal("run", Playing("Character"));
		Assert.True(Config.METERS > meters && Position("Player").z > z);
	}

	[Fact]
	public void RestartResetsTheRunAndMainMenuLoadsLevelOne()
	{
		Start(2);
		Run("wait 0.5", "touch multiplier", "key s", "touch gObs", "send UiManager RestartGame");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Config.IS_GAME_OVER || Config.GAME_IS_PAUSED || Config.IS_SLIDING);
		Assert.Equal(0, Config.MULTIPLIER);
		// Meters restart near zero, and slides work again after the restart, proving the flags
		// were reset.
		Assert.InRange(Config.METERS, 0, 5);
		Run("key s");
		Assert.Equal("slide", Playing("Character"));
		Run("send UiManager MainMenu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Up", 1.6)]
	[InlineData("Down", 1.5)]
	[InlineData("Keys", 2.5)]
	public void TutorialHintsShowForTheirTime(string hint, double seconds)
	{
		Start(2);
		Run("wait 0.1", "touch tutorial" + hint);
		Assert.True(Find("Tutorial" + hint + "Hint").activeSelf);
		// The hint is still shown at 0.1 + seconds - 0.2 and gone 0.3 s later. For "Up" that means
		// present at 1.5 s and gone by 1.8 s.
		Run("wait " + (seconds - 0.2));
		Assert.NotNull(Find("Tutorial" + hint + "Hint"));
		Run("wait 0.3");
		Assert.Null(Find("Tutorial" + hint + "Hint"));
	}

	[Fact]
	public void TheRightTurnHintFinishesTheTutorialAndAllowsTheHighScoreAlertOnce()
	{
		Config.HIGH_SCORE = 30;
		Start(2);
		Run("wait 1");
		// With the high score at 30, one second of running passes it, yet no alert plays before
		// the tutorial is finished.
		Assert.Null(Playing("NewHighScore"));
		Run("touch tutorialRight", "wait 1.6");
		Assert.Null(Find("TutorialRightHint"));
		Assert.True(Config.IS_TUTORIAL_FINISHED);
		Run("send UiManager RestartGame", "wait 0.7");
		Assert.Equal("newHighScore", Playing("NewHighScore"));
		// Once the alert is stopped by hand, it does not start again in the same run.
		Any("NewHighScore").GetComponent<Animation>().Stop();
		Run("wait 1");
		Assert.Null(Playing("NewHighScore"));
	}

	[Fact]
	public void HelpersCloneRandomizeAndArrangeArrays()
	{
		Start(2);
		GameObject logo = Find("SponsorLogo"), parent = Find("UiManager");
		Game.addChild(logo);
		Game.addChildP(logo, parent.transform);
		Game.addChildParent(logo, "ObjectPoolingLorravel");
		Game.addChild2(logo, 1, 2, 3);
		GameObject[] clones = Engine.objects.Where(g => g.name == "SponsorLogo(Clone)").ToArray();
		// Each of the four helper calls makes one clone. They are in call order: plain, parented
		// to the manager, under the tagged parent, and placed at (1, 2, 3).
		Assert.Equal(4, clones.Length);
		Assert.Equal(parent.transform, clones[1].transform.parent);
		Assert.Equal("ObjectPoolingLorravel", clones[2].transform.parent.gameObject.tag);
		Assert.Equal(new Vector3(1, 2, 3), clones[3].transform.position);
		var ints = Enumerable.Range(0, 200).Select(i => MyF.randomInt(1, 3)).ToArray();
		// Over 200 draws, randomInt(1, 3) returns each of 1, 2 and 3, so both ends are included.
		Assert.Equal(new[] { 1, 2, 3 }, ints.Distinct().OrderBy(i => i));
		Assert.InRange(MyF.randomDecimal(2, 3), 2, 3);
		int stayed = 0, objectStayed = 0, idleStayed = 0;
		for (int i = 0; i < 100; i++)
		{
			var pair = new[] { 1, 2 };
			ArrayRandomizer.RandomizeArray(pair);
			if (pair[0] == 1) stayed++;
			object[] names = { "a", "b" };
			ArrayRandomizer.RandomizeArray(names);
			if ((string)names[0] == "a") objectStayed++;
			var clips = new UnityScript.Lang.Array("chest", "idle1");
			Find("Player").AddComponent<GladbaMainmeu>().RandomizeArray(clips);
			if ((string)clips[0] == "chest") idleStayed++;
		}
		// Each shuffler leaves the first element in place between 20 and 80 times out of 100,
		// which shows the order really changes.
		Assert.InRange(stayed, 20, 80);
		Assert.InRange(objectStayed, 20, 80);
		Assert.InRange(idleStayed, 20, 80);
		// {2, 0, 1} expands to index 0 twice, index 1 never and index 2 once, giving {0, 0, 2}.
		Assert.Equal(new[] { 0, 0, 2 }, ArrayRandomizer.IntArrayExpander(new[] { 2, 0, 1 }));
		// Splitting 10 over 3 gives {3, 3, 4}. Splitting 2 over 5 gives {1, 1, 0, 0, 0}.
		Assert.Equal(new[] { 3, 3, 4 }, ArrayRandomizer.IntDistributor(10, 3));
		Assert.Equal(new[] { 1, 1, 0, 0, 0 }, ArrayRandomizer.IntDistributor(2, 5));
		var reversed = new[] { 1, 2, 3, 4, 5 };
		ArrayRandomizer.ReverseOrder(reversed);
		Assert.Equal(new[] { 5, 4, 3, 2, 1 }, reversed);
		object[] objects = { "a", "b" };
		ArrayRandomizer.ReverseOrder(objects);
		Assert.Equal(new object[] { "b", "a" }, objects);
	}

	/// <summary>
	/// An object found by name is reused, so repeated calls stack components on it. A new object is
	/// placed at (x, y, 0) only when none exists; for an existing one, x and y are ignored.
	/// </summary>
	static T Put<T>(string name, float x = 0, float y = 0) where T : Component, new()
	{
		GameObject go = Any(name);
		if (go == null)
		{
			go = new GameObject(name);
			go.transform.position = new Vector3(x, y, 0);
		}
		return go.AddComponent<T>();
	}

	[Fact]
	public void MotionAndLifeComponentsMoveShowAndRemoveTheirObjects()
	{
		Config.LIFE_NUM = 1;
		// Level 9 is replaced by a builder that puts each component on a named object before the
		// level loads.
		Engine.levels[9] = () =>
		{
			Put<MoveX>("MoveX", 255).speed = 1;
			Put<MoveY>("MoveY").speed = 1;
			Put<RestrictYBoundery>("MoveY").NotGreaterThan = 10;
			Put<RotateMe>("RotateMe").speed = 90;
			Any("RotateMe").GetComponent<RotateMe>()._x = true;
			Put<levitate>("Levitate");
			var scroll = Put<SideScrollGameObject>("Scroll", -1);
			scroll.goBacktoX = 50;
			Put<Renderer>("Vertex");
			Put<SideScrollVertexX>("Vertex");
			var start = Put<StartingPostion>("Start", 9, 9);
			start._x = 1;
			start.notIncludedY = true;
			var randomX = Put<RandomXStartPos>("RandomX");
			randomX.min = 2.7f;
			randomX.max = 5.9f;
			Put<MoveX>("Left", -99).speed = -1;
			Put<DestroyOnXBoundery>("Left");
			Put<MoveY>("Down", 0, 99).speed = 1;
			Put<DestroyOnYBoundery>("Down").targetIsGoingDown = false;
			Put<DestroyOnTimer>("Timer").secondsOfDestruction = 0.5f;
			Put<Animation>("Effect");
			Put<PlayAnimationByTiming>("Effect").timingSeconds = 0.2f;
			Put<DestroyOnLastFrameAnimation>("Effect").deleteOnTime = 0.5f;
			Put<DeactivateGameObject>("Deactivate").sec = 0.5f;
			Put<Renderer>("Textured");
			var textured = Put<RandomTexture>("Textured");
			textured.image0 = textured.image1 = textured.image3 = new Texture { name = "stone" };
			Put<SteadyX>("Steady", 0, 7);
		};
		Engine.LoadLevel(9);
		// Start was placed at (9, 9). Its x becomes 1, while y stays 9 because notIncludedY is
		// set.
		Assert.Equal(new Vector3(1, 9, 0), Position("Start"));
		Assert.InRange(Position("RandomX").x, 2, 5);
		Assert.Equal("stone", Find("Textured").GetComponent<Renderer>().material.mainTexture.name);
		Vector3 levitating = Position("Levitate");
		Run("wait 0.1");
		Assert.Null(Find("Left"));
		Assert.Null(Find("Down"));
		Assert.Null(Playing("Effect"));
		Assert.Equal(50, Position("Scroll").x);
		Assert.Contains("yyy7", log);
		Run("wait 0.2");
		Assert.Equal("Default", Playing("Effect"));
		Assert.True(Vector3.Distance(levitating, Position("Levitate")) > 1);
		Run("wait 0.7");
		Assert.Equal(-1, Find("MoveX").transform.localScale.x);
		Assert.True(Position("MoveX").x < 260);
		Assert.Equal(10, Position("MoveY").y);
		Assert.Equal(90, Find("RotateMe").transform.eulerAngles.y, 0);
		Assert.True(Find("Vertex").GetComponent<Renderer>().material.offset.x > 0);
		Assert.Null(Find("Timer"));
		Assert.Null(Find("Effect"));
		Assert.Null(Find("Deactivate"));
		// Deactivate is made inactive, not destroyed: GameObject.Find skips it, while Any still
		// finds it among all scene objects.
		Assert.NotNull(Any("Deactivate"));
	}

	[Fact]
	public void LoadLevelLoadsItsLevelOnWake()
	{
		// A level holding only a LoadLevel component with num 1 switches to level 1 once it wakes.
		Engine.levels[9] = () => Put<LoadLevel>("Loader").num = 1;
		Engine.LoadLevel(9);
		Run("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ObjectPoolFillsItsContainerWithInactiveCopies()
	{
		Start(2);
		Run("wait 0.1");
		Transform container = Any("ObjectPool").transform;
		Assert.Equal(5, container.childCount);
		Assert.All(Enumerable.Range(0, 5).Select(container.GetChild), t => Assert.False(t.gameObject.activeSelf));
		// The pool container holds five inactive copies, and the pool's first entry lists the same
		// five.
		Assert.Equal(5, ObjectPoolLorravel.instance.pool[0].poolContainerArray.length);
	}

	[Fact]
	public void FpsShowsTheFrameRateAndTheLimitIsSet()
	{
		Start(2);
		Run("wait 0.6");
		Assert.Equal("30.00", Find("FPS").GetComponent<GUIText>().text);
		Assert.Equal(30, Application.targetFrameRate);
		AudioClip clip = new AudioClip { name = "ding" };
		MySounds.instance.Play2dSound(clip);
		// Play2dSound records the clip together with a volume of 0.5.
		Assert.Equal(new System.Collections.Generic.KeyValuePair<string, float>("ding", 0.5f), AudioSource.played.Last());
	}

	[Fact]
	public void FacebookPostOpensTheFeedDialogWithTheScore()
	{
		Start(1);
		Run("click Post");
		// Clicking Post opens the feed dialog URL, whose description carries a 300-metre distance.
		Assert.Contains(log, l => l.StartsWith("[OpenURL] http://m.facebook.com/dialog/feed?")
			&& l.Contains("&description=My Longest distance is 300 meters in RightMood"));
	}

	[Fact]
	public void GameCenterSignsInAndReportsTheAchievement()
	{
		Start(1);
		Run("wait 0.1");
		string[] lines = { "Authenticated, checking achievements", "Error: no achievements found", "Successfully reported achievement progress" };
		// The first log line is skipped. The next three must be the sign-in, the empty-achievement
		// error and the report, in that order.
		Assert.Equal(lines, log.Skip(1).Take(3));
		Run("send GameCenter loadMyAchievements");
		Assert.Contains("Got 1 achievements", log);
	}
}
