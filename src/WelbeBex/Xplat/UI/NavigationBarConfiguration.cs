namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// Configuration class for INavigationBar styles and appearance
	/// </summary>
	public class NavigationBarConfiguration
	{
		/// <summary>
		/// Gets or sets the background colour of a NavigationBar
		/// </summary>
		/// <value>The background colour.</value>
		public Colour? BackgroundColour { get; set; } = Colour.White;

		/// <summary>
		/// Gets or sets whether the navigation bar should show its separator
		/// </summary>
		/// <value>ShowsSeparator</value>
		public bool ShowsSeparator { get; set; } = true;

		/// <summary>
		/// Gets or sets the colour of the title text
		/// </summary>
		/// <value>The title colour.</value>
		public Colour? TitleColour { get; set; } = Colour.Black;

		/// <summary>
		/// Gets or sets the font style of the title text
		/// </summary>
		/// <value>The title font.</value>
		public Font TitleFont { get; set; }

		/// <summary>
		/// Gets or sets the default back button image to be displayed when using either platform default back button item or standard system back button item.
		/// </summary>
		/// <value>The back button image.</value>
		public Image BackButtonImage { get; set; }

		/// <summary>
		/// Gets or sets the button tint colour.
		/// </summary>
		/// <value>The button tint colour.</value>
		public Colour? ButtonTintColour { get; set; }
	}
}
