using System;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Serilog.Events;
using WelbeBex.Xplat.UI;

namespace Priralin.PumpController
{
    public static class Extensions
    {
        /// <summary>
        /// Throws TimeoutException when the task has not finished within the timeout.
        /// </summary>
        public static Task<T> TimeoutAfter<T>(Task<T> task, TimeSpan timeout)
        {
            return task.WaitAsync(timeout);
        }

        /// <summary>
        /// The phone's two-letter country, for example "AU".
        /// </summary>
        public static string CountryCode()
        {
            return Java.Util.Locale.Default.Country;
        }

        /// <summary>
        /// The pump sends its values most significant byte first: { 0x01, 0x90 } gives 400.
        /// </summary>
        public static int CombineBytes(this byte[] bytes)
        {
            int value = 0;
            foreach (var b in bytes)
                value = (value << 8) | b;
            return value;
        }

        /// <summary>
        /// Logs the bytes as hex, for example "AA 00 FF".
        /// </summary>
        public static void PrintBytes(this byte[] bytes, LogEventLevel level = LogEventLevel.Verbose)
        {
            if (level >= Log.GlobalMinimumLogLevel)
                Serilog.Log.Write(level, BitConverter.ToString(bytes).Replace("-", " "));
        }

        public static T[] SubArray<T>(this T[] array, int index, int length)
        {
            var result = new T[length];
            Array.Copy(array, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// Starts the countdown again and leaves the timer running.
        /// </summary>
        public static void Restart(this Timer timer)
        {
            timer.Stop();
            timer.Start();
        }

        public static int AndroidColourInt(this Colour colour)
        {
            return (int)colour.A << 24 | (int)colour.R << 16 | (int)colour.G << 8 | (int)colour.B;
        }

        public static Bitmap ConvertToBitmap(Drawable drawable, int width, int height)
        {
            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            drawable.SetBounds(0, 0, width, height);
            drawable.Draw(new Canvas(bitmap));
            return bitmap;
        }

        /// <summary>
        /// Draws the activity's window into an image.
        /// </summary>
        public static Image AsScreenshot(this Activity activity)
        {
            var view = activity.Window.DecorView;
            var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
            view.Draw(new Canvas(bitmap));
            return bitmap;
        }
    }
}
