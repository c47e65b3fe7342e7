namespace WelbeBex.Xplat.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using WelbeBex.Xplat.UI.Droid;

	/// <summary>
	/// A modal alert with a title, a message and buttons, shown over the activity of the
	/// controller that opens it. One alert is on screen at a time; opening another replaces it.
	/// </summary>
	public class Alert
	{
		/// <summary>
		/// The alert on screen, if any. Only touched on the main thread.
		/// </summary>
		static Alert openAlert;

		public string Title { get; set; }

		public string Message { get; set; }

		public AlertMode Mode { get; set; }

		/// <summary>
		/// Index 0 of the result.
		/// </summary>
		public Button PrimaryButton { get; set; }

		/// <summary>
		/// Indexes 1 and on of the result, in order. Takes Button[] or string[].
		/// </summary>
		public ButtonList SecondaryButtons { get; set; } = new Button[0];

		/// <summary>
		/// Whether a tap on the backdrop or Back closes the alert, with index -1.
		/// </summary>
		public bool Cancellable { get; set; } = true;

		public Action<int> Closed { get; set; }

		public Action<int> ClosedAsync { get; set; }

		/// <summary>
		/// Shows the alert over the controller's activity. Call on the main thread.
		/// </summary>
		public void Open(IViewController from)
		{
			var closed = this.Closed;
			this.Closed = index =>
			{
				this.Closed = closed;
				if (openAlert == this)
				{
					openAlert = null;
				}
				closed?.Invoke(index);
			};
			openAlert = this;
			XAlertView.Instance.Open(this, ((XViewController)from).Activity, Configuration.Default);
		}

		/// <summary>
		/// Shows the alert and completes with the index of the button tapped: 0 for the primary
		/// button, 1 and on for the secondary buttons in order, -1 when cancelled.
		/// </summary>
		public Task<int> OpenAsync(IViewController from)
		{
			var result = new TaskCompletionSource<int>();
			var closedAsync = this.ClosedAsync;
			this.ClosedAsync = index =>
			{
				this.ClosedAsync = closedAsync;
				closedAsync?.Invoke(index);
				result.TrySetResult(index);
			};
			this.Open(from);
			return result.Task;
		}

		/// <summary>
		/// Closes the alert on screen as cancelled (-1), on the main thread. It does nothing when
		/// no alert is open, or when the alert open now has replaced the one open at the call.
		/// </summary>
		public static void Close()
		{
			var alert = openAlert;
			Async.DoOnMain(() =>
			{
				if (alert != null && openAlert == alert)
				{
					XAlertView.Instance.Close(-1);
				}
			});
		}

		public enum ButtonType
		{
			Neutral,

			Positive,

			Negative
		}

		public class Button
		{
			public string Label { get; set; }

			public ButtonType Type { get; set; }

			/// <summary>
			/// Runs when the button is tapped, before the alert's Closed callbacks.
			/// </summary>
			public Action Handler { get; set; }

			public static implicit operator Button(string label) => new Button { Label = label };
		}

		/// <summary>
		/// The secondary buttons, given as buttons or as labels.
		/// </summary>
		public class ButtonList : IEnumerable<Button>
		{
			readonly Button[] buttons;

			ButtonList(Button[] buttons)
			{
				this.buttons = buttons;
			}

			public int Length => this.buttons.Length;

			public IEnumerator<Button> GetEnumerator() => ((IEnumerable<Button>)this.buttons).GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

			public static implicit operator ButtonList(Button[] buttons) => new ButtonList(buttons);

			public static implicit operator ButtonList(string[] labels) => new ButtonList(Array.ConvertAll(labels, label => (Button)label));
		}

		public class Configuration
		{
			/// <summary>
			/// The look of every alert; the app sets none of its own.
			/// </summary>
			public static Configuration Default { get; } = new Configuration();

			/// <summary>
			/// The widest the alert gets, in dp; 0 or less for no limit.
			/// </summary>
			public float MaximumWidth { get; set; } = 400;

			public float CornerRadius { get; set; } = 12;

			public float ButtonCornerRadius { get; set; } = 6;

			public Colour BackgroundColour { get; set; } = Colour.White;

			public Colour MaskColour { get; set; } = Colour.Black.WithAlpha(0.5);

			public Colour InfoModeColour { get; set; } = Colour.FromRGB(0, 122, 255);

			public Colour InfoModeIconColour { get; set; } = Colour.White;

			public Colour ProgressModeColour { get; set; } = Colour.White;

			public Colour ProgressModeIconColour { get; set; } = Colour.FromRGB(0, 122, 255);

			public Colour SuccessModeColour { get; set; } = Colour.FromRGB(52, 199, 89);

			public Colour SuccessModeIconColour { get; set; } = Colour.White;

			public Colour FailureModeColour { get; set; } = Colour.FromRGB(255, 59, 48);

			public Colour FailureModeIconColour { get; set; } = Colour.White;

			public Colour TitleTextColour { get; set; } = Colour.Black;

			public Colour MessageTextColour { get; set; } = Colour.FromRGB(80, 80, 80);

			public Colour NeutralButtonBackgroundColour { get; set; } = Colour.FromRGB(230, 230, 230);

			public Colour NeutralButtonTextColour { get; set; } = Colour.Black;

			public Colour PositiveButtonBackgroundColour { get; set; } = Colour.FromRGB(0, 122, 255);

			public Colour PositiveButtonTextColour { get; set; } = Colour.White;

			public Colour NegativeButtonBackgroundColour { get; set; } = Colour.FromRGB(255, 59, 48);

			public Colour NegativeButtonTextColour { get; set; } = Colour.White;

			public Font TitleFont { get; set; }

			public Font MessageFont { get; set; }

			public Font ButtonFont { get; set; }

			public bool UppercaseButtonText { get; set; }
		}
	}

	public static class AlertExtensions
	{
		/// <summary>
		/// Opens the alert from this controller; see Alert.OpenAsync.
		/// </summary>
		public static Task<int> OpenAsync(this IViewController controller, Alert alert) => alert.OpenAsync(controller);
	}
}
