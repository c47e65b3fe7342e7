/*
 * A view holding a float value, settable with animation, that raises ValueChanged.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface ISlider : IView
    {
        float Value { get; set; }

        void SetValue(float value, bool animated);

        event EventHandler<SliderValueChangedEventArgs> ValueChanged;
    }
}
