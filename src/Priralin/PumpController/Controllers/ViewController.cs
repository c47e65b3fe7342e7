/*
 * Base screen controller that paints every loaded view with the brand background. It also gives
 * subclasses two helpers that hand work to other apps through Android intents: opening a URL in a
 * browser and composing an email. Email problems are caught and shown to the user as a short
 * toast, but a missing browser is not caught.
 */
using Android.App;
using Android.Content;
using Android.Text;
using Android.Widget;
using Java.Net;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Controllers
{
    public abstract class ViewController : XViewController
    {
        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();
            // Runs after the base load step, so this colour replaces any background the base set.
            View.BackgroundColour = BrandColour.Background;
        }

        public ViewController(Activity activity) : base(activity)
        {
        }

        protected void OpenBrowser(string url)
        {
           		// A null URL is rejected before parsing. Any other string is passed to the system
           		// as it is, with no format check.
           		if (url == null)
			throw new System.ArgumentNullException("url");
		var uri = Android.Net.Uri.Parse(url);
        var launchBrowser = new Intent(Intent.ActionView, uri);
        Activity.StartActivity(launchBrowser);
        }

        protected void OpenEmailComposer(string[] to, string subject = null, string body = null, string[] cc = null, bool html = true)
		{
			if (to == null)
			{
				throw new System.ArgumentNullException("to");
			}
			// Everything from building the intent to starting it is guarded. If no email app can
			// handle the intent, the exception is logged and a toast is shown instead of crashing.
			try
			{
				var email = new Intent(Intent.ActionSend);
				if (html)
				{
					email.SetType("text/html");
				}
				else
				{
					email.SetType("text/plain");
				}
				// ExtraEmail expects an array of addresses, which is why the recipients are a
				// string array rather than a single string.
				email.PutExtra(Intent.ExtraEmail, to);
				if (subject != null)
				{
					email.PutExtra(Intent.ExtraSubject, subject);
				}
				if (body != null)
				{
					if (html)
					{
						Java.Lang.ICharSequence formattedText;
						// API level 24 added the FromHtml overload that takes mode flags. Older
						// devices use the single-argument form, which behaves like legacy mode.
						if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
						{
							formattedText = Html.FromHtml(body, FromHtmlOptions.ModeLegacy);
						}
						else
						{
							formattedText = Html.FromHtml(body);
						}
						email.PutExtra(Intent.ExtraText, formattedText);
					}
					else
					{
						email.PutExtra(Intent.ExtraText, body);
					}
				}
				if (cc != null)
				{
					email.PutExtra(Intent.ExtraCc, cc);
				}
				Activity.StartActivity(email);
			}
			catch (System.Exception ex)
			{
				Log.Warning(ex, null);
				Toast.MakeText(Activity, "There are no email clients available", ToastLength.Short).Show();
			}

		}
    }
}
