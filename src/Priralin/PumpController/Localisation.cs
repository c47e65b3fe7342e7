using Java.Util;
using System.Globalization;

namespace Priralin.PumpController
{
    public static class Localisation
    {
        public static CultureInfo GetDeviceCultureInfo() => GetDeviceCultureInfoNative();

        /// <summary>
        /// Always returns a culture: the full device locale, then its language alone, then English.
        /// </summary>
        public static CultureInfo GetDeviceCultureInfoNative()
        {
            var netLanguage = "en";

            var androidLocale = Locale.Default; // user's preferred locale

            // Android writes locales as "en_US", while .NET expects "en-US".
            netLanguage = AndroidToDotnetLanguage(androidLocale.ToString().Replace("_", "-"));

            CultureInfo cultureInfo = null;
            try
            {
                // Throws CultureNotFoundException for names .NET does not know, which drives the
                // fallbacks below.
                cultureInfo = new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException)
            {
                try
                {
                    //If it fails, try to get just the neutral culture (it's better than nothing)
                    var fallback = ToDotnetFallbackLanguage(new PlatformCulture(netLanguage));
                    // For example "fr-XX" falls back to "fr".
                    cultureInfo = new CultureInfo(fallback);
                }
                catch (CultureNotFoundException)
                {
                    //Last resort, language is invalid in both Android and .NET.
                    cultureInfo = new CultureInfo("en");
                }
            }
            return cultureInfo;
        }

        /// <summary>
        /// Maps Android locale names that .NET rejects or spells differently; any other name passes
        /// through unchanged.
        /// </summary>
        static string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;
            //certain languages need to be converted to CultureInfo equivalent
            switch (androidLanguage)
            {
                case "ms-BN":   // "Malaysian (Brunei)" not supported .NET culture
                case "ms-MY":   // "Malaysian (Malaysia)" not supported .NET culture
                case "ms-SG":   // "Malaysian (Singapore)" not supported .NET culture
                    netLanguage = "ms"; // closest supported
                    break;
                // Android reports Indonesian with the code "in", while .NET uses "id".
                case "in-ID":  // Indonesian (Indonesia) "id-ID" // Indonesian (Indonesia)
                    netLanguage = "id-ID";  // correct code for .NET
                    break;
                case "gsw-CH":  // "Schwiizertüütsch (Swiss German)" not supported .NET culture
                    netLanguage = "de-CH"; // closest supported
                    break;
            }
            return netLanguage;
        }

        /// <summary>
        /// Picks a language-only culture for the second attempt; "gsw" has no neutral .NET culture,
        /// so it maps to Swiss German.
        /// </summary>
        static string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode;
            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH";  //ideal fallback, or use "de"
                    break;
            }
            return netLanguage;
        }

        /// <summary>
        /// Splits a culture string into language and region, treating "_" and "-" alike.
        /// </summary>
        public class PlatformCulture
        {
            public PlatformCulture(string platformCultureString)
            {
                // An empty string would give an empty language code, so it is rejected here.
                if (string.IsNullOrEmpty(platformCultureString))
                    throw new System.ArgumentException("Expected culture identifier", "platformCultureString");

                PlatformString = platformCultureString.Replace("_", "-");
                var dashIndex = PlatformString.IndexOf("-", System.StringComparison.Ordinal);
                // Anything after a second dash is dropped: "zh-Hans-CN" gives language "zh" and
                // region "Hans".
                if (dashIndex > 0)
                {
                    var parts = PlatformString.Split('-');
                    LanguageCode = parts[0];
                    LocaleCode = parts[1];
                }
                else
                {
                    LanguageCode = PlatformString;
                    // No dash means no region, so the region code is empty rather than null.
                    LocaleCode = "";
                }
            }

            public string PlatformString { get; private set; }
            public string LanguageCode { get; private set; }
            public string LocaleCode { get; private set; }

            public override string ToString()
            {
                return PlatformString;
            }
        }
    }
}
