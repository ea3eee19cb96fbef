namespace GoogleMobileAds.Api
{
	// An enumeration to represent gender values. The default value is "Unknown".
	public enum Gender
	{
		// Denotes an unknown gender. This is the default value.
		Unknown,

		// Denotes a male gender.
		Male,

		// Denotes a female gender.
		Female
	}
}
