// Stand-in for Xamarin.RangeSlider: RangeSliderControl, a two-thumb slider view (the members
// SettingsController calls). Its value events fire only when a value really changes; the device
// console prints it ("slider: 3 - 8", or "slider: 8" with the min thumb hidden) and slides it.
using System;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Xamarin.RangeSlider
{
    public class RangeSliderControl : View, AndroidStandIn.IConsoleView
    {
        float absoluteMin, absoluteMax = 100, selectedMin, selectedMax = 100;

        public RangeSliderControl(Context context) : base(context)
        {
        }

        public event EventHandler LowerValueChanged;
        public event EventHandler UpperValueChanged;
        public event EventHandler DragStarted;
        public event EventHandler DragCompleted;

        public Color ActiveColor { get; set; }
        public Color DefaultColor { get; set; }
        public float StepValue { get; set; }
        public bool StepValueContinuously { get; set; }
        public bool ShowTextAboveThumbs { get; set; }
        public bool MinThumbHidden { get; set; }
        public Bitmap ThumbImage { get; set; } = Bitmap.CreateBitmap(30, 30, Bitmap.Config.Argb8888);
        public Bitmap ThumbPressedImage { get; set; } = Bitmap.CreateBitmap(30, 30, Bitmap.Config.Argb8888);
        public Bitmap ThumbDisabledImage { get; set; } = Bitmap.CreateBitmap(30, 30, Bitmap.Config.Argb8888);

        public void SetBarHeight(float height)
        {
        }

        public void SetRangeValues(float min, float max)
        {
            absoluteMin = selectedMin = min;
            absoluteMax = selectedMax = max;
        }

        public float GetSelectedMinValue() => selectedMin;
        public float GetSelectedMaxValue() => selectedMax;

        // Each thumb stays between the range's end and the other thumb.
        public void SetSelectedMinValue(float value, bool notify)
        {
            var old = selectedMin;
            selectedMin = Math.Max(absoluteMin, Math.Min(value, selectedMax));
            if (notify && selectedMin != old)
                LowerValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSelectedMaxValue(float value, bool notify)
        {
            var old = selectedMax;
            selectedMax = Math.Min(absoluteMax, Math.Max(value, selectedMin));
            if (notify && selectedMax != old)
                UpperValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public string ConsoleText => "slider: " + (MinThumbHidden ? "" : Text(selectedMin) + " - ") + Text(selectedMax);

        // A drag of the "lower" or "upper" thumb to the value.
        public void Slide(string thumb, float value)
        {
            DragStarted?.Invoke(this, EventArgs.Empty);
            if (thumb == "lower")
                SetSelectedMinValue(value, true);
            else
                SetSelectedMaxValue(value, true);
            DragCompleted?.Invoke(this, EventArgs.Empty);
        }

        static string Text(float value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
