using System.Globalization;
using System.Reflection;
using System.Threading;
using Priralin.PumpController;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The string lookup rules of Whitelabel.Strings, read as the app reads them.</summary>
    public class StringsTests
    {
        // The language is chosen once per process on the first lookup; each case chooses again.
        static void ChooseLanguage(string culture, params string[] allowed)
        {
            typeof(Whitelabel.Strings).GetField("deviceLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Strings.SetSupportedLanguages(allowed);
        }

        [Fact]
        public void LookupFallsBackToDefaultTableAndHonoursAllowedLanguages()
        {
            var saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                ChooseLanguage("fr-FR");
                Assert.Equal("Annuler", Strings.AlertButtonCancel);
                // Missing from the French table: comes from "default".
                Assert.Equal("Long press for \ndemo mode", Strings.FakePumpButton);

                ChooseLanguage("fr-FR", "de");
                Assert.Equal("Cancel", Strings.AlertButtonCancel);

                ChooseLanguage("de-AT", "de");
                Assert.Equal("Abbrechen", Strings.AlertButtonCancel);

                // The dashboard's long unit name for gallons, in Swedish.
                ChooseLanguage("sv-SE");
                Assert.Equal("GALLON PER MINUT", Strings.FlowUnitsLongFormNameUSCustomary);
            }
            finally
            {
                ChooseLanguage("en-US");
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
