/*
 * Serves as the spawn point for a stretch of track. On creation it counts itself in
 * ObjectPoolingScript's pattern counter and, during the tutorial, sets up fixed obstacle layouts.
 * The first time it becomes visible it places a power-up, a tree, a coin pattern, or obstacles and
 * coins, driven by the pool's ever-growing counters.
 */
using UnityEngine;

public class WaypointsScript : MonoBehaviour
{
		private float[] _changePlayerPosX = new float[] { -5.5f, 0f, 5.5f };

		public GameObject _checkPoint;

		private GameObject gameMngr;

		private ObjectPoolingScript poolingScript;

		private int powerUpTime;

		private int count;

		private void Start()
		{
				gameMngr = GameObject.Find("GameManager");
				poolingScript = gameMngr.GetComponent<ObjectPoolingScript>();
				// The count is raised before StartTutorial, so its checks see this waypoint's own
				// number.
				poolingScript.SetPatternOccurence();
				if (poolingScript.tutorialEnabled) {
						StartTutorial();
				}
				// Random.Range with ints excludes 6, so the power-up period is 7, 14, 21, 28 or
				// 35.
				powerUpTime = 7 * Random.Range(1, 6);
		}

		private void StartTutorial()
		{
				gameObject.renderer.enabled = false;
				// Only counts 6, 8, 10 and 12 get a layout of fixed pool indices plus a tutorial
				// prefab 50 units back and 5.5 up from the checkpoint; count 19 ends the tutorial.
				if (poolingScript.GetPatternOccurence == 6) {
						poolingScript.PlaceObstacleForTutorial(0, _checkPoint.transform.position + new Vector3(_changePlayerPosX[0], 0f, 0f));
						poolingScript.PlaceObstacleForTutorial(3, _checkPoint.transform.position);
						poolingScript.PlaceObstacleForTutorial(6, _checkPoint.transform.position + new Vector3(_changePlayerPosX[2], 0f, 0f));
						poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0f, 5.5f, -50f));
				} else if (poolingScript.GetPatternOccurence == 8) {
						poolingScript.PlaceObstacleForTutorial(10, _checkPoint.transform.position + new Vector3(_changePlayerPosX[0], 0f, 0f));
						poolingScript.PlaceObstacleForTutorial(11, _checkPoint.transform.position);
						poolingScript.PlaceObstacleForTutorial(14, _checkPoint.transform.position + new Vector3(_changePlayerPosX[2], 0f, 0f));
						poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0f, 5.5f, -50f));
				} else if (poolingScript.GetPatternOccurence == 10) {
						poolingScript.PlaceObstacleForTutorial(9, _checkPoint.transform.position + new Vector3(_changePlayerPosX[0], 0f, 0f));
						poolingScript.PlaceObstacleForTutorial(4, _checkPoint.transform.position);
						poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0f, 5.5f, -50f));
				} else if (poolingScript.GetPatternOccurence == 12) {
						poolingScript.PlaceObstacleForTutorial(13, _checkPoint.transform.position);
						poolingScript.PlaceObstacleForTutorial(1, _checkPoint.transform.position + new Vector3(_changePlayerPosX[2], 0f, 0f));
						poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0f, 5.5f, -50f));
				} else if (poolingScript.GetPatternOccurence == 19) {
						poolingScript.tutorialEnabled = false;
				}
		}

		private void OnBecameVisible()
		{
				count++;
				// count limits this to the first time the waypoint becomes visible, and nothing is
				// placed while the pattern counter is still 1.
				if (count == 1 && poolingScript.GetPatternOccurence > 1) {
						// With a period of 14, a power-up appears when the counter is 14, 28, 42
						// and so on, 22 units ahead at the x offset that _numIdx selects.
						if (poolingScript.FetchPowerUpOccurence % powerUpTime == 0 && poolingScript.FetchPowerUpOccurence > 0) {
								poolingScript.SelectAndPlacePowerUps(_checkPoint.transform.position + new Vector3(_changePlayerPosX[poolingScript._numIdx], 1f, 22f));
						}
						poolingScript.CountPowerUpOccurences();
						// The checks run in order: a positive multiple of 7 gives a tree (35
						// included), otherwise a multiple of 5 gives a coin pattern, and otherwise
						// two obstacles and five coins go in a random lane.
						if (poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 7 == 0) {
								poolingScript.PlaceTreeInEnvironment(_checkPoint.transform.position);
						} else if (poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 5 == 0) {
								poolingScript.PlaceCoinPattern(_checkPoint.transform.position + new Vector3(_changePlayerPosX[poolingScript._numIdx], 0f, 0f), Quaternion.identity);
						} else {
								poolingScript.SelectAndPlaceObstacles(2, _checkPoint.transform.position);
								poolingScript.SelectAndPlaceCoins(5, _checkPoint.transform.position + new Vector3(_changePlayerPosX[Random.Range(0, 3)], 0f, 0f), 20f);
						}
						poolingScript.CountEmptyLane();
				}
		}
}
