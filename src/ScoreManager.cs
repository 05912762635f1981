/*
 * Tracks the current run's coins and distance and shows them on labels each frame while the game
 * runs. It also stores the best score, the coin total and the tutorial flag in PlayerPrefs.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
		private int playerHealth = 100;

		public int coins;

		private int multiplier;

		private int distMultiplier;

		public int distance;

		public UILabel CoinText;

		public UILabel ScoreLabel;

		public UILabel MultiplyerLabel;

		private MainScript mainScript;

		private void Start()
		{
				multiplier = 1;
				distMultiplier = 1;
				coins = 0;
				distance = 0;
				playerHealth = 100;
				mainScript = gameObject.GetComponent<MainScript>();
		}

		private void Update()
		{
				if (mainScript.gameState == GameState.GameRunning) {
						CoinText.text = coins.ToString();
						ScoreLabel.text = distance.ToString();
						// Multipliers are reset only on Ordinary; other power-up states keep
						// whatever value was set before.
						if (mainScript.playerState == PlayerState.DoubleScorer) {
								distMultiplier = 2;
						}
						if (mainScript.playerState == PlayerState.CoinDoubler) {
								multiplier = 2;
						}
						if (mainScript.playerState == PlayerState.Ordinary) {
								multiplier = 1;
								distMultiplier = 1;
						}
						// Distance grows by one or two per frame, not per unit travelled, so it
						// depends on the frame rate.
						CalculateDistance(1);
				}
		}

		public void CoinsCollected(int values)
		{
				coins += values * multiplier;
		}

		public void CalculateDistance(int values)
		{
				distance += values * distMultiplier;
		}

		private void DecreaseHealth(int values)
		{
				playerHealth -= values;
				// Reaching zero or below ends the game through MainScript's state.
				if (playerHealth <= 0) {
						gameObject.GetComponent<MainScript>().gameState = GameState.GameOver;
				}
		}

		public void SetScore(int _score)
		{
				PlayerPrefs.SetInt("SCORE", _score);
		}

		public int GetScore()
		{
				return PlayerPrefs.GetInt("SCORE");
		}

		public void SaveScores(int _score)
		{
				// Keeps only the highest score ever saved.
				if (_score > GetScore()) {
						SetScore(_score);
				}
		}

		public void SetCoins(int coins)
		{
				PlayerPrefs.SetInt("COINS", coins);
		}

		public int GetCoins()
		{
				return PlayerPrefs.GetInt("COINS");
		}

		public void SaveCoins(int _coins)
		{
				// Adds the run's coins to the stored total instead of replacing it.
				_coins += GetCoins();
				SetCoins(_coins);
		}

		public void SetTutorialOnStart(int isTrue)
		{
				PlayerPrefs.SetInt("TUTORIAL", isTrue);
		}

		public int GetTutorialStatus()
		{
				return PlayerPrefs.GetInt("TUTORIAL");
		}
}
