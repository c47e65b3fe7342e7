/*
 * Decodes, creates, tints, resizes and saves Android bitmaps for Image, recording each image's
 * scale in the bitmap density, where 160 stands for scale 1. Bundled assets go through a
 * process-wide LRU cache that is measured in kilobytes. Images from data, files and colours are
 * built anew on each call.
 */
namespace WelbeBex.Xplat.UI.Droid
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Android.App;
	using Android.Graphics;
	using Android.Runtime;

	internal class NativeImageProvider : INativeImageProvider
	{
		const int DisplayMetricsDensityDefault = 160;

		static readonly BitmapCache bundledImageCache;

		static NativeImageProvider()
		{
			// MaxMemory is in bytes, so the budget is one eighth of the heap in kilobytes, the
			// same unit SizeOf returns: a 256 MB heap allows 32768 KB of cached bitmaps.
			var maxMemory = Java.Lang.Runtime.GetRuntime().MaxMemory() / 1024;
			bundledImageCache = new BitmapCache((int)maxMemory / 8);
		}

		#region Methods

		public IEnumerable<string> GetBundledFiles(string bundleBasePath)
		{
			return Application.Context.Assets.List(bundleBasePath);
		}

		public Bitmap ImageFromBundle(string bundlePath, float scale)
		{
			// The scale is part of the key, so one asset requested at two scales is cached as two
			// bitmaps.
			string imageKey = $"{bundlePath}_scale-{scale}";
			var cachedBitmap = bundledImageCache.Get(imageKey) as Bitmap;

			// A bitmap recycled through DisposeImage can still sit in the cache, so it is decoded
			// again rather than returned.
			if (cachedBitmap != null && !cachedBitmap.IsRecycled)
			{
				return cachedBitmap;
			}

			using (var stream = Application.Context.Assets.Open(bundlePath))
			{
				// With both densities equal and scaling off, the pixels decode unchanged while the
				// bitmap carries the density; scale 3 gives 480.
				int density = (int)(DisplayMetricsDensityDefault * scale);

				var options = new BitmapFactory.Options()
				{
					InDensity = density,
					InTargetDensity = density,
					InScaled = false
				};

				Bitmap bundleBitmap = BitmapFactory.DecodeStream(stream, null, options);

				stream.Dispose();

				if (bundleBitmap != null)
				{
					bundledImageCache.Put(imageKey, bundleBitmap);
				}
				return bundleBitmap;
			}
		}

		public void PurgeBundleCache()
		{
			bundledImageCache.EvictAll();
		}

		public Bitmap ImageFromData(byte[] data, float scale = 1)
		{
			int density = (int)(DisplayMetricsDensityDefault * scale);

			var options = new BitmapFactory.Options()
			{
				InDensity = density,
				InTargetDensity = density,
				InScaled = false
			};

			return BitmapFactory.DecodeByteArray(data, 0, data.Length, options);
		}

		public Bitmap ImageFromFile(FileInfo file, float scale = 1)
		{
			int density = (int)(DisplayMetricsDensityDefault * scale);

			var options = new BitmapFactory.Options()
			{
				InDensity = density,
				InTargetDensity = density,
				InScaled = false
			};

			return BitmapFactory.DecodeFile(file.FullName, options);
		}

		public Bitmap ImageFromColour(Colour colour, int width, int height, float scale)
		{
			var image = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			image.Density = (int)(DisplayMetricsDensityDefault * scale);
			image.EraseColor((Color)colour);

			return image;
		}

		/// <summary>
		/// Measures the bitmap against a density of 160: a 300 pixel wide bitmap at density 480
		/// measures 100.
		/// </summary>
		public float GetScaledWidth(Bitmap image)
		{
			return image.GetScaledWidth(DisplayMetricsDensityDefault);
		}

		public float GetScaledHeight(Bitmap image)
		{
			return image.GetScaledHeight(DisplayMetricsDensityDefault);
		}

		public int GetPixelWidth(Bitmap image)
		{
			return image.Width;
		}

		public int GetPixelHeight(Bitmap image)
		{
			return image.Height;
		}

		public float GetScale(Bitmap image)
		{
			// Density 480 divided by 160 gives scale 3.
			return image.Density / (float)DisplayMetricsDensityDefault;
		}

		public Bitmap TintImage(Bitmap image, Colour tintColour)
		{
			// Draws into a new bitmap with the same density, so the original is untouched; SrcIn
			// keeps the source alpha and replaces its colour with the tint, so transparent pixels
			// stay transparent.
			var tintedImage = Bitmap.CreateBitmap(image.Width, image.Height, Bitmap.Config.Argb8888);
			tintedImage.Density = image.Density;

			var paint = new Paint();
			paint.SetColorFilter(new PorterDuffColorFilter(tintColour, PorterDuff.Mode.SrcIn));

			var canvas = new Canvas(tintedImage);
			canvas.DrawBitmap(image, 0, 0, paint);

			return tintedImage;
		}

		/// <summary>
		/// Scales a wide or square image to the target width and a tall one to the target height,
		/// keeping its aspect ratio. A non-square image is centred on the other axis, and the
		/// uncovered bands are filled with fillColour. The mode argument is not consulted.
		/// </summary>
		public Bitmap ResizeImage(Bitmap image, int width, int height, WelbeBex.Xplat.UI.Image.ResizeMode mode, Colour fillColour)
		{
			var resizedImage = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);

			var canvas = new Canvas(resizedImage);

			Paint fillPaint = new Paint();
			if (image.Width != image.Height)
			{
				fillPaint.Color = fillColour;
				fillPaint.SetStyle(Paint.Style.Fill);
				canvas.DrawRect(new Rect(0, 0, width, height), fillPaint);
			}

			Matrix matrix = new Matrix();
			// Worked cases: a 200 by 100 image into 100 by 100 scales by 0.5 and moves down (100 -
			// 50) / 2 = 25; a 100 by 200 image scales by height, also 0.5, and moves right by 25.
			float scale = (float)width / image.Width;
			if (image.Width != image.Height)
			{
				var translateX = 0f;
				var translateY = 0f;
				if (image.Width > image.Height)
				{
					//Scaled height much less than scaled width
					translateY = (height - (image.Height * scale)) / 2;
				}
				else
				{
					//Scaled width much less than scaled height
					scale = (float)height / image.Height;
					translateX = (width - (image.Width * scale)) / 2;
				}

				matrix.PostTranslate(translateX, translateY);
			}

			// PreScale is applied before the earlier PostTranslate, so pixels are scaled first and
			// the offset is measured in target pixels.
			matrix.PreScale(scale, scale);

			fillPaint = new Paint()
			{
				FilterBitmap = true
			};

			// Bitmap filtering smooths the image as it is scaled.
			canvas.DrawBitmap(image, matrix, fillPaint);

			return resizedImage;
		}

		public void SaveAsPNG(Bitmap image, FileInfo file)
		{
			try
			{
				using (var stream = file.OpenWrite())
				{
					// PNG is lossless, so the quality of 100 has no effect; OpenWrite does not
					// truncate an existing file, which is why Image deletes the file beforehand.
					image.Compress(Bitmap.CompressFormat.Png, 100, stream);
				}
			}
			catch (Exception e)
			{
				// Errors are logged and not rethrown, so callers get no signal that the write
				// failed.
				Log.Warning($"SaveAsPNG() exception writing file '{file.FullName}'. File possibly still written though.", e);
			}
		}

		public void DisposeImage(Bitmap image)
		{
			// Recycle frees the pixel data at once, so the bitmap must not be drawn or read
			// afterwards.
			image.Recycle();
			image.Dispose();
		}
		#endregion

		class BitmapCache : Android.Util.LruCache
		{
			public BitmapCache(int maxSize) : base(maxSize)
			{
			}

			protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
			{
				if (value is Bitmap bitmapValue)
				{
					// Counts kilobytes to match the budget: a 100 by 100 ARGB_8888 bitmap is 40000
					// bytes, counted as 39.
					return bitmapValue.ByteCount / 1024;
				}

				return base.SizeOf(key, value);
			}

			protected override void EntryRemoved(bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue)
			{
				base.EntryRemoved(evicted, key, oldValue, newValue);

				// Runs on eviction, on EvictAll and when a put replaces an entry with the same
				// key.
				Log.Info($"Bundled bitmap with key '{key}' removed from cache.");
			}
		}
	}
}
