/*
 * Central UI controller for the runner game. It switches HUD panels, drives pause and resume
 * through Time.timeScale, mirrors the sound setting onto two buttons and every AudioSource, and
 * shows or hides two power-up progress bars. State crosses scene reloads through PlayerPrefs: Home
 * and Restart write a GameState key and reload scene 0, and Start reads it back to skip the main
 * menu after a restart. Other scripts call in here to pause, to update the power-up bars and to
 * reach game over.
 */
using UnityEngine;
using System;

public class ClickManagerScript : MonoBehaviour {

	public GameObject Main_menuHUD;
	public GameObject Game_playHUD;
	public GameObject Game_pauseHUD;
	public GameObject MovingPanel_GamePauseHUD;
	public GameObject Game_overHUD;
	public GameObject ShopHUD;
	public GameObject SoundBtn;
	public GameObject PauseSoundButton;
	public GameObject grid;
	public GameObject bgGrid;
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	
	/// <summary>
	/// Filled once in Start, so sources created later are not touched by StopSound or StartSound.
	/// </summary>
	private AudioSource[] audioSources;
	private UISlicedSprite bg;
	private UISlicedSprite PauseSoundBtnBg;
	public MainScript _gameStateValue;
	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	private UISlider slider;
	private UISlider secondSlider;
	
	public NerdFlurry mNerdFlurry ;
	
	//share whatsapp text
	private string shareWhatsApp="Hey Friend Download This Awesome 3d Jungle Runner Game Free  Click Here :-    https://play.google.com/store/apps/details?id=com.welnera.junglerunne";
	private string shareCommon="Hey Friend Download This Awesome 3d Jungle Runner Game Free  Click Here :-     https://play.google.com/store/apps/details?id=com.welnera.junglerunne";
	private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
	/// <summary>
	/// Starts false, so the first settinsclick moves the grids up; every call flips it.
	/// </summary>
	private bool settingsDrawerOpen ;
	
	public static AndroidJavaObject mCurrentActivity = null;
	public static AndroidJavaClass mShareContext;
	
	// Use this for initialization
	void Start (){
	
		mNerdFlurry=new NerdFlurry();
		mNerdFlurry.StartSession(FLURRY_API_KEY);
		mNerdFlurry.LogEvent ("3DJungleRunner Event", true);
		
	    // Must be filled before the sound check below, which mutes or unmutes this array.
	    audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		PauseSoundBtnBg = PauseSoundButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();	
	    progressBar_Sprite = _multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite= _secondMultiplyerIcon.GetComponent<UISprite>();
		slider = _progressbar.GetComponent<UISlider>();
		secondSlider=_secondProgressbar.GetComponent<UISlider>();

		//share whatapp or other app
		AndroidJavaClass UnityPlayer=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mCurrentActivity= UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		mShareContext=new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
		
		// RestartClickBtn stores restart before reloading, so the reloaded scene opens straight
		// into gameplay instead of the main menu.
		if(PlayerPrefs.GetString("GameState").Equals("restart")){
			Main_menuHUD.SetActiveRecursively(false);
			Game_playHUD.SetActiveRecursively(true);
			_gameStateValue.gameState = GameState.GameRunning;
		}
		
		// A missing key reads as an empty string, so sound starts on unless off was saved.
		if(PlayerPrefs.GetString("sound").Equals("off")){
			bg.spriteName="mute_button";
			PauseSoundBtnBg.spriteName="mute_button";
			StopSound();	
		}else{
			bg.spriteName="sound_button";
			PauseSoundBtnBg.spriteName="sound_button";
			StartSound();
		}
	}
	
	void OnApplicationPause( bool pause  ){
		// Only a running game is paused when the app goes to the background; menus and an already
		// paused game are left as they are.
		if(pause ==true && _gameStateValue.gameState == GameState.GameRunning)
			PauseClickBtn();
	}
	public void MoreApp()
	{
		Application.OpenURL("http://moreapps.example/android?language=en&tag=moreapps");
	}
	/*
	* functions to handle button click event
	*/

	void PlayClickBtn(){
      	_gameStateValue.gameState = GameState.GameRunning;
		Main_menuHUD.SetActiveRecursively(false);
		Game_playHUD.SetActiveRecursively(true);
	}
	
	void ShopClickBtn(){
    	Main_menuHUD.SetActiveRecursively(false);
		ShopHUD.SetActiveRecursively(true);
	}
	
	public void MainMenuRateThisAppClick(){
		Application.OpenURL("market://details?id=com.welnera.junglerunne");
	}
	/// <summary>
	/// Both grids tween together over 0.5 s, up to y 21.81496 when the drawer is closed and back
	/// down to y -137.095 when it is open.
	/// </summary>
	public void settinsclick(){
	
		if(!settingsDrawerOpen)
		{
			TweenPosition.Begin (bgGrid.gameObject, 0.5f, new Vector3(0, 21.81496f, 0) );
			TweenPosition.Begin (grid.gameObject, 0.5f, new Vector3(0, 21.81496f, 0) );
			settingsDrawerOpen=true;
		}else{
			TweenPosition.Begin (bgGrid.gameObject, 0.5f, new Vector3(0, -137.095f, 0) );
			TweenPosition.Begin (grid.gameObject, 0.5f, new Vector3(0, -137.095f, 0) );
			settingsDrawerOpen=false;
		}
	}
	void SoundClickBtn(){
		// The current sprite name is the toggle state: sound_button means sound is on, so this
		// click saves off and mutes.
		if(bg.spriteName=="sound_button"){
			PlayerPrefs.SetString("sound", "off");
			bg.spriteName="mute_button";
			PauseSoundBtnBg.spriteName="mute_button"; 
			StopSound();
		}else{
			PlayerPrefs.SetString("sound", "on");
			bg.spriteName="sound_button";
			PauseSoundBtnBg.spriteName="sound_button"; 
			StartSound();	
		}
	}
	public void PauseClickBtn(){
		_gameStateValue.gameState = GameState.GamePaused;
		// HomeClickBtn, RestartClickBtn and ResumeClickBtn each set the scale back to 1.
		Time.timeScale = 0;
		Game_pauseHUD.SetActiveRecursively(true);
		TweenPosition.Begin (MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(56.9537f, 0, 15.66136f) );
	}
	
	/// <summary>
	/// The power string is used as the icon's sprite name; showing the bar leaves its fill as it
	/// was until progressSliderUpdate sets it.
	/// </summary>
	public void showProgressPowerImage(string power){
		progressBar_Sprite.spriteName=power;		
		_multiplyerIcon.SetActiveRecursively(true);
		_progressbar.SetActiveRecursively(true);
	}
	
	public void showSecondProgressPowerImage(string secondpower){
		secondProgressBar_Sprite.spriteName=secondpower;
		_secondMultiplyerIcon.SetActiveRecursively(true);
		_secondProgressbar.SetActiveRecursively(true);
	}
	
	public void invisibleProgressPowerImage(){
		_multiplyerIcon.SetActiveRecursively(false);
		_progressbar.SetActiveRecursively(false);
	}
	
	public void invisibleSecondProgressPowerImage(){
		_secondMultiplyerIcon.SetActiveRecursively(false);
		_secondProgressbar.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// x is the fill fraction; below 0.01 the bar and icon are hidden, so 0.005 hides them while
	/// 0.02 keeps them shown.
	/// </summary>
	public void progressSliderUpdate(float x){
		slider.sliderValue=x;
		if(x<0.01f){
			invisibleProgressPowerImage();
		}
	}
	
	public void secondProgressSliderUpdate(float x){
		secondSlider.sliderValue=x;
		if(x<0.01f){
			invisibleSecondProgressPowerImage();
		}
	}


	public void shareButtonWhatsApp(){
		// Needs mShareContext from Start; the Java method receives the message text.
		mShareContext.CallStatic("whatAppSharing",shareWhatsApp);
		
	}
	public void shareButtonCommon(){

		mShareContext.CallStatic("commomnSharing",shareCommon);
	
	}

	void HomeClickBtn(){
		// timeScale is global and stays at 0 from a pause unless reset here before the reload.
		Time.timeScale = 1;
		PlayerPrefs.SetString("GameState","Home");
		Application.LoadLevel(0);
	}
	
	void RestartClickBtn(){
		Time.timeScale = 1;
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel(0);
	}
	
	void ResumeClickBtn(){
		Time.timeScale = 1;
		_gameStateValue.gameState = GameState.GameRunning;
		// The panel slides out over 0.5 s and the HUD is disabled 0.6 s later, so the slide
		// finishes before the panel disappears.
		TweenPosition.Begin (MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(-65.36075f, 0.0f, 0.0f) );
		Invoke("DisableGamePauseHUD",0.6f);
	}
	
	void DisableGamePauseHUD(){
		Game_pauseHUD.SetActiveRecursively(false);	
	}
	
	public void CallingGameOver(){
		// Delays the switch to the game-over HUD by 1 s of scaled time.
		Invoke("CallingAfterGameOver",1.0f);
	}
	
	void CallingAfterGameOver(){
		Game_playHUD.SetActiveRecursively(false);
		Game_overHUD.SetActiveRecursively(true);	
	}

	/*
	* back-up code
	*/	

		void HomeScreen(){
			PlayerPrefs.SetString("GameState",null);
			Application.LoadLevel(0);
		}
		
		void RestartScreen(){
			PlayerPrefs.SetString("GameState","restart");
			Application.LoadLevel(0);
		}
	
	/*
	* backup function for calling audio control
	*/
	
		void StartSound(){
		    foreach(AudioSource audio in audioSources)
		        audio.mute = false;
		}
	
		void StopSound(){
		    foreach(AudioSource audio in audioSources)
		        audio.mute = true;
		}
	
	void OnApplicationQuit(){
		PlayerPrefs.SetString("GameState",null);
	}
}
