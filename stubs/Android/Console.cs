// Stand-in for Android (Mono.Android): the device console's core, stand-in-only API (namespace AndroidStandIn),
// shared by the start program and the tests. It prints the screen as text and acts on it as a user would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
	// A view that shows itself on the printed screen (e.g. a slider) and can be slid there.
	public interface IConsoleView
	{
		string ConsoleText { get; }
		void Slide(string thumb, float value);
	}

	public static partial class Device
	{
		// The screen, one numbered line per visible view that shows something, in tree order (topmost last),
		// then the toasts: "[1] Scan", "[2] switch External timer: on", "[3] more_button", "[4] list: 24 items",
		// "toast: Permission granted". A view (or its parent) that is selected ends with " (selected)", a disabled button with " (disabled)".
		public static string PrintScreen() => RunOnMain(() =>
			string.Join(Environment.NewLine, Screen().Select((e, i) => $"[{i + 1}] {e.text}{(e.view.Selected || e.view.parent?.Selected == true ? " (selected)" : "")}{(e.view.Enabled || !e.view.Clickable ? "" : " (disabled)")}")
				.Concat(Toasts.Select(t => "toast: " + t))));

		// The pictures on the screen, each visible image by its asset's name in tree order: "pictures: title_logo, pump_vsd400_large".
		public static string PrintPictures() => RunOnMain(() => "pictures: " + string.Join(", ", Pictures(CurrentActivity?.Window.DecorView)));

		static IEnumerable<string> Pictures(View view) => view == null || view.Visibility != ViewStates.Visible ? Enumerable.Empty<string>()
			: (view is ImageView i && i.bitmap?.assetName != null ? new[] { i.bitmap.assetName } : Enumerable.Empty<string>())
				.Concat((view as ViewGroup)?.children.ToList().SelectMany(Pictures) ?? Enumerable.Empty<string>());

		// A tap on the view numbered ("7" or "[7]") or showing the text (exact, case-insensitive, else a substring;
		// the topmost wins). An image-only view (or one in a clickable parent) shows the name of its image's asset.
		public static void Tap(string target) => Act(() => Touch(Find(target), false));

		// A long press.
		public static void Hold(string target) => Act(() => Touch(Find(target), true));

		// A tap on the item at the position of the topmost list.
		public static void TapItem(int position) => Act(() =>
		{
			var list = (RecyclerView)(Screen().LastOrDefault(e => e.view is RecyclerView).view ?? throw new InvalidOperationException("No list on the screen."));
			if (position < 0 || position >= list.holders.Count) throw new ArgumentOutOfRangeException(nameof(position), $"The list has {list.holders.Count} items.");
			Touch(list.holders[position].ItemView, false);
		});

		// Slides a slider's thumb (e.g. "lower"/"upper") to the value.
		public static void Slide(string target, string thumb, float value) => Act(() =>
			((Find(target) as IConsoleView) ?? throw new InvalidOperationException($"\"{target}\" is not a slider.")).Slide(thumb, value));

		static void Act(Action action)
		{
			RunOnMain(action);
			WaitIdle();
		}

		static List<(View view, string text)> Screen()
		{
			var entries = new List<(View, string)>();
			if (CurrentActivity != null) Walk(CurrentActivity.Window.DecorView, entries);
			return entries;
		}

		static void Walk(View view, List<(View, string)> entries)
		{
			if (view.Visibility != ViewStates.Visible) return;
			if (view is IConsoleView c) entries.Add((view, c.ConsoleText));
			else if (view is RecyclerView list)
			{
				entries.Add((view, $"list: {list.holders.Count} items"));
				return;
			}
			else if (view is Switch s) entries.Add((view, $"switch {(string.IsNullOrEmpty(s.Text) ? Label(s) : s.Text)}: {(s.Checked ? "on" : "off")}"));
			else if (view is TextView t && !string.IsNullOrWhiteSpace(t.Text)) entries.Add((view, t.Text.Replace("\r\n", " ").Replace('\n', ' ')));
			else if (view is ImageView i && (i.Clickable || i.parent?.Clickable == true) && i.bitmap?.assetName != null) entries.Add((view, i.bitmap.assetName));
			if (view is ViewGroup g)
				foreach (var child in g.children.ToList()) Walk(child, entries);
		}

		// A switch without text is labelled by the text before it in its parent.
		static string Label(View view) =>
			view.parent?.children.TakeWhile(v => v != view).OfType<TextView>().LastOrDefault(t => !string.IsNullOrWhiteSpace(t.Text))?.Text ?? "";

		static View Find(string target)
		{
			var screen = Screen();
			if (int.TryParse(target.Trim('[', ']'), out var n))
				return n >= 1 && n <= screen.Count ? screen[n - 1].view : throw new ArgumentException($"No view numbered {n} on the screen.");
			return (screen.LastOrDefault(e => string.Equals(e.text, target, StringComparison.OrdinalIgnoreCase)).view
				?? screen.LastOrDefault(e => e.text.Contains(target, StringComparison.OrdinalIgnoreCase)).view)
				?? throw new ArgumentException($"No view showing \"{target}\" on the screen.");
		}

		// Down then Up: the first of the view and its ancestors that takes the Down gets the gesture, as Android's
		// hit testing gives it to the innermost view that handles it. A long press raises LongClick between them.
		static void Touch(View view, bool hold)
		{
			var target = view;
			for (; target != null; target = target.parent)
			{
				target.longPressed = false;
				if (target.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down))) break;
			}
			if (target == null) return;
			if (hold && target.Enabled && target.longClickable) target.longPressed = target.PerformLongClick();
			target.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up));
		}
	}
}
