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
				int num;
				if (textures.Length == 0) {
						return;
				}
				// Advances 0.01 per frame rather than using deltaTime. With a 0.33 interval, each
				// texture lasts about 33 frames.
				num = (int)(calcTime / changeInterval);
				num %= textures.Length;
				renderer.material.mainTexture = textures[num];
				// The object is deactivated as soon as the last frame is shown; OnEnable restarts
				// the sequence from 0.
				if (num == textures.Length - 1) {
						num = 0;
						gameObject.SetActiveRecursively(false);
				}
				calcTime += 0.01f;
		}

		private void OnEnable()
		{
				calcTime = 0f;
		}
}
