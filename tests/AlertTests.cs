using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using AndroidStandIn;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>WelbeBex's alert on a launched activity: the index OpenAsync returns, and Close.</summary>
    public class AlertTests
    {
        public class TestApp : Application
        {
            public TestApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        }

        public class TestActivity : XAppCompatActivity
        {
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                SetContentController(new XViewController(this));
            }
        }

        static XViewController Launch()
        {
            Device.Launch(typeof(TestApp), typeof(TestActivity));
            return ((TestActivity)Device.CurrentActivity).ContentController;
        }

        static Task<int> Open(XViewController controller)
        {
            var result = Device.RunOnMain(() => new Alert
            {
                Title = "Reset the pump?",
                PrimaryButton = "OK",
                SecondaryButtons = new[] { "Cancel", "Later" }
            }.OpenAsync(controller));
            Device.WaitIdle();
            return result;
        }

        [Fact]
        public void OpenAsyncReturnsZeroForPrimaryOneOnForSecondaryAndMinusOneWhenCancelled()
        {
            var controller = Launch();

            var result = Open(controller);
            Assert.Contains("Reset the pump?", Device.PrintScreen());
            Device.Tap("OK");
            Assert.Equal(0, result.Result);
            Assert.DoesNotContain("Reset the pump?", Device.PrintScreen());

            result = Open(controller);
            Device.Tap("Later");
            Assert.Equal(2, result.Result);

            result = Open(controller);
            Device.Back();
            Assert.Equal(-1, result.Result);
        }

        [Fact]
        public void CloseCancelsTheOpenAlertAndDoesNothingWhenNoneIsOpen()
        {
            var controller = Launch();

            Alert.Close();
            Device.WaitIdle();

            var result = Open(controller);
            Alert.Close();
            Device.WaitIdle();
            Assert.Equal(-1, result.Result);
            Assert.DoesNotContain("Reset the pump?", Device.PrintScreen());

            Alert.Close();
            Device.WaitIdle();
        }
    }
}
