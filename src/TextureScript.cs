/*
 * Plays textures as a one-shot frame animation and deactivates the object on the last frame;
 * enabling it again restarts the animation.
 */
using UnityEngine;

public class TextureScript : MonoBehaviour
{
		public Texture[] textures;

		public float changeInterval = 0.33f;

		private float calcTime;

		private void Start()
		{
				calcTime = 0f;
		}

		private void Update()
		{
				int textureIdx;
				if (textures.Length == 0) {
						return;
				}
				textureIdx = (int)(calcTime / changeInterval);
				textureIdx %= textures.Length;
				renderer.material.mainTexture = textures[textureIdx];
				if (textureIdx == textures.Length - 1) {
						textureIdx = 0;
						gameObject.SetActiveRecursively(false);
				}
				// Time advances by 0.01 each frame, not per second, so with the default interval
				// each texture stays for about 33 frames.
				calcTime += 0.01f;
		}

		private void OnEnable()
		{
				calcTime = 0f;
		}
}
