using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the example's own level from empty stored PlayerPrefs, drives it with the
/// example's commands and reads the printed log and the screen.
/// </summary>
public abstract class GameTest : IDisposable
{
	private TextWriter console = Console.Out;
	private StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Levels.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected void Launch(int level, int seed)
	{
		UnityEngine.Random.seed = seed;
		Host.Launch(level);
	}

	/// <summary>
	/// A later launch: the tutorial is done.
	/// </summary>
	protected void LaunchRun(int seed)
	{
		PlayerPrefs.SetInt("TUTORIAL", 1);
		Launch(0, seed);
		Run("click PlayButton");
	}

	protected void Run(string commands)
	{
		foreach (string line in commands.Split('\n')) Commands.Run(line);
	}

	/// <summary>
	/// The log printed since the last call.
	/// </summary>
	protected string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// What the example's show command prints.
	/// </summary>
	protected string Show()
	{
		Log();
		Run("show");
		return Log();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Label(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static MainScript Main {
		get { return Find("GameManager").GetComponent<MainScript>(); }
	}

	protected static Transform Player {
		get { return Find("Player").transform; }
	}

	protected static ObjectPoolingScript Pool {
		get { return Find("GameManager").GetComponent<ObjectPoolingScript>(); }
	}

	/// <summary>
	/// Places a pooled power-up of this tag just ahead of the player, as the track does.
	/// </summary>
	protected static GameObject PlacePowerUp(string tag)
	{
		foreach (GameObject power in Pool._powerUpsPoolArr) {
			if (power.tag == tag && !power.active) {
				power.transform.position = Player.position + new Vector3(0f, 1f, 2f);
				power.SetActiveRecursively(true);
				return power;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs frames until the player's z reaches z.
	/// </summary>
	protected static void RunTo(float z)
	{
		for (int i = 0; i < 3000 && Player.position.z < z && Main.gameState == GameState.GameRunning; i++) Host.Frame();
	}
}
