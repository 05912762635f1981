/*
 * Drives the game through whole frames and scripted commands and checks the job list against three
 * sources: game state and labels found by name, the pool arrays of the ObjectPoolingScript on
 * GameManager, and lines printed for sounds, Java calls, adverts and opened addresses. GameTest's
 * constructor wipes stored PlayerPrefs once per test, so a second Launch in the same test sees
 * what the first one saved, and that is how lasting choices are checked. Every launch passes seed
 * 1, so placements and random values repeat exactly from run to run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job in the jobs list, run through the example's level.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void PlayStartsARunFromTheMenu()
	{
		Launch(0, 1);
		string log = Log();
		Assert.Contains("ShowAd(gamestart)", log);
		Assert.Contains("CloseBannerAd()", log);
		Run("click PlayButton");
		// Find skips inactive and destroyed objects, so Null here means the menu is hidden or
		// gone, not just moved.
		Assert.Null(Find("MainMenu"));
		Assert.NotNull(Find("GamePlay"));
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.Contains("ShowBannerAd(7)", Log());
	}

	[Fact]
	public void RunningRaisesSpeedAndScoresDistanceAndCoins()
	{
		LaunchRun(1);
		Run("frames 1");
		// One frame after Play already gives 35.1. The next 120 frames add only 0.1 more, and the
		// score label gains exactly one for a single frame.
		Assert.Equal(35.1f, Main.playerSpeed, 3);
		int distance = int.Parse(Label("ScoreLabel"));
		Run("frames 1");
		Assert.Equal(distance + 1, int.Parse(Label("ScoreLabel")));
		Run("frames 120");
		Assert.Equal(35.2f, Main.playerSpeed, 3);
		// RunTo stops at z 160, after 3000 frames or when the run ends, so the five coins are the
		// ones met on the first 160 units with seed 1.
		RunTo(160f);
		Assert.Equal("5", Label("CoinLabel"));
		Assert.Contains("Sound coin", Log());
	}

	[Fact]
	public void SwipesChangeLaneJumpAndRoll()
	{
		LaunchRun(1);
		Run("swipe left\nframes 8");
		Assert.Equal(-5.5f, Player.position.x);
		Assert.Contains("clip step_left", Show());
		// A further left swipe at x −5.5 keeps the player there. Two right swipes then cover 11
		// units to 5.5, so lanes are 5.5 apart and the outer ones are the limits.
		Run("swipe left\nframes 8");
		Assert.Equal(-5.5f, Player.position.x);
		Run("swipe right\nswipe right\nframes 16");
		Assert.Equal(5.5f, Player.position.x);
		// Checked right after the swipe and again 12 frames later, when the player must be back at
		// y 0, where CharacterController.Move grounds it.
		Run("swipe up");
		Assert.True(Player.position.y > 0f);
		Run("frames 12");
		Assert.Equal(0f, Player.position.y);
		Run("swipe down");
		Assert.Contains("clip roll", Show());
	}

	[Fact]
	public void SegmentsComingIntoViewGetObstaclesAndCoins()
	{
		LaunchRun(1);
		int obstacles = 0;
		foreach (GameObject obstacle in Pool._obstaclePoolArr) {
			if (obstacle.active) {
				obstacles++;
				Assert.True(obstacle.transform.position.z > 60f);
			}
		}
		Assert.Equal(4, obstacles);
		GameObject first = Pool._obstaclePoolArr[0], second = Pool._obstaclePoolArr[1];
		Assert.Equal(75.5f, first.transform.position.z);
		Assert.Equal(104.5f, second.transform.position.z);
		Assert.NotEqual(first.transform.position.x, second.transform.position.x);
		string screen = Show();
		// The slide bar's line must appear in what show prints, and ahead of the log's line.
		// Segments and the player must not be listed as ahead.
		int bar = screen.IndexOf("ahead SlideBar SlideOb " + first.transform.position);
		Assert.InRange(bar, 0, screen.IndexOf("ahead Log Obstacles " + second.transform.position));
		Assert.DoesNotContain("ahead Segment", screen);
		Assert.DoesNotContain("ahead Player", screen);
		int coins = 0;
		foreach (GameObject coin in Pool._coinPool) {
			if (coin.active && coin.transform.position.z < 120f) coins++;
		}
		Assert.Equal(5, coins);
		ObjectPoolingScript pool = Pool;
		// With every pooled obstacle and power-up made active, the pools have none free. Placing
		// obstacles must then leave the first where it was. Placing power-ups must return within
		// two seconds; it runs on a task so that a search that never ends fails the test instead
		// of hanging it.
		foreach (GameObject obstacle in pool._obstaclePoolArr) obstacle.SetActiveRecursively(true);
		foreach (GameObject power in pool._powerUpsPoolArr) power.SetActiveRecursively(true);
		pool.SelectAndPlaceObstacles(2, new Vector3(0f, 0f, 3000f));
		Assert.Equal(75.5f, first.transform.position.z);
		Assert.True(System.Threading.Tasks.Task.Run(delegate { pool.SelectAndPlacePowerUps(new Vector3(0f, 0f, 3000f)); }).Wait(2000));
	}

	[Fact]
	public void PowerUpFillsASlotDrainsAndEnds()
	{
		LaunchRun(1);
		PlacePowerUp("Magnet");
		Run("frames 2");
		Assert.Equal(PlayerState.Magnetron, Main.playerState);
		Assert.Equal("magnet", Find("PowerIcon").GetComponent<UISprite>().spriteName);
		Assert.Equal(1f, Find("PowerBar").GetComponent<UISlider>().sliderValue);
		Assert.Contains("Sound powerup", Log());
		Run("frames 60");
		// 120/180 is 1 − 60/180: sixty frames drain a third of the full bar.
		Assert.Equal(120f / 180f, Find("PowerBar").GetComponent<UISlider>().sliderValue, 3);
		// A second power-up taken while the first runs fills the second slot, playerStateTwo, with
		// its own icon.
		PlacePowerUp("Shield");
		Run("frames 2");
		Assert.Equal(PlayerState.Invincible, Main.playerStateTwo);
		Assert.Equal("shield", Find("SecondPowerIcon").GetComponent<UISprite>().spriteName);
		Run("frames 120");
		// About 184 frames after the magnet was placed, it has ended and its icon and bar are
		// gone, while the later shield still holds the second slot.
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
		Assert.Null(Find("PowerIcon"));
		Assert.Null(Find("PowerBar"));
		Assert.Equal(PlayerState.Invincible, Main.playerStateTwo);
	}

	[Fact]
	public void CrashEndsTheRunAndShowsGameOver()
	{
		// The run's five coins are added to the 10 banked here, giving 15. The stored score equals
		// the distance on the game-over screen.
		PlayerPrefs.SetInt("COINS", 10);
		LaunchRun(1);
		RunTo(1000f);
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.Contains("clip death1", Show());
		// The game-over screen appears only between 30 and 70 frames after the crash.
		Run("frames 30");
		Assert.Null(Find("GameOver"));
		Run("frames 40");
		Assert.NotNull(Find("GameOver"));
		int distance = int.Parse(Label("GameOverScore"));
		Assert.True(distance > 200);
		Assert.Equal("5", Label("GameOverCoins"));
		Assert.Equal(15, PlayerPrefs.GetInt("COINS"));
		Assert.Equal(distance, PlayerPrefs.GetInt("SCORE"));
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn()
	{
		LaunchRun(1);
		Run("frames 10\nclick PauseButton\nframes 40");
		Assert.Equal(GameState.GamePaused, Main.gameState);
		// The panel is checked at the x it reaches 40 frames into the pause, while timeScale is 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(56.9537f, Find("MovingPanel").transform.localPosition.x, 3);
		Assert.Contains("ShowAd(gamepause)", Log());
		float z = Player.position.z;
		Run("click ResumeButton\nframes 40");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.True(Player.position.z > z);
		Assert.Null(Find("GamePause"));
		// Escape pauses a running game, and the background command pauses it again right after
		// Resume.
		Run("key escape");
		Assert.Equal(GameState.GamePaused, Main.gameState);
		Run("click ResumeButton\nbackground");
		Assert.Equal(GameState.GamePaused, Main.gameState);
	}

	[Fact]
	public void RestartReloadsIntoARunAndHomeToTheMenu()
	{
		LaunchRun(1);
		Run("frames 30\nclick PauseButton\nclick PauseRestartButton\nframes 1");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.Equal(1f, Time.timeScale);
		// A z below 16 one frame after restarting shows the run began again, not from where it
		// paused 30 frames in.
		Assert.True(Player.position.z < 16f);
		Assert.NotNull(Find("GamePlay"));
		Run("click PauseButton\nclick PauseHomeButton\nframes 1");
		Assert.Equal(GameState.GameReady, Main.gameState);
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void SoundButtonMutesAndTheChoiceLasts()
	{
		Launch(0, 1);
		Run("click PlayButton\nclick PauseButton\nclick PauseSoundButton");
		Assert.Equal("mute_button", Find("PauseSoundButton/Background").GetComponent<UISprite>().spriteName);
		Assert.True(Find("AudioManager").GetComponent<AudioSource>().mute);
		// This launch skips the constructor's wipe, so it reads the stored mute and the menu's
		// sound button starts muted; clicking it stores "on".
		Launch(0, 1);
		Assert.Equal("mute_button", Find("SoundButton/Background").GetComponent<UISprite>().spriteName);
		Assert.True(Find("AudioManager").GetComponent<AudioSource>().mute);
		Run("click SoundButton");
		Assert.Equal("sound_button", Find("SoundButton/Background").GetComponent<UISprite>().spriteName);
		Assert.False(Find("AudioManager").GetComponent<AudioSource>().mute);
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
	}

	[Fact]
	public void ShopSellsUpgradesForBankedCoins()
	{
		PlayerPrefs.SetInt("COINS", 1200);
		Launch(0, 1);
		Run("click ShopButton");
		Assert.Equal("1200", Label("TotalCoins"));
		Assert.Equal("500", Label("MagnetPrice"));
		Run("click BuyMagnet");
		Assert.Equal("700", Label("TotalCoins"));
		Assert.Equal("1000", Label("MagnetPrice"));
		Assert.Equal(0.22f, Find("MagnetLevel").GetComponent<UISlider>().sliderValue, 3);
		// The second buy costs 1000 with only 700 banked, so it is refused: the total and MAGNET
		// stay as they were. The two like clicks together then add 1000.
		Run("click BuyMagnet");
		Assert.Equal("700", Label("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("MAGNET"));
		Run("click LikeButton\nclick LikeButton");
		Assert.Equal("1700", Label("TotalCoins"));
		Run("click ShopHomeButton");
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("Shop"));
	}

	[Fact]
	public void BoughtLevelMakesThePowerUpLastLonger()
	{
		PlayerPrefs.SetInt("COINS", 500);
		PlayerPrefs.SetInt("TUTORIAL", 1);
		Launch(0, 1);
		Run("click ShopButton\nclick BuyShield\nclick ShopHomeButton\nclick PlayButton");
		PlacePowerUp("Shield");
		// After a Shield level is bought, the shield still holds 332 frames after it is placed and
		// has ended by 362.
		Run("frames 2\nframes 330");
		Assert.Equal(PlayerState.Invincible, Main.playerState);
		Run("frames 30");
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
	}

	[Fact]
	public void TutorialRunsOnceOnAFirstLaunch()
	{
		Launch(0, 1);
		Run("click PlayButton");
		// RunTo moves the first-launch tutorial run to each hint, and the swipe or key that
		// follows answers it. The run is therefore still going at 700, and TUTORIAL is stored as
		// 1.
		RunTo(285f);
		Assert.NotNull(Find("RollHint"));
		RunTo(315f);
		Run("swipe down");
		RunTo(400f);
		Assert.Null(Find("RollHint"));
		Assert.NotNull(Find("JumpHint"));
		RunTo(447.3f);
		Run("key jump");
		RunTo(520f);
		Assert.NotNull(Find("RightHint"));
		Run("swipe right");
		RunTo(640f);
		Assert.NotNull(Find("LeftHint"));
		Run("swipe left\nswipe left");
		RunTo(700f);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL"));
		// The next launch reads TUTORIAL, leaves the pool's tutorial off and has obstacles out at
		// once.
		Launch(0, 1);
		Assert.False(Pool.tutorialEnabled);
		Assert.True(Pool._obstaclePoolArr[0].active);
	}

	[Fact]
	public void LeavingFromTheMenuQuitsAndAsksForARating()
	{
		Launch(0, 1);
		Run("frames 60\nkey escape");
		Assert.True(Host.quit);
		string log = Log();
		Assert.Contains("DestroyAds()", log);
		Assert.Contains("Flurry EndSession()", log);
		// With rateapp stored as 2, escape opens the rating dialog instead of quitting, and rating
		// now stores "yes" under ratequit. With 4 stored, escape quits again.
		PlayerPrefs.SetInt("rateapp", 2);
		Launch(0, 1);
		Run("frames 60\nkey escape");
		Assert.False(Host.quit);
		Assert.NotNull(Find("RateDialog"));
		Run("click RateNowButton");
		Assert.Contains("OpenURL market://details?id=", Log());
		Assert.Equal("yes", PlayerPrefs.GetString("ratequit"));
		PlayerPrefs.SetInt("rateapp", 4);
		Launch(0, 1);
		Run("frames 60\nkey escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MenuExtrasOpenTheDrawerShareAndOpenAddresses()
	{
		Launch(0, 1);
		Run("click SettingsButton\nframes 40");
		Assert.Equal(21.81496f, Find("Grid").transform.localPosition.y, 3);
		Run("click SettingsButton\nframes 40");
		Assert.Equal(-137.095f, Find("BgGrid").transform.localPosition.y, 3);
		Log();
		Run("click WhatsAppButton\nclick ShareButton\nclick RateButton\nclick MoreAppsButton");
		string log = Log();
		// Each share button makes a static Java call, printed with its class, its method and its
		// first argument.
		Assert.Contains("com.melrilin.sharingsdk.MainActivity.whatAppSharing(Hey Friend", log);
		Assert.Contains("com.melrilin.sharingsdk.MainActivity.commomnSharing(Hey Friend", log);
		Assert.Contains("OpenURL market://details?id=", log);
		Assert.Contains("OpenURL http://moreapps.example/android", log);
	}

	[Fact]
	public void AdvertPanelShowsEachAdvertAndQuits()
	{
		Launch(1, 1);
		// Each gui command presses the button whose text it names, since GUILayout.Button compares
		// its text with Host.guiPress.
		Run("gui Show game start ad\ngui Show game pause ad\ngui Show game exit ad\ngui Show game gift\ngui Show default\ngui Show banner ad");
		string log = Log();
		foreach (string point in new string[] { "gamestart", "gamepause", "gameexit", "gamegift", "gamedefault" }) {
			Assert.Contains("ShowAd(" + point + ")", log);
		}
		Assert.Contains("ShowBannerAd(6)", log);
		Run("key home");
		Assert.True(Host.quit);
		Assert.Contains("DestroyAds()", Log());
	}

	[Fact]
	public void AnalyticsSessionStartsAtLaunchAndEndsWhenLeaving()
	{
		Launch(0, 1);
		string log = Log();
		// The analytics session opens and logs an event at launch, and the escape that quits
		// closes it.
		Assert.Contains("Flurry StartSession(", log);
		Assert.Contains("Flurry LogEvent(", log);
		Run("frames 60\nkey escape");
		Assert.Contains("Flurry EndSession()", Log());
	}

	[Fact]
	public void EffectsPlayAndHide()
	{
		Launch(0, 1);
		Assert.NotNull(Find("StartEffect"));
		Assert.NotNull(Find("FX_powerUp"));
		// The flip book shows flame1 at launch and flame2 after 40 frames. After 80 frames it,
		// StartEffect and FX_powerUp are all hidden or gone, while Player remains.
		Assert.Equal("flame1", Find("FlipBook").renderer.material.mainTexture.name);
		Run("frames 40");
		Assert.Equal("flame2", Find("FlipBook").renderer.material.mainTexture.name);
		Run("frames 40");
		Assert.Null(Find("FlipBook"));
		Assert.Null(Find("StartEffect"));
		Assert.Null(Find("FX_powerUp"));
		Assert.NotNull(Find("Player"));
		PlayerPrefs.SetInt("TUTORIAL", 1);
		Run("click PlayButton");
		PlacePowerUp("Shield");
		Run("frames 2");
		GameObject sphere = Find("shield_power");
		Run("frames 10");
		// A nonzero y angle ten frames later shows the shield sphere spins; it is gone once the
		// shield ends.
		Assert.NotEqual(0f, sphere.transform.rotation.eulerAngles.y);
		Run("frames 180");
		Assert.Null(Find("shield_power"));
	}

	[Fact]
	public void EquipmentIsEquippedAtStartAndByTheButton()
	{
		Launch(0, 1);
		InvEquipment equipment = Find("Player").GetComponent<InvEquipment>();
		Assert.Equal(2, equipment.equippedItems.Count);
		Assert.Equal("Sword", equipment.equippedItems[0].baseItem.name);
		Assert.Equal("Helmet", equipment.equippedItems[1].baseItem.name);
		// The helmet's level comes from the seeded random and must fall in 11 to 20. EquipItems is
		// no longer on Player after launch, and EquipButton adds a third item.
		Assert.InRange(equipment.equippedItems[1].itemLevel, 11, 20);
		Assert.Null(Find("Player").GetComponent<EquipItems>());
		Run("click EquipButton");
		Assert.Equal(3, equipment.equippedItems.Count);
	}
}
