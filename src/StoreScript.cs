/*
 * Shop screen for five power-ups. For each one it reads the current level from
 * PurchaseStoreScript, shows a price of level × 500 + 500 coins, and maps the level onto a
 * progress slider. After a purchase it refreshes the slider, the price and the coin total, in that
 * order. Coins come from ScoreManager. A like button pays 1000 coins once and is remembered in
 * PlayerPrefs. Escape or the home button switches back to the main menu HUD.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour {

	//Home screen variables
	public GameObject MainMenuHUD;
	public GameObject ShopHUD;
	public GameObject Facebook_button;
	public UILabel BoostScoreLabel;
	public UILabel CoinDoublerScoreLabel;
	public UILabel MagnetScoreLabel;
	public UILabel MultiplyerScoreLabel;
	public UILabel ShieldScoreLabel;
	public UILabel TotalUserCoins;
	public UILabel Facebooklabel;
	public GameObject _progressbarMagnet;
	public GameObject _progressbarBoost;
	public GameObject _progressbarCoindoubler;
	public GameObject _progressbarMultiplyer;
	public GameObject _progressbarShield;
	public PurchaseStoreScript purchaseValue;
	public ScoreManager scoreScript;
	
	private UISlider sliderMagnet;
	private UISlider sliderBoost;
	private UISlider sliderCoindoubler;
	private UISlider sliderMultiplyer;
	private UISlider sliderShield;
	private UISlicedSprite FacebookBtnBg;
	
	/// <summary>
	/// Base price per level step, assigned in Start; each price is level × base + base.
	/// </summary>
	private int BoostScoreValue;
	private int CoinDoublerScoreValue;
	private int MagnetScoreValue;
	private int MultiplyerScoreValue;
	private int ShieldScoreValue;

	// Use this for initialization
	void Start () { 

		// The coin total does not depend on the base prices, so it can be shown before they are
		// set.
		ShowTotalCoins();
		
		//no of coins required for buy the power up
		BoostScoreValue=500;
		CoinDoublerScoreValue=500;
		MagnetScoreValue=500;
		MultiplyerScoreValue=500;
		ShieldScoreValue=500;
		
		// Sliders must be cached before the update calls below, which write to them.
		sliderMagnet=_progressbarMagnet.GetComponent<UISlider>();
	    sliderBoost=_progressbarBoost.GetComponent<UISlider>();
	    sliderCoindoubler=_progressbarCoindoubler.GetComponent<UISlider>();
	    sliderMultiplyer=_progressbarMultiplyer.GetComponent<UISlider>();
	    sliderShield=_progressbarShield.GetComponent<UISlider>();
	    
		MagnetProgressSliderUpdate();
		BoostProgressSliderUpdate();
		CoinDoublerProgressSliderUpdate();
		MultiplyerProgressSliderUpdate();
		ShieldProgressSliderUpdate();
		
		// These need the base prices assigned above; before that the values are 0 and the labels
		// would show 0.
		ShowRequiredCoinsForBoost();
		ShowRequiredCoinsForCoindoubler();
		ShowRequiredCoinsForMagnet();
		ShowRequiredCoinsForMultiplyer();
		ShowRequiredCoinsForShield();
	    	    
		FacebookBtnBg=Facebook_button.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();	
		// A value of 1 means the like reward was already claimed, so the button starts greyed out.
		if(PlayerPrefs.GetInt("FacebookButton")==1){
			Facebooklabel.text="Already a Fan";
			FacebookBtnBg.spriteName="like_grayscale"; 
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey stays true while the key is held, so the swap repeats each frame until release.
		if(Input.GetKey("escape")){
			MainMenuHUD.SetActiveRecursively(true);
			ShopHUD.SetActiveRecursively(false);
		}
	}
	
	public void HomeButtonClick(){
		MainMenuHUD.SetActiveRecursively(true);
		ShopHUD.SetActiveRecursively(false);
	}
	
	public void ShowRequiredCoinsForBoost(){
		// Price for the next level: level 3 gives 3 × 500 + 500 = 2000, and level 0 gives 500.
		BoostScoreLabel.text=(purchaseValue.GetSprintTimeLevel()*BoostScoreValue+BoostScoreValue).ToString();
	}
	
	/// <summary>
	/// The price is taken before DeductCoinsSprint; the refresh calls after it read the level
	/// again, so any change it makes shows on the slider and label.
	/// </summary>
	public void DeductCoinsForBoost(){
		purchaseValue.DeductCoinsSprint(purchaseValue.GetSprintTimeLevel()*BoostScoreValue+BoostScoreValue);
		BoostProgressSliderUpdate();
		ShowRequiredCoinsForBoost();
		ShowTotalCoins();
	}
	
    public void ShowRequiredCoinsForCoindoubler(){
		CoinDoublerScoreLabel.text=(purchaseValue.GetCoinDoubleTimeLevel()*CoinDoublerScoreValue+CoinDoublerScoreValue).ToString();
	}
	
	public void DeductCoinsForCoindoubler(){
		purchaseValue.DeductCoinDoubler(purchaseValue.GetCoinDoubleTimeLevel()*CoinDoublerScoreValue+CoinDoublerScoreValue);
		CoinDoublerProgressSliderUpdate();
		ShowRequiredCoinsForCoindoubler();
		ShowTotalCoins();
	}
	
	public void ShowRequiredCoinsForMagnet(){
		MagnetScoreLabel.text=(purchaseValue.GetMagnetTimeLevel()*MagnetScoreValue+MagnetScoreValue).ToString();
	}
	
	public void DeductCoinsForMagnet(){
		purchaseValue.DeductCoinsMagnet(purchaseValue.GetMagnetTimeLevel()*MagnetScoreValue+MagnetScoreValue);
		MagnetProgressSliderUpdate();
		ShowRequiredCoinsForMagnet();
		ShowTotalCoins();
	}
	
	public void ShowRequiredCoinsForMultiplyer(){
		MultiplyerScoreLabel.text=(purchaseValue.GetScoreMultiplierTimeLevel()*MultiplyerScoreValue+MultiplyerScoreValue).ToString();
	}
	
	public void DeductCoinsForMultiplyer(){
		purchaseValue.DeductCoinsScoreMultiplier(purchaseValue.GetScoreMultiplierTimeLevel()*MultiplyerScoreValue+MultiplyerScoreValue);
		MultiplyerProgressSliderUpdate();
		ShowRequiredCoinsForMultiplyer();
		ShowTotalCoins();
	}
	
	public void LikeFacebookClick(){
		// Pays out only while the flag is 0; the flag is set to 1 at the end, so later clicks do
		// nothing.
		if(PlayerPrefs.GetInt("FacebookButton")==0){
			scoreScript.SaveCoins(1000);
			ShowTotalCoins();
			Facebooklabel.text="Already a Fan";
			Application.OpenURL("https://www.facebook.com/examplegamestudio");
			FacebookBtnBg.spriteName="like_grayscale"; 
			PlayerPrefs.SetInt("FacebookButton",1);
		}
	}
	
	public void ShowRequiredCoinsForShield(){
		ShieldScoreLabel.text=(purchaseValue.GetShieldTimeLevel()*ShieldScoreValue+ShieldScoreValue).ToString();
	}
	
	public void DeductCoinsForShield(){
		purchaseValue.DeductCoinsShield(purchaseValue.GetShieldTimeLevel()*ShieldScoreValue+ShieldScoreValue);
		ShieldProgressSliderUpdate();
		ShowRequiredCoinsForShield();
		ShowTotalCoins();
	}
	
	/// <summary>
	/// Reads from ScoreManager on every call, so it reflects deductions made by the purchase
	/// methods.
	/// </summary>
	public void ShowTotalCoins(){
	  	TotalUserCoins.text=scoreScript.GetCoins().ToString();
	}
	
	/*
	*
	* progress bar upadte function
	*
	*/
	
	public void MagnetProgressSliderUpdate(){
		// Levels 1 to 5 map to fills 0.22, 0.42, 0.61, 0.8 and 1.0; any other level, 0 included,
		// leaves the slider unchanged.
		if(purchaseValue.GetMagnetTimeLevel()==1){
			sliderMagnet.sliderValue=0.22f;
		}else if(purchaseValue.GetMagnetTimeLevel()==2){
			sliderMagnet.sliderValue=0.42f;
		}else if(purchaseValue.GetMagnetTimeLevel()==3){
			sliderMagnet.sliderValue=0.61f;
		}else if(purchaseValue.GetMagnetTimeLevel()==4){
			sliderMagnet.sliderValue=0.8f;
		}else if(purchaseValue.GetMagnetTimeLevel()==5){
			sliderMagnet.sliderValue=1.0f;
		}
	}
	
	/// <summary>
	/// Same level-to-fill table as the magnet slider, keyed on the sprint level.
	/// </summary>
	public void BoostProgressSliderUpdate(){
		if(purchaseValue.GetSprintTimeLevel()==1){
			sliderBoost.sliderValue=0.22f;
		}else if(purchaseValue.GetSprintTimeLevel()==2){
			sliderBoost.sliderValue=0.42f;
		}else if(purchaseValue.GetSprintTimeLevel()==3){
			sliderBoost.sliderValue=0.61f;
		}else if(purchaseValue.GetSprintTimeLevel()==4){
			sliderBoost.sliderValue=0.8f;
		}else if(purchaseValue.GetSprintTimeLevel()==5){
			sliderBoost.sliderValue=1.0f;
		}
	}
	
	/// <summary>
	/// Same table, keyed on the score multiplier level.
	/// </summary>
	public void MultiplyerProgressSliderUpdate(){
		if(purchaseValue.GetScoreMultiplierTimeLevel()==1){
			sliderMultiplyer.sliderValue=0.22f;
		}else if(purchaseValue.GetScoreMultiplierTimeLevel()==2){
			sliderMultiplyer.sliderValue=0.42f;
		}else if(purchaseValue.GetScoreMultiplierTimeLevel()==3){
			sliderMultiplyer.sliderValue=0.61f;
		}else if(purchaseValue.GetScoreMultiplierTimeLevel()==4){
			sliderMultiplyer.sliderValue=0.8f;
		}else if(purchaseValue.GetScoreMultiplierTimeLevel()==5){
			sliderMultiplyer.sliderValue=1.0f;
		}
	}
	
	
	/// <summary>
	/// Same table, keyed on the coin doubler level.
	/// </summary>
	public void CoinDoublerProgressSliderUpdate(){
		if(purchaseValue.GetCoinDoubleTimeLevel()==1){
			sliderCoindoubler.sliderValue=0.22f;
		}else if(purchaseValue.GetCoinDoubleTimeLevel()==2){
			sliderCoindoubler.sliderValue=0.42f;
		}else if(purchaseValue.GetCoinDoubleTimeLevel()==3){
			sliderCoindoubler.sliderValue=0.61f;
		}else if(purchaseValue.GetCoinDoubleTimeLevel()==4){
			sliderCoindoubler.sliderValue=0.8f;
		}else if(purchaseValue.GetCoinDoubleTimeLevel()==5){
			sliderCoindoubler.sliderValue=1.0f;
		}
	}
	
	/// <summary>
	/// Same table, keyed on the shield level.
	/// </summary>
	public void ShieldProgressSliderUpdate(){
		if(purchaseValue.GetShieldTimeLevel()==1){
			sliderShield.sliderValue=0.22f;
		}else if(purchaseValue.GetShieldTimeLevel()==2){
			sliderShield.sliderValue=0.42f;
		}else if(purchaseValue.GetShieldTimeLevel()==3){
			sliderShield.sliderValue=0.61f;
		}else if(purchaseValue.GetShieldTimeLevel()==4){
			sliderShield.sliderValue=0.8f;
		}else if(purchaseValue.GetShieldTimeLevel()==5){
			sliderShield.sliderValue=1.0f;
		}
	}
}
