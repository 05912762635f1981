/*
 * Drives run speed, two timed power-up slots and the one-time game-over bookkeeping for the
 * runner. Update raises playerSpeed while no slot holds Sprinter, and on GameOver hands the final
 * results to clickManager and scoreManager once. SetPlayerState places a pickup in slot one or
 * slot two. ChangeStateOne and ChangeStateTwo then schedule a reset after 3 + 3×level seconds,
 * using levels read from _store, and start a once-per-second countdown that drains a 0–180 value
 * shown on the matching progress bar. The reset and countdown methods run through Invoke by string
 * name, so renaming them silently stops them.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

    /// <summary>
    /// Latches after the game-over results are written, so Update does not repeat them every frame
    /// while gameState stays GameOver.
    /// </summary>
    private bool gameOver;
    public ClickManagerScript clickManager;
    public GameState gameState;
    public PlayerState playerState;
    /// <summary>
    /// Second power-up slot. With playerState it lets two different power-ups run at once, each
    /// with its own bar, countdown and saved speed.
    /// </summary>
    public PlayerState playerStateTwo;
    public ScoreManager scoreManager;
    public UILabel scoreLabel;
    public UILabel coinLabel;
    public float playerSpeed;

    /// <summary>
    /// Remaining time of slot one on a 0–180 scale. The progress bar gets powerValue / 180, so 180
    /// is a full bar and 90 is half.
    /// </summary>
    private float powerValue;
    private float powerValueTwo;

	private PurchaseStoreScript _store;

	public GameObject Roll, Jump, Left, Right;
	/// <summary>
	/// Frame counter for the speed ramp; only its value modulo 120 matters.
	/// </summary>
	private int speedIncrement;

	/// <summary>
	/// Speed to restore when a Sprinter in slot one (tempSpeed1) or slot two (tempSpeed2) ends. It
	/// is captured when the sprint starts.
	/// </summary>
	public float tempSpeed1;
	public float tempSpeed2;

	private void Awake()
	{
		speedIncrement = 0;
	}

	void Start ()
	{
		playerState = PlayerState.Ordinary;
		playerStateTwo = PlayerState.Ordinary;
		// Overrides any Inspector value, so every run starts at 35.
		playerSpeed = 35.0F;

		// _store must sit on this same GameObject, because every power-up duration reads its
		// upgrade level.
		_store = GetComponent<PurchaseStoreScript>();

		tempSpeed1 = playerSpeed;
		tempSpeed2 = playerSpeed;
	}
	
	void Update ()
	{
		// The ramp pauses during a sprint, so the sprint speed is left as set and is not raised
		// further.
		if (gameState == GameState.GameRunning && 
			playerState != PlayerState.Sprinter && 
			playerStateTwo != PlayerState.Sprinter)
		{
			// Adds 0.1 on frames 0, 120, 240 and so on. Starting from 35, reaching 70 takes 350
			// steps, which is about 42,000 running frames. The ramp stops once the speed is 70 or
			// more.
			if (speedIncrement % 120 == 0 && playerSpeed < 70.0F)
			{
				playerSpeed += 0.1F;
			}
			speedIncrement ++;
		}

		if (gameState == GameState.GameOver && !gameOver)
		{

			// Runs once per game over: the labels show the final distance and coins, and then both
			// values are saved.
			clickManager.CallingGameOver();
			
			scoreLabel.text = scoreManager.distance.ToString();
			coinLabel.text = scoreManager.coins.ToString();
			scoreManager.SaveCoins(scoreManager.coins);
			scoreManager.SaveScores(scoreManager.distance);
			gameOver = true;
		}
	}

	void ResetToOriginal()
	{
		// Speed is restored only when this slot held a sprint. Other power-ups leave the current
		// ramped speed as it is.
		if (playerState == PlayerState.Sprinter)
			playerSpeed = tempSpeed1;
		playerState = PlayerState.Ordinary;
		// Zeroing powerValue ends the DecreaseValueOne loop at its next call, because that loop
		// only reschedules itself while the value is above zero.
		powerValue = 0;

		clickManager.invisibleProgressPowerImage();
	}

	void ResetToOriginalSecond()
	{
		// Mirror of ResetToOriginal for slot two: it restores speed from tempSpeed2 and hides the
		// second bar.
		if (playerStateTwo == PlayerState.Sprinter)
			playerSpeed = tempSpeed2;
		playerStateTwo = PlayerState.Ordinary;
		powerValueTwo = 0;

		clickManager.invisibleSecondProgressPowerImage();
	}

	public void SetPlayerState(PlayerState powerUpState)
	{

		// Picking up a power that is already held only refills its bar to 180. The reset scheduled
		// earlier is not moved, so the effect still ends when the first timer fires.
		if(playerState == powerUpState) { powerValue = 180; }
		else if(playerStateTwo == powerUpState) { powerValueTwo = 180; }

		// Slot one takes the pickup if it is free and slot two does not hold the same power;
		// otherwise slot two takes it under the mirrored test. If both slots are busy, or the
		// power is already active, no slot changes. Example: slot one is Magnetron, slot two is
		// Ordinary, and the pickup is Magnetron, so slot one is refilled and slot two stays
		// Ordinary.
		if (playerState == PlayerState.Ordinary && playerStateTwo != powerUpState)
		{
			playerState  = powerUpState;
			ChangeStateOne();
		}
		else if (playerStateTwo == PlayerState.Ordinary && playerState != powerUpState) 
		{
			playerStateTwo = powerUpState;
			ChangeStateTwo();
		}

	}

	/// <summary>
	/// Starts the effect of slot one's current state and does nothing for Ordinary. The branches
	/// differ only in which store level is read and which icon name is passed to clickManager.
	/// </summary>
	public void ChangeStateOne()
	{
		if (playerState != PlayerState.Ordinary )
		{	


			
			if(playerState == PlayerState.Magnetron)
			{

				// The duration is 3 + 3×level seconds, so level 2 gives 9 s. The countdown started
				// below drains the bar over the same span.
				Invoke("ResetToOriginal", (3 + _store.GetMagnetTimeLevel()*3)  );
                powerValue = 180;
                Invoke("DecreaseValueOne", 1);
				clickManager.showProgressPowerImage("magnet");
                clickManager.progressSliderUpdate(powerValue/180);
			
			}

			if(playerState == PlayerState.Invincible)
			{
                Invoke("ResetToOriginal", (3 + _store.GetShieldTimeLevel()*3)  );
                powerValue = 180;
                Invoke("DecreaseValueOne", 1);
				clickManager.showProgressPowerImage("shield");
				clickManager.progressSliderUpdate(powerValue/180);
			
			}
			if(playerState == PlayerState.Sprinter)
			{
                Invoke("ResetToOriginal", (3 + _store.GetSprintTimeLevel()*3));
                powerValue = 180;
                // Runs after playerState is set but before the pickup handler raises playerSpeed
                // to the sprint value, so ResetToOriginal later restores the pre-sprint speed.
                tempSpeed1 = playerSpeed;
                Invoke("DecreaseValueOne", 1);
				clickManager.showProgressPowerImage("boost");
				clickManager.progressSliderUpdate(powerValue/180);
			
			}

			if(playerState == PlayerState.CoinDoubler)
			{
                Invoke("ResetToOriginal", (3 + _store.GetCoinDoubleTimeLevel()*3));
                powerValue = 180;
                Invoke("DecreaseValueOne", 1);
				clickManager.showProgressPowerImage("coin_doubler");
				clickManager.progressSliderUpdate(powerValue/180);

			}

			if(playerState == PlayerState.DoubleScorer)
			{
                Invoke("ResetToOriginal", (3 + _store.GetScoreMultiplierTimeLevel()*3));
                powerValue = 180;
                Invoke("DecreaseValueOne", 1);
				clickManager.showProgressPowerImage("multiplier");
				clickManager.progressSliderUpdate(powerValue/180);

			}
			
		}
		
	}

    /// <summary>
    /// Ticks once per second and subtracts 180 divided by the duration, so the bar empties in as
    /// many ticks as the effect lasts. For example, level 1 gives 180 / 6 = 30 per tick over six
    /// ticks. The method reschedules itself only while value remains and the game is running.
    /// </summary>
    private void DecreaseValueOne()
    {

		if (powerValue > 0 && gameState == GameState.GameRunning)
        {
			if(playerState == PlayerState.Invincible)
			{
				powerValue -= 180 / (3 + _store.GetShieldTimeLevel()*3);
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if(playerState == PlayerState.Magnetron)
			{
				powerValue -= 180 / (3 + _store.GetMagnetTimeLevel()*3);
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if(playerState == PlayerState.CoinDoubler)
			{
				powerValue -= 180 / (3 + _store.GetCoinDoubleTimeLevel()*3);
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if(playerState == PlayerState.DoubleScorer)
			{
				powerValue -= 180 / (3 + _store.GetScoreMultiplierTimeLevel()*3);
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			if(playerState == PlayerState.Sprinter)
			{
				powerValue -= 180 / (3 + _store.GetSprintTimeLevel()*3);
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			Invoke("DecreaseValueOne", 1);
        }
		// When the game stops with time still left, the bar is hidden and the loop is not
		// rescheduled.
		if (powerValue > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleProgressPowerImage();
		}
    }

    /// <summary>
    /// Slot-two copy of ChangeStateOne, using powerValueTwo, tempSpeed2 and the second progress
    /// bar. SetPlayerState reaches it when slot one is taken.
    /// </summary>
    public void ChangeStateTwo()
	{
		if (playerStateTwo != PlayerState.Ordinary )
		{	
			
			if(playerStateTwo == PlayerState.Magnetron)
			{
				Invoke("ResetToOriginalSecond", (3 + _store.GetMagnetTimeLevel()*3));
                powerValueTwo = 180;
                Invoke("DecreaseValueTwo", 1);
				clickManager.showSecondProgressPowerImage("magnet");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180);

			}
			
			if(playerStateTwo == PlayerState.Invincible)
			{
				Invoke("ResetToOriginalSecond", (3 + _store.GetShieldTimeLevel()*3)  );
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1);
				clickManager.showSecondProgressPowerImage("shield");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180);

			}
			if(playerStateTwo == PlayerState.Sprinter)
			{
				Invoke("ResetToOriginalSecond", (3 + _store.GetSprintTimeLevel()*3)  );
				powerValueTwo = 180;
                tempSpeed2 = playerSpeed;
				Invoke("DecreaseValueTwo", 1);
				clickManager.showSecondProgressPowerImage("boost");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180);

			}
			
			if(playerStateTwo == PlayerState.CoinDoubler)
			{
				Invoke("ResetToOriginalSecond", (3 + _store.GetCoinDoubleTimeLevel()*3));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1);
				clickManager.showSecondProgressPowerImage("coin_doubler");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180);

			}
			
			if(playerStateTwo == PlayerState.DoubleScorer)
			{
				Invoke("ResetToOriginalSecond", (3 + _store.GetScoreMultiplierTimeLevel()*3));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1);
				clickManager.showSecondProgressPowerImage("multiplier");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180);

			}

		}
		
	}

	/// <summary>
	/// Slot-two copy of DecreaseValueOne, with the same per-second step and the same stop rules.
	/// </summary>
	private void DecreaseValueTwo()
	{
		
		if (powerValueTwo > 0 && gameState == GameState.GameRunning)
		{
			if(playerStateTwo == PlayerState.Invincible)
			{
				powerValueTwo -= 180 / (3 + _store.GetShieldTimeLevel()*3);
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if(playerStateTwo == PlayerState.Magnetron)
			{
				powerValueTwo -= 180 / (3 + _store.GetMagnetTimeLevel()*3);
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if(playerStateTwo == PlayerState.CoinDoubler)
			{
				powerValueTwo -= 180 / (3 + _store.GetCoinDoubleTimeLevel()*3);
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if(playerStateTwo == PlayerState.DoubleScorer)
			{
				powerValueTwo -= 180 / (3 + _store.GetScoreMultiplierTimeLevel()*3);
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if(playerStateTwo == PlayerState.Sprinter)
			{
				powerValueTwo -= 180 / (3 + _store.GetSprintTimeLevel()*3);
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
	
			
			Invoke("DecreaseValueTwo", 1);
		}
		if (powerValueTwo > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleSecondProgressPowerImage();
		}
	}
	
	/// <summary>
	/// These eight methods show or hide the Roll, Jump, Left and Right objects together with all
	/// their children. Each one needs its field assigned in the Inspector.
	/// </summary>
	public void activeRoll(){
		Roll.SetActiveRecursively (true);
	}

	public void activeJump(){
		Jump.SetActiveRecursively (true);
	}

	public void activeLeft(){
		Left.SetActiveRecursively (true);
	}

	public void activeRight(){
		Right.SetActiveRecursively (true);
	}

	
	public void deactiveRoll(){
		Roll.SetActiveRecursively (false);
	}

	public void deactiveJump(){
		Jump.SetActiveRecursively (false);
	}

	public void deactiveLeft(){
		Left.SetActiveRecursively (false);
	}

	public void deactiveRight(){
		Right.SetActiveRecursively (false);
	}



}
