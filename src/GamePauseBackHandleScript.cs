/*
 * Pause panel script: on Start it sets the sound button's sprite from the saved setting, and it
 * requests the game-pause full-screen ad each time the panel is enabled.
 */
using UnityEngine;

public class GamePauseBackHandleScript : MonoBehaviour {

	public GamePlayBackHandleScript gamePlay;
	public GameObject SoundBtn;
	private UISlicedSprite bg;
	
	// Use this for initialization
	void Start () {
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		if(PlayerPrefs.GetString("sound").Equals("off")){
			bg.spriteName="mute_button";
		}else{
			bg.spriteName="sound_button";
		}
	}
	
	void OnEnable(){
		AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
	}
	
	void OnDisable(){
	}
	
	// Update is called once per frame
	void Update () {
	}
}
