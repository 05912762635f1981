using UnityEngine;

/// <summary>
/// Back-button handler for the game-over panel; it does nothing at present.
/// </summary>
public class GameOverBachHandleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
