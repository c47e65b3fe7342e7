// Stand-in for Android (Mono.Android, and the support library's Android.Support.V4.Graphics.Drawable):
// Android.Graphics, Android.Graphics.Drawables(.Shapes); called members only.
// Drawing is inert; bitmaps carry their PNG's width and height and the name of the asset they came from.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content.Res;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
		public byte A { get; }
		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public static Color Black => new Color(0, 0, 0, 255);
		public static Color White => new Color(255, 255, 255, 255);
		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

		// "#RRGGBB" or "#AARRGGBB".
		public static Color ParseColor(string colorString)
		{
			// Only the hex forms are read, and the first character is skipped without checking it.
			// Android's parseColor also accepts names such as "red".
			var v = Convert.ToUInt32(colorString.Substring(1), 16);
			if (colorString.Length == 7) v |= 0xFF000000;
			return new Color((int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255, (int)(v >> 24));
		}

		public static implicit operator int(Color color) => color.A << 24 | color.R << 16 | color.G << 8 | color.B;
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, SubpixelText = 128 }

	public enum TypefaceStyle { Normal = 0, Italic = 2 }

	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap bitmap;

		public Canvas(Bitmap bitmap) { this.bitmap = bitmap; }
		public int Height => bitmap.Height;
		/// <summary>
		/// This always returns 1, where Android returns the save count before this call.
		/// </summary>
		public int Save() => 1;
		public void Restore() { }
		public void RestoreToCount(int saveCount) { }
		public void Scale(float sx, float sy) { }
		/// <summary>
		/// This always returns true, where Android returns whether the resulting clip is non-empty.
		/// </summary>
		public bool ClipPath(Path path) => true;
		public void DrawPath(Path path, Paint paint) { }
		public void DrawRect(Rect r, Paint paint) { }
		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
		public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
		// The target bitmap takes the drawn bitmap's asset name, so tinted and resized copies keep it.
		public void DrawBitmap(Bitmap source, float left, float top, Paint paint) { bitmap.assetName = source.assetName; }
		public void DrawBitmap(Bitmap source, Matrix matrix, Paint paint) { bitmap.assetName = source.assetName; }
	}

	public class Paint : Java.Lang.Object
	{
		public Paint() { }
		public Paint(PaintFlags flags) { Flags = flags; }
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public bool FilterBitmap { get; set; }
		public PaintFlags Flags { get; set; }
		public float TextSize { get; set; }
		public void SetStyle(Style style) { }
		public Typeface SetTypeface(Typeface typeface) => typeface;
		public ColorFilter SetColorFilter(ColorFilter filter) => filter;

		public sealed class Style : Java.Lang.Object
		{
			public static Style Fill { get; } = new Style();
			public static Style Stroke { get; } = new Style();
		}
	}

	public class Path : Java.Lang.Object
	{
		public void Reset() { }
		public void Close() { }
		public void MoveTo(float x, float y) { }
		public void LineTo(float x, float y) { }
		public void AddRect(RectF rect, Direction dir) { }
		public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) { }

		public sealed class Direction : Java.Lang.Object
		{
			public static Direction Cw { get; } = new Direction();
		}
	}

	public sealed class Rect : Java.Lang.Object
	{
		public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class RectF : Java.Lang.Object
	{
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		/// <summary>
		/// The values are dropped, so this RectF keeps no coordinates.
		/// </summary>
		public void Set(float left, float top, float right, float bottom) { }
	}

	public class Matrix : Java.Lang.Object
	{
		/// <summary>
		/// Both methods return true and change nothing; the matrix holds no transform.
		/// </summary>
		public bool PostTranslate(float dx, float dy) => true;
		public bool PreScale(float sx, float sy) => true;
	}

	public class ColorFilter : Java.Lang.Object { }

	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { }
	}

	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			public static Mode SrcIn { get; } = new Mode();
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		// The asset file's name without extension and scale suffix (more_button@3x.png: more_button).
		internal string assetName;

		Bitmap(int width, int height, int density) { Width = width; Height = height; Density = density; }

		public int Width { get; }
		public int Height { get; }
		public int Density { get; set; }
		public int ByteCount => Width * Height * 4;
		public bool IsRecycled { get; private set; }

		// New bitmaps get the display's density (160 dpi per unit of DisplayMetrics.Density).
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, DeviceDensity);
		internal static int DeviceDensity => (int)(160 * Resources.System.DisplayMetrics.Density);

		internal static Bitmap Decode(byte[] header, string file, BitmapFactory.Options opts)
		{
			// A PNG: signature, then the IHDR chunk with big-endian width and height at bytes 16 and 20.
			if (header.Length < 24 || header[1] != 'P' || header[2] != 'N' || header[3] != 'G') return null;
			int BigEndian(int at) => header[at] << 24 | header[at + 1] << 16 | header[at + 2] << 8 | header[at + 3];
			// InTargetDensity and InScaled are ignored, so the bitmap keeps the PNG's pixel size.
			// When InScaled is set, Android scales the bitmap from InDensity to the target
			// density.
			var density = opts != null && opts.InDensity != 0 ? opts.InDensity : DeviceDensity;
			var name = file == null ? null : Regex.Replace(System.IO.Path.GetFileNameWithoutExtension(file), "@[0-9.]+x$", "");
			return new Bitmap(BigEndian(16), BigEndian(20), density) { assetName = name };
		}

		public void EraseColor(Color c) { }
		public int GetScaledWidth(int targetDensity) => Scale(Width, targetDensity);
		public int GetScaledHeight(int targetDensity) => Scale(Height, targetDensity);
		int Scale(int size, int target) => Density == 0 || Density == target ? size : (size * target + (Density >> 1)) / Density;
		public void Recycle() { IsRecycled = true; }
		/// <summary>
		/// Nothing is written to the stream, yet this still returns true. Android encodes the
		/// pixels into the stream.
		/// </summary>
		public bool Compress(CompressFormat format, int quality, Stream stream) => true;

		public sealed class Config : Java.Lang.Object
		{
			public static Config Argb8888 { get; } = new Config();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static CompressFormat Png { get; } = new CompressFormat();
		}
	}

	// Reads only a PNG's header: the bitmap has the image's width and height but no pixels.
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
		{
			var header = new byte[24];
			var n = 0;
			for (int r; n < header.Length && (r = stream.Read(header, n, header.Length - n)) > 0;) n += r;
			return Bitmap.Decode(header[..n], (stream as FileStream)?.Name, opts);
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Bitmap.Decode(data[offset..(offset + length)], null, opts);

		public static Bitmap DecodeFile(string pathName, Options opts)
		{
			using (var stream = File.OpenRead(pathName)) return DecodeStream(stream, null, opts);
		}

		public class Options : Java.Lang.Object
		{
			public int InDensity { get; set; }
			public int InTargetDensity { get; set; }
			public bool InScaled { get; set; }
		}
	}

	public class Typeface : Java.Lang.Object
	{
		public static Typeface Default { get; } = new Typeface();
		public static Typeface DefaultBold { get; } = new Typeface();
		public static Typeface Monospace { get; } = new Typeface();
		public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface();
		public static Typeface DefaultFromStyle(TypefaceStyle style) => style == TypefaceStyle.Normal ? Default : new Typeface();

		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			// The asset is opened only so that a missing file throws. The font is never read, and
			// each call returns a new, empty Typeface.
			using (mgr.Open(path)) return new Typeface();
		}
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public void SetColorFilter(ColorFilter colorFilter) { }
		public void SetBounds(int left, int top, int right, int bottom) { }
		public virtual void Draw(Canvas canvas) { }
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; }
	}

	public class GradientDrawable : Drawable
	{
		public void SetColor(int argb) { }
		public void SetColor(ColorStateList colorStateList) { }
		public void SetColors(int[] colors) { }
		public void SetCornerRadius(float radius) { }
		public void SetStroke(int width, Color color) { }
		public void SetOrientation(Orientation orientation) { }

		public sealed class Orientation : Java.Lang.Object
		{
			public static Orientation BottomTop { get; } = new Orientation();
			public static Orientation LeftRight { get; } = new Orientation();
			public static Orientation RightLeft { get; } = new Orientation();
		}
	}

	public class ShapeDrawable : Drawable
	{
		public ShapeDrawable(Shapes.Shape s) { }
		public Paint Paint { get; } = new Paint();
	}

	public class LayerDrawable : Drawable { }

	public class RippleDrawable : LayerDrawable
	{
		public RippleDrawable(ColorStateList color, Drawable content, Drawable mask) { }
	}

	public class StateListDrawable : Drawable
	{
		public void AddState(int[] stateSet, Drawable drawable) { }
	}

	public class BitmapDrawable : Drawable
	{
		/// <summary>
		/// The resources are ignored here. Android uses them to set the drawable's target density.
		/// </summary>
		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		[Obsolete("deprecated")]
		public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
		internal Bitmap Bitmap { get; }
		public override void Draw(Canvas canvas) { if (Bitmap != null) canvas.DrawBitmap(Bitmap, 0, 0, null); }
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape : Java.Lang.Object { }

	public class RectShape : Shape { }

	public class RoundRectShape : RectShape
	{
		public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii) { }
	}
}

namespace Android.Support.V4.Graphics.Drawable
{
	// Only imported by the app; a placeholder so the namespace exists.
	public class DrawableCompat : Java.Lang.Object { }
}
