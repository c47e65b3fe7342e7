/*
 * Each test launches a bare activity whose content is an XViewController, opens a WelbeBex Alert
 * on the main thread and answers it with a tap, the back key or Alert.Close. Open waits until the
 * device is idle, so the alert is already on screen when the test reads the screen or taps. The
 * task's Result then blocks until that answer arrives. Every test calls Launch, so each alert is
 * tried on an activity that has just started, and the third test launches twice.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidStandIn;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>WelbeBex's alert on a launched activity: the index OpenAsync returns, back, Close, and alerts on a later activity.</summary>
    public class AlertTests
    {
        public class TestApp : Application
        {
            /// <summary>
            /// Device.Launch is given this class as the app's Application, and this is the
            /// handle-and-ownership constructor the Android binding uses to create it.
            /// </summary>
            public TestApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        }

        public class TestActivity : XAppCompatActivity
        {
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Launch reads this controller back through ContentController, so alerts have a
                // controller tied to this activity.
                SetContentController(new XViewController(this));
            }
        }

        static XViewController Launch()
        {
            Device.Launch(typeof(TestApp), typeof(TestActivity));
            // The cast holds because Launch has just made a TestActivity the current activity.
            return ((TestActivity)Device.CurrentActivity).ContentController;
        }

        static Task<int> Open(XViewController controller)
        {
            // OpenAsync must run on the main thread; RunOnMain hands back its Task<int>, which
            // completes only once the alert is answered.
            var result = Device.RunOnMain(() => new Alert
            {
                Title = "Reset the pump?",
                PrimaryButton = "OK",
                SecondaryButtons = new[] { "Cancel", "Later" }
            }.OpenAsync(controller));
            // Without this wait the alert may not be on screen yet when the caller prints the
            // screen or taps.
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
            // OK is the primary button, so it yields 0.
            Assert.Equal(0, result.Result);
            Assert.DoesNotContain("Reset the pump?", Device.PrintScreen());

            result = Open(controller);
            Device.Tap("Later");
            // Later is the second secondary button and yields 2, because secondary buttons are
            // numbered on from the primary's 0.
            Assert.Equal(2, result.Result);

            result = Open(controller);
            Device.Back();
            // Back cancels the alert and yields -1.
            Assert.Equal(-1, result.Result);
        }

        [Fact]
        public void BackClosesAnAlertOnceAfterAnEarlierAlertOnTheSameActivity()
        {
            var controller = Launch();
            var first = Open(controller);
            Device.Tap("OK");
            Assert.Equal(0, first.Result);

            var closes = 0;
            // Open takes a Closed callback instead of returning a task; the counter records how
            // many times it fires.
            Device.RunOnMain(() => new Alert { Title = "Pump fault", PrimaryButton = "OK", Closed = index => closes++ }.Open(controller));
            Device.WaitIdle();
            Device.Back();
            // A count of exactly 1 shows the back key closed the new alert once, and no callback
            // left from the first alert fired with it.
            Assert.Equal(1, closes);
        }

        [Fact]
        public void AnAlertOnALaterActivityIsBuiltOnThatActivity()
        {
            Open(Launch());
            Device.Tap("OK");

            var controller = Launch();
            Open(controller);
            // The newest child of the content view is taken as the alert's view, and it is read
            // before the tap removes it.
            var content = (ViewGroup)controller.Activity.Window.DecorView.FindViewById(Android.Resource.Id.Content);
            var shownOn = content.GetChildAt(content.ChildCount - 1).Context;
            Device.Tap("OK");
            Assert.Same(controller.Activity, shownOn);
        }

        [Fact]
        public void CloseCancelsTheOpenAlertAndDoesNothingWhenNoneIsOpen()
        {
            var controller = Launch();

            // Close with no alert open must not throw.
            Alert.Close();
            Device.WaitIdle();

            var result = Open(controller);
            Alert.Close();
            Device.WaitIdle();
            // Close cancels the same way back does, so the result is -1.
            Assert.Equal(-1, result.Result);
            Assert.DoesNotContain("Reset the pump?", Device.PrintScreen());

            Alert.Close();
            Device.WaitIdle();
        }
    }
}
