/*
 * Lays out one label per integer from min to max inclusive in a horizontal row. Each label has
 * weight 1, so all share the width equally; min 0 and max 10 give eleven labels. Each label is 16
 * units tall and top-aligned.
 */
using Android.Content;
using Android.Widget;
using Priralin.PumpController;
using WelbeBex.Xplat.UI;

using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Views
{
	public class SliderNumbers : FrameLayout
	{
		public SliderNumbers(Context context, int min, int max) : base(context)
		{
			scale = 1.0f / (max - min);
			_container = new LinearLayout(context);
			this.AddView(_container);
			_container.Orientation = Android.Widget.Orientation.Horizontal;
			// When max is less than min, the loop adds no labels.
			for (int i = min; i <= max; i++)
			{
				this.CreateView<XLabel>(view =>
				{
					view.Font = BrandFont.Regular(BrandFontSize.BodyMedium * 0.9f);
					view.TextColour = BrandColour.TextOnBackground;
					view.HorizontalGravity = HorizontalGravity.Center;
					view.VerticalGravity = VerticalGravity.Top;
					view.Text = $"{i}";

					_container.AddView(view.AsNative(), Sizing.Match, 16.dp(), (config) =>
					{
						config.Weight = 1;
					});
				});
			}
		}

		LinearLayout _container;
		float scale;
	}
}
