namespace AnimationOrTween
{
	/// <summary>
	/// Values used for toggling.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Numeric values act as signs: -1 plays backward, 1 forward, 0 flips the current
		/// direction.
		/// </summary>
		Reverse	= -1,
		Toggle	= 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do if the target game object is disabled by the time we trigger the tweens.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// What to do if the target game object is disabled by the time tweens finish playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction's signs, so a finished direction compares directly with them.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	
	/// <summary>
	/// This enum is a union of NGUI's legacy EventDelegate.Trigger with EventTrigger.Type from Unity.
	/// The values must match in order for UICamera's eventReceiverMask to function properly.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values must stay in step with the event receiver mask; reordering breaks event
		/// filtering.
		/// </summary>
		OnClick			= 0,
		OnHover			= 1,
		OnPress			= 2,
		OnHoverTrue		= 3,
		OnHoverFalse	= 4,
		OnPressTrue		= 5,
		OnPressFalse	= 6,
		OnActivate		= 7,
		OnActivateTrue	= 8,
		OnActivateFalse	= 9,
		OnDoubleClick	= 10,
		OnSelect		= 11,	// corresponds to Unity's OnPointerClick
		OnSelectTrue	= 12,	// corresponds to Unity's OnPointerEnter
		OnSelectFalse	= 13,	// corresponds to Unity's OnPointerExit
	}
}
