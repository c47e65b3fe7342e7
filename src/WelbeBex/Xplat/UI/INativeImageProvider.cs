using System.Collections.Generic;
using System.IO;
#if __IOS__ || XAMARIN_IOS
using NativeImage = UIKit.UIImage;
#elif __ANDROID__
using Android.Graphics;
using NativeImage = Android.Graphics.Bitmap;
#elif NETSTANDARD
using NativeImage = SixLabors.ImageSharp.Image;
#endif

namespace WelbeBex.Xplat.UI
{
    internal interface INativeImageProvider
    {
        IEnumerable<string> GetBundledFiles(string bundleBasePath);

        /// <summary>
        /// Reads an image from the app bundle, calculating its scale factor from its name.
        /// </summary>
        /// <param name="bundlePath">The path of the image to read from the bundle
        /// e.g. @"Monkey/Nunchuks@2x"</param>
        NativeImage ImageFromBundle(string bundlePath, float scale);

        /// <summary>
        /// Loads an image from the provided data, specifying the scale factor.
        /// </summary>
        /// <param name="data">The data to read the image from</param>
        /// <param name="scale">The scale factor of the loaded image</param>
        NativeImage ImageFromData(byte[] data, float scale);

        /// <summary>
        /// Loads an image from a file, specifying the scale factor.
        /// </summary>
        /// <param name="file">The file to read the data from.
        /// <param name="scale">The scale factor of the generated image</param>
        NativeImage ImageFromFile(FileInfo file, float scale);

        /// <summary>
        /// Loads an image filled with the specified colour and dimensions.
        /// <param name="colour">The colour of the image to be generated</param>
        /// <param name="width">The width of the image to be generated.
        /// <param name="height">The height of the image to be generated.
        /// <param name="scale">The scale factor of the generated image.
        /// </summary>
        NativeImage ImageFromColour(Colour colour, int width, int height, float scale);

        /// <summary>
        /// Returns the width of the image in device independent pixels.
        /// Equivalent to <see cref="GetPixelWidth">GetPixelWidth()</see> / <see cref="GetScale">GetScale()</see>.
        /// <param name="image"/>
        /// </summary>
        float GetScaledWidth(NativeImage image);

        /// <summary>
        /// Returns the height of the image in device independent pixels.
        /// Equivalent to <see cref="GetPixelHeight">GetPixelHeight()</see> / <see cref="GetScale">GetScale()</see>.
        /// <param name="image"/>
        /// </summary>
        float GetScaledHeight(NativeImage image);

        int GetPixelWidth(NativeImage image);

        int GetPixelHeight(NativeImage image);

        float GetScale(NativeImage image);

        /// <summary>
        /// Returns a tinted image.
        /// <param name="image">The original image.</param>
        /// <param name="tintColour">The colour to use to tint the image.</param>
        /// <returns>The tinted image.</returns>
        /// </summary>
        NativeImage TintImage(NativeImage image, Colour tintColour);

        /// <summary>
        /// Returns a resized image.
        /// <param name="image">The original image.</param>
        /// <param name="width">The target width of the image.</param>
        /// <param name="height">The target height of the image.</param>
        /// <param name="mode">The resize mode to use to achieve the target size.</param>
        /// <param name="fillColour">The colour to use to fill bars if required to achieve the target size, or null to not fill.
        /// Only used if the supplied <see cref="Image.ResizeMode">ResizeMode</see> is
        /// <see cref="Image.ResizeMode.AspectFit">AspectFit</see> and the image does not have target dimensions.
        /// <returns>The resized image.</returns>
        /// </summary>
        NativeImage ResizeImage(NativeImage image, int width, int height, Image.ResizeMode mode, Colour fillColour);

        void SaveAsPNG(NativeImage image, FileInfo file);

        void DisposeImage(NativeImage image);
    }
}
