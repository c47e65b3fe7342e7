using System;

namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Bar item that can be tapped.
    /// </summary>
    public interface IBarButtonItem : IBarItem
    {
        /// <summary>
        /// Raised when the item's button is tapped.
        /// </summary>
        event EventHandler Actioned;
    }
}
