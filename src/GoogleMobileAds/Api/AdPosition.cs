namespace GoogleMobileAds.Api
{
	// Specifies the position of the banner ad. If the AdPosition value is
	// Top, the banner is aligned top-center. If the AdPosition value is
	// Bottom, the banner is aligned bottom-center.
	public enum AdPosition
	{
		//Align to top-center.
		Top,

		// Align to bottom-center.
		Bottom,

		// Align to top-left.
		TopLeft,

		// Align to top-right.
		TopRight,

		// Align to bottom-left.
		BottomLeft,

		// Align to bottom-right.
		BottomRight,

		// The banner will be centered at the x, y coordinate.
		Center
	}
}
