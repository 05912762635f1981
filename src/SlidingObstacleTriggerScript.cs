/*
 * Turns the collider back into a solid one whenever this object is disabled.
 */
using UnityEngine;

public class SlidingObstacleTriggerScript : MonoBehaviour
{
		private void OnDisable()
		{
				gameObject.collider.isTrigger = false;
		}
}
