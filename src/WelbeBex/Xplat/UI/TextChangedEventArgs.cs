/*
 * Event data for a text field's text change; it carries no values.
 */
namespace WelbeBex.Xplat.UI
{
	using System;

	public class TextChangedEventArgs : EventArgs
	{
	}
}
