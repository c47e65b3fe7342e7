/*
 * Shows a pump dial image above a container that holds one child controller's view at a time. The
 * container swaps between a pre-scan child and a pump-info child. Each child is created on first
 * request and then kept for reuse. On every switch, the container is cleared and the child's view
 * is added. A newly created child also has its non-public ViewWillAppear called before the add and
 * ViewDidAppear called after it, both through reflection. A reused child gets neither call. When
 * the native view loads, the pre-scan child is shown first.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Priralin.PumpController.Models;

namespace Priralin.PumpController.Controllers
{
	public class ScanChildController : ViewController
	{
		private IImageView dialView;
		private IContainerView infoContainer;

		/// <summary>
		/// Set by ShowPreScanInfo to the child it shows.
		/// </summary>
		private ViewController currentChildModeController;
		/// <summary>
		/// Each child is created once and kept, so later switches reuse the same instance and its
		/// state.
		/// </summary>
		private ScanPreScanController preScanController;
		private ScanPumpInfoController pumpInfoController;

		public ScanChildController( Activity activity ) : base( activity )
		{
			dialView = this.CreateView<IImageView>( ( view ) =>
			{
				view.Image = Image.FromBundle( "pump_dial" );
				view.ScaleMode = ImageScaleMode.AspectFit;
				view.IsHidden = false;
			} );

			infoContainer = this.CreateView<IContainerView>( null );
		}

		public override void OnViewLoadedNative()
		{
			base.OnViewLoadedNative( );

			LinearLayout topContainer = new LinearLayout( Activity )
			{
				Orientation = global::Android.Widget.Orientation.Vertical,
			};

			View.AddView( topContainer, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent );

			// Add the child view
			topContainer.AddView( dialView.AsNative( ), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, ( config ) =>
			{
				// Both children have MatchParent height and weight 1, so they split the height
				// equally. For a parent of 800px, each gets 800 + (−800 / 2) = 400, before
				// margins. The negative top margin then lifts the dial up by 45dp.
				config.Gravity = GravityFlags.CenterHorizontal;
				config.Weight = 1.0f;
				config.TopMargin = -DroidExtensions.dp( 45 );
			} );

			// Add the child view
			topContainer.AddView( infoContainer.AsNative( ), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, ( config ) =>
			{
				config.Gravity = GravityFlags.CenterHorizontal;
				config.SetMargins( Constants.Padding, Constants.PaddingHalved, Constants.Padding, Constants.PaddingHalved );
				config.Weight = 1.0f;
			} );

			// The pre-scan view is the initial content.
			ShowPreScanInfo( );
		}

		public void ShowPreScanInfo()
		{
			// Marks a first-time creation, which alone triggers the appear calls below.
			bool wasCreated = false;

			if ( preScanController == null )
			{
				preScanController = new ScanPreScanController( Activity );
				wasCreated = true;
			}

			ViewController newModeController = preScanController;

			// Clears whatever child view is shown before the pre-scan view is added in its place.
			XContainerView container = infoContainer.AsNative<XContainerView>( );
			container.RemoveAllViews( );

			if ( wasCreated )
			{
				// If no non-public instance method with this name is found, GetMethod returns null
				// and the Invoke below throws. The call passes false as its single bool argument.
				System.Reflection.MethodInfo viewWillAppear = newModeController.GetType( ).GetMethod( "ViewWillAppear", 
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Instance );
				viewWillAppear.Invoke( newModeController, new object[] { false } );
			}

			// The view is added between the will-appear and did-appear calls, so the child sees
			// them in that order.
			container.AddView( newModeController.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent );

			if ( wasCreated )
			{
				System.Reflection.MethodInfo viewDidAppear = newModeController.GetType( ).GetMethod( "ViewDidAppear", 
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Instance );
				viewDidAppear.Invoke( newModeController, new object[] { false } );
			}

			currentChildModeController = newModeController;
		}

		/// <summary>
		/// Follows the same sequence as ShowPreScanInfo for the pump-info child, but leaves
		/// currentChildModeController unchanged.
		/// </summary>
		public void ShowPumpInfo()
		{
			ViewController newModeController;

			bool wasCreated = false;

			if ( pumpInfoController == null )
			{
				pumpInfoController = new ScanPumpInfoController( Activity );
				wasCreated = true;
			}

			newModeController = pumpInfoController;

			XContainerView container = infoContainer.AsNative<XContainerView>( );
			container.RemoveAllViews( );

			if ( wasCreated )
			{
				System.Reflection.MethodInfo viewWillAppear = newModeController.GetType( ).GetMethod( "ViewWillAppear", 
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Instance );
				viewWillAppear.Invoke( newModeController, new object[] { false } );
			}

			container.AddView( newModeController.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent );

			if ( wasCreated )
			{
				System.Reflection.MethodInfo viewDidAppear = newModeController.GetType( ).GetMethod( "ViewDidAppear", 
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Instance );
				viewDidAppear.Invoke( newModeController, new object[] { false } );
			}
		}
	}
}
