using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to animate the tweener
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so that a direction can be used as a sign: -1 plays backward, 1
		/// forward, and 0 switches to the opposite of the current direction.
		/// </summary>
		Reverse		= -1,
		Toggle		= 0,
		Forward		= 1,
	}

	/// <summary>
	/// What the UIButtonActiveAnimation will do when it reaches the end of the active state
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Objects should be disabled after the reverse animation completes.
		/// </summary>

		DisableAfterReverse		= -1,

		/// <summary>
		/// Don't do anything with the targets.
		/// </summary>

		DoNotDisable			= 0,

		/// <summary>
		/// Objects should be disabled after the forward animation completes.
		/// </summary>

		DisableAfterForward		= 1,
	}

	/// <summary>
	/// What the UIButtonActiveAnimation will do before it's tweens start
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing. Requires manual toggle of the object's present visibility state.
		/// </summary>

		DoNothing				= 0,

		/// <summary>
		/// Set active before tween, rather then before setting states (Useful for only setting to true not false)
		/// </summary>

		EnableThenPlay			= 1,

		/// <summary>
		/// Used with the anim active calls to force the enable animation to play the forward direction even though
		/// the target object is currently inactive AND to play the reverse animation back to inactive.
		/// Use this in combination with the animation calls play(false), reset() and stop() to toggle an animation
		/// and end with the target object in the disabled state
		/// </summary>
		IgnoreDisabledState		= 2,
	}

	/// <summary>
	/// When the play animation will be triggered
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Trigger values come in plain, True and False forms, where the True and False forms fire
		/// for only one state of the event. This lets a tween play on, say, press but not on
		/// release.
		/// </summary>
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
		OnSelectFalse,
	}
}
