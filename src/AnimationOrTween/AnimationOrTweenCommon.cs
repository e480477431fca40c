namespace AnimationOrTween
{
	/// <summary>
	/// What event will trigger the animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// OnClick is first, so it has value 0 and is the default.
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

	/// <summary>
	/// What to do with the active and enabled values on this
	/// object when the animation is actually triggered.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// What to do with the active and enabled values at the
	/// end of the animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signed values mirror Direction: -1 for reverse, 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum Direction
	{
		/// <summary>
		/// Signed so the direction can act as a play-direction multiplier, with 0 meaning toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
