/// <summary>
/// Shared enums for game flow, player animation clips, active power-up state and the swipe gesture
/// read from input.
/// </summary>
public enum GameState
{
		GameReady,
		GameRunning,
		GamePaused,
		GameOver
}

public enum PlayerAnimations
{
		Run,
		Roll,
		Jump,
		Hit,
		DeadOne,
		DeadTwo,
		LeftStep,
		RightStep,
		None
}

public enum PlayerState
{
		Ordinary,
		Magnetron,
		Invincible,
		Sprinter,
		CoinDoubler,
		DoubleScorer
}

public enum SwipeDirection
{
		RIGHT,
		LEFT,
		UP,
		DOWN,
		NO_SWIPE
}
