using WelbeBex.Xplat.UI;
using System;

namespace Priralin.PumpController.Interfaces
{
	/// <summary>
	/// Segments are set either as text or as images; SelectedSegment indexes into the last items
	/// given.
	/// </summary>
	public interface ISegmentedControl : IView
	{
		void SetItems(string[] items);
		void SetItems(WelbeBex.Xplat.UI.Image[] items);
        void SetTextColor(Colour color);
        void SetSelectedTextColor(Colour color);
        void SetFont(Font font);
		Colour TintColor { get; set; }
		int SelectedSegment { get; set; }

		/// <summary>
		/// Raised when the selected segment changes.
		/// </summary>
		event EventHandler<SegmentedControlValueChangedEventArgs> ValueChanged;
	}
}
