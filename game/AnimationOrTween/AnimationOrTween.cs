namespace AnimationOrTween {
	// Direction that the animation should play at.
	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Only EnableThenPlay enables the target before playing; DoNothing plays it as it is.
	/// </summary>
	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition {
		/// <summary>
		/// Signs match Direction, so a disable check can compare a condition with the direction
		/// just played.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
