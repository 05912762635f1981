/*
 * Acts as a tutorial trigger: each time the player enters it, it raises a shared count in
 * ObjectPoolingScript and shows the next hint in the order roll, jump, right, left. Two seconds
 * later it hides every hint and destroys itself.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
		private ObjectPoolingScript poolingScript;

		private MainScript mainScript;

		private void Start()
		{
				poolingScript = GameObject.Find("GameManager").GetComponent<ObjectPoolingScript>();
				mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		}

		private void OnTriggerEnter(Collider _collider)
		{
				if (_collider.tag == "Player") {
						poolingScript.IncreaseTriggerCount();
						if (poolingScript.GetTutorialTriggerCount == 1) {
								mainScript.activeRoll();
								Invoke("DisableText", 2f);
						} else if (poolingScript.GetTutorialTriggerCount == 2) {
								mainScript.activeJump();
								Invoke("DisableText", 2f);
						} else if (poolingScript.GetTutorialTriggerCount == 3) {
								mainScript.activeRight();
								Invoke("DisableText", 2f);
						} else if (poolingScript.GetTutorialTriggerCount == 4) {
								mainScript.activeLeft();
								Invoke("DisableText", 2f);
								// The fourth hint marks the tutorial as done in PlayerPrefs, so
								// later sessions skip it.
								poolingScript.DisableTutorial();
						}
				}
		}

		private void DisableText()
		{
				mainScript.deactiveJump();
				mainScript.deactiveLeft();
				mainScript.deactiveRight();
				mainScript.deactiveRoll();
				Destroy(gameObject);
		}
}
