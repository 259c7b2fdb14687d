namespace ChartboostSDK
{
	/// <summary>
	/// CBFramworkErrorCode enums which identify the type of error
	/// that has occurred while loading/displaying ads.
	/// </summary>
	public enum CBImpressionError
	{
		/// <summary>
		/// Values are explicit and 7 is unused, so keep the numbers as they are when adding or
		/// removing entries.
		/// </summary>
		Internal = 0,
		InternetUnavailable = 1,
		TooManyConnections = 2,
		WrongOrientation = 3,
		FirstSessionInterstitialsDisabled = 4,
		NetworkFailure = 5,
		NoAdFound = 6,
		ImpressionAlreadyVisible = 8,
		NoHostActivity = 9,
		UserCancellation = 10,
		InvalidLocation = 11,
		VideoUnAvailable = 12,
		VideoIdMissing = 13,
		ErrorPlayingVideo = 14,
		InvalidResponse = 15,
		AssetsDownloadFailure = 16,
		ErrorCreatingView = 17,
		ErrorDisplayingView = 18
	}

	/// <summary>
	/// The status bar behavior(Applicable for iOS only).
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// No explicit values, so Ignore, RespectButtons and Respect are 0, 1 and 2 by position.
		/// Reordering changes them.
		/// </summary>
		Ignore,
	  	RespectButtons,
	   	Respect
	}
}
