/*
 * The launcher activity records itself as App.CurrentActivity and shows a ScanController. Back
 * presses pop a navigation stack holding several screens, else use default Android behaviour.
 * Permission results check only the first requested permission; a fine-location grant sets the
 * Bluetooth manager's LocationPermission flag.
 */
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Priralin.PumpController.Controllers;
using Android.Support.V4.App;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController
{
    [Activity(Label = "Priralin Pool", Icon = "@mipmap/icon", MainLauncher = true, LaunchMode = LaunchMode.SingleTask, Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : XAppCompatActivity, ActivityCompat.IOnRequestPermissionsResultCallback
    {
      

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Assigned before base.OnCreate and before the controller is constructed, so both run
            // with App.CurrentActivity already pointing at this activity.
            App.CurrentActivity = this;
            base.OnCreate(savedInstanceState);
            SetController(new ScanController(this));

        }

        public void SetController(IViewController controller)
        {
            // The cast throws InvalidCastException if the controller is not an XViewController.
            SetContentController((XViewController)controller);
        }

        public override void OnBackPressed()
        {
            Log.Info("(MainActivity) Back Pressed", null);

            var currentController = ContentController as NavigationController;

            // A stack holding only its root screen is not popped, so back then leaves through the
            // system behaviour instead.
            if (currentController != null && currentController.Controllers.Length > 1)
            {
                currentController.PopController(true);
            }

            else
            {
                base.OnBackPressed();
            }

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (permissions == null || permissions.Length == 0)
                return;

            if (permissions[0] == Manifest.Permission.AccessFineLocation && grantResults != null && grantResults.Length > 0)
            {
                if (grantResults[0] == Permission.Granted)
                {
                    Toast.MakeText(App.CurrentActivity, "Permission granted", ToastLength.Short).Show();
                    BluetoothManager.Instance.LocationPermission = true;
                }
                else
                {
                    Toast.MakeText(App.CurrentActivity, "Permission refused", ToastLength.Short).Show();
                }
            }
            else
            {
                // Shown when the first permission is not fine location or when no grant result
                // came back.
                Toast.MakeText(App.CurrentActivity, "Permission denied", ToastLength.Short).Show();
            }
        }
    }
}
