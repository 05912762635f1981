/*
 * Hides a particle effect once its animation stops and replays the animation when the object is
 * enabled again.
 */
using UnityEngine;

public class ParticlesScript : MonoBehaviour
{
		private Animation customParticleAnim;

		private AnimationState state;

		private void Start()
		{
				customParticleAnim = gameObject.animation;
		}

		private void Update()
		{
				if (!customParticleAnim.isPlaying) {
						// The power-up effect hides only itself; any other effect hides its
						// parent's whole hierarchy.
						if (gameObject.name == "FX_powerUp") {
								gameObject.active = false;
						} else {
								transform.parent.gameObject.SetActiveRecursively(false);
						}
				}
		}

		private void OnEnable()
		{
				if (customParticleAnim != null) {
						customParticleAnim.Play();
				}
		}
}
