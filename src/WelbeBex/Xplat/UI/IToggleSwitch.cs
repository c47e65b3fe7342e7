/*
 * A view with a boolean On state, settable with animation, that raises ValueChanged.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface IToggleSwitch : IView
    {
        bool On { get; set; }

        void SetOn(bool on, bool animated);

        event EventHandler<ToggleSwitchValueChangedEventArgs> ValueChanged;
    }
}
