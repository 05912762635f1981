/*
 * Turns a mouse or touch drag into a swipe direction that other scripts poll, but only while the
 * game is running.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
		private Vector3 mousePos;

		private GameObject gameMngr;

		private float _angleSwipe;

		private float xSign;

		private float ySign;

		public SwipeDirection swipeDirection;

		private void Start()
		{
				gameMngr = GameObject.Find("GameManager");
				swipeDirection = SwipeDirection.NO_SWIPE;
		}

		private void Update()
		{
				if (gameMngr.GetComponent<MainScript>().gameState == GameState.GameRunning) {
						SwipeObject();
				}
		}

		private void SwipeObject()
		{
				if (Input.GetMouseButtonDown(0)) {
						mousePos = Input.mousePosition;
				}
				if (Input.GetMouseButtonUp(0)) {
						// From here mousePos holds the drag vector from press to release.
						mousePos = Input.mousePosition - mousePos;
						_angleSwipe = Vector3.Angle(mousePos, Vector3.up);
						xSign = Mathf.Sign(mousePos.x);
						ySign = Mathf.Sign(mousePos.y);
						// Drags with a squared length of 750 or less, about 27 pixels, are
						// ignored.
						if (mousePos.sqrMagnitude > 750f) {
								if (ySign == 1f && _angleSwipe <= 45f) {
										swipeDirection = SwipeDirection.UP;
										Invoke("ResetSwipe", 0.001f);
								}
								// The angle is measured from straight up: a drag of (100, 20)
								// gives about 79 degrees and a positive x, so the result is RIGHT.
								if (_angleSwipe > 45f && _angleSwipe <= 135f) {
										if (xSign == 1f) {
												swipeDirection = SwipeDirection.RIGHT;
												// ResetSwipe clears the direction again after this
												// short delay, so readers must poll it promptly.
												Invoke("ResetSwipe", 1E-07f);
										} else {
												swipeDirection = SwipeDirection.LEFT;
												Invoke("ResetSwipe", 1E-07f);
										}
								}
								if (ySign == -1f && _angleSwipe > 135f) {
										swipeDirection = SwipeDirection.DOWN;
										Invoke("ResetSwipe", 0.001f);
								}
						}
				}
		}

		private void ResetSwipe()
		{
				swipeDirection = SwipeDirection.NO_SWIPE;
		}
}
