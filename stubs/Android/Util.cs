// Stand-in for Android (Mono.Android): Android.Util, Android.Animation, Android.Text(.Style); called members only.
// Animators run to their end at once: AnimationStart when started, AnimationEnd posted on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidStandIn;

namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
	}

	// No size limit is enforced; entries stay until EvictAll.
	public class LruCache : Java.Lang.Object
	{
		readonly Dictionary<Java.Lang.Object, Java.Lang.Object> map = new Dictionary<Java.Lang.Object, Java.Lang.Object>();

		public LruCache(int maxSize) { if (maxSize <= 0) throw new ArgumentException("maxSize <= 0"); }

		public Java.Lang.Object Get(Java.Lang.Object key) { lock (map) return map.TryGetValue(key, out var v) ? v : null; }

		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			Java.Lang.Object previous;
			lock (map) { map.TryGetValue(key, out previous); map[key] = value; SizeOf(key, value); }
			if (previous != null) EntryRemoved(false, key, previous, value);
			return previous;
		}

		public void EvictAll()
		{
			KeyValuePair<Java.Lang.Object, Java.Lang.Object>[] entries;
			lock (map) { entries = map.ToArray(); map.Clear(); }
			foreach (var e in entries) EntryRemoved(true, e.Key, e.Value, null);
		}

		protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;
		protected virtual void EntryRemoved(bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue) { }
	}

	public class StateSet : Java.Lang.Object
	{
		public static IList<int> WildCard { get; } = new int[0];
	}
}

namespace Android.Animation
{
	public interface ITimeInterpolator { }

	public abstract class Animator : Java.Lang.Object
	{
		public event EventHandler AnimationStart;
		public event EventHandler AnimationEnd;

		public virtual void Start()
		{
			AnimationStart?.Invoke(this, EventArgs.Empty);
			MainThread.Post(() => AnimationEnd?.Invoke(this, EventArgs.Empty), 0);
		}
	}

	public sealed class AnimatorSet : Animator
	{
		public AnimatorSet SetDuration(long duration) => this;
		/// <summary>
		/// Play and With record nothing, so starting the set raises only its own start and end
		/// events, while Android's AnimatorSet also starts each animator it was given.
		/// </summary>
		public Builder Play(Animator anim) => new Builder();

		public class Builder : Java.Lang.Object
		{
			public Builder With(Animator anim) => this;
		}
	}

	public class ValueAnimator : Animator
	{
		public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { AnimatedValue = new Java.Lang.Object { value = values.Last() } };
		public ValueAnimator SetDuration(long duration) => this;
		public void SetInterpolator(ITimeInterpolator value) { }
		public Java.Lang.Object AnimatedValue { get; private set; }
		public event EventHandler<AnimatorUpdateEventArgs> Update;

		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	public sealed class ObjectAnimator : ValueAnimator
	{
		/// <summary>
		/// The target and property are ignored and AnimatedValue stays null, while Android sets the
		/// named property on the target.
		/// </summary>
		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator();
	}
}

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence { }

	public enum FromHtmlOptions { ModeLegacy = 0 }

	public class Html : Java.Lang.Object
	{
		/// <summary>
		/// Tags are stripped but entities such as &amp;amp; stay as written, while Android's
		/// Html.fromHtml decodes them and keeps styling spans.
		/// </summary>
		public static ISpanned FromHtml(string source) => new Spanned(Regex.Replace(source ?? "", "<[^>]*>", ""));
		public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

		sealed class Spanned : Java.Lang.Object, ISpanned
		{
			readonly string text;
			internal Spanned(string text) { this.text = text; }
			public override string ToString() => text;
		}
	}

	public class TextPaint : Android.Graphics.Paint { }
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
		public abstract void UpdateDrawState(TextPaint tp);
	}

	public abstract class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState(TextPaint p);
	}
}
