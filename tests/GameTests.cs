// The game's screens, run through the example's scenes on the engine stand-in's frame loop, as a player taps and waits.
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Console output is redirected into this writer by the constructor, and xUnit builds a new
	/// instance for each test, so Count only sees lines logged by the current test.
	/// </summary>
	StringWriter log = new StringWriter();

	// The engine is static: each test starts from cleared PlayerPrefs, nothing signed in or owned, and its own scene.
	public GameTests()
	{
		// The engine's state is static and shared, so the assembly attribute turns off parallel
		// runs and every piece of state a test may change is reset here.
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		PlayGameServices.signedIn = false;
		PlayGameServices.bestScores.Clear();
		PlayGameServices.achievements.Clear();
		GoogleIAB.owned.Clear();
		GSConfig.isSignG = false;
		// CrashOpensLevelFail lowers the countdown to 1, so it is set back to 30 here to keep each
		// test independent of run order.
		StartGame.initTime = 30;
		System.Console.SetOut(log);
	}

	/// <summary>
	/// One frame runs right after loading, so the scene's start-up code has run before the test
	/// taps or advances the clock by seconds.
	/// </summary>
	static void Load(string scene, float seconds = 0)
	{
		Engine.Load(scene);
		Engine.Frame();
		Engine.Wait(seconds);
	}

	/// <summary>
	/// The tapped name is passed as the assertion message, so a failing tap reports which object
	/// could not be tapped.
	/// </summary>
	static void Tap(string name)
	{
		Assert.True(Scenes.Tap(name), name);
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	/// <summary>
	/// This counts log lines that contain the text, not occurrences: two matches on one line count
	/// once.
	/// </summary>
	int Count(string text)
	{
		return log.ToString().Split('\n').Count(l => l.Contains(text));
	}

	[Fact]
	public void MainMenu()
	{
		// From cleared prefs, three seconds on the menu should leave one level unlocked, thirty
		// remaining times of 30, and one menu ad logged.
		Load("menu_test", 3);
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(Enumerable.Repeat(30, 30), PlayerPrefsX.GetIntArray("gameEnum.RemainingTime"));
		Assert.Equal(.91f, At("play").x, 3);
		Assert.Equal(.94f, At("leaderboard").x, 3);
		Assert.Equal(1, Count("ad: MENU_page"));

		Tap("settings");
		Engine.Wait(2);
		Assert.Equal(.4f, At("home").x, 3);
		Tap("home");
		Engine.Wait(2);
		Assert.Equal(1, At("home").x, 3);

		Tap("moregames");
		Tap("moregamesn");
		Assert.Equal(2, Count("open URL"));
		// Nobody is signed in at the start, so the first leaderboard tap logs nothing; the next
		// two taps must log two lines between them.
		Tap("leaderboard");
		Assert.Equal(0, Count("leaderboard YOUR"));
		Tap("leaderboard");
		Tap("achivment");
		Assert.Equal(2, Count("leaderboard YOUR") + Count("achievements:"));
		Tap("play");
		Assert.Equal("SelectLevel", Engine.scene);

		// A stored one-entry array must survive a reload as-is, and the static field is then set
		// back so later tests see thirty entries again.
		PlayerPrefsX.SetIntArray("gameEnum.RemainingTime", new int[] { 25 });
		Load("menu_test");
		Assert.Equal(new int[] { 25 }, gameEnum.RemainingTimes);
		gameEnum.RemainingTimes = Enumerable.Repeat(30, 30).ToArray();
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevels()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		Load("SelectLevel");
		Tap("Level2");
		Assert.Equal("SelectLevel", Engine.scene);
		Tap("Level1");
		Assert.Equal("Level1", Engine.scene);
		Assert.Equal(1, Menu.CurrentLevel);
		Assert.Equal("Level1", Menu.LevelNo);
	}

	[Fact]
	public void LevelCountsDownThenTheTrainsDriveToTheFinish()
	{
		Menu.CurrentLevel = 1;
		// With a 30-second countdown, the trains are still waiting at 29.9 s and have started by
		// 30.4 s; the z ratio must be about 0.907 (.039 / .043) to three places.
		Load("Level1", 29.9f);
		Assert.False(AddForce.TrainStart);
		Assert.Equal(0, At("Train").z);
		Engine.Wait(.5f);
		Assert.True(AddForce.TrainStart);
		Assert.Equal(.039 / .043, At("Train3").z / At("Train").z, 3);
		Engine.Wait(2);
		Assert.Equal("levelcomplete", Engine.scene);
		Assert.Equal(2, Menu.CurrentLevel);
	}

	[Fact]
	public void BoughtSecondsLengthenTheCountdown()
	{
		// Five bought seconds make the countdown 35: the trains still wait at 34.9 s and have
		// started by 35.1 s.
		PlayerPrefs.SetInt("Time", 5);
		Menu.CurrentLevel = 1;
		Load("Level1", 34.9f);
		Assert.False(AddForce.TrainStart);
		Engine.Wait(.2f);
		Assert.True(AddForce.TrainStart);
	}

	[Fact]
	public void Finish2StopsTheSecondTrainAndACrashStopsMovingObstacles()
	{
		Menu.CurrentLevel = 1;
		// At 31.2 s, about a second after the start, Train2 must stay still while the obstacle
		// keeps moving until Traincrash is set.
		Load("Level1", 31.2f);
		Vector3 second = At("Train2"), obstacle = At("MovingObstacle");
		Engine.Wait(.2f);
		Assert.Equal(second, At("Train2"));
		Assert.NotEqual(obstacle, At("MovingObstacle"));
		AddForce.Traincrash = true;
		obstacle = At("MovingObstacle");
		Engine.Wait(.2f);
		Assert.Equal(obstacle, At("MovingObstacle"));
	}

	[Fact]
	public void CrashOpensLevelFail()
	{
		Menu.CurrentLevel = 2;
		// A one-second countdown makes the crash happen within three seconds of waiting.
		StartGame.initTime = 1;
		Load("Level2");
		// The level's objects are kept before the scene changes, so the disabled buttons and the
		// explosion can still be checked after LevelFail loads.
		var level = Engine.objects;
		Engine.Wait(3);
		Assert.Equal("LevelFail", Engine.scene);
		Assert.True(AddForce.Traincrash);
		Assert.False(level.Find(o => o.name == "All Buttons").activeSelf);
		Assert.Contains(level, o => o.name == "Explosion(Clone)");
		// The fail screen must put the countdown back to 30.
		Assert.Equal(30, StartGame.initTime);
	}

	[Fact]
	public void LevelComplete()
	{
		// Finishing with CurrentLevel 2 while one level is unlocked raises the count to 2 on Play;
		// when 5 are already unlocked, the count stays at 5.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		Menu.CurrentLevel = 2;
		Load("levelcomplete", 4.5f);
		Assert.Equal(1, GameObject.Find("Star3").guiTexture.color.a);
		Assert.True(GameObject.Find("Fireworks2(Clone)"));
		Assert.Equal(1, PlayGameServices.bestScores[GSConfig.LB_1]);
		Tap("LB");
		Tap("LB");
		Tap("ACH");
		Tap("MoreGamesBTN");
		Assert.Equal(3, Count("leaderboard YOUR") + Count("achievements:") + Count("open URL"));
		Tap("PlayBTN");
		Assert.Equal("Level2", Engine.scene);
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		Load("levelcomplete");
		Tap("PlayBTN");
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		Load("levelcomplete");
		Tap("HomeBTN");
		Assert.Equal("menu_test", Engine.scene);
	}

	[Fact]
	public void TheOpenStoreBlocksHomeAndPlayUntilClosed()
	{
		// The test waits two seconds before opening the store, then one more second before trying
		// the blocked buttons.
		Load("levelcomplete", 2);
		Tap("Store");
		Assert.True(Store.mee.isStore);
		Engine.Wait(1);
		Tap("HomeBTN");
		Tap("PlayBTN");
		Assert.Equal("levelcomplete", Engine.scene);
		Tap("Exit_BT");
		Assert.Null(GameObject.Find("storepage"));
		Tap("HomeBTN");
		Assert.Equal("menu_test", Engine.scene);
	}

	[Fact]
	public void AchievementsAt4And30Levels()
	{
		// Each pair reads as unlocked to expected count: 3 gives 0, 4 gives 1, and 30 gives 5.
		int[] unlocked = { 3, 4, 30 };
		int[] expected = { 0, 1, 5 };
		for (int i = 0; i < unlocked.Length; i++)
		{
			// Cleared each pass, so every count comes from one check alone.
			PlayGameServices.achievements.Clear();
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked[i]);
			GSConfig.checkAchievments();
			Assert.Equal(expected[i], PlayGameServices.achievements.Count);
		}
		Assert.Contains(GSConfig.ACH_5, PlayGameServices.achievements);
	}

	[Fact]
	public void LevelFail()
	{
		Menu.LevelNo = "Level2";
		Load("LevelFail", 1.5f);
		Tap("MoreGamesBT");
		Assert.Equal(1, Count("open URL"));
		Tap("StoreBT");
		Assert.True(Store.mee.isStore);
		Tap("Tryagainbtn");
		Assert.Equal("Level2", Engine.scene);

		Load("LevelFail");
		Tap("HomeBT");
		Assert.Equal("menu_test", Engine.scene);
	}

	[Fact]
	public void AdsRunUntilNoAdsIsBought()
	{
		Load("LevelFail");
		Load("levelcomplete");
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Load("LevelFail");
		Load("menu_test");
		// Only the first two loads log an ad; after NoAdsDone is "true", LevelFail and the menu
		// log none.
		Assert.Equal(2, Count("ad: "));
	}

	[Fact]
	public void EachBuyButtonAsksBillingAndIsFreeAgainWhenUnpaid()
	{
		Load("LevelFail");
		Tap("StoreBT");
		Engine.Frame();
		// Nothing is owned, so each of the six buttons logs a failed purchase and names its
		// product, and no Time key is written.
		for (int i = 1; i <= 6; i++)
		{
			Tap("buy" + i);
			Engine.Frame();
		}
		Assert.Equal(6, Count("purchase failed"));
		Assert.Equal(6, new[] { "noads", "5seconds", "10seconds", "30seconds", "1minute", "2minutes" }.Count(s => log.ToString().Contains(s)));
		Assert.False(PlayerPrefs.HasKey("Time"));
	}

	[Fact]
	public void OwnedProductsAreRestoredWhenTheStoreOpens()
	{
		GoogleIAB.owned.Add("com.daldalor.trainmaze.noads");
		GoogleIAB.owned.Add("com.daldalor.trainmaze.extra30seconds");
		Load("levelcomplete");
		Tap("Store");
		// A tenth of a second gives the restore time to run: the owned no-ads product hides buy1,
		// and the owned product adds 30 to Time.
		Engine.Wait(.1f);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Null(GameObject.Find("buy1"));
		Assert.Equal(30, PlayerPrefs.GetInt("Time"));

		// With nothing owned and prefs cleared, the restore writes neither key and buy1 stays
		// shown.
		GoogleIAB.owned.Clear();
		PlayerPrefs.DeleteAll();
		Load("levelcomplete");
		Tap("Store");
		Engine.Wait(.1f);
		Assert.False(PlayerPrefs.HasKey("Time") || PlayerPrefs.HasKey(gameConfigs.NoAdsDone));
		Assert.True(GameObject.Find("buy1"));
	}

	[Fact]
	public void SignInSetsIsSignG()
	{
		Load("menu_test", 3);
		Tap("achivment");
		Assert.True(GSConfig.isSignG);
	}

	[Fact]
	public void Scenery()
	{
		Load("menu_test", 4.4f);
		// The menu train is checked between x -3 and -2 at 4.4 s, then between 0 and 0.5 at 4.6 s.
		Assert.InRange(At("menutrain").x, -3, -2);
		Engine.Wait(.2f);
		Assert.InRange(At("menutrain").x, 0, .5f);
		// Exactly one of the three models may be found.
		Assert.Single(new[] { "model1", "model2", "model3" }, m => GameObject.Find(m));
		Assert.NotEqual(Quaternion.identity, GameObject.Find("wheel").transform.rotation);

		Menu.CurrentLevel = 1;
		Load("Level1", .9f);
		// The camera is still at its start point at 0.9 s, then its y must be between 6 and 8 one
		// second later.
		Assert.Equal(new Vector3(0, 5, -10), At("Camera"));
		Engine.Wait(1);
		Assert.InRange(At("Camera").y, 6, 8);

		sounds clips = GameObject.Find("Train").GetComponent<sounds>();
		clips.HornSound();
		// HornSound must put TrainHorn on the train's audio source and play it, and TrainStop must
		// stop that playback.
		Assert.Same(clips.TrainHorn, clips.audio.clip);
		Assert.True(clips.audio.isPlaying);
		clips.TrainStop();
		Assert.False(clips.audio.isPlaying);
	}
}
