/*
 * Activity base that keeps its content view controller in XActivityController, keyed by this
 * activity, and drops that entry in OnDestroy. OnBackPressed raises BackPressed first, and the
 * default back handling runs only if no subscriber set Handled.
 */
using System;
using Android.App;
using Android.Views;

namespace WelbeBex.Xplat.UI.Droid
{
	public class XActivity : Activity
	{
		public XViewController ContentController
		{
			get { return XActivityController.GetContentController(this); }
		}

		protected void SetContentController(XViewController viewController)
		{
			SetContentController(viewController, null);
		}

		protected void SetContentController(XViewController viewController, ViewGroup parentView)
		{
			XActivityController.SetContentController(this, viewController, parentView);
		}

		public event EventHandler<BackPressedEventArgs> BackPressed;

		public override void OnBackPressed()
		{
			var args = new BackPressedEventArgs();
			BackPressed?.Invoke(this, args);
			if(!args.Handled)
			{
				base.OnBackPressed();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			XActivityController.RemoveContentController(this);
		}
	}
}
