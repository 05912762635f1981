/*
 * Runs xUnit tests that drive the game through the GameTest base class. Each test seeds
 * PlayerPrefs or launches a run, feeds frame counts and input through Run, Drag and Host.Frame,
 * then asserts on labels, PlayerPrefs, player state and pooled object positions. The asserted
 * numbers depend on the exact frame counts and positions passed in.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// At level 4 with 2499 coins the price reads 2500, so the first purchase must change nothing.
	/// Exactly 2500 coins then buys level 5, spends every coin and fills the slider to 1. A later
	/// purchase with 10000 coins shows that level 5 is the cap and no coins are taken.
	/// </summary>
	[Fact]
	public void ShopCapsLevelsAtFiveAndRefusesTooFewCoins()
	{
		PlayerPrefs.SetInt("SHIELD", 4);
		PlayerPrefs.SetInt("COINS", 2499);
		Launch(0, 1);
		Run("click ShopButton");
		Assert.Equal("2500", Label("ShieldPrice"));
		Run("click BuyShield");
		Assert.Equal(4, PlayerPrefs.GetInt("SHIELD"));
		Assert.Equal("2499", Label("TotalCoins"));
		PlayerPrefs.SetInt("COINS", 2500);
		Run("click BuyShield");
		Assert.Equal(5, PlayerPrefs.GetInt("SHIELD"));
		Assert.Equal("0", Label("TotalCoins"));
		Assert.Equal(1f, Find("ShieldLevel").GetComponent<UISlider>().sliderValue);
		PlayerPrefs.SetInt("COINS", 10000);
		Run("click BuyShield");
		Assert.Equal(5, PlayerPrefs.GetInt("SHIELD"));
		Assert.Equal(10000, PlayerPrefs.GetInt("COINS"));
		Run("key escape");
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("Shop"));
	}

	/// <summary>
	/// A second magnet taken while one is active must not fill the second slot. A sprint placed
	/// while both slots are full stays active, so it was not picked up. The magnet slot returns to
	/// Ordinary after 120 more frames, and a later Multiplier still leaves the first slot Ordinary.
	/// </summary>
	[Fact]
	public void PowerUpSlotsRefillTheSameKindAndNeverDouble()
	{
		LaunchRun(1);
		PlacePowerUp("Magnet");
		Run("frames 30");
		PlacePowerUp("Magnet");
		Run("frames 2");
		Assert.Equal(PlayerState.Magnetron, Main.playerState);
		Assert.Equal(PlayerState.Ordinary, Main.playerStateTwo);
		Run("frames 30");
		Assert.Equal(120f / 180f, Find("PowerBar").GetComponent<UISlider>().sliderValue, 3);
		PlacePowerUp("Multiplier");
		Run("frames 2");
		Assert.Equal(PlayerState.DoubleScorer, Main.playerStateTwo);
		GameObject sprint = PlacePowerUp("Sprinter");
		Run("frames 4");
		Assert.True(sprint.active);
		Assert.Equal(PlayerState.Magnetron, Main.playerState);
		Run("frames 120");
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
		PlacePowerUp("Multiplier");
		Run("frames 2");
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
	}

	/// <summary>
	/// Over the 170 frames, the sprint deactivates pooled obstacle 3 instead of ending the run.
	/// Speed has dropped from 70 to 35.1 twenty frames later.
	/// </summary>
	[Fact]
	public void SprintRaisesSpeedSmashesObstaclesAndRestoresSpeed()
	{
		LaunchRun(1);
		Run("frames 1");
		PlacePowerUp("Sprinter");
		Run("frames 2");
		Assert.Equal(70f, Main.playerSpeed);
		Assert.Equal("boost", Find("shield_power").renderer.material.mainTexture.name);
		Run("frames 170");
		Assert.False(Pool._obstaclePoolArr[3].active);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Run("frames 20");
		Assert.Equal(35.1f, Main.playerSpeed, 3);
	}

	/// <summary>
	/// The doubler is placed before the magnet, so coins pulled in by z 110 are counted double. The
	/// Multiplier check reads the distance label, advances one frame and expects it to rise by 2.
	/// </summary>
	[Fact]
	public void MagnetPullsCoinsAndDoublersDoubleCoinsAndDistance()
	{
		LaunchRun(1);
		PlacePowerUp("CoinDouble");
		Run("frames 2");
		PlacePowerUp("Magnet");
		Run("frames 2");
		Assert.NotNull(Find("Mag"));
		RunTo(110f);
		Assert.Equal("10", Label("CoinLabel"));
		Run("frames 30");
		Assert.Null(Find("Mag"));
		PlacePowerUp("Multiplier");
		Run("frames 2");
		int distance = int.Parse(Label("ScoreLabel"));
		Run("frames 1");
		Assert.Equal(distance + 2, int.Parse(Label("ScoreLabel")));
	}

	[Fact]
	public void RollPassesASlideBarAndALogEndsTheRun()
	{
		// A high stored score lets the end of the test check that this run does not overwrite it.
		PlayerPrefs.SetInt("SCORE", 100000);
		LaunchRun(1);
		Run("swipe left");
		// Rolling before z 85 passes under the slide bar, whose collider is a trigger. The two
		// right swipes then steer into a log that stops the player near z 104.
		RunTo(68f);
		Run("swipe down");
		RunTo(85f);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.True(Pool._obstaclePoolArr[0].transform.FindChild("SlideBar").gameObject.collider.isTrigger);
		Run("swipe right\nswipe right");
		RunTo(200f);
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.Equal(104f, Player.position.z, 0);
		Assert.Contains("clip death2", Show());
		Run("frames 70");
		Assert.Equal(100000, PlayerPrefs.GetInt("SCORE"));
	}

	[Fact]
	public void SwipesNeedALongEnoughDragAndFollowTheirCone()
	{
		LaunchRun(1);
		Drag(new Vector3(25f, 10f, 0f));
		Run("frames 10");
		Assert.Equal(0f, Player.position.x);
		Drag(new Vector3(70f, 70f, 0f));
		Assert.True(Player.position.y > 0f);
		Run("frames 12");
		Assert.Equal(0f, Player.position.x);
		Drag(new Vector3(-80f, -70f, 0f));
		Run("frames 10");
		Assert.Equal(-5.5f, Player.position.x);
		Drag(new Vector3(20f, -100f, 0f));
		Assert.Contains("clip roll", Show());
	}

	/// <summary>
	/// Presses at a fixed screen point, advances a frame, then releases at that point plus move, so
	/// each swipe takes two frames.
	/// </summary>
	private static void Drag(Vector3 move)
	{
		Vector3 start = new Vector3(240f, 400f, 0f);
		Host.Mouse(true, start);
		Host.Frame();
		Host.Mouse(false, start + move);
		Host.Frame();
	}

	[Fact]
	public void EverySecondExitShowsTheRateDialog()
	{
		Launch(0, 1);
		// An escape after 30 frames does not quit. After 60 frames an escape quits and raises
		// rateapp by one, so the loop leaves it at 2.
		Run("frames 30\nkey escape");
		Assert.False(Host.quit);
		int[] counts = new int[] { 0, 1 };
		foreach (int count in counts) {
			Launch(0, 1);
			Run("frames 60\nkey escape");
			Assert.True(Host.quit);
			Assert.Equal(count + 1, PlayerPrefs.GetInt("rateapp"));
		}
		Launch(0, 1);
		// The first escape here raises rateapp to 3. The game then shows RateDialog instead of
		// quitting, and quits only after RateLaterButton.
		Run("frames 60\nkey escape\nframes 60\nkey escape");
		Assert.False(Host.quit);
		Assert.NotNull(Find("RateDialog"));
		Assert.Equal(3, PlayerPrefs.GetInt("rateapp"));
		Run("click RateLaterButton");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ObstaclesNeverRepeatALaneAndItemsAreSpaced()
	{
		LaunchRun(3);
		ObjectPoolingScript pool = Pool;
		// Placement starts at the first inactive slot, so the ten pairs and one triple fill slots
		// first to first+22.
		int first = 0;
		while (pool._obstaclePoolArr[first].active) first++;
		Vector3 at = new Vector3(0f, 0f, 3000f);
		for (int i = 0; i < 10; i++) pool.SelectAndPlaceObstacles(2, at);
		pool.SelectAndPlaceObstacles(3, at + new Vector3(0f, 0f, 100f));
		for (int i = first; i < first + 22; i++) {
			Transform obstacle = pool._obstaclePoolArr[i].transform;
			Assert.NotEqual(pool._obstaclePoolArr[i + 1].transform.position.x, obstacle.position.x);
		}
		// Each pair placed at z 3000 sits 14.5 either side of it, while the triple at z 3100 is
		// spaced 16.5 apart.
		Assert.Equal(2985.5f, pool._obstaclePoolArr[first].transform.position.z);
		Assert.Equal(3014.5f, pool._obstaclePoolArr[first + 1].transform.position.z);
		Assert.Equal(3083.5f, pool._obstaclePoolArr[first + 20].transform.position.z);
		Assert.Equal(3100f, pool._obstaclePoolArr[first + 21].transform.position.z);
		Assert.Equal(3116.5f, pool._obstaclePoolArr[first + 22].transform.position.z);
		List<float> coins = new List<float>();
		pool.SelectAndPlaceCoins(5, at, 20f);
		foreach (GameObject coin in pool._coinPool) {
			if (coin.active && coin.transform.position.z > 2900f) {
				Assert.Equal(1f, coin.transform.position.y);
				coins.Add(coin.transform.position.z);
			}
		}
		// Five coins come out at height 1 and 4 apart, from 3008 down to 2992, in pool order.
		Assert.Equal(new float[] { 3008f, 3004f, 3000f, 2996f, 2992f }, coins.ToArray());
	}

	[Fact]
	public void TrackPlacesTreesCoinPatternsAndPowerUps()
	{
		LaunchRun(2);
		// Invincibility keeps the run alive up to z 2300.
		Main.playerState = PlayerState.Invincible;
		List<float> powerUps = new List<float>(), trees = new List<float>(), patterns = new List<float>();
		while (Player.position.z < 2300f && Main.gameState == GameState.GameRunning) {
			Host.Frame();
			Placed(Pool._powerUpsPoolArr, powerUps);
			Placed(new GameObject[] { Pool._middleTree }, trees);
			Placed(Pool.coinPatternArr, patterns);
		}
		// Trees appear every 420 from z 510 and coin patterns every 300 from z 390. No obstacle
		// lies within 20 of z 390 or z 510.
		Assert.Equal(new float[] { 510f, 930f, 1350f, 1770f, 2190f }, trees.ToArray());
		Assert.Equal(new float[] { 390f, 690f, 990f, 1290f, 1590f, 1890f }, patterns.ToArray());
		foreach (GameObject obstacle in Pool._obstaclePoolArr) {
			float z = obstacle.transform.position.z;
			Assert.False(z > 370f && z < 410f || z > 490f && z < 530f);
		}
		Assert.NotEmpty(powerUps);
		// Each power-up z must land on every seventh slot. For example, z 532 gives 480/60 = 8,
		// then 8 − 1 = 7, and 7 % 7 = 0.
		foreach (float z in powerUps) Assert.Equal(0, ((int)(z - 22f - 30f) / 60 - 1) % 7);
	}

	/// <summary>
	/// Records each active object's z only once, so an object that stays in place across frames is
	/// listed once. A z already in the list is skipped even if a different object holds it.
	/// </summary>
	private static void Placed(GameObject[] objects, List<float> positions)
	{
		foreach (GameObject go in objects) {
			if (go.active && !positions.Contains(go.transform.position.z)) positions.Add(go.transform.position.z);
		}
	}
}
