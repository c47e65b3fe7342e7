/*
 * AppCompatActivity counterpart of XActivity. The content controller is read and set through
 * XActivityController, keyed by this activity, and dropped in OnDestroy. OnBackPressed raises
 * BackPressed first, and base back handling runs only if no subscriber set Handled.
 */
using System;
using Android.App;
using Android.Views;
using Android.Support.V7.App;

namespace WelbeBex.Xplat.UI.Droid
{
	public abstract class XAppCompatActivity : AppCompatActivity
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

		protected override void OnDestroy()
		{
			base.OnDestroy();
			XActivityController.RemoveContentController(this);
		}

		public override void OnBackPressed()
		{
			var args = new BackPressedEventArgs();
			BackPressed?.Invoke(this, args);
			if(!args.Handled)
			{
				base.OnBackPressed();
			}
		}
	}
}
