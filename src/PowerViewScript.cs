/*
 * Spins a power-up indicator about the y axis while the game runs, and hides it once both player
 * state slots are Ordinary or the game is over.
 */
using UnityEngine;

public class PowerViewScript : MonoBehaviour
{
		private MainScript mainScript;

		private Vector3 customRotVec;

		public Texture[] _sphereTex;

		private void Start()
		{
				mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
				customRotVec = new Vector3(0f, 1f, 0f);
		}

		private void Update()
		{
				if (mainScript.gameState == GameState.GameRunning) {
						// The step is scaled by frame time, so the indicator turns 500 degrees per
						// second.
						transform.Rotate(customRotVec * 500f * Time.deltaTime);
						if (mainScript.playerState == PlayerState.Ordinary && mainScript.playerStateTwo == PlayerState.Ordinary) {
								gameObject.active = false;
						}
				} else if (mainScript.gameState == GameState.GameOver) {
						gameObject.active = false;
				}
		}

		public void ChangeTexture(int tex)
		{
				// Any value other than 0 selects the second texture.
				if (tex == 0) {
						renderer.material.SetTexture("_MainTex", _sphereTex[0]);
				} else {
						renderer.material.SetTexture("_MainTex", _sphereTex[1]);
				}
		}
}
