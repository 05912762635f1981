/*
 * Moves the runner character. Each running frame it reads the swipe from SwipeScript, switches
 * between three lanes, applies jump and gravity through a CharacterController, and picks an
 * animation clip from the playerAnimation state. Forward speed is copied each frame from
 * MainScript.playerSpeed, and the power-up slots held in MainScript decide whether obstacles end
 * the game or are switched off. Trigger pickups call MainScript.SetPlayerState and show the magnet
 * or shield visuals. Start looks up GameManager, the AudioManager under Main Camera and several
 * named child objects, so those names must exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class PlayerControllerScript : MonoBehaviour
{
	private SwipeScript swipeScript;
	/// <summary>
	/// Overwritten from MainScript.playerSpeed in Start and again every running frame, so the
	/// initial 10 is never used for movement.
	/// </summary>
	private float speed = 10.0F;
	public float rotateSpeed = 3.0F;
	public float jumpHeight = 8.0F;
	/// <summary>
	/// Gravity is not fixed. It is set to 100 on each grounded frame and to 500 when a roll starts
	/// in the air, so the Inspector value lasts only until the first grounded frame.
	/// </summary>
	public float gravity = 20.0F;
	public Vector3 axis = Vector3.up;
	private Vector3 moveDirection;
	private bool canRotate;
	public bool useSwipe = false;
	public float angle = 0.0F;
	/// <summary>
	/// Lane index 0, 1 or 2 into _changePlayerPosX. It starts at 1, the centre lane at x = 0.
	/// </summary>
	private int playerLane;
	private float[] _changePlayerPosX = new float[] { -5.5F, 0, 5.5F };
	private GameObject gameMngr;
	private CharacterController controller;

	private PlayerAnimations playerAnimation;
	public float runAnimSpeed = 1.25F;
	public float jumpAnimSpeed =0.9F;
	public float hitAnimSpeed = 1.3F;
	public float rollAnimSpeed = 1.7F;
	public float stepAnimSpeed = 1.0F;
	/// <summary>
	/// Clips by index: 0 run, 1 and 2 jump, 4 roll, 5 hit, 6 and 7 death, 8 right step, 9 left
	/// step. The array must hold at least ten clips whose names exist in the child's Animation
	/// component.
	/// </summary>
	public AnimationClip[] _animationClip;

	private Transform _character;

	/// <summary>
	/// Selects jump clip 1 or 2; it is chosen at each take-off.
	/// </summary>
	private int jumpAnimIdx;
	private bool isJumping;
	private MainScript mainScript;
	private GameObject magnetDummy;
	private Transform pointGO;
	/// <summary>
	/// Set on a slide-obstacle death. Update then keeps moving pointGO toward local (0, 6, -6)
	/// every frame, even after the game stops running.
	/// </summary>
	private bool shiftPoint;
	private GameObject shieldPowerGO;
	private GameObject blobShadow;
	private AudioManager audioMngr;

	void Start()
	{
		controller = GetComponent<CharacterController>();
		moveDirection = Vector3.forward;

		gameMngr = GameObject.Find("GameManager");
		speed = gameMngr.GetComponent<MainScript>().playerSpeed;

		playerLane = 1; 
		
		_character = transform.FindChild("animation");
		playerAnimation = PlayerAnimations.None;

		mainScript = gameMngr.GetComponent<MainScript>();
		swipeScript = gameMngr.GetComponent<SwipeScript>();
		isJumping = false;
		// Needs _character, found just above, and the clip array to be filled already.
		InitializeAnimationSpeeds();

		// Magnet model under the character's wrist joint. It is hidden at start and shown on a
		// magnet pickup.
		magnetDummy = transform.Find("animation/group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject;
		magnetDummy.active = false;
		pointGO = transform.FindChild("Point");
		shieldPowerGO = transform.FindChild("shield_power").gameObject;

		shiftPoint = false ;
		blobShadow = transform.FindChild("Blob Shadow").gameObject;
		audioMngr = GameObject.Find("Main Camera/AudioManager").GetComponent<AudioManager>();
	}

	void Update()
	{
		if (mainScript.gameState == GameState.GameRunning)
		{
			MovementBySwipe();
			UseCharacterControllerAccel();
			
			// None is the state left by ResetAnimation and by jump landings. It is turned into Run
			// here before ManageAnimations, so running resumes on the same frame.
			if (playerAnimation == PlayerAnimations.None)
			{
				playerAnimation = PlayerAnimations.Run;
			}
			ManageAnimations();

			// Hides the magnet model once neither MainScript slot holds Magnetron, because
			// ResetToOriginal only changes MainScript state.
			if (magnetDummy.active && mainScript.playerState != PlayerState.Magnetron && 
				mainScript.playerStateTwo != PlayerState.Magnetron )
			{
				magnetDummy.active = false;
			}
		}
		if (shiftPoint)
			pointGO.localPosition = Vector3.MoveTowards(pointGO.localPosition, 
				new Vector3(0.0F, 6F, -6F), 30 * Time.deltaTime);
	}

	void UseCharacterControllerAccel()
	{
		speed = mainScript.playerSpeed;

		// On the ground, vertical speed restarts at zero and forward speed is set along z. The x
		// part is kept, since lane moves are applied separately in MovementBySwipe through
		// transform.position.
		if (controller.isGrounded)
		{
			gravity = 100;
			moveDirection = new Vector3(moveDirection.x, 0, 1.0f * speed);
			if (Input.GetButton("Jump") || swipeScript.swipeDirection == SwipeDirection.UP)
			{
				moveDirection.y = jumpHeight;
				playerAnimation = PlayerAnimations.Jump;				

				// Random.Range with int bounds excludes the maximum, so this yields clip 1 or 2.
				jumpAnimIdx = Random.Range(1,3);

				isJumping = true;
			}
		}
		// Applied every frame, grounded or not. With jumpHeight 8 and gravity 100, the upward
		// speed reaches zero after 0.08 s.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}

	/// <summary>
	/// Returns to None after the given delay, so Update switches back to Run. It is used after lane
	/// steps and rolls.
	/// </summary>
	IEnumerator ResetAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		playerAnimation = PlayerAnimations.None;
		
	}

	void MovementBySwipe()
	{
		// The lane bounds 0 to 2 stop moves off either edge. A step animation is skipped mid-jump
		// so the jump clip keeps playing. The reset waits 0.3 s less than the clip length, so Run
		// cross-fades in before the step clip ends.
		if (swipeScript.swipeDirection == SwipeDirection.RIGHT && playerLane < 2)
		{
			playerLane += 1;
			if (!isJumping)
			{
				playerAnimation = PlayerAnimations.RightStep;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[8].name].clip.length - 0.3f));
			}
		}

		if (swipeScript.swipeDirection == SwipeDirection.LEFT && playerLane > 0)
		{
			playerLane -= 1;
			if (!isJumping)
			{
				playerAnimation = PlayerAnimations.LeftStep;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[9].name].clip.length - 0.3f));
			}
		}

		// A roll is refused while the roll clip is already playing. In the air, gravity is raised
		// to 500 so the character drops quickly; the next grounded frame sets it back to 100.
		if (swipeScript.swipeDirection == SwipeDirection.DOWN && 
			!_character.animation.IsPlaying(_animationClip[4].name))
		{
			if (!controller.isGrounded)
				gravity = 500;
			playerAnimation = PlayerAnimations.Roll;
			
			StartCoroutine(ResetAnimation(_character.animation[_animationClip[4].name].clip.length));

		}
		// Slides x toward the lane position at 40 units per second. Lanes are 5.5 units apart, so
		// one lane change takes about 0.14 s.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(_changePlayerPosX[playerLane], transform.position.y, transform.position.z), 40 * Time.deltaTime);
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Invincible or Sprinter in either slot disables the obstacle's parent object instead of
		// ending the game, so the collider must have a parent.
		if (hit.collider.gameObject.tag == "Obstacles")
		{
			if (mainScript.playerState == PlayerState.Invincible ||
				mainScript.playerStateTwo == PlayerState.Invincible ||
				mainScript.playerState == PlayerState.Sprinter ||
				mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else
			{
				mainScript.gameState = GameState.GameOver;
				playerAnimation = PlayerAnimations.DeadTwo;
				blobShadow.active = false;
			}
		}

		// Any controller contact, including the ground under a landing, ends the jump state.
		// Update then restarts Run, and step animations are allowed again.
		if (playerAnimation == PlayerAnimations.Jump && isJumping)
		{
			playerAnimation = PlayerAnimations.None;
			isJumping = false;
		}

		if (hit.collider.gameObject.tag == "SlideOb")
		{
			
			if (mainScript.playerState == PlayerState.Invincible || 
				mainScript.playerStateTwo == PlayerState.Invincible ||
				mainScript.playerState == PlayerState.Sprinter ||
				mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else if (playerAnimation == PlayerAnimations.Roll)
			{

				// While rolling, the slide obstacle is turned into a trigger so the controller
				// passes through it, until its SlidingObstacleTriggerScript sets it solid again.
				hit.collider.isTrigger = true;
			}
			else
			{
				// Hitting a slide obstacle without a power or a roll ends the game with the
				// DeadOne state and starts shifting Point through shiftPoint.
				mainScript.gameState = GameState.GameOver;
				blobShadow.active = false;
				playerAnimation = PlayerAnimations.DeadOne;
				shiftPoint = true;

			}
		}

	}

	/// <summary>
	/// Each power-up is taken only when at least one slot is Ordinary; otherwise the pickup stays
	/// active. SetPlayerState may still only refill a bar, for example when a second magnet is
	/// taken while slot one holds Magnetron.
	/// </summary>
	void OnTriggerEnter(Collider _collider)
	{
		if (_collider.gameObject.tag == "Multiplier")
		{
			if(mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary){
			_collider.gameObject.SetActiveRecursively(false);
			mainScript.SetPlayerState(PlayerState.DoubleScorer);
			audioMngr.PowerUpSound();
			}
			
		}
		if (_collider.gameObject.tag == "CoinDouble")
		{
			if(mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary){
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.CoinDoubler);
				audioMngr.PowerUpSound();
			}
		}
		if (_collider.gameObject.tag == "Magnet")
		{
			if(mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary){
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Magnetron);

				magnetDummy.active = true;
				audioMngr.PowerUpSound();
			}
			
		}
		if (_collider.gameObject.tag == "Sprinter")
		{
			if(mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary){
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Sprinter);
				// Set after SetPlayerState, so MainScript has already saved the pre-sprint speed
				// for restoring. This also runs again on a refill pickup.
				mainScript.playerSpeed = 70.0F;

				audioMngr.PowerUpSound();
		
				// Sprinter and Shield share shieldPowerGO and are told apart by texture 1 or
				// texture 0.
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(1);

				shieldPowerGO.active = true;
			}
			
		}
		if (_collider.gameObject.tag == "Shield")
		{
			if(mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary){
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Invincible);

				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(0);

				shieldPowerGO.active = true;
				audioMngr.PowerUpSound();
			}
			
		}
		// Coins only play a sound here, while CoinPat objects are also deactivated.
		if (_collider.gameObject.tag == "Coins")
		{
			audioMngr.CollectCoinSound();

		}
		if (_collider.gameObject.tag == "CoinPat")
		{
			_collider.gameObject.active = false;
			audioMngr.CollectCoinSound();

		}
	}

	/// <summary>
	/// Maps playerAnimation to a clip on each running frame. Run and Roll cross-fade, and the other
	/// states start at once.
	/// </summary>
	void ManageAnimations()
	{
		if (playerAnimation == PlayerAnimations.Run)
			PlayRunAnimation();
		else if (playerAnimation == PlayerAnimations.Jump)
			PlayJumpAnimation();
		else if (playerAnimation == PlayerAnimations.Roll)
			PlayRollAnimation();
		else if (playerAnimation == PlayerAnimations.DeadOne)
			PlayDeathAnimation();
		else if (playerAnimation == PlayerAnimations.DeadTwo)
			PlayDeathAnimationTwo();
		else if (playerAnimation == PlayerAnimations.Hit)
			PlayHitAnimation();
		else if (playerAnimation == PlayerAnimations.LeftStep)
			PlayStepLeftAnimation();
		else if (playerAnimation == PlayerAnimations.RightStep)
			PlayStepRightAnimation();


	}

	/// <summary>
	/// Jump and step clips clamp forever, holding their last pose until landing or ResetAnimation
	/// changes the state. Roll, hit and death clips play once, and run loops.
	/// </summary>
	void InitializeAnimationSpeeds()
	{
		_character.animation[_animationClip[1].name].speed = jumpAnimSpeed;
		_character.animation[_animationClip[1].name].wrapMode = WrapMode.ClampForever;
		_character.animation[_animationClip[2].name].speed = jumpAnimSpeed;
		_character.animation[_animationClip[2].name].wrapMode = WrapMode.ClampForever;


		_character.animation[_animationClip[4].name].speed = rollAnimSpeed;
		_character.animation[_animationClip[4].name].wrapMode = WrapMode.Once;


		_character.animation[_animationClip[0].name].speed = runAnimSpeed;
		_character.animation[_animationClip[0].name].wrapMode = WrapMode.Loop;

		_character.animation[_animationClip[6].name].speed = runAnimSpeed;
		_character.animation[_animationClip[6].name].wrapMode = WrapMode.Once;

		_character.animation[_animationClip[7].name].speed = runAnimSpeed;
		_character.animation[_animationClip[7].name].wrapMode = WrapMode.Once;

		_character.animation[_animationClip[5].name].speed = hitAnimSpeed;
		_character.animation[_animationClip[5].name].wrapMode = WrapMode.Once;

		_character.animation[_animationClip[8].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[8].name].wrapMode = WrapMode.ClampForever;

		_character.animation[_animationClip[9].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[9].name].wrapMode = WrapMode.ClampForever;
	}

	void PlayJumpAnimation()
	{
		_character.animation.Play(_animationClip[jumpAnimIdx].name);
	}

	void PlayRollAnimation()
	{
		_character.animation.CrossFade(_animationClip[4].name);
	}

	void PlayRunAnimation()
	{
		_character.animation.CrossFade(_animationClip[0].name);
	}

	void PlayDeathAnimation()
	{
		// StopSameLayer stops the other clips on the layer, so the death clip is not blended with
		// the run clip.
		_character.animation.Play(_animationClip[6].name, PlayMode.StopSameLayer);
	}

	void PlayDeathAnimationTwo()
	{
		_character.animation.Play(_animationClip[7].name, PlayMode.StopSameLayer);
	}

	void PlayHitAnimation()
	{
		_character.animation.Play(_animationClip[5].name);
	}

	void PlayStepRightAnimation()
	{
		_character.animation.Play(_animationClip[8].name);
	}

	void PlayStepLeftAnimation()
	{
		_character.animation.Play(_animationClip[9].name);
	}

}
