/*
 * Checks the scoring, star, unlock and rate-panel rules the jobs depend on. Most tests seed
 * ManageData or idle before a quick run, then compare the stored progress, the sprites shown and
 * the log lines.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on, where no job's test already takes that path.
/// </summary>
public class RuleTests : Game
{
	static ManageData.LevlelData FirstLevel
	{
		get { return Data.Map[0].LD[0]; }
	}

	[Theory]
	[InlineData(0, 3, "lcf_panel_win")]
	[InlineData(20, 2, "lcf_panel_win")]
	[InlineData(40, 1, "lcf_panel_win")]
	public void StarsAreEightySixtyAndFiftyPercentOfTheBestScore(float idle, int stars, string panel)
	{
		ToFirstLevel();
		// Idling lowers the time part of the score by ten points a second, as the formula below
		// shows. Idling 0, 20 or 40 s therefore lands in the three-, two- and one-star bands.
		Play("wait " + idle);
		WinFast();
		Assert.Equal(stars, FirstLevel.Star);
		Assert.Equal(stars, Data.Map[0].StarGet);
		Assert.Equal(panel, Shown("LevPanel"));
		Assert.Equal(stars > 0, GameObject.Find("NextButton") != null);
		// The next level opens, and the Next button appears, only for a run with at least one
		// star.
		Assert.Equal(stars > 0 ? 1 : 0, Data.Map[0].LD[1].State);
	}

	[Fact]
	public void AFailedRunFailsAndStillReachesTheMenuButton()
	{
		ToFirstLevel();
		Play("wait 55");
		WinFast();
		Assert.Equal(0, FirstLevel.Star);
		Assert.Equal("lcf_panel_failed", Shown("LevPanel"));
		Assert.Null(GameObject.Find("NextButton"));
		Assert.Equal(0, Data.Map[0].LD[1].State);
		Play("wait 1", "tap LevMenu");
		// A failed run still gets the rate panel on its first LevMenu press; Later then lets the
		// second press reach level select.
		Assert.NotNull(GameObject.Find("RatePanel"));
		Play("tap LaterButton", "tap LevMenu");
		Assert.True(Saw("load smalllevel"));
	}

	[Fact]
	public void EatingScoresTwoHundredAndANonFoodCostsOneHundred()
	{
		ToFirstLevel();
		Play("tap Wheel", "wait 0.5");
		Assert.True(Saw("clip Dino unwell"));
		Dino dino = Get<Dino>("Dino");
		// Right after the wheel is swallowed, the private GetScore still reads 0.
		Assert.Equal(0f, typeof(Dino).GetMethod("GetScore", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dino, null));
		Play("tap Food1", "tap Food2", "wait 1");
		// For example, if Food2 is destroyed 6 s after the level music starts: (120 - 6) * 10 -
		// 100 + 200 = 1240, within one point either way.
		float expected = (120 - (When("destroy Food2") - When("play scebg"))) * 10 - 100 + 200;
		Assert.InRange(FirstLevel.CurrentScore, expected - 1, expected + 1);
	}

	[Fact]
	public void FoodFallingPastTheMouthDisappointsOnce()
	{
		ToFirstLevel();
		Play("tap Food2", "wait 1");
		Assert.Equal(1, Count("clip Dino disapoint"));
	}

	[Fact]
	public void IdleDinoTurnsHappyOrDizzyBetweenStands()
	{
		ToFirstLevel();
		Play("wait 15");
		Assert.True(Saw("clip Dino happy2"));
		Assert.True(Saw("clip Dino dizzy1"));
		Assert.True(When("stop DinoMf") > When("play DinoMf"));
		Assert.True(When("clip Dino stand") > When("clip Dino dizzy1"));
	}

	[Fact]
	public void FiftyFiveStarsUnlockTheThirdMapAndSkipTheSecond()
	{
		// 52 stars plus this run's 3 make 55, which unlocks map 3 and its first level while map 2
		// stays locked.
		Data.Map[0].StarGet = 52;
		ToFirstLevel();
		WinFast();
		Assert.Equal(0, Data.Map[1].MapState);
		Assert.Equal(1, Data.Map[2].MapState);
		Assert.Equal(1, Data.Map[2].LD[0].State);
	}

	[Fact]
	public void TwentyFiveStarsUnlockTheSecondMapWhichNextShowsAndOpens()
	{
		// 22 plus 3 reach 25 and unlock map 2. Next then opens the map select on it, and after the
		// slide its lock is removed and its state becomes 2.
		Data.Map[0].StarGet = 22;
		ToFirstLevel();
		WinFast();
		Assert.Equal(1, Data.Map[1].MapState);
		Assert.Equal(1, Data.Map[1].LD[0].State);
		Play("wait 1", "tap NextButton");
		Assert.Equal(2, Count("load biglevel"));
		Assert.Equal(1, Data.CurrentMap);
		Play("wait 2.5");
		Assert.Equal(0, At("Map2").x);
		Assert.Null(GameObject.Find("Lock2"));
		Assert.Equal(2, Data.Map[1].MapState);
		Play("tap Map2", "wait 1.1");
		Assert.Equal(2, Count("load smalllevel"));
	}

	[Fact]
	public void BestScoreIsOnlyRaised()
	{
		// A preset best of 1299 is above this run's score, so it stays, and its last digit still
		// shows 9.
		FirstLevel.BestScore = 1299;
		ToFirstLevel();
		WinFast();
		Play("wait 0.1");
		Assert.True(FirstLevel.CurrentScore < 1299);
		Assert.Equal(1299, FirstLevel.BestScore);
		Assert.Equal("nums2_9", Shown("LevBNum4"));
	}

	[Theory]
	[InlineData(2, 1)]
	[InlineData(0, 0)]
	public void LevelTwelveOpensTheNextMapsFirstLevelOnlyOnceThatMapIsUnlocked(int mapState, int opened)
	{
		// Level 12 is index 11. Winning it opens map 2's first level only when map 2's state is 2,
		// and Next goes to the map select on map 2 either way.
		Data.Map[0].LD[11].State = 1;
		Data.Map[1].MapState = mapState;
		ToLevelSelect();
		Play("tap Level12", "wait 1.1");
		WinFast();
		Play("wait 1");
		Assert.Equal(opened, Data.Map[1].LD[0].State);
		Play("tap NextButton");
		Assert.Equal(1, Data.CurrentMap);
		Assert.Equal(2, Count("load biglevel"));
	}

	[Theory]
	[InlineData(4, 0, true)]
	[InlineData(3, 0, false)]
	[InlineData(0, 1, false)]
	public void MenuShowsTheRatePanelOnEveryFourthPressUntilRated(int rateCount, int rated, bool panel)
	{
		// The panel shows for a count of 4 while unrated, not for 3 or once rated, and every
		// LevMenu press adds one to RateCount.
		Data.RateCount = rateCount;
		Data.bRate = rated;
		ToFirstLevel();
		WinFast();
		Play("wait 1", "tap LevMenu");
		Assert.Equal(panel, GameObject.Find("RatePanel") != null);
		Assert.Equal(panel ? 1 : 2, Count("load smalllevel"));
		Assert.Equal(rateCount + 1, Data.RateCount);
	}

	[Fact]
	public void RateLaterClosesThePanelUnrated()
	{
		ToFirstLevel();
		WinFast();
		Play("wait 1", "tap LevMenu", "tap RateButton");
		// Without a yes answer, Rate leaves bRate at 0 and returns LevelMan to state 0.
		Assert.Equal(0, Data.bRate);
		Assert.Equal(0, Get<LevelMan>("Main Camera").state);
		Play("tap LevMenu", "tap LaterButton");
		Assert.Equal(2, Count("load smalllevel"));
	}

	[Fact]
	public void MusicOffSilencesTheLevelMusicButNotTheEffects()
	{
		ToMenu();
		Play("tap MusicButton");
		MenuToFirstLevel();
		Assert.True(Saw("load 1-1"));
		// Music off keeps the level music from playing while effects such as the button sound
		// still play.
		Assert.False(Saw("play scebg"));
		Assert.True(Saw("play button"));
	}

	[Fact]
	public void ReleaseOnALockedTileOnlyShakesItsLock()
	{
		ToLevelSelect();
		// Level 3 is locked, so the tap plays the lock clip and neither starts the intro nor
		// changes CurrentLevel.
		Play("tap Level3", "wait 1.1");
		Assert.True(Saw("clip LockAnimal lock"));
		Assert.False(Saw("load intro"));
		Assert.Equal(0, Data.CurrentLevel);
	}
}
