namespace ChartboostSDK
{
	/// <summary>
	/// Error codes for clicking on an ad.
	/// </summary>
	 public  enum CBClickError
	{
		/// <summary>
		/// A URI is malformed or that a scheme can't be opened
		/// </summary>
		UriInvalid,

		/// <summary>
		/// Scheme can't be opened. Chartboost often gives multiple URIs to open. Only if all URIs fail, this error will be triggered.
		/// </summary>
		UriUnrecognized,

		/// <summary>
		/// 17+ age gate failure
		/// </summary>
		AgeGateFailure,

		/// <summary>
		/// Most likely No internet connection 
		/// </summary>
		Internal
	}

	/// <summary>
	/// Categories of game progress/levels which can displayed to the user in their Chartboost profile. 
	/// </summary>
	 public  enum CBLevelType
	{
		/// <summary>
		/// If a cap is reached on the maximum available level, like in many paid games.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,

		/// <summary>
		/// For non-numeric but easily sequential values, such as "Island" or "Level".
		/// </summary>
		CURRENT_AREA = 2,

		/// <summary>
		/// For numeric values with some leveling structure, like in MMOs and RPGs.
		/// </summary>
		CHARACTER_LEVEL = 3,

		/// <summary>
		/// For numeric or easily sequential values where there is no obvious ceiling.
		/// </summary>
		OTHER_SEQUENTIAL = 4,

		/// <summary>
		/// For non-numeric or complex values that cannot be expressed sequentially.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5

	}

	 /// <summary>
	 /// Members take 0, 1 and 2 in declaration order, so Ignore is the default. Adding members at
	 /// the end keeps the existing values.
	 /// </summary>
	 public  enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

}
