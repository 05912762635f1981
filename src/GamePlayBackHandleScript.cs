/*
 * Gameplay-screen script: on Start it hides both power-up bars and shows a bottom-centre banner.
 * It pauses on Escape only while deltaTime is nonzero, so an already paused game is not paused
 * again.
 */
using UnityEngine;

public class GamePlayBackHandleScript : MonoBehaviour {

	public ClickManagerScript clickManager;
	public float pauseTimeValue;

	// Use this for initialization
	void Start () {
		clickManager.invisibleProgressPowerImage();
		clickManager.invisibleSecondProgressPowerImage();
		AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_MID_BOTTOM);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape")){
			if(Time.deltaTime!=0){
			   pauseTimeValue=Time.realtimeSinceStartup;
			   clickManager.PauseClickBtn();
			}
		}
	}
}
