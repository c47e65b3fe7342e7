/*
 * Wraps an Android bitmap as a cross-platform image whose size is reported in scale-independent
 * units, with the scale carried in the bitmap density. Every operation goes through one static
 * provider. Bundled images are found through a name index that is built once, on first use, under
 * a lock.
 */
namespace WelbeBex.Xplat.UI
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	using Android.Content;
	using Android.Content.Res;
	using Android.Graphics.Drawables;
	using Android.Views;
	using System.Linq;
	using Resources = global::Android.Content.Res.Resources;

	public class Image : IDisposable
	{
		static readonly INativeImageProvider provider = new Droid.NativeImageProvider();
		static Dictionary<string, string> bundleImages = null;
		static readonly object bundleImageLock = new object();

		#region Enums

		public enum ResizeMode
		{
			AspectFit,
		}

		#endregion

		#region Variables

		Android.Graphics.Bitmap native;

		#endregion

		#region Methods

		public static Image FromBundle(string name)
		{
			lock (bundleImageLock)
			{
				// Only PNG, JPG and JPEG files are indexed; when names collide, a PNG replaces an
				// earlier entry, but a later JPG or JPEG never replaces anything.
				if (bundleImages == null)
				{
					bundleImages = new Dictionary<string, string>();
					var fileEnumerator = provider.GetBundledFiles(Bootstrapper.BundledImagesBasePath);
					foreach (var file in fileEnumerator)
					{
						var fileName = Path.GetFileName(file);
						var trimmedFileName = Path.GetFileNameWithoutExtension(fileName);
						var fileExtension = Path.GetExtension(fileName)?.ToUpper();

						if (bundleImages.ContainsKey(trimmedFileName))
						{
							// This ensures that we give preference to .png over other file extensions (since pngs are our default format for handing over to Gradient)
							if (fileExtension == ".PNG")
							{
								bundleImages[trimmedFileName] = fileName;
							}
						}
						else if (fileExtension == ".PNG" || fileExtension == ".JPG" || fileExtension == ".JPEG")
						{
							bundleImages.Add(trimmedFileName, fileName);
						}
					}
				}
			}

			string fileEntry = null;
			// Density is rounded up, so 2.625 looks for "icon@3x" first.
			var scale = (int)Math.Ceiling(Bootstrapper.HostInfo.ScreenDensity);
			var scaledKey = $"{name}@{scale}x";

			if (!bundleImages.TryGetValue(scaledKey, out fileEntry))
			{
				// Try the various possible keys, scale by scale.
				scale = 3;
				while (fileEntry == null && scale > 1)
				{
					scaledKey = scale == 1 ? name : $"{name}@{scale}x";
					if (!bundleImages.TryGetValue(scaledKey, out fileEntry))
					{
						scale--;
					}
				}
			}

			// If we didn't find scaled image versions, let's fall back to any version with the plain filename.
			if (fileEntry == null && bundleImages.TryGetValue(name, out fileEntry))
			{
				scale = 1;
			}

			if (fileEntry != null)
			{
				// The scale found is passed on so the bitmap density records it and Width reports
				// pixels divided by that scale.
				var image = provider.ImageFromBundle(Path.Combine(Bootstrapper.BundledImagesBasePath, fileEntry), (float)scale);
				if (image != null)
				{
					return new Image(image);
				}
			}

			return null;
		}

		public static Image FromData(byte[] data, float scale = 1)
		{
			var image = provider.ImageFromData(data, scale);
			if (image != null)
			{
				return new Image(image);
			}

			return null;
		}

		public static Image FromFile(FileInfo file, float scale = 1)
		{
			Android.Graphics.Bitmap image = null;

			if (file.Exists)
			{
				image = provider.ImageFromFile(file, scale);
			}

			if (image != null)
			{
				return new Image(image);
			}

			return null;
		}

		public static Image FromColour(Colour colour, int width, int height, float scale = 1)
		{
			if (scale != 1)
			{
				// Pixel size is the requested size times scale: 10 by 10 at scale 2 makes 20 by 20
				// pixels at density 320, still reported as 10 by 10.
				width = (int)Math.Round(width * scale);
				height = (int)Math.Round(height * scale);
			}

			// The returned bitmap is wrapped through the implicit conversion.
			return provider.ImageFromColour(colour, width, height, scale);
		}

		public static void PurgeBundleCache()
		{
			(provider as Droid.NativeImageProvider)?.PurgeBundleCache();
		}
	
		Image(Android.Graphics.Bitmap image)
		{
			native = image;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Rounds the scaled width to even on ties, so 100.5 becomes 100.
		/// </summary>
		public int Width => (int)Math.Round(this.WidthFloat);

		public int Height => (int)Math.Round(this.HeightFloat);

		public float WidthFloat => provider.GetScaledWidth(native);

		public float HeightFloat => provider.GetScaledHeight(native);

		public int PixelWidth => provider.GetPixelWidth(native);

		public int PixelHeight => provider.GetPixelHeight(native);

		public float Scale => provider.GetScale(native);
		#endregion

		#region Methods

		public Image TintedImage(Colour tintColour)
		{
			// This image converts to its bitmap and the tinted bitmap converts back, so the result
			// is a separate Image.
			return provider.TintImage(this, tintColour);
		}

		public Image ResizedImage(int width, int height, Image.ResizeMode mode)
		{
			return this.ResizedImage(width, height, mode, Colour.Transparent);
		}

		public Image ResizedImage(int width, int height, Image.ResizeMode mode, Colour fillColour)
		{
			// A matching size returns this same instance, so disposing the result also disposes
			// the original.
			if (width == this.Width && height == this.Height)
			{
				return this;
			}
			else
			{
				return provider.ResizeImage(this, width, height, mode, fillColour);
			}
		}

		public void SaveAsPNG(FileInfo file)
		{
			// The file is deleted first because the provider writes without truncating, which
			// would leave stale bytes after a shorter PNG.
			if (file.Exists)
			{
				file.Delete();
			}

			provider.SaveAsPNG(this, file);
		}

		public void Dispose()
		{
			// The bitmap is recycled, so any other Image or drawable holding the same bitmap
			// becomes unusable too.
			provider.DisposeImage(native);
			native = null;
		}
		#endregion

		#region Operators

		/// <summary>
		/// Implicit conversion to native image
		/// </summary>
		/// <param name="image">An image to implicitly convert to native image.</param>
		public static implicit operator Android.Graphics.Bitmap(Image image)
		{
			if (image == null) return null;

			return image.native;
		}

		/// <summary>
		/// Implicit conversion from native image
		/// </summary>
		/// <param name="image">A native image to implicitly convert to Gradient image.</param>
		public static implicit operator Image(Android.Graphics.Bitmap image)
		{
			// Wraps without copying, so several Images can share one bitmap.
			if (image == null) return null;

			return new Image(image);
		}

		/// <summary>
		/// Implicit conversion to Android.Graphics.Drawable
		/// </summary>
		/// <param name="image">An image to implicitly convert to Android.Graphics.Drawable.</param>
		public static implicit operator Android.Graphics.Drawables.BitmapDrawable(Image image)
		{
			// A null image gives a drawable with no bitmap.
			return new Android.Graphics.Drawables.BitmapDrawable(Android.App.Application.Context.Resources, image?.native);
		}

		#endregion
	}
}
