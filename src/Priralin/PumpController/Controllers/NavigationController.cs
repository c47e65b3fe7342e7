/*
 * Builds a navigation stack around a root view controller and styles its bar once, at
 * construction. The constructor stores the dark-mode flag, and then Initialise uses it to pick
 * dark or regular brand colours for the bar background, button tint and title.
 */
using Android.App;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Controllers
{
    public class NavigationController : XNavigationController
    {
        private bool inDarkMode  = false;
        private void Initialise(Activity activity)
        {
            ConfigureNavigationBar(new NavigationBarConfiguration
            {
                BackgroundColour = inDarkMode ? BrandColour.DarkModeBackground : BrandColour.NavBarBackground,
                BackButtonImage = Image.FromBundle("back_button"),
                ButtonTintColour = inDarkMode ? BrandColour.DarkModeTint : BrandColour.NavBarButtonTint,
                TitleFont = BrandFont.Semibold(19f),
                TitleColour = inDarkMode ? BrandColour.TextOnBackground : BrandColour.NavBarTitle,
                ShowsSeparator = false,
            });
        }

        public NavigationController(Activity activity, XViewController rootViewController, bool inDarkMode) : base(activity, rootViewController)
        {
            // The flag must be stored before Initialise runs. Otherwise the field's default of
            // false would always select the regular colours.
            this.inDarkMode = inDarkMode;
            Initialise(activity);
        }
    }
}
