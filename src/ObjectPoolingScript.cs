/*
 * Keeps coins, obstacles, power-ups and coin patterns as pre-made GameObjects that are switched on
 * in place instead of being created during play. It also holds the counters that spawn points read
 * to decide what to place next. Placement methods take the first inactive object, or a random
 * inactive one for power-ups, and do nothing when none is free. Obstacles move to a new lane each
 * time, and that lane index stays in _numIdx for other callers to reuse. A ScoreManager must sit
 * on the same GameObject, and it decides whether the tutorial runs.
 */
using System;
using UnityEngine;

public class ObjectPoolingScript : MonoBehaviour
{
		public GameObject[] _coinPool;

		public int _coinsToCreateInPool = 10;

		public GameObject _coinPrefab;

		private int countEmptyInterval;

		private int countPatternInterval;

		private int powerVal;

		public int _numIdx;

		public GameObject[] _obstaclePoolArr;

		public GameObject[] _powerUpsPoolArr;

		private int powerUpsIdx;

		public GameObject _middleTree;

		public GameObject[] coinPatternArr;

		private int patternIdx;

		private GameObject[] kartPoolArr;

		private GameObject[] obstaclePatternPool;

		/// <summary>
		/// X offsets indexed by _numIdx when an obstacle is placed.
		/// </summary>
		private float[] _obstaclePos = new float[] { 0f, -5.5f, 5.5f };

		public bool tutorialEnabled;

		public GameObject tutorialPrefab;

		private int triggerCount;

		private ScoreManager scoreManager;

		private void Awake()
		{
				_coinPool = new GameObject[_coinsToCreateInPool];
				CreateCoinsOnce();
				countEmptyInterval = 0;
				scoreManager = gameObject.GetComponent<ScoreManager>();
				// PlayerPrefs returns 0 for a missing key, so the tutorial runs until
				// DisableTutorial has stored 1.
				if (scoreManager.GetTutorialStatus() == 0) {
						tutorialEnabled = true;
				}
		}

		public void DisableTutorial()
		{
				scoreManager.SetTutorialOnStart(1);
		}

		private void CreateCoinsOnce()
		{
				for (int i = 0; i < _coinsToCreateInPool; i++) {
						_coinPool[i] = (GameObject)Instantiate(_coinPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
						_coinPool[i].SetActiveRecursively(false);
				}
		}

		/// <summary>
		/// Activates only the first inactive coin; when all coins are active, this coin is silently
		/// skipped.
		/// </summary>
		private void ActivateCoins(Vector3 _coinPos)
		{
				foreach (GameObject gameObj in _coinPool) {
						if (!gameObj.active) {
								gameObj.SetActiveRecursively(true);
								gameObj.GetComponent<CoinsScript>().ActivateObject(_coinPos);
								break;
						}
				}
		}

		/// <summary>
		/// Returns the first inactive obstacle, or null when every obstacle is active.
		/// </summary>
		private GameObject SelectFromPool()
		{
				int i = 0;
				for (i = 0; i < _obstaclePoolArr.Length; i++) {
						if (!_obstaclePoolArr[i].active) {
								break;
						}
				}
				return i < _obstaclePoolArr.Length ? _obstaclePoolArr[i] : null;
		}

		private void SetObjectInScene(GameObject _gObj, Vector3 _pos)
		{
				if (_gObj == null) {
						return;
				}
				// Must run before the offset below, since it replaces _numIdx.
				ChooseNewLane(_gObj);
				_gObj.transform.position = _pos + new Vector3(_obstaclePos[_numIdx], 0f, 0f);
				_gObj.SetActiveRecursively(true);
		}

		public void SelectAndPlaceCoins(int quantity, Vector3 coinPos, float zDist)
		{
				// Spreads coins evenly along z around coinPos, one unit up; for quantity 5 and
				// zDist 20 the offsets are 8, 4, 0, -4 and -8.
				for (int i = 0; i < quantity; i++) {
						ActivateCoins(coinPos + new Vector3(0f, 1f, (zDist + 1f - quantity) / 2f - zDist / quantity * i));
				}
		}

		public void SelectAndPlaceObstacles(int quantity, Vector3 _obsPos)
		{
				// Spacing is factor times (15 + extraGap): quantity 3 gives z -16.5, 0 and 16.5,
				// quantity 2 gives -14.5 and 14.5, and any other count stacks every obstacle at
				// -15.
				int factor = 0;
				float extraGap = 0f;
				if (quantity == 3) {
						factor = 1;
						extraGap = 1.5f;
				} else if (quantity == 2) {
						factor = 2;
						extraGap = -0.5f;
				}
				for (int i = 0; i < quantity; i++) {
						// Each obstacle draws its own lane, and SetObjectInScene skips the null
						// returned by an exhausted pool.
						GameObject gObj = SelectFromPool();
						SetObjectInScene(gObj, _obsPos + new Vector3(0f, 0f, factor * (15f + extraGap) * i - (15f + extraGap)));
				}
		}

		/// <summary>
		/// Keeps drawing random indices until one is inactive; null when every power-up is active.
		/// </summary>
		private GameObject SelectPowerUpsFromPool()
		{
				int i;
				// The existence check ensures the random loop below can end.
				if (!Array.Exists(_powerUpsPoolArr, delegate(GameObject power) { return !power.active; })) {
						return null;
				}
				do {
						i = UnityEngine.Random.Range(0, _powerUpsPoolArr.Length);
				} while (_powerUpsPoolArr[i].active);
				return _powerUpsPoolArr[i];
		}

		public void SelectAndPlacePowerUps(Vector3 _obsPos)
		{
				PlaceObjectAtPoint(SelectPowerUpsFromPool(), _obsPos);
		}

		private void PlaceObjectAtPoint(GameObject _gObj, Vector3 _pos)
		{
				if (_gObj == null) {
						return;
				}
				_gObj.transform.position = _pos;
				_gObj.SetActiveRecursively(true);
		}

		public void PutObstaclesOnHill(Vector3 _obsPos, Quaternion _rotation)
		{
				PlaceRotatedObjectAtPoint(SelectFromPool(), _obsPos, _rotation);
		}

		private void PlaceRotatedObjectAtPoint(GameObject _gObj, Vector3 _pos, Quaternion _rotation)
		{
				if (_gObj == null) {
						return;
				}
				_gObj.transform.position = _pos;
				_gObj.transform.rotation = _rotation;
				_gObj.SetActiveRecursively(true);
		}

		public void PlaceTreeInEnvironment(Vector3 pos)
		{
				if (!_middleTree.active) {
						_middleTree.transform.position = pos;
						_middleTree.SetActiveRecursively(true);
				}
		}

		private void PlaceMysteryBox(Vector3 pos)
		{
		}

		public void PlaceCoinPattern(Vector3 pos, Quaternion patternRot)
		{
				foreach (GameObject gameObj in coinPatternArr) {
						if (!gameObj.active) {
								gameObj.transform.position = pos;
								gameObj.SetActiveRecursively(true);
								break;
						}
				}
		}

		public void PlaceObstacleForTutorial(int obstacleIdx, Vector3 pos)
		{
				// Indexes the pool directly, so the caller picks which obstacle to place; an
				// obstacle that is already active stays where it is.
				if (!_obstaclePoolArr[obstacleIdx].active) {
						_obstaclePoolArr[obstacleIdx].transform.position = pos;
						_obstaclePoolArr[obstacleIdx].SetActiveRecursively(true);
				}
		}

		private void PlaceObstaclePattern(Vector3 pos)
		{
				foreach (GameObject gameObj in obstaclePatternPool) {
						if (!gameObj.active) {
								gameObj.transform.position = pos;
								gameObj.SetActiveRecursively(true);
								break;
						}
				}
		}

		private void ChooseNewLane(GameObject _gObject)
		{
				int previousIdx = 0;
				// Redraws until the lane differs from the previous one, so two placements in a row
				// never share a lane.
				do {
						previousIdx = _numIdx;
						_numIdx = UnityEngine.Random.Range(0, 3);
				} while (_numIdx == previousIdx);
		}

		/// <summary>
		/// These counters only ever grow; WaypointsScript reads them against fixed periods to
		/// schedule power-ups, trees and coin patterns.
		/// </summary>
		public void CountPowerUpOccurences()
		{
				powerVal++;
		}

		public int FetchPowerUpOccurence {
				get {
						return powerVal;
				}
		}

		public void CountEmptyLane()
		{
				countEmptyInterval++;
		}

		public int FetchEmptyLane {
				get {
						return countEmptyInterval;
				}
		}

		public void SetPatternOccurence()
		{
				countPatternInterval++;
		}

		public int GetPatternOccurence {
				get {
						return countPatternInterval;
				}
		}

		public void CreateTutorialPrefab(Vector3 _pos)
		{
				Instantiate(tutorialPrefab, _pos, Quaternion.identity);
		}

		public void IncreaseTriggerCount()
		{
				triggerCount++;
		}

		/// <summary>
		/// Read by TutorialScript to choose which tutorial hint to show next.
		/// </summary>
		public int GetTutorialTriggerCount {
				get {
						return triggerCount;
				}
		}
}
