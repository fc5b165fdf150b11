namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect,
	}

	/// <summary>
	/// Error constants passed when an Interstitial fails to be shown.
	/// </summary>
	public enum CBImpressionError
	{
		/// <summary>
		/// Internal through NoAdFound take implicit values 0 to 6.
		/// </summary>
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
		/// <summary>
		/// The explicit 8 leaves 7 unassigned; later members continue from 9.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation,
		InvalidLocation,
		VideoUnAvailable,
		VideoIdMissing,
		ErrorPlayingVideo,
		InvalidResponse,
		AssetsDownloadFailure,
		ErrorCreatingView,
		ErrorDisplayingView
	}
}
