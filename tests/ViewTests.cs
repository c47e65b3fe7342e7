/*
 * Launches an activity through the Device helper, then checks two views: an image button must go
 * back to its normal image when a touch is cancelled, and a tab bar controller must detach
 * controllers left out of a newly assigned list. Each test does its view work inside
 * Device.RunOnMain.
 */
using Android.Views;
using AndroidStandIn;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>WelbeBex's Android views on a launched activity: the image button's pressed image, the tab bar controller's children.</summary>
    public class ViewTests
    {
        /// <summary>
        /// Reuses the app and activity types from AlertTests and returns the activity that the
        /// views are built on.
        /// </summary>
        static Android.App.Activity Launch()
        {
            Device.Launch(typeof(AlertTests.TestApp), typeof(AlertTests.TestActivity));
            return Device.CurrentActivity;
        }

        /// <summary>
        /// A touch at the origin with zero times, since only the action matters here.
        /// </summary>
        static MotionEvent Touch(MotionEventActions action) => MotionEvent.Obtain(0, 0, action, 0, 0, MetaKeyStates.None);

        [Fact]
        public void ImageButtonShowsItsImageAgainWhenAPressIsCancelled()
        {
            var activity = Launch();
            Device.RunOnMain(() =>
            {
                Image image = Image.FromColour(Colour.White, 10, 10), highlighted = Image.FromColour(Colour.Black, 10, 10);
                var button = new XImageButton(activity) { Image = image, HighlightedImage = highlighted };
                button.DispatchTouchEvent(Touch(MotionEventActions.Down));
                // Read through the XImageView cast, Image should be the highlighted picture while
                // the press is down.
                Assert.Same(highlighted, ((XImageView)button).Image);
                // A scrolling parent takes the gesture over.
                button.DispatchTouchEvent(Touch(MotionEventActions.Cancel));
                Assert.Same(image, ((XImageView)button).Image);
            });
        }

        [Fact]
        public void TabBarControllerGivenANewListDetachesTheControllersItDrops()
        {
            var activity = Launch();
            Device.RunOnMain(() =>
            {
                var tabs = new XTabBarController(activity);
                XViewController a = new XViewController(activity), b = new XViewController(activity), c = new XViewController(activity);
                tabs.Controllers = new IViewController[] { a, b };
                // Here b stays, a is dropped and c is new, so a must lose its parent.
                tabs.Controllers = new IViewController[] { b, c };
                Assert.Null(a.ParentController);
                Assert.Equal(new IViewController[] { b, c }, tabs.Controllers);
            });
        }
    }
}
