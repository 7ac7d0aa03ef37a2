namespace AnimationOrTween
{
	#region Enums

	/// <summary>
	/// Signed values allow a direction to be negated to reverse it.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Tween's disable condition.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction after which the tween is disabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Tween's enable condition.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Ordinal values may be serialized in scenes, so keep their order.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
	#endregion
}
