/*
 * Enums that name a tween's play direction, when to disable an object after it plays, whether to
 * enable it before playing, and which input event starts it.
 */
namespace AnimationOrTween
{
		public enum Direction
		{
				Reverse = -1,
				Toggle = 0,
				Forward = 1
		}

		public enum DisableCondition
		{
				DisableAfterReverse = -1,
				DoNotDisable = 0,
				DisableAfterForward = 1
		}

		public enum EnableCondition
		{
				DoNothing,
				EnableThenPlay
		}

		public enum Trigger
		{
				OnClick,
				OnHover,
				OnPress,
				OnHoverTrue,
				OnHoverFalse,
				OnPressTrue,
				OnPressFalse,
				OnActivate,
				OnActivateTrue,
				OnActivateFalse,
				OnDoubleClick,
				OnSelect,
				OnSelectTrue,
				OnSelectFalse
		}
}
