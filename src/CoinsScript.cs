using UnityEngine;

/// <summary>
/// A pooled coin: ObjectPoolingScript places it, the player's touch adds it to the run through
/// ScoreManager and returns it to the pool, and a magnet power-up draws it in.
/// </summary>
public class CoinsScript : MonoBehaviour
{
		public float magnetRange = 20f;

		public float magnetSpeed = 60f;

		private MainScript mainScript;

		private ScoreManager scoreManager;

		private Transform player;

		private void Start()
		{
				GameObject gameMngr = GameObject.Find("GameManager");
				mainScript = gameMngr.GetComponent<MainScript>();
				scoreManager = gameMngr.GetComponent<ScoreManager>();
				player = GameObject.Find("Player").transform;
		}

		private void Update()
		{
				// While either power-up slot holds Magnetron, a coin near the player moves toward
				// the player's middle.
				if (mainScript.playerState == PlayerState.Magnetron || mainScript.playerStateTwo == PlayerState.Magnetron) {
						Vector3 target = player.position + new Vector3(0f, 1f, 0f);
						if ((target - transform.position).sqrMagnitude < magnetRange * magnetRange) {
								transform.position = Vector3.MoveTowards(transform.position, target, magnetSpeed * Time.deltaTime);
						}
				}
		}

		public void ActivateObject(Vector3 _coinPos)
		{
				transform.position = _coinPos;
		}

		private void OnTriggerEnter(Collider _collider)
		{
				// PlayerControllerScript only plays the sound; the coin is counted here.
				if (_collider.tag == "Player") {
						scoreManager.CoinsCollected(1);
						gameObject.SetActiveRecursively(false);
				}
		}
}
