using System;

namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Image view that can be tapped.
    /// </summary>
    public interface IImageButton : IImageView
    {
        /// <summary>
        /// Raised when the button is actioned, e.g. tapped.
        /// </summary>
        event EventHandler Actioned;
    }
}
