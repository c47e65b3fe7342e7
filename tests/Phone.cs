using System;
using System.IO;
using Android.App;
using AndroidStandIn;
using Priralin.PumpController;

namespace PriralinPumpController.Tests
{
    /// <summary>The app's Application started on the stand-in device once, as Android starts it; each test gets an empty data folder.</summary>
    static class Phone
    {
        static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            Device.Launch(typeof(App), typeof(Activity));
            return true;
        });

        public static void Start()
        {
            Device.DataFolder = Path.Combine(Path.GetTempPath(), "priralin-tests-" + Guid.NewGuid().ToString("N"));
            _ = started.Value;
        }
    }
}
