/*
 * Loads typefaces from an asset directory by family and face, and keeps each one found for the
 * life of the process in a static dictionary shared by all instances.
 */
namespace WelbeBex.Xplat.UI.Droid
{
	using System;
	using System.IO;
	using System.Reflection;
	using Android.Graphics;
	using Android.App;
	using System.Collections.Generic;

	public class NativeFontProvider : INativeFontProvider
	{
		static Dictionary<string, Typeface> cache = new Dictionary<string, Typeface>();

		public Typeface LoadFont(string directory, string familyName, string face, float size)
		{
			// Spaces are dropped and a face is joined with a hyphen: "My Font" with "Bold" looks
			// for an asset named "MyFont-Bold" with any extension.
			string fontName = familyName.Replace(" ", "");
			if (!string.IsNullOrWhiteSpace(face))
			{
				fontName += "-" + face.Trim();
			}

			Typeface fontFace;
			if (!cache.TryGetValue(fontName, out fontFace))
			{
				foreach (var file in Application.Context.Assets.List(directory))
				{
					var fileName = System.IO.Path.GetFileNameWithoutExtension(file);
					if (fileName == fontName)
					{
						try
						{
							fontFace = Typeface.CreateFromAsset(Application.Context.Assets, string.Format("{0}/{1}", directory, file));
						}
						catch (Exception ex)
						{
							var e = ex;
							if (ex is TargetInvocationException && ex.InnerException != null)
							{
								e = ex.InnerException;
							}

							Log.Error(string.Format("Couldn't load font asset named {0} from the Fonts folder. {1}", fontName, e.Message));
							// A file that fails to load is skipped so that another asset with the
							// same base name can still be tried.
							continue;
						}
						break;
					}
				}

				if (fontFace != null)
				{
					cache.Add(fontName, fontFace);
				}
				else
				{
					// A font that is not found is not cached, so each later call scans the
					// directory again; size is used only here.
					return SystemFont.Regular(size).Typeface;
				}
			}

			return fontFace;
		}
	}
}
