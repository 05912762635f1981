/*
 * Sells five timed upgrades for coins, each kept as a level under its own PlayerPrefs key beside
 * the coin balance that ScoreManager stores. A Deduct method checks the stored balance, writes the
 * reduced balance and then adds one level through the matching Save method. ScoreManager must be
 * on the same GameObject.
 */
using UnityEngine;

public class PurchaseStoreScript : MonoBehaviour
{
		private ScoreManager scoreManager;

		private void Start()
		{
				scoreManager = gameObject.GetComponent<ScoreManager>();
		}

		private void SetMagnetTimeLevel(int level)
		{
				PlayerPrefs.SetInt("MAGNET", level);
		}

		public int GetMagnetTimeLevel()
		{
				return PlayerPrefs.GetInt("MAGNET");
		}

		/// <summary>
		/// The cap is checked before adding, so from level 4 a step of 1 reaches 5 and later calls
		/// change nothing; a missing key reads as 0.
		/// </summary>
		public void SaveMagnetLevel(int level)
		{
				if (level >= 0 && GetMagnetTimeLevel() < 5) {
						level += GetMagnetTimeLevel();
						SetMagnetTimeLevel(level);
				}
		}

		private void SetShieldTimeLevel(int level)
		{
				PlayerPrefs.SetInt("SHIELD", level);
		}

		public int GetShieldTimeLevel()
		{
				return PlayerPrefs.GetInt("SHIELD");
		}

		public void SaveShieldLevel(int level)
		{
				if (level >= 0 && GetShieldTimeLevel() < 5) {
						level += GetShieldTimeLevel();
						SetShieldTimeLevel(level);
				}
		}

		/// <summary>
		/// Needs more than 2 stored coins and a remainder that is not negative: with 10 coins and a
		/// price of 4 the balance becomes 6 and the level rises by one, while with 3 coins and a
		/// price of 5 nothing changes.
		/// </summary>
		public void DeductCoinsMagnet(int _coins)
		{
				if (scoreManager.GetCoins() > 2) {
						_coins = scoreManager.GetCoins() - _coins;
						// The level cap is checked again here, so coins are not taken for an
						// upgrade that Save would refuse.
						if (_coins >= 0 && GetMagnetTimeLevel() < 5) {
								scoreManager.SetCoins(_coins);
								SaveMagnetLevel(1);
						}
				}
		}

		/// <summary>
		/// Same pattern as DeductCoinsMagnet; the shield, coin doubler, sprint and score multiplier
		/// versions differ only in their key.
		/// </summary>
		public void DeductCoinsShield(int _coins)
		{
				if (scoreManager.GetCoins() > 2) {
						_coins = scoreManager.GetCoins() - _coins;
						if (_coins >= 0 && GetShieldTimeLevel() < 5) {
								scoreManager.SetCoins(_coins);
								SaveShieldLevel(1);
						}
				}
		}

		private void SetCoinDoubleTimeLevel(int level)
		{
				PlayerPrefs.SetInt("CoinDoubler", level);
		}

		public int GetCoinDoubleTimeLevel()
		{
				return PlayerPrefs.GetInt("CoinDoubler");
		}

		public void SaveCoinDoubleLevel(int level)
		{
				if (level >= 0 && GetCoinDoubleTimeLevel() < 5) {
						level += GetCoinDoubleTimeLevel();
						SetCoinDoubleTimeLevel(level);
				}
		}

		public void DeductCoinDoubler(int _coins)
		{
				if (scoreManager.GetCoins() > 2) {
						_coins = scoreManager.GetCoins() - _coins;
						if (_coins >= 0 && GetCoinDoubleTimeLevel() < 5) {
								scoreManager.SetCoins(_coins);
								SaveCoinDoubleLevel(1);
						}
				}
		}

		private void SetSprintTimeLevel(int level)
		{
				PlayerPrefs.SetInt("SPRINT", level);
		}

		public int GetSprintTimeLevel()
		{
				return PlayerPrefs.GetInt("SPRINT");
		}

		public void SaveSprintLevel(int level)
		{
				if (level >= 0 && GetSprintTimeLevel() < 5) {
						level += GetSprintTimeLevel();
						SetSprintTimeLevel(level);
				}
		}

		public void DeductCoinsSprint(int _coins)
		{
				if (scoreManager.GetCoins() > 2) {
						_coins = scoreManager.GetCoins() - _coins;
						if (_coins >= 0 && GetSprintTimeLevel() < 5) {
								scoreManager.SetCoins(_coins);
								SaveSprintLevel(1);
						}
				}
		}

		private void SetScoreMultiplierTimeLevel(int level)
		{
				PlayerPrefs.SetInt("MULTIPLIER", level);
		}

		public int GetScoreMultiplierTimeLevel()
		{
				return PlayerPrefs.GetInt("MULTIPLIER");
		}

		public void SaveScoreMultiplierLevel(int level)
		{
				if (level >= 0 && GetScoreMultiplierTimeLevel() < 5) {
						level += GetScoreMultiplierTimeLevel();
						SetScoreMultiplierTimeLevel(level);
				}
		}

		public void DeductCoinsScoreMultiplier(int _coins)
		{
				if (scoreManager.GetCoins() > 2) {
						_coins = scoreManager.GetCoins() - _coins;
						if (_coins >= 0 && GetScoreMultiplierTimeLevel() < 5) {
								scoreManager.SetCoins(_coins);
								SaveScoreMultiplierLevel(1);
						}
				}
		}
}
