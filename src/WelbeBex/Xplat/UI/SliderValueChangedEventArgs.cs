/*
 * Event data for a slider value change; it carries no values.
 */
namespace WelbeBex.Xplat.UI
{
	using System;

	public class SliderValueChangedEventArgs : EventArgs
	{
	}
}
