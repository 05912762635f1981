/*
 * Main menu back-key handler. On Start it initialises the ad bridge, closes any banner and shows
 * the game-start ad. Back presses use a PlayerPrefs counter to sometimes open a rate dialog
 * instead of quitting. Otherwise they end the analytics session, destroy ads and quit.
 */
using UnityEngine;
using System.Collections;

public class MainMenuBackHandleScript : MonoBehaviour {
	private bool backValue;
	public GameObject RateDialogBox;
	public ClickManagerScript clickManager;
	// Use this for initialization
	void Start () {
		AdunionIns.Instance.InitAdunionInsCs();
		AdunionIns.Instance.CloseBannerAdCs();
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
	}
	
	void OnEnable(){
		// A back press is accepted only 1 s after the menu becomes active; OnDisable clears the
		// flag again.
		StartCoroutine("EnableBackAfterDelay");
	}
	
	void OnDisable(){
		backValue=false;
	}
	
	IEnumerator EnableBackAfterDelay() {
	    yield return new WaitForSeconds(1.0f);
	    backValue = true;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape")){
			// rateapp goes up by one on each accepted back press, and while unrated an even
			// nonzero count opens the dialog: 0 quits, 1 quits, 2 opens the dialog.
			if(PlayerPrefs.GetInt("rateapp")%2==0 && PlayerPrefs.GetInt("rateapp")!=0 && (!PlayerPrefs.GetString("ratequit").Equals("yes"))){
					if(backValue){
					backValue=false;
					PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
					RateDialogBox.SetActiveRecursively(true);
				}
			}else if(backValue){
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				backValue=false;
				clickManager.mNerdFlurry.EndSession();
				AdunionIns.Instance.DestroyAdsCs();
				Application.Quit();
			}else if(PlayerPrefs.GetString("ratequit").Equals("yes") && PlayerPrefs.GetInt("onetimecall")!=1){
			    PlayerPrefs.SetInt("onetimecall",1); 
				clickManager.mNerdFlurry.EndSession();
				AdunionIns.Instance.DestroyAdsCs();
				Application.Quit();
			}
		}
	}
	
	void RateLaterButton(){
	    clickManager.mNerdFlurry.EndSession();
		AdunionIns.Instance.DestroyAdsCs();
		Application.Quit();		
	}   
	
	void ShowRateLink(){
		Application.OpenURL("market://details?id=com.welnera.junglerunne");	
		PlayerPrefs.SetString("ratequit","yes");
		RateDialogBox.SetActiveRecursively(false);
	}
}
