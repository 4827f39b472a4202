/*
 * Plays the game through each job from a fresh start. Typed commands drive it, and each job is
 * checked against three things: the logged lines, the sprite elements shown and the ManageData
 * progress. Timing checks use When, which reads the time of the last matching log line. Two times
 * are compared, or an exact log line is bracketed by waits just before and after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job (J1-J24), played as the player plays it.
/// </summary>
public class JobTests : Game
{
	[Fact]
	public void J01_SplashFadesIntoTheMenu()
	{
		// The splash must not have loaded the menu after 0.9 s but must have by 1.1 s.
		Play("wait 0.9");
		Assert.False(Saw("load start"));
		Play("wait 0.2");
		Assert.True(Saw("load start"));
	}

	[Fact]
	public void J02_MenuIntroPlaysEachClipInTurnThenTheTipOnce()
	{
		ToMenu();
		Play("wait 8");
		string[] order = { "clip DinoIntro DinoIntro", "clip FoodIntro FoodIntro", "clip GrassIntro GrassIntro", "clip HandIntro HandIntro", "hide HandIntro" };
		// Each entry's time is that of its last occurrence, so the equality below requires the
		// four clips and the hide in exactly this order.
		float[] times = order.Select(When).ToArray();
		Assert.Equal(times.OrderBy(t => t), times);
		Assert.True(times[1] - times[0] > 1.3f);
		Assert.True(When("clip FoodTips tips") > When("clip FoodAnim swim1"));
		// The tip clip plays once, after the food's swim1 clip, and its object is gone afterwards.
		Assert.Equal(1, Count("clip FoodTips tips"));
		Assert.Null(GameObject.Find("FoodTips"));
	}

	[Fact]
	public void J03_MenuShowsTheStarTotal()
	{
		ToFirstLevel();
		WinFast();
		// LevMenu, Later and LevMenu get past the rate panel to level select, and two Backs climb
		// through the map select to the menu, so start has loaded twice.
		Play("wait 1", "tap LevMenu", "tap LaterButton", "tap LevMenu", "tap BackButton", "tap BackButton", "wait 0.1");
		Assert.Equal(2, Count("load start"));
		Assert.Equal(3, Data.TotalStar);
		// A one-digit total of 3 is drawn on StarNum1 alone; the second digit's object is removed.
		Assert.Equal("nums4_3", Shown("StarNum1"));
		Assert.Null(GameObject.Find("StarNum2"));
	}

	[Fact]
	public void J04_SoundAndMusicToggles()
	{
		ToMenu();
		Play("tap MusicButton");
		Assert.Equal(0, Data.EnableMusic);
		Assert.Equal("m_btn_soundeffect_down", Shown("MusicButton"));
		Assert.False(Get<Sound>("ManSound").isPlaying("start"));
		Play("tap MusicButton");
		Assert.Equal(1, Data.EnableMusic);
		Assert.True(Get<Sound>("ManSound").isPlaying("start"));
		Play("tap SoundButton");
		Assert.Equal(0, Data.EnableSound);
		Assert.Equal("m_btn_BGM_down", Shown("SoundButton"));
		// With the sound off, tapping the food adds no further button sound line.
		int buttons = Count("play button");
		Play("tap FoodAnim");
		Assert.Equal(buttons, Count("play button"));
	}

	[Fact]
	public void J05_FoodChoiceCyclesAndReachesTheLevel()
	{
		ToMenu();
		Play("wait 0.5");
		// Press adds half of the 480 x 854 screen to the world position. With the camera at x = y
		// = 0 this undoes the stub camera's ScreenPointToRay. The button stays held, so the scale
		// shows before the release.
		Press("FoodAnim");
		Assert.Equal(1.1f, GameObject.Find("FoodAnim").transform.localScale.x);
		Engine.Release();
		Assert.Equal(2, Data.FoodType);
		Assert.Equal("food2", Shown("FoodAnim"));
		// Two more taps bring the type from 2 back to 1; the fourth tap picks 2 again, which Food1
		// then shows in the level.
		Play("tap FoodAnim", "tap FoodAnim");
		Assert.Equal(1, Data.FoodType);
		Play("tap FoodAnim");
		MenuToFirstLevel();
		Assert.Equal("food2", Shown("Food1"));
	}

	[Fact]
	public void J06_PlayOpensTheMapSelect()
	{
		ToMenu();
		Play("tap boxplay");
		Assert.True(Saw("load biglevel"));
	}

	[Fact]
	public void J07_MoreGamesCallsTheActivity()
	{
		ToMenu();
		Play("tap BoxMore");
		Assert.True(Saw("activity gaShowMoreGame()"));
	}

	[Fact]
	public void J08_ExitCallsTheActivityAndDropsTheProgress()
	{
		ToMenu();
		Play("tap BoxExit");
		Assert.True(Saw("activity adsplashActivty()"));
		Assert.Null(GameObject.Find("MapData"));
	}

	[Fact]
	public void J09_EachScreenOpensItsBannerAndClosesIt()
	{
		ToFirstLevel();
		WinFast();
		string[] calls = Engine.Lines.Select(line => line.Substring(8)).Where(line => line.StartsWith("activity")).ToArray();
		// The run from splash to results must produce exactly this sequence of banner calls, in
		// this order.
		Assert.Equal(new[] { "activity StartAd(2)", "activity EndAd()", "activity StartAd(2)", "activity EndAd()", "activity StartAd(1)",
			"activity EndAd()", "activity StartAd(2)" }, calls);
	}

	[Fact]
	public void J10_MapSelectSlidesToTheChosenMapAndOpensAnUnlockedOne()
	{
		ToMenu();
		// A tap at the right edge, x 470, slides to the second map, which stays locked, so a
		// centre tap loads nothing. A tap at the left edge, x 10, returns to the first map, which
		// opens.
		Play("tap boxplay", "tap 470 427", "wait 1");
		Assert.Equal(1, Data.CurrentMap);
		Assert.Equal(0, At("Map2").x);
		Play("tap 240 427", "wait 1.1");
		Assert.False(Saw("load smalllevel"));
		Play("tap 10 427", "wait 1", "tap 240 427", "wait 1.1");
		Assert.True(Saw("load smalllevel"));
	}

	[Fact]
	public void J11_AnOpenTileStartsItsLevel()
	{
		// Opening level 2 before the select screen loads makes its tile draw as normal.
		Data.Map[0].LD[1].State = 1;
		ToLevelSelect();
		Assert.Equal("ms_level_normal", Shown("Level2"));
		Play("tap Level2", "wait 1.1");
		// CurrentLevel counts from zero, so Level2 gives 1.
		Assert.Equal(1, Data.CurrentLevel);
		Assert.True(Saw("load 1-2"));
	}

	[Fact]
	public void J12_BackReturnsToTheMapSelect()
	{
		ToLevelSelect();
		Play("tap BackButton");
		Assert.True(Saw("sprite BackButton ms_btn_back_down"));
		Assert.Equal(2, Count("load biglevel"));
	}

	[Fact]
	public void J13_StoryIntroSlidesThenStartsTheFirstLevel()
	{
		ToLevelSelect();
		Play("tap Level1", "tap ButtonNext", "wait 1.1");
		// One Next slides the story background to x = -600; the second Next starts the level and
		// stops the menu music.
		Assert.Equal(-600, At("ManBg").x);
		Play("tap ButtonNext", "wait 1.1");
		Assert.True(Saw("load 1-1"));
		Assert.True(Saw("stop start"));
	}

	[Fact]
	public void J14_ClickMessagesReleaseTheFoods()
	{
		ToFirstLevel();
		Play("tap Food2", "wait 0.2");
		// Food2 has dropped below y = 0 within 0.2 s, while Food1 comes to rest at y = -70 after a
		// second.
		Assert.True(At("Food2").y < 0);
		Play("tap Food1", "wait 1");
		Assert.Equal(-70, At("Food1").y);
	}

	[Fact]
	public void J15_DinoOpensWaitsFiveSecondsThenIsDisappointedAndAnswersATap()
	{
		ToFirstLevel();
		Play("tap Food1", "wait 1");
		Assert.True(Saw("play DinoOpen"));
		// Five seconds after the release the dino is not yet disappointed; by six it is.
		Play("wait 4");
		Assert.False(Saw("clip Dino disapoint"));
		Play("wait 1");
		Assert.True(Saw("clip Dino disapoint"));
		Play("tap Dino", "wait 0.2");
		Assert.True(Saw("clip Dino tap"));
		Assert.True(Saw("play DinoTap"));
	}

	[Fact]
	public void J16_PlateEnemyDestroysTheFoodItTouches()
	{
		ToFirstLevel();
		Play("tap Food2", "wait 1");
		Assert.Null(GameObject.Find("Food2"));
		Assert.True(Saw("play FoodDis"));
		// The particle effect spawned for the destroyed food sits at y = -300.
		Assert.Equal(-300, At("particle(Clone)").y);
		Assert.True(Count("clip PlateEnemy attack") >= 2);
	}

	[Fact]
	public void J17_EnemyIntroShowsForSixSeconds()
	{
		ToFirstLevel();
		float shown = When("clip AvoidIntro avoid");
		// Engine.Run takes a span, so the current time is subtracted to stop 5.9 s after the intro
		// clip began; by 6.1 s the intro is gone.
		Engine.Run(shown + 5.9f - Time.fixedTime);
		Assert.NotNull(GameObject.Find("AvoidIntro"));
		Play("wait 0.2");
		Assert.Null(GameObject.Find("AvoidIntro"));
	}

	[Fact]
	public void J18_FoodThudsOnTheWheelButNotOnThePlate()
	{
		ToFirstLevel();
		Play("tap Food2", "wait 1");
		Assert.False(Saw("play fall2"));
		Play("tap Food1", "wait 1");
		// Food1 landing on the wheel thuds exactly once, while Food2 on the plate did not.
		Assert.Equal(1, Count("play fall2"));
	}

	[Fact]
	public void J19_LevelEndScoresStoresStarsAndFadesToResults()
	{
		ToFirstLevel();
		// Tapping the stone removes it within 1.5 s; the slower run that follows earns two stars
		// with a score above 1200.
		Play("tap Stone", "wait 1.5");
		Assert.True(Saw("destroy Stone"));
		Play("tap Wheel", "tap Food1", "tap Food2", "wait 1");
		ManageData.LevlelData ld = Data.Map[0].LD[0];
		Assert.Equal(2, ld.Star);
		Assert.Equal(2, Data.Map[0].StarGet);
		Assert.True(ld.CurrentScore > 1200);
		// The results scene loads between 3.9 and 4.1 s after Food2 is destroyed.
		Engine.Run(When("destroy Food2") + 3.9f - Time.fixedTime);
		Assert.False(Saw("load level"));
		Play("wait 0.2");
		Assert.True(Saw("load level"));
		// A retry after 55 s of idling earns no stars, but the map total keeps 2 and the level's
		// rank still shows two stars, so stored stars are not lowered.
		Play("wait 1", "tap RetryButton", "wait 1.1", "wait 55");
		WinFast();
		Assert.Equal(0, ld.Star);
		Assert.Equal(2, Data.Map[0].StarGet);
		Play("wait 1", "tap LevMenu", "tap LaterButton", "tap LevMenu", "wait 0.1");
		Assert.Equal("ms_star2", Shown("LevelRank"));
	}

	[Fact]
	public void J20_ResultsShowTheRunAndUnlockTheNextLevel()
	{
		ToFirstLevel();
		WinFast();
		Play("wait 1");
		ManageData.LevlelData ld = Data.Map[0].LD[0];
		Assert.Equal(3, ld.Star);
		Assert.Equal(ld.CurrentScore, ld.BestScore);
		Assert.Equal(1, Data.Map[0].LD[1].State);
		Assert.Equal("lcf_panel_win", Shown("LevPanel"));
		Assert.Equal("nums1_0nums1_1nums1_1", Shown("LevNum1") + Shown("LevNum2") + Shown("LevMNum"));
		// Each character of CurrentScore maps to a nums2_ element. A score of 1250 must therefore
		// show nums2_1, nums2_2, nums2_5 and nums2_0 across the four digit sprites.
		Assert.Equal(string.Concat(ld.CurrentScore.ToString().Select(c => "nums2_" + c)), Shown("LevSNum1") + Shown("LevSNum2") + Shown("LevSNum3") + Shown("LevSNum4"));
		Assert.NotNull(GameObject.Find("LevStar3"));
		Assert.True(Saw("particles Particle System Left"));
	}

	[Fact]
	public void J21_ResultsButtonsAndTheRatePanel()
	{
		ToFirstLevel();
		WinFast();
		Play("wait 1", "tap LevMenu");
		Assert.NotNull(GameObject.Find("RateButton"));
		Assert.Equal(1, Get<LevelMan>("Main Camera").state);
		// With the activity answering yes, Rate stores bRate = 1 and closes the panel; RuleTests
		// covers the no answer.
		com.eltania.phisics.dino.Action_DinoActivity.RateAnswer = true;
		Play("tap RateButton");
		Assert.Equal(1, Data.bRate);
		Assert.Null(GameObject.Find("RatePanel"));
		Play("tap RetryButton", "wait 1.1");
		Assert.Equal(2, Count("load 1-1"));
		WinFast();
		Play("wait 1", "tap LevMenu");
		// Once rated, the first LevMenu press goes straight to level select, the second such load
		// in the run.
		Assert.Equal(2, Count("load smalllevel"));
		Play("tap Level2", "wait 1.1");
		WinFast();
		Play("wait 1", "tap NextButton", "wait 1.1");
		Assert.True(Saw("load 1-3"));
	}

	[Fact]
	public void J22_WheelGetsItsTorque()
	{
		ToFirstLevel();
		Assert.Equal(10000f, Get<WheelCollider>("Wheel").motorTorque);
	}

	[Fact]
	public void J23_BorderDrawsSevenGizmoLines()
	{
		ToFirstLevel();
		Play("gizmos");
		Assert.Equal(7, Engine.Lines.Count(line => line.Substring(8).StartsWith("gizmo line")));
		// The seven lines include the top edge at y = 277 and z = 2, spanning x -240 to 240 in
		// either direction.
		Assert.True(Saw("gizmo line (-240, 277, 2) - (240, 277, 2)") || Saw("gizmo line (240, 277, 2) - (-240, 277, 2)"));
	}

	[Fact]
	public void J24_LevelMusicPlaysDuringTheLevel()
	{
		ToFirstLevel();
		Assert.True(Get<Sound>("ManSound").isPlaying("scebg"));
		WinFast();
		Assert.True(Saw("stop scebg"));
	}
}
