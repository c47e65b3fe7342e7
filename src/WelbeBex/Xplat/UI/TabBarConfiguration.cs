namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// Configuration class for ITabBar styles and appearance
	/// </summary>
	public class TabBarConfiguration
	{
		/// <summary>
		/// Gets or sets the background colour of a TabBar
		/// </summary>
		/// <value>The background colour.</value>
		public Colour? BackgroundColour { get; set; } = Colour.White;

		/// <summary>
		/// Gets or sets whether the tab bar should show its separator
		/// </summary>
		/// <value>ShowsSeparator</value>
		public bool ShowsSeparator { get; set; } = true;

		/// <summary>
		/// Gets or sets the selected icon colour
		/// </summary>
		/// <value>The selected icon colour.</value>
		public Colour? SelectedIconColour { get; set; }

		/// <summary>
		/// Gets or sets the unselected icon colour.
		/// </summary>
		/// <value>The unselected icon colour.</value>
		public Colour? UnselectedIconColour { get; set; }

		/// <summary>
		/// Gets or sets the label font.
		/// </summary>
		/// <value>The label font.</value>
		public Font LabelFont { get; set; }

		/// <summary>
		/// Gets or sets the selected label colour.
		/// </summary>
		/// <value>The selected label colour.</value>
		public Colour? SelectedLabelColour { get; set; }

		/// <summary>
		/// Gets or sets the unselected label colour.
		/// </summary>
		/// <value>The unselected label colour.</value>
		public Colour? UnselectedLabelColour { get; set; }

		/// <summary>
		/// Gets or sets the label vertical offset. Increases the vertical space between the tab bar item image and the label.
		/// </summary>
		/// <value>The label vertical offset.</value>
		public int LabelVerticalOffset { get; set; }
	}
}
