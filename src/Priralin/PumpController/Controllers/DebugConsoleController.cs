/*
 * Builds an on-device debug console for Android. The shared hook creates the cross-platform
 * controls and sets their text. The native hook then places those same fields into nested
 * LinearLayouts and adds a monospace console TextView below them. The native layout reads fields
 * that the shared hook assigns, so the shared hook must run first. The only behaviour wired up
 * here is a tap on the pump-available label, which flips the stored Bluetooth-pump setting.
 */
using Priralin.PumpController.Models;
using Priralin.PumpController.Views;
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;


namespace Priralin.PumpController.Controllers
{
	public class DebugConsoleController : ViewController
	{
		private BigButton		 closeConsoleButton;
		private BigButton		 resetPumpGuidButton;
		private BigButton		 resetMinSpeedButton;
		private BigButton		 resetAppUniqueIdButton;
		private BigButton		 emailLogButton;
		private ILabel			 pumpAvailableLabel;
		private IToggleSwitch	 pumpAvailableToggle;
		private ILabel			 logLevelLabel;
		private ISlider			 logLevelSlider;
		private TextView		 consoleText;

		private int logScaleStart = 3;
		private int logScaleEnd = 5;

		public event EventHandler<CloseDebugEventArgs> CloseConsoleEvent;

		public DebugConsoleController( Activity activity ) : base( activity )
		{ }

		/// <summary>
		/// Calls base first, then creates each control through CreateView with a setup callback.
		/// The buttons are flagged as debug-console buttons before their captions are set.
		/// </summary>
		public override void OnViewLoadedShared( )
		{
			base.OnViewLoadedShared( );

			// The views the native layout places.
			closeConsoleButton = this.CreateView<BigButton>( ( view ) =>
			{
				view.IsDebugConsoleButton = true;
				view.Text = "Close";
			} );

			resetPumpGuidButton = this.CreateView<BigButton>( ( view ) =>
			{
				view.IsDebugConsoleButton = true;
				view.Text = "Reset pump id";
			} );

			resetMinSpeedButton = this.CreateView<BigButton>( ( view ) =>
			{
				view.IsDebugConsoleButton = true;
				view.Text = "Reset min speed";
			} );

			resetAppUniqueIdButton = this.CreateView<BigButton>( ( view ) =>
			{
				view.IsDebugConsoleButton = true;
				view.Text = "Reset app id";
			} );

			logLevelLabel = this.CreateView<ILabel>( ( view ) =>
			{
				view.Text = "Log level";
			} );

			logLevelSlider = this.CreateView<ISlider>( );

			pumpAvailableLabel = this.CreateView<ILabel>( ( view ) =>
			{
				view.Text = "Pump available";
			} );
		}

		public override void OnViewDisappearingShared( bool animated )
		{
			Log.Debug( "(DebugConsoleController) OnViewDisappearingShared -> Unsubcribe Events" );

			base.OnViewDisappearingShared( animated );
		}

		/// <summary>
		/// Builds a vertical stack with four rows: the close button, the log-level label and
		/// slider, the three reset buttons, and the console text.
		/// </summary>
		public override void OnViewLoadedNative( )
		{
			base.OnViewLoadedNative( );

			View.BackgroundColour = Colour.FromRGB( 60, 130, 200 );

			// Create vertical layout
			LinearLayout verticalLayout = new LinearLayout( Activity )
			{
				Orientation = global::Android.Widget.Orientation.Vertical,
			};

			// The vertical stack fills the controller's view under a 4dp top margin.
			View.AddView( verticalLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, ( config ) =>
			{
				config.SetMargins( 0, DroidExtensions.dp( 4 ), 0, 0 );
			} );

			LinearLayout logLevelContainer = new LinearLayout( Activity )
			{
				Orientation = global::Android.Widget.Orientation.Horizontal
			};

			// Each row has weight 1, so the vertical layout shares out any leftover height among
			// the rows on top of their base heights, such as 124dp here.
			verticalLayout.AddView( logLevelContainer, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp( 124 ), ( config ) =>
			{
				config.Weight = 1.0f;
			} );

			// The width is half of the screen width in pixels after five half-paddings are
			// removed, truncated to int. For example, with 1080px and a half-padding of 16, the
			// result is (1080 − 80) / 2 = 500. The height is three quarters of the default button
			// height.
			logLevelContainer.AddView( closeConsoleButton.AsNative( ),
				( int ) ( ( DroidExtensions.dp( Constants.ScreenWidth ) - Constants.PaddingHalved * 5 ) / 2.0f ),
				( int ) ( BigButton.DefaultHeight * 0.75f ),
				( config ) =>
				{
					config.SetMargins( Constants.Padding, 0, Constants.Padding, 0 );
				} );

			// Create log slider view
			LinearLayout logSliderContainer = new LinearLayout( Activity )
			{
				Orientation = global::Android.Widget.Orientation.Horizontal
			};

			// This row is 100dp tall, with 8dp side margins and 4dp top and bottom margins.
			verticalLayout.AddView( logSliderContainer, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp( 100 ), ( config ) =>
			{
				config.Weight = 1.0f;
				config.SetMargins( DroidExtensions.dp( 8 ), DroidExtensions.dp( 4 ), DroidExtensions.dp( 8 ), DroidExtensions.dp( 4 ) );
			} );

			// The label wraps its content, so it keeps its natural size and the slider on the next
			// line takes the rest of the row.
			logSliderContainer.AddView( logLevelLabel.AsNative( ), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, ( config ) =>
			{
				config.SetMargins( DroidExtensions.dp( 5 ), 0, 0, 0 );
			} );

			logSliderContainer.AddView( logLevelSlider.AsNative<XSlider>( ), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, ( config ) =>
			{
				config.SetMargins( 0, 0, 0, 0 );
			} );

			LinearLayout resetButtonContainer = new LinearLayout( Activity )
			{
				Orientation = global::Android.Widget.Orientation.Horizontal,
			};

			verticalLayout.AddView( resetButtonContainer, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp( 124 ), ( config ) =>
			{
				config.Weight = 1.0f;
			} );

			// Each reset button is 100dp wide and three quarters of the default button height,
			// with a half-padding gap on its left only.
			resetButtonContainer.AddView( resetPumpGuidButton, DroidExtensions.dp( 100 ),
				( int ) ( BigButton.DefaultHeight * 0.75f ),
				( config ) =>
				{
					config.SetMargins( Constants.PaddingHalved, 0, 0, 0 );
				} );

			resetButtonContainer.AddView( resetMinSpeedButton, DroidExtensions.dp( 100 ),
				( int ) ( BigButton.DefaultHeight * 0.75f ),
				( config ) =>
				{
					config.SetMargins( Constants.PaddingHalved, 0, 0, 0 );
				} );

			resetButtonContainer.AddView( resetAppUniqueIdButton, DroidExtensions.dp( 100 ),
				( int ) ( BigButton.DefaultHeight * 0.75f ),
				( config ) =>
				{
					config.SetMargins( Constants.PaddingHalved, 0, 0, 0 );
				} );

			// A tap on the label negates Settings.BluetoothPumpAvailable. The label's text is not
			// changed here.
			pumpAvailableLabel.AsNative<XLabel>( ( view ) =>
			{
				view.Click += ( sender, e ) =>
				{
					Settings.BluetoothPumpAvailable = !Settings.BluetoothPumpAvailable;
				};
			} );  
				
			// The text is 8sp on small screens and 10sp otherwise. A monospace face keeps console
			// columns aligned.
			consoleText = new TextView( Activity )
			{
				TextSize = ( Constants.IsSmallScreen ? 8 : 10 ),
				Typeface = Android.Graphics.Typeface.Monospace,
			};

			consoleText.SetBackgroundColor( Colour.FromRGB( 30, 100, 180 ) );
			consoleText.SetTextColor( BrandColour.TextOnBackground );
			consoleText.SetMinHeight( DroidExtensions.dp( 150 ) );
			// The minimum width is the screen width less 8dp, which matches the 4dp left and right
			// margins given to this view below.
			consoleText.SetMinWidth( DroidExtensions.dp( Constants.ScreenWidth ) - DroidExtensions.dp( 8 ) );
			consoleText.SetTextIsSelectable( false );

			// With MatchParent height and weight 1, the console takes up whatever height the rows
			// above leave over.
			verticalLayout.AddView( consoleText, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, ( config ) =>
			{
				config.SetMargins( DroidExtensions.dp( 4 ), DroidExtensions.dp( 8 ), DroidExtensions.dp( 4 ), DroidExtensions.dp( 4 ) );
				config.Weight = 1.0f;
			} );
		}

		void PumpAvailableToggled( object sender, ToggleSwitchValueChangedEventArgs e )
		{
		}
	}
}
