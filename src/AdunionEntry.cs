/*
 * Test screen for the ad bridge. Awake sets up the shared AdunionIns before any button can use it.
 * OnGUI draws one full-width button per full-screen ad point plus one banner button. Update
 * destroys the ads and quits on Escape or Home.
 */
using UnityEngine;

public class AdunionEntry : MonoBehaviour {

	private long mPreTime;
	private long mCurTime;
	private long mFps;
	
	void Awake(){
		// Runs in Awake so the Java class is bound before the first OnGUI frame, because every
		// AdunionIns call goes through that handle.
		AdunionIns.Instance.InitAdunionInsCs();
	}
	// Use this for initialization
	void Start () {
	}
	
	void OnGUI () {
		// GUILayout.Button returns true only in the GUI event where the click lands, so each show
		// call fires once per press; the string is the ad point name sent to Java.
		if(GUILayout.Button("Show game start ad",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
		}
		if(GUILayout.Button("Show game pause ad",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
		}
		if(GUILayout.Button("Show game exit ad",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
		}
		if(GUILayout.Button("Show game gift",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
		}
		if(GUILayout.Button("Show default",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
		}
		if(GUILayout.Button("Show banner ad",GUILayout.Height(80.0f), GUILayout.Width(Screen.width))){
			AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_LEFT_BOTTOM);
		}
		GUILayout.Label("Joymeng adunion for unity.");
	}
	
	// Update is called once per frame
	void Update () {
		// Ads are destroyed first, then the app quits, in the same frame as the key press.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)){
			AdunionIns.Instance.DestroyAdsCs();
			Application.Quit();
		}
	}
}
