/*
 * Supplies every piece of user-facing text in the app from a built-in table. The table maps a
 * language code to a dictionary of key-to-text pairs. Each static string property passes its own
 * name as the key to GetLocalisedString. On the first lookup, that method picks a device language
 * by walking the calling thread's UI culture up toward its neutral parent, optionally filtered by
 * a supported-language list, and caches the choice for the rest of the process. Each lookup then
 * tries the chosen dictionary, then the "default" one, then returns an empty string. Subclasses
 * can override or add languages with MergeDictionaries and restrict choices with
 * SetSupportedLanguages; both matter only if called before the first lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;

namespace Whitelabel
{
    /// <summary>
    /// Holds only static members, so every subclass shares one table, one supported-language list
    /// and one cached device language. Being abstract, it cannot be instantiated directly; a
    /// subclass is the way to reach the protected MergeDictionaries and GetLocalisedString. Any
    /// override merged by one subclass changes the text seen through every other subclass and
    /// through the properties declared here.
    /// </summary>
    public abstract class Strings
    {
        /// <summary>
        /// Key of the fallback dictionary in baseDictionaries, and the value stored in
        /// deviceLanguage when no culture in the walk matches. The outer key "default" in the table
        /// initializer must stay spelled exactly like this constant, or both the fallback lookup
        /// and the last-resort language choice find nothing.
        /// </summary>
        public const string DefaultLanguage = "default";

        /// <summary>
        /// Optional allow-list of language tags. An empty list means no restriction, so any
        /// language present in baseDictionaries may be chosen. The field is readonly, so the list
        /// object itself never changes, but SetSupportedLanguages replaces its contents. Entries
        /// are compared with List.Contains, which is case-sensitive here, against
        /// CultureInfo.IetfLanguageTag values such as "pt-PT".
        /// </summary>
        static readonly List<string> supportedLanguageCodes = new List<string>();
      /// <summary>
      /// Replaces the allow-list consulted during language detection. Detection runs once and its
      /// result is cached in deviceLanguage, so this must be called before the first string
      /// property or GetLocalisedString call; calls made afterwards change nothing visible.
      /// Example: SetSupportedLanguages("de", "fr") on a device whose UI culture is es-ES finds
      /// "es" in the table but rejects it, reaches a neutral culture, and settles on the default
      /// language. Nothing here takes deviceLanguageLock.
      /// </summary>
      public static void SetSupportedLanguages(params string[] languageCodes)
        {
           // Clearing first makes each call a full replacement rather than an accumulation, so
           // calling with ("de") after ("fr") leaves only "de" allowed.
           supportedLanguageCodes.Clear();
         // Calling with no arguments passes an empty array, and passing null explicitly passes a
         // null array. Both leave the list empty, which lifts the restriction instead of blocking
         // every language.
         if (languageCodes != null)
         {
                // Duplicates are kept as given, which does no harm because the list is only ever
                // queried with Contains.
                supportedLanguageCodes.AddRange(languageCodes);
            }
        }

        /// <summary>
        /// Lets a subclass override individual strings of a built-in language or add a whole new
        /// language. Example: merging {"de": {"AppName": "X"}} replaces only the German AppName and
        /// keeps every other German key. Merging a language code absent from the table adds that
        /// dictionary as-is; its missing keys fall back to the default dictionary at lookup time. A
        /// new language can be selected only if the merge happens before the first lookup, because
        /// detection is cached.
        /// </summary>
        protected static void MergeDictionaries(Dictionary<string, Dictionary<string, string>> customDictionaries)
        {
            // A null argument is a no-op, so a subclass with no customisations can pass null
            // safely.
            if (customDictionaries != null)
            {
                // Each outer entry is one language code paired with its custom key-to-text
                // dictionary, processed independently in enumeration order.
                foreach (var customLanguage in customDictionaries)
                {
                    // Receives either the existing built-in dictionary for this language or, in
                    // the else branch, the custom dictionary that takes its place in the table.
                    Dictionary<string, string> dict;
                    // An existing language is patched in place. The built-in dictionary object
                    // itself is mutated, so the change is visible to every later lookup and to all
                    // subclasses. Merging into "default" therefore changes the fallback text for
                    // every language.
                    if (baseDictionaries.TryGetValue(customLanguage.Key, out dict))
                    {
                        // The indexer adds a missing key or overwrites an existing one, so custom
                        // values win and duplicates cause no exception. A null inner dictionary
                        // for an existing language makes this foreach throw NullReferenceException
                        // before anything for that language is merged.
                        foreach (var kvp in customLanguage.Value)
                            dict[kvp.Key] = kvp.Value;
                    }
                    else
                    {
                        // The caller's own dictionary object is stored, not a copy. Entries the
                        // caller adds or changes in it later therefore show up in lookups. A null
                        // value stored here makes lookups for that language fall back to the
                        // default dictionary.
                        dict = customLanguage.Value;
                        // Indexer assignment rather than Add. Re-merging the same new code in a
                        // later call reaches the in-place branch instead, because the key now
                        // exists.
                        baseDictionaries[customLanguage.Key] = dict;
                    }
                }
            }
        }
        /// <summary>
        /// Cached result of language detection: null until the first GetLocalisedString call, then
        /// a key of baseDictionaries or DefaultLanguage. Nothing in the class resets it, so the
        /// first detection holds for the process lifetime even if the UI culture, allow-list or
        /// table changes later.
        /// </summary>
        static string deviceLanguage = null;
        /// <summary>
        /// Serialises only the detection step, so concurrent first calls cannot interleave the
        /// culture walk. The second thread waits, then sees deviceLanguage already set and skips
        /// detection.
        /// </summary>
        static readonly object deviceLanguageLock = new object();

        //this function looks up the string from the current language dictionary
        //as specified by the device's language setting
        //if it's not found the default dictionary is searched

        //if still not found in the default dictionary an empty string is returned.

        protected static string GetLocalisedString(string key)
        {

            // Fetched on every call because it serves both as the fallback when the chosen
            // language's entry is null and as the second lookup for keys the chosen language
            // lacks.
            Dictionary<string, string> defaultDict;
            // The built-in table holds a "default" entry, and MergeDictionaries only patches
            // existing entries in place, never removing or replacing them. So this lookup finds
            // the built-in default dictionary object.
            baseDictionaries.TryGetValue(DefaultLanguage, out defaultDict);

            // Every call takes the lock, even after detection, to read deviceLanguage. After the
            // first call the lock is held only for a null check.
            lock (deviceLanguageLock)
            {

                // Only the first caller runs the culture walk; every later call reuses the cached
                // tag.
                if (deviceLanguage == null)
                {

                    // The UI culture of whichever thread makes the first lookup decides the
                    // language for all threads. A thread-specific culture set on a worker thread
                    // can therefore fix the language for the whole app.
                    var currentCulture = Thread.CurrentThread.CurrentUICulture;

                    //find the best matching language until we reach Invariant language
                    while (true)
                    {
                        // Walks from the specific culture toward its neutral parent, testing each
                        // tag against the table. Example: de-AT is not a key, is not neutral, so
                        // the walk moves to parent "de", which is a key and is chosen. For pt-BR,
                        // "pt-BR" is not a key and neither is its neutral parent "pt", so the walk
                        // stops and the default language is used, not "pt-PT". A device already on
                        // pt-PT matches directly. Tags are compared with the dictionary's default
                        // case-sensitive comparer.
                        if (baseDictionaries.ContainsKey(currentCulture.IetfLanguageTag))
                        {
                            // An empty allow-list accepts any tag found in the table. Otherwise
                            // the tag must appear in it exactly. A tag present in the table but
                            // not allowed does not end the search; the walk continues to the
                            // parent, where the same two checks apply.
                            if ((supportedLanguageCodes.Count == 0) || (supportedLanguageCodes.Contains(currentCulture.IetfLanguageTag)))
                            {
                                // Stores the tag exactly as the culture reports it, so it is
                                // guaranteed to be a key of baseDictionaries at this moment.
                                deviceLanguage = currentCulture.IetfLanguageTag;
                                // Leaves the culture walk as soon as a match is accepted, so a
                                // specific tag such as "pt-PT" takes priority over its neutral
                                // parent.
                                break;
                            }
                        }

                        //stop at a neutral culture or the invariant culture
                        if (currentCulture.IsNeutralCulture || currentCulture.Parent == null || currentCulture == CultureInfo.InvariantCulture)
                        {
                            //we're done here.
                            break;
                        }

                        // Fall back from a specific culture to a neutral one.
                        currentCulture = currentCulture.Parent;
                    }
                    // Still null when the walk reached a neutral or root culture without an
                    // accepted match, for example on a ja-JP device or with an allow-list that
                    // excludes the device language.
                    if (deviceLanguage == null)
                    {
                        // Caching DefaultLanguage, rather than leaving null, stops the walk from
                        // being repeated on every later lookup.
                        deviceLanguage = DefaultLanguage;
                    }
                }
            }

            //fallback to default language
            Dictionary<string, string> languageDict = null;
            // When deviceLanguage is DefaultLanguage, this returns the same object as defaultDict,
            // so the second lookup further down simply repeats the first.
            baseDictionaries.TryGetValue(deviceLanguage, out languageDict);
            // A null here comes only from a null dictionary stored by MergeDictionaries for a new
            // language; the language then behaves as if it were the default one.
            if (languageDict == null)
                languageDict = defaultDict;

            // Non-null in practice, because defaultDict is the built-in default dictionary; the
            // guard only matters if both dictionaries were null.
            if (languageDict != null)
            {

                //check the string exists

                string result;
                // The properties never pass null; a null key would make TryGetValue throw
                // ArgumentNullException rather than fall back.
                if (languageDict.TryGetValue(key, out result))
                {
                    // Returns the stored text as is. If a merged dictionary holds null for this
                    // key, null is returned rather than the default text.
                    return result;
                }

                //the key doesn't exist in the specific dictionary, try the default one

                string resultFromDefault;
                // Per-key fallback. A language dictionary that lacks only some keys still returns
                // its own text for the keys it has, and the default text for the rest. Example: on
                // an fr device, FakePumpButton is absent from "fr" and is found here in "default".
                if (defaultDict != null && defaultDict.TryGetValue(key, out resultFromDefault))
                {
                    // The default text is returned in its original language; no translation or
                    // marker is added to show that fallback happened.
                    return resultFromDefault;
                }
            }

            //this string doesn't exist in the default or the language specific dictionaries

            return "";

        }

        /// <summary>
        /// The key literal must stay equal to the property name, because a mismatched literal
        /// silently yields an empty string instead of failing. This key exists in all eight
        /// built-in dictionaries, so the default fallback is reached only for a language added by
        /// MergeDictionaries that lacks it.
        /// </summary>
        public static string AlertAuthFailedMessage { get { return GetLocalisedString("AlertAuthFailedMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is looked up independently of
        /// AlertAuthFailedMessage, so overriding one through MergeDictionaries leaves the other in
        /// its original wording.
        /// </summary>
        public static string AlertAuthFailedTitle { get { return GetLocalisedString("AlertAuthFailedTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. ScheduleModeSettingsCancelButtonLabel holds
        /// the same word in each of them but is a separate key, so overriding one does not change
        /// the other.
        /// </summary>
        public static string AlertButtonCancel { get { return GetLocalisedString("AlertButtonCancel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with AlertButtonPositive, but each
        /// is fetched separately and may come from different dictionaries if only one is
        /// overridden.
        /// </summary>
        public static string AlertButtonNegative { get { return GetLocalisedString("AlertButtonNegative"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, with the same value as AlertOKButtonLabel in
        /// each of them. The two keys are still independent, so a merged override of one leaves the
        /// other unchanged.
        /// </summary>
        public static string AlertButtonOK { get { return GetLocalisedString("AlertButtonOK"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so a device in any built-in language gets
        /// its own word for the affirmative button.
        /// </summary>
        public static string AlertButtonPositive { get { return GetLocalisedString("AlertButtonPositive"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The value is full sentence text, so callers
        /// receive punctuation as stored rather than a label-style fragment.
        /// </summary>
        public static string AlertErrorInitialisingPump { get { return GetLocalisedString("AlertErrorInitialisingPump"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It has the same value as AlertButtonOK in
        /// each, but keeping a separate key lets a subclass override either label alone.
        /// </summary>
        public static string AlertOKButtonLabel { get { return GetLocalisedString("AlertOKButtonLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. In the de and sv dictionaries its text
        /// matches SettingsBackwashTryAgain, but the keys are independent.
        /// </summary>
        public static string AlertRetryButtonLabel { get { return GetLocalisedString("AlertRetryButtonLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The sv value is identical to the default
        /// English value, so a Swedish device shows the same app name as the fallback would.
        /// </summary>
        public static string AppName { get { return GetLocalisedString("AppName"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It returns only the label text; any version
        /// number shown beside it has to come from elsewhere.
        /// </summary>
        public static string AppVersion { get { return GetLocalisedString("AppVersion"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so no language relies on fallback for it.
        /// </summary>
        public static string BluetoothOffTitle { get { return GetLocalisedString("BluetoothOffTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The nl value is shorter than its
        /// counterparts, but it is returned as stored without any completion from the default.
        /// </summary>
        public static string BluetoothPermissionsHelp { get { return GetLocalisedString("BluetoothPermissionsHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Each call repeats the lock and the two
        /// dictionary lookups, so callers that show it often may hold the result.
        /// </summary>
        public static string BluetoothPermissionsRequired { get { return GetLocalisedString("BluetoothPermissionsRequired"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Like AppVersion it supplies only a label,
        /// not the value it labels.
        /// </summary>
        public static string BuildVersion { get { return GetLocalisedString("BuildVersion"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. In each one the value is identical to
        /// CouldNotConnectTitle, so showing both displays the same text twice unless one is
        /// overridden.
        /// </summary>
        public static string CouldNotConnectHelp { get { return GetLocalisedString("CouldNotConnectHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries and equal in each to CouldNotConnectHelp. The
        /// keys are separate, so the two can be made to differ through MergeDictionaries.
        /// </summary>
        public static string CouldNotConnectTitle { get { return GetLocalisedString("CouldNotConnectTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so every built-in language resolves it
        /// without reaching the default fallback.
        /// </summary>
        public static string ErrorAlertTitle { get { return GetLocalisedString("ErrorAlertTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is fetched separately from
        /// ExtTimerAlertTitle, so the two may come from different dictionaries only if an override
        /// covers just one.
        /// </summary>
        public static string ExtTimerAlertMessage { get { return GetLocalisedString("ExtTimerAlertMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The lookup is exact and case-sensitive, so
        /// the key casing here must match the table exactly.
        /// </summary>
        public static string ExtTimerAlertTitle { get { return GetLocalisedString("ExtTimerAlertTitle"); } }
        /// <summary>
        /// Stored only in the default dictionary. Every device language reaches it through the
        /// second lookup, so the default text appears even on a device using another built-in
        /// language.
        /// </summary>
        public static string FakePumpAlertTitle { get { return GetLocalisedString("FakePumpAlertTitle"); } }
        /// <summary>
        /// Stored only in the default dictionary, so all languages get that text. The value
        /// contains a newline escape, so the returned string spans two lines.
        /// </summary>
        public static string FakePumpButton { get { return GetLocalisedString("FakePumpButton"); } }
        /// <summary>
        /// Stored only in the default dictionary. A subclass can give it a translation by merging a
        /// dictionary for a language code containing this key.
        /// </summary>
        public static string FakePumpDisableButton { get { return GetLocalisedString("FakePumpDisableButton"); } }
        /// <summary>
        /// Stored only in the default dictionary. It resolves on every device through the per-key
        /// fallback, never through the chosen language's dictionary.
        /// </summary>
        public static string FakePumpDisableMessage { get { return GetLocalisedString("FakePumpDisableMessage"); } }
        /// <summary>
        /// Stored only in the default dictionary. It shares no value with FakePumpDisableButton,
        /// and each is found independently through the default fallback.
        /// </summary>
        public static string FakePumpEnableButton { get { return GetLocalisedString("FakePumpEnableButton"); } }
        /// <summary>
        /// Stored only in the default dictionary. As with the other demo-mode keys, any language
        /// added or patched without it still falls back to the default text.
        /// </summary>
        public static string FakePumpEnableMessage { get { return GetLocalisedString("FakePumpEnableMessage"); } }
        /// <summary>
        /// The key keeps the underscore after the prefix because a C# identifier cannot continue
        /// straight into the digit-led fault name. Every dictionary spells the key with that
        /// underscore, so it is present in all eight built-in dictionaries.
        /// </summary>
        public static string FaultDescription_4mAAnalogueInputFault { get { return GetLocalisedString("FaultDescription_4mAAnalogueInputFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. In most of them this text is identical to
        /// many other fault descriptions, but each key can be overridden on its own.
        /// </summary>
        public static string FaultDescriptionApplicationError { get { return GetLocalisedString("FaultDescriptionApplicationError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is paired by naming convention with
        /// FaultNameBackEMFProtection; nothing here enforces that both exist for a given language.
        /// </summary>
        public static string FaultDescriptionBackEMFProtection { get { return GetLocalisedString("FaultDescriptionBackEMFProtection"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is the description text for the generic
        /// fault and, like the others, is looked up by its exact key rather than chosen by fault
        /// code here.
        /// </summary>
        public static string FaultDescriptionDefault { get { return GetLocalisedString("FaultDescriptionDefault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It shares its wording with several other
        /// fault descriptions in each language, yet remains a separate entry.
        /// </summary>
        public static string FaultDescriptionEarthFault { get { return GetLocalisedString("FaultDescriptionEarthFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so a lookup on any built-in language returns
        /// that language's text directly.
        /// </summary>
        public static string FaultDescriptionEEPROMChecksumError { get { return GetLocalisedString("FaultDescriptionEEPROMChecksumError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Overriding the shared wording for all faults
        /// requires merging every FaultDescription key, since no key refers to another.
        /// </summary>
        public static string FaultDescriptionExternalFault { get { return GetLocalisedString("FaultDescriptionExternalFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key name is long and easy to mistype;
        /// any difference between this literal and the table key yields an empty string.
        /// </summary>
        public static string FaultDescriptionFieldbusCommunicationFault { get { return GetLocalisedString("FaultDescriptionFieldbusCommunicationFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with
        /// FaultNameFieldbusInterfaceError by naming only.
        /// </summary>
        public static string FaultDescriptionFieldbusInterfaceError { get { return GetLocalisedString("FaultDescriptionFieldbusInterfaceError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The abbreviation in the key is
        /// case-sensitive and must match the table exactly.
        /// </summary>
        public static string FaultDescriptionIGBTTemperatureTooHigh { get { return GetLocalisedString("FaultDescriptionIGBTTemperatureTooHigh"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so the default fallback is not needed for
        /// any built-in language.
        /// </summary>
        public static string FaultDescriptionInternalBusCommunication { get { return GetLocalisedString("FaultDescriptionInternalBusCommunication"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value matches most other fault
        /// descriptions in the same language, but the entries are stored separately.
        /// </summary>
        public static string FaultDescriptionKeypadCommunicationFault { get { return GetLocalisedString("FaultDescriptionKeypadCommunicationFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its text differs from the generic
        /// description in each language, so it is not interchangeable with FaultDescriptionDefault.
        /// </summary>
        public static string FaultDescriptionMotorOverTemperature { get { return GetLocalisedString("FaultDescriptionMotorOverTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its wording is specific to this fault rather
        /// than the text shared by most other descriptions.
        /// </summary>
        public static string FaultDescriptionMotorStalled { get { return GetLocalisedString("FaultDescriptionMotorStalled"); } }
        /// <summary>
        /// The underscore in the middle is part of the key in every dictionary, so the literal must
        /// keep it. The key is present in all eight built-in dictionaries.
        /// </summary>
        public static string FaultDescriptionMotorUnderload_LossOfPrime { get { return GetLocalisedString("FaultDescriptionMotorUnderload_LossOfPrime"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is resolved in the same two-step order as
        /// every other key: chosen language first, then default.
        /// </summary>
        public static string FaultDescriptionOutputPhaseFault { get { return GetLocalisedString("FaultDescriptionOutputPhaseFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its text in each language is specific rather
        /// than the shared generic wording.
        /// </summary>
        public static string FaultDescriptionOvercurrent { get { return GetLocalisedString("FaultDescriptionOvercurrent"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its wording is fault-specific in every
        /// language.
        /// </summary>
        public static string FaultDescriptionOverTemperature { get { return GetLocalisedString("FaultDescriptionOverTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its text closely resembles
        /// FaultDescriptionUnderVoltage in each language, but the two are independent entries.
        /// </summary>
        public static string FaultDescriptionOvervoltage { get { return GetLocalisedString("FaultDescriptionOvervoltage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It uses the shared generic wording in most
        /// of them.
        /// </summary>
        public static string FaultDescriptionPowerOverload { get { return GetLocalisedString("FaultDescriptionPowerOverload"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. As with every key, a language added later
        /// without it falls back to the default text.
        /// </summary>
        public static string FaultDescriptionSafeTorqueOffFault { get { return GetLocalisedString("FaultDescriptionSafeTorqueOffFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its text in each is a shorter form of the
        /// generic instruction used by many other faults.
        /// </summary>
        public static string FaultDescriptionSystemFault { get { return GetLocalisedString("FaultDescriptionSystemFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for every built-in
        /// language.
        /// </summary>
        public static string FaultDescriptionThermistorFault { get { return GetLocalisedString("FaultDescriptionThermistorFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Each language's value states the same
        /// temperature threshold, so changing it means overriding every language.
        /// </summary>
        public static string FaultDescriptionUnderTemperature { get { return GetLocalisedString("FaultDescriptionUnderTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a separate key from
        /// FaultDescriptionOvervoltage even where their texts are nearly the same.
        /// </summary>
        public static string FaultDescriptionUnderVoltage { get { return GetLocalisedString("FaultDescriptionUnderVoltage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. This is the last of the description keys,
        /// and all of them resolve the same way.
        /// </summary>
        public static string FaultDescriptionWatchdogError { get { return GetLocalisedString("FaultDescriptionWatchdogError"); } }
        /// <summary>
        /// Like its description counterpart, the key keeps an underscore before the digit-led part.
        /// It is present in all eight built-in dictionaries.
        /// </summary>
        public static string FaultName_4mAAnalogueInputFault { get { return GetLocalisedString("FaultName_4mAAnalogueInputFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The fault-name values share a common leading
        /// phrase within each language, but that phrase is not stored separately.
        /// </summary>
        public static string FaultNameApplicationError { get { return GetLocalisedString("FaultNameApplicationError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The fr and default values keep the English
        /// technical term.
        /// </summary>
        public static string FaultNameBackEMFProtection { get { return GetLocalisedString("FaultNameBackEMFProtection"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It holds the plain fault title without the
        /// fault-specific suffix the other fault names carry.
        /// </summary>
        public static string FaultNameDefault { get { return GetLocalisedString("FaultNameDefault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with FaultDescriptionEarthFault
        /// only by naming.
        /// </summary>
        public static string FaultNameEarthFault { get { return GetLocalisedString("FaultNameEarthFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The abbreviation in the key must keep its
        /// exact casing.
        /// </summary>
        public static string FaultNameEEPROMChecksumError { get { return GetLocalisedString("FaultNameEEPROMChecksumError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so no built-in language relies on fallback.
        /// </summary>
        public static string FaultNameExternalFault { get { return GetLocalisedString("FaultNameExternalFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is distinct from
        /// FaultNameFieldbusInterfaceError even though the keys differ only in their last word.
        /// </summary>
        public static string FaultNameFieldbusCommunicationFault { get { return GetLocalisedString("FaultNameFieldbusCommunicationFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is resolved independently of the matching
        /// description key.
        /// </summary>
        public static string FaultNameFieldbusInterfaceError { get { return GetLocalisedString("FaultNameFieldbusInterfaceError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key's abbreviation is case-sensitive in
        /// the lookup.
        /// </summary>
        public static string FaultNameIGBTTemperatureTooHigh { get { return GetLocalisedString("FaultNameIGBTTemperatureTooHigh"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so every built-in language returns its own
        /// text.
        /// </summary>
        public static string FaultNameInternalBusCommunication { get { return GetLocalisedString("FaultNameInternalBusCommunication"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is paired by convention with
        /// FaultDescriptionKeypadCommunicationFault.
        /// </summary>
        public static string FaultNameKeypadCommunicationFault { get { return GetLocalisedString("FaultNameKeypadCommunicationFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a different key from
        /// FaultNameOverTemperature, though the names look alike.
        /// </summary>
        public static string FaultNameMotorOverTemperature { get { return GetLocalisedString("FaultNameMotorOverTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved in the chosen language first.
        /// </summary>
        public static string FaultNameMotorStalled { get { return GetLocalisedString("FaultNameMotorStalled"); } }
        /// <summary>
        /// The underscore in the middle must be kept, since every dictionary stores the key that
        /// way. It is present in all eight built-in dictionaries.
        /// </summary>
        public static string FaultNameMotorUnderload_LossOfPrime { get { return GetLocalisedString("FaultNameMotorUnderload_LossOfPrime"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Overrides for it through MergeDictionaries
        /// replace only this name, not the matching description.
        /// </summary>
        public static string FaultNameOutputPhaseFault { get { return GetLocalisedString("FaultNameOutputPhaseFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so fallback applies only to languages merged
        /// later without it.
        /// </summary>
        public static string FaultNameOvercurrent { get { return GetLocalisedString("FaultNameOvercurrent"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is distinct from
        /// FaultNameMotorOverTemperature and FaultNameUnderTemperature.
        /// </summary>
        public static string FaultNameOverTemperature { get { return GetLocalisedString("FaultNameOverTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key spelling uses a lowercase v, which
        /// the case-sensitive lookup depends on.
        /// </summary>
        public static string FaultNameOvervoltage { get { return GetLocalisedString("FaultNameOvervoltage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for built-in
        /// languages.
        /// </summary>
        public static string FaultNamePowerOverload { get { return GetLocalisedString("FaultNamePowerOverload"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Several languages keep the English term in
        /// the value, which is returned as stored.
        /// </summary>
        public static string FaultNameSafeTorqueOffFault { get { return GetLocalisedString("FaultNameSafeTorqueOffFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with FaultDescriptionSystemFault by
        /// naming only.
        /// </summary>
        public static string FaultNameSystemFault { get { return GetLocalisedString("FaultNameSystemFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language supplies its own
        /// text.
        /// </summary>
        public static string FaultNameThermistorFault { get { return GetLocalisedString("FaultNameThermistorFault"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a separate key from
        /// FaultNameUnderVoltage despite the similar name.
        /// </summary>
        public static string FaultNameUnderTemperature { get { return GetLocalisedString("FaultNameUnderTemperature"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key spells Voltage with a capital V
        /// here, unlike FaultNameOvervoltage, and the lookup needs each exactly as written.
        /// </summary>
        public static string FaultNameUnderVoltage { get { return GetLocalisedString("FaultNameUnderVoltage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. This is the last fault-name key, and it
        /// resolves like the others.
        /// </summary>
        public static string FaultNameWatchdogError { get { return GetLocalisedString("FaultNameWatchdogError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It labels the unit choice and is independent
        /// of the FlowUnits keys that name each unit.
        /// </summary>
        public static string FlowRateUnitsLabel { get { return GetLocalisedString("FlowRateUnitsLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. This is the spelled-out upper-case form, one
        /// of four length variants kept per unit.
        /// </summary>
        public static string FlowUnitsLongFormNameCubicMetres { get { return GetLocalisedString("FlowUnitsLongFormNameCubicMetres"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is the long-form text for the error case,
        /// parallel to the other three error variants.
        /// </summary>
        public static string FlowUnitsLongFormNameError { get { return GetLocalisedString("FlowUnitsLongFormNameError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the long-form variant for the metric unit.
        /// </summary>
        public static string FlowUnitsLongFormNameMetric { get { return GetLocalisedString("FlowUnitsLongFormNameMetric"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the long-form variant for the US customary
        /// unit.
        /// </summary>
        public static string FlowUnitsLongFormNameUSCustomary { get { return GetLocalisedString("FlowUnitsLongFormNameUSCustomary"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It holds a mixed-case form, while
        /// FlowUnitsLongNameCubicMetresCaps holds a separate capitalised form.
        /// </summary>
        public static string FlowUnitsLongNameCubicMetres { get { return GetLocalisedString("FlowUnitsLongNameCubicMetres"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. In sv its value equals the non-caps
        /// FlowUnitsLongNameCubicMetres, so callers cannot rely on it differing.
        /// </summary>
        public static string FlowUnitsLongNameCubicMetresCaps { get { return GetLocalisedString("FlowUnitsLongNameCubicMetresCaps"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the long-name variant of the error text.
        /// </summary>
        public static string FlowUnitsLongNameError { get { return GetLocalisedString("FlowUnitsLongNameError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the long-name variant for the metric unit.
        /// </summary>
        public static string FlowUnitsLongNameMetric { get { return GetLocalisedString("FlowUnitsLongNameMetric"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the long-name variant for the US customary
        /// unit.
        /// </summary>
        public static string FlowUnitsLongNameUSCustomary { get { return GetLocalisedString("FlowUnitsLongNameUSCustomary"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; this is the medium-length variant between
        /// the long name and the shortest name.
        /// </summary>
        public static string FlowUnitsNameCubicMetres { get { return GetLocalisedString("FlowUnitsNameCubicMetres"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the medium-length variant of the error text.
        /// </summary>
        public static string FlowUnitsNameError { get { return GetLocalisedString("FlowUnitsNameError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; its value is the same in every built-in
        /// language.
        /// </summary>
        public static string FlowUnitsNameMetric { get { return GetLocalisedString("FlowUnitsNameMetric"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; its value is the same in every built-in
        /// language.
        /// </summary>
        public static string FlowUnitsNameUSCustomary { get { return GetLocalisedString("FlowUnitsNameUSCustomary"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; this is the shortest of the four variants
        /// per unit.
        /// </summary>
        public static string FlowUnitsShortestNameCubicMetres { get { return GetLocalisedString("FlowUnitsShortestNameCubicMetres"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the shortest variant of the error text.
        /// </summary>
        public static string FlowUnitsShortestNameError { get { return GetLocalisedString("FlowUnitsShortestNameError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; its value is the same in every built-in
        /// language.
        /// </summary>
        public static string FlowUnitsShortestNameMetric { get { return GetLocalisedString("FlowUnitsShortestNameMetric"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries; its value is the same in every built-in
        /// language.
        /// </summary>
        public static string FlowUnitsShortestNameUSCustomary { get { return GetLocalisedString("FlowUnitsShortestNameUSCustomary"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a progress message, fetched fresh on
        /// each property read.
        /// </summary>
        public static string GettingScheduleData { get { return GetLocalisedString("GettingScheduleData"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so no built-in language falls back for it.
        /// </summary>
        public static string ManualModeTitleLabel { get { return GetLocalisedString("ManualModeTitleLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its text matches
        /// SettingsUpdatingBackwashFailed in some languages, but the keys are independent.
        /// </summary>
        public static string ManualModeUpdateFailed { get { return GetLocalisedString("ManualModeUpdateFailed"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved from the cached device language.
        /// </summary>
        public static string ManualModeUpdatingSending { get { return GetLocalisedString("ManualModeUpdatingSending"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with ModeExceedMaxSpeedTitle but is
        /// looked up on its own.
        /// </summary>
        public static string ModeExceedMaxSpeedMessage { get { return GetLocalisedString("ModeExceedMaxSpeedMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language returns its own
        /// text.
        /// </summary>
        public static string ModeExceedMaxSpeedTitle { get { return GetLocalisedString("ModeExceedMaxSpeedTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with
        /// ModeFaultBluetoothTurnedOffTitle by naming only.
        /// </summary>
        public static string ModeFaultBluetoothTurnedOffMessage { get { return GetLocalisedString("ModeFaultBluetoothTurnedOffMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for built-in
        /// languages.
        /// </summary>
        public static string ModeFaultBluetoothTurnedOffTitle { get { return GetLocalisedString("ModeFaultBluetoothTurnedOffTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a different key from
        /// ModeFaultDisconnectedTitle, and the two hold different text.
        /// </summary>
        public static string ModeFaultConnectionLostTitle { get { return GetLocalisedString("ModeFaultConnectionLostTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Like the other button labels, it is stored
        /// in upper case in each language.
        /// </summary>
        public static string ModeFaultContinue { get { return GetLocalisedString("ModeFaultContinue"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, independent of ModeFaultConnectionLostTitle.
        /// </summary>
        public static string ModeFaultDisconnectedTitle { get { return GetLocalisedString("ModeFaultDisconnectedTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a shared reconnect prompt, not tied to
        /// a specific fault key.
        /// </summary>
        public static string ModeFaultMessage { get { return GetLocalisedString("ModeFaultMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Every language stores text here, so fallback
        /// never supplies it for a built-in language.
        /// </summary>
        public static string ModePumpFaultHelp { get { return GetLocalisedString("ModePumpFaultHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with ModePumpFaultNotResetHelp by
        /// naming only.
        /// </summary>
        public static string ModePumpFaultNotReset { get { return GetLocalisedString("ModePumpFaultNotReset"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value is longer text returned exactly as
        /// stored, with no formatting applied.
        /// </summary>
        public static string ModePumpFaultNotResetHelp { get { return GetLocalisedString("ModePumpFaultNotResetHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value matches the opening of the
        /// fault-name texts in most languages, but it is a separate entry.
        /// </summary>
        public static string ModePumpFaultTitle { get { return GetLocalisedString("ModePumpFaultTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved in the chosen language first.
        /// </summary>
        public static string ModePumpInfoConnectedLabel { get { return GetLocalisedString("ModePumpInfoConnectedLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The default value differs from the one the
        /// other seven share, so default-language devices see different model text from the rest.
        /// </summary>
        public static string ModePumpInfoModelVSD200 { get { return GetLocalisedString("ModePumpInfoModelVSD200"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is independent of
        /// ModeSwitchButtonLabelSchedule.
        /// </summary>
        public static string ModeSwitchButtonLabelManual { get { return GetLocalisedString("ModeSwitchButtonLabelManual"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language supplies its own
        /// text.
        /// </summary>
        public static string ModeSwitchButtonLabelSchedule { get { return GetLocalisedString("ModeSwitchButtonLabelSchedule"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It supplies only the label, not the firmware
        /// value.
        /// </summary>
        public static string PumpFirmwareVersion { get { return GetLocalisedString("PumpFirmwareVersion"); } }
        /// <summary>
        /// Stored only in the de and default dictionaries, with identical text in both. A device in
        /// any language therefore gets the same string, from de directly or through the default
        /// fallback.
        /// </summary>
        public static string PumpModelNameAU200 { get { return GetLocalisedString("PumpModelNameAU200"); } }
        /// <summary>
        /// Stored only in de and default with identical values, so every device language yields the
        /// same text.
        /// </summary>
        public static string PumpModelNameAU400 { get { return GetLocalisedString("PumpModelNameAU400"); } }
        /// <summary>
        /// Stored only in de and default with identical values. On an es, fr, it, nl, pt-PT or sv
        /// device, it is found by the per-key fallback.
        /// </summary>
        public static string PumpModelNameInternational200 { get { return GetLocalisedString("PumpModelNameInternational200"); } }
        /// <summary>
        /// Stored only in de and default with identical values. A subclass wanting a per-language
        /// value would have to merge this key into each language.
        /// </summary>
        public static string PumpModelNameInternational400 { get { return GetLocalisedString("PumpModelNameInternational400"); } }
        /// <summary>
        /// Unlike the other model-name keys, this one is present in all eight built-in
        /// dictionaries, so it is translated for every built-in language.
        /// </summary>
        public static string PumpModelNameUnknown { get { return GetLocalisedString("PumpModelNameUnknown"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It supplies only the label text.
        /// </summary>
        public static string PumpPCBVersion { get { return GetLocalisedString("PumpPCBVersion"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with ResetAlertTitle by naming
        /// only.
        /// </summary>
        public static string ResetAlertMessage { get { return GetLocalisedString("ResetAlertMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for built-in
        /// languages.
        /// </summary>
        public static string ResetAlertTitle { get { return GetLocalisedString("ResetAlertTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is one of four scan-button states, each a
        /// separate key.
        /// </summary>
        public static string ScanButtonLabelConnecting { get { return GetLocalisedString("ScanButtonLabelConnecting"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the initial scan-button state.
        /// </summary>
        public static string ScanButtonLabelScan { get { return GetLocalisedString("ScanButtonLabelScan"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the state after a scan has finished.
        /// </summary>
        public static string ScanButtonLabelScanAgain { get { return GetLocalisedString("ScanButtonLabelScanAgain"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its values carry a trailing ellipsis as part
        /// of the stored text.
        /// </summary>
        public static string ScanButtonLabelScanning { get { return GetLocalisedString("ScanButtonLabelScanning"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The default text holds a newline followed by
        /// two tab escapes, while the other languages hold just the newline, so layout may differ
        /// slightly between languages.
        /// </summary>
        public static string ScanControllerBluetoothOffAlert { get { return GetLocalisedString("ScanControllerBluetoothOffAlert"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key name mentions location, but the
        /// lookup depends only on the exact key text.
        /// </summary>
        public static string ScanControllerLocationPermissionReqd { get { return GetLocalisedString("ScanControllerLocationPermissionReqd"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with
        /// ScanControllerMinSpeedAlertTitle by naming only.
        /// </summary>
        public static string ScanControllerMinSpeedAlertMessage { get { return GetLocalisedString("ScanControllerMinSpeedAlertMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value is phrased as a question in each
        /// language.
        /// </summary>
        public static string ScanControllerMinSpeedAlertTitle { get { return GetLocalisedString("ScanControllerMinSpeedAlertTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Several values contain escaped double
        /// quotes, which the compiler turns into literal quote characters in the returned text.
        /// </summary>
        public static string ScanHelp { get { return GetLocalisedString("ScanHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved from the cached device language.
        /// </summary>
        public static string ScanNowConnecting { get { return GetLocalisedString("ScanNowConnecting"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, independent of ScanPumpNotFound.
        /// </summary>
        public static string ScanPumpFound { get { return GetLocalisedString("ScanPumpFound"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with ScanPumpNotFoundInfo and
        /// ScanPumpNotFoundExtraHelp by naming only.
        /// </summary>
        public static string ScanPumpNotFound { get { return GetLocalisedString("ScanPumpNotFound"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value is stored in upper case in most
        /// languages, but fr keeps mixed case.
        /// </summary>
        public static string ScanPumpNotFoundExtraHelp { get { return GetLocalisedString("ScanPumpNotFoundExtraHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its longer text is returned whole, with no
        /// truncation or formatting here.
        /// </summary>
        public static string ScanPumpNotFoundInfo { get { return GetLocalisedString("ScanPumpNotFoundInfo"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key name, including its embedded word,
        /// must match the table exactly or the lookup returns an empty string.
        /// </summary>
        public static string ScanWelcomeToPriralinApp { get { return GetLocalisedString("ScanWelcomeToPriralinApp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is an upper-case label separate from
        /// ScheduleModeNameDaily.
        /// </summary>
        public static string ScheduleModeCycleLabelDaily { get { return GetLocalisedString("ScheduleModeCycleLabelDaily"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, separate from ScheduleModeNameWeekly.
        /// </summary>
        public static string ScheduleModeCycleLabelWeekly { get { return GetLocalisedString("ScheduleModeCycleLabelWeekly"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a progress message distinct from
        /// ScheduleModeSettingsSaving.
        /// </summary>
        public static string ScheduleModeInitialisingAndSaving { get { return GetLocalisedString("ScheduleModeInitialisingAndSaving"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its values are mixed-case forms of the cycle
        /// names.
        /// </summary>
        public static string ScheduleModeNameDaily { get { return GetLocalisedString("ScheduleModeNameDaily"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, returned for the error case of the schedule
        /// mode name.
        /// </summary>
        public static string ScheduleModeNameError { get { return GetLocalisedString("ScheduleModeNameError"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for built-in
        /// languages.
        /// </summary>
        public static string ScheduleModeNameWeekly { get { return GetLocalisedString("ScheduleModeNameWeekly"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its values match AlertButtonCancel in each,
        /// but the keys can be overridden separately.
        /// </summary>
        public static string ScheduleModeSettingsCancelButtonLabel { get { return GetLocalisedString("ScheduleModeSettingsCancelButtonLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language supplies its own
        /// title.
        /// </summary>
        public static string ScheduleModeSettingsControllerTitle { get { return GetLocalisedString("ScheduleModeSettingsControllerTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is independent of
        /// ScheduleModeSettingsSaving.
        /// </summary>
        public static string ScheduleModeSettingsSaveButtonLabel { get { return GetLocalisedString("ScheduleModeSettingsSaveButtonLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, a progress message shown while saving.
        /// </summary>
        public static string ScheduleModeSettingsSaving { get { return GetLocalisedString("ScheduleModeSettingsSaving"); } }
        /// <summary>
        /// Only the default dictionary holds this key, so every device language reaches it through
        /// the second lookup in the default dictionary.
        /// </summary>
        public static string ScheduleModeSpeedAxisLabel { get { return GetLocalisedString("ScheduleModeSpeedAxisLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is separate from the plain SpeedLabel
        /// key.
        /// </summary>
        public static string ScheduleModeSpeedLabel { get { return GetLocalisedString("ScheduleModeSpeedLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved from the cached device language.
        /// </summary>
        public static string ScheduleModeTitleLabel { get { return GetLocalisedString("ScheduleModeTitleLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with
        /// ScheduleModeValuesAboveMaxTitle by naming only.
        /// </summary>
        public static string ScheduleModeValuesAboveMaxMessage { get { return GetLocalisedString("ScheduleModeValuesAboveMaxMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its value is a full sentence in every
        /// language.
        /// </summary>
        public static string ScheduleModeValuesAboveMaxTitle { get { return GetLocalisedString("ScheduleModeValuesAboveMaxTitle"); } }
        /// <summary>
        /// The key begins with SettingController, not SettingsController, and the lookup needs that
        /// exact spelling. It is present in all eight built-in dictionaries.
        /// </summary>
        public static string SettingControllerExternalTimerHelp { get { return GetLocalisedString("SettingControllerExternalTimerHelp"); } }
        /// <summary>
        /// Same singular Setting prefix as its help key. It is present in all eight built-in
        /// dictionaries.
        /// </summary>
        public static string SettingControllerExternalTimerLabel { get { return GetLocalisedString("SettingControllerExternalTimerLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The key uses a capital W in BackWash, unlike
        /// SettingsBackwashTryAgain, and each spelling must stay as written.
        /// </summary>
        public static string SettingsBackWashHelp { get { return GetLocalisedString("SettingsBackWashHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, with the capital W spelling of BackWash.
        /// </summary>
        public static string SettingsBackWashSpeedLabel { get { return GetLocalisedString("SettingsBackWashSpeedLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, spelled with a lowercase w in Backwash.
        /// </summary>
        public static string SettingsBackwashTryAgain { get { return GetLocalisedString("SettingsBackwashTryAgain"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, a progress message resolved like any other
        /// key.
        /// </summary>
        public static string SettingsControllerGettingPumpSettings { get { return GetLocalisedString("SettingsControllerGettingPumpSettings"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so no built-in language falls back for it.
        /// </summary>
        public static string SettingsControllerTitle { get { return GetLocalisedString("SettingsControllerTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is separate from SettingsDisconnectLabel,
        /// though both are upper case.
        /// </summary>
        public static string SettingsDisconnectButton { get { return GetLocalisedString("SettingsDisconnectButton"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved in the chosen language first.
        /// </summary>
        public static string SettingsDisconnectHelp { get { return GetLocalisedString("SettingsDisconnectHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the section label paired with the disconnect
        /// button.
        /// </summary>
        public static string SettingsDisconnectLabel { get { return GetLocalisedString("SettingsDisconnectLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Despite the key name, the lookup does not
        /// depend on the platform; whichever caller reads it gets the same text.
        /// </summary>
        public static string SettingsFactoryResetAndroidDoubleCheckMessage { get { return GetLocalisedString("SettingsFactoryResetAndroidDoubleCheckMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Like its message key, it is resolved the
        /// same way on every platform.
        /// </summary>
        public static string SettingsFactoryResetAndroidDoubleCheckTitle { get { return GetLocalisedString("SettingsFactoryResetAndroidDoubleCheckTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, separate from SettingsFactoryResetLabel.
        /// </summary>
        public static string SettingsFactoryResetButton { get { return GetLocalisedString("SettingsFactoryResetButton"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The pt-PT value is returned exactly as
        /// stored.
        /// </summary>
        public static string SettingsFactoryResetHelp { get { return GetLocalisedString("SettingsFactoryResetHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, an upper-case section label.
        /// </summary>
        public static string SettingsFactoryResetLabel { get { return GetLocalisedString("SettingsFactoryResetLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language supplies its own
        /// text.
        /// </summary>
        public static string SettingsFactoryResetUsePairingMode { get { return GetLocalisedString("SettingsFactoryResetUsePairingMode"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is a progress message distinct from
        /// SettingsUpdatingBackwashSpeeds.
        /// </summary>
        public static string SettingsGettingBackwashSpeeds { get { return GetLocalisedString("SettingsGettingBackwashSpeeds"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The values differ between languages and are
        /// returned as stored.
        /// </summary>
        public static string SettingsMoreInformationButton { get { return GetLocalisedString("SettingsMoreInformationButton"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved without fallback for built-in
        /// languages.
        /// </summary>
        public static string SettingsMoreInformationHelp { get { return GetLocalisedString("SettingsMoreInformationHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, the section label for the more-information
        /// entry.
        /// </summary>
        public static string SettingsMoreInformationLabel { get { return GetLocalisedString("SettingsMoreInformationLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. Its long text is returned whole, including
        /// the double space after the first sentence in the default value.
        /// </summary>
        public static string SettingsPrimeSpeedCheck { get { return GetLocalisedString("SettingsPrimeSpeedCheck"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, independent of SettingsPrimeSpeedLabel.
        /// </summary>
        public static string SettingsPrimeSpeedHelp { get { return GetLocalisedString("SettingsPrimeSpeedHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. The sv value omits the first half of the
        /// compound label the other languages carry.
        /// </summary>
        public static string SettingsPrimeSpeedLabel { get { return GetLocalisedString("SettingsPrimeSpeedLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, a progress message for the priming-speed
        /// update.
        /// </summary>
        public static string SettingsPrimeSpeedUpdating { get { return GetLocalisedString("SettingsPrimeSpeedUpdating"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, with the same value in each, so the result
        /// does not vary by language.
        /// </summary>
        public static string SettingsPumpID { get { return GetLocalisedString("SettingsPumpID"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It matches ManualModeUpdateFailed text in
        /// some languages, but the keys are separate.
        /// </summary>
        public static string SettingsUpdatingBackwashFailed { get { return GetLocalisedString("SettingsUpdatingBackwashFailed"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, resolved from the cached device language.
        /// </summary>
        public static string SettingsUpdatingBackwashSpeeds { get { return GetLocalisedString("SettingsUpdatingBackwashSpeeds"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is distinct from ScheduleModeSpeedLabel.
        /// </summary>
        public static string SpeedLabel { get { return GetLocalisedString("SpeedLabel"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is separate from UnknownErrorMessage,
        /// though the texts are close in several languages.
        /// </summary>
        public static string UnexpectedErrorMessage { get { return GetLocalisedString("UnexpectedErrorMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It pairs with UnknownErrorTitle and
        /// UnknownErrorMessage by naming only.
        /// </summary>
        public static string UnknownErrorHelp { get { return GetLocalisedString("UnknownErrorHelp"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, independent of UnexpectedErrorMessage.
        /// </summary>
        public static string UnknownErrorMessage { get { return GetLocalisedString("UnknownErrorMessage"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries, so each built-in language supplies its own
        /// title.
        /// </summary>
        public static string UnknownErrorTitle { get { return GetLocalisedString("UnknownErrorTitle"); } }
        /// <summary>
        /// Present in all eight built-in dictionaries. It is separate from AppVersion, which labels
        /// the app's version specifically.
        /// </summary>
        public static string Version { get { return GetLocalisedString("Version"); } }
        /// <summary>
        /// Only the default dictionary holds this key, with the value "0". Every device language
        /// receives "0" through the default fallback unless a merged dictionary supplies another
        /// value.
        /// </summary>
        public static string VerticalScaleZeroText { get { return GetLocalisedString("VerticalScaleZeroText"); } }

      /// <summary>
      /// The outer key is a language tag compared against CultureInfo.IetfLanguageTag, or the
      /// DefaultLanguage key; the inner dictionary maps property names to text. It holds eight
      /// entries: de, es, fr, it, nl, pt-PT, default and sv. Only pt-PT carries a region, so pt-BR
      /// devices do not match it. Collection initializers call Add, which throws on a duplicate
      /// key, so a repeated key in any literal would make the type initializer fail on first use of
      /// the class. Entry order has no effect on lookups.
      /// </summary>
      private static readonly Dictionary<string, Dictionary<string, string>> baseDictionaries = new Dictionary<string, Dictionary<string, string>>
      {
		  {"de", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Versuchen Sie es erneut"},
{"ErrorAlertTitle", "Ups!"},
{"UnexpectedErrorMessage", "Ein unerwarteter Fehler ist aufgetreten."},
{"AppName", "Bluetooth-Pumpensteuerung"},
{"Version", "Version"},
{"PumpModelNameAU200", "ProMaster VSD200"},
{"PumpModelNameAU400", "ProMaster Premium VSD400"},
{"PumpModelNameInternational200", "Silensor Pro SP200SV"},
{"PumpModelNameInternational400", "SilensorPro Premium"},
{"PumpModelNameUnknown", "Modell nicht gefunden"},
{"FlowUnitsLongNameMetric", "Liter/Min."},
{"FlowUnitsLongNameUSCustomary", "Gallonen/Min"},
{"FlowUnitsLongNameCubicMetres", "m³/Stunde"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/STUNDE"},
{"FlowUnitsLongNameError", "Anlagenfehler"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/STD"},
{"FlowUnitsNameError", "Einheit Fehl"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/Std."},
{"FlowUnitsShortestNameError", "FEHL"},
{"FlowUnitsLongFormNameMetric", "LITERS PRO MINUTE"},
{"FlowUnitsLongFormNameUSCustomary", "GALLONEN PRO MINUTE"},
{"FlowUnitsLongFormNameCubicMetres", "KUBIKMETER PRO STUNDE"},
{"FlowUnitsLongFormNameError", "EINHEIT FEHLER"},
{"ScanButtonLabelScan", "SCANNEN"},
{"ScanButtonLabelScanAgain", "ERNEUT SCANNEN"},
{"ScanButtonLabelScanning", "SCANVORGANG LÄUFT ..."},
{"ScanButtonLabelConnecting", "VERBINDUNG WIRD HERGESTELLT ..."},
{"ScanWelcomeToPriralinApp", "Willkommen in der Priralin Bluetooth-Pumpensteuerungs-App."},
{"ScanHelp", "Stellen Sie sich zur Verbindung Ihrer Pumpe einfach in deren Nähe, stellen Sie sicher, dass ihr „Bluetooth“-Modus aktiviert ist und berühren Sie die Scan-Taste."},
{"ScanPumpFound", "Pumpe gefunden"},
{"ScanNowConnecting", "Die Verbindung mit Ihrer Pumpe wird hergestellt."},
{"SpeedLabel", "GESCHWINDIGKEIT"},
{"GettingScheduleData", "Programmdaten werden abgerufen"},
{"ScanControllerBluetoothOffAlert", "Bluetooth ist deaktiviert.\nBitte aktivieren Sie Bluetooth und versuchen Sie es erneut"},
{"ScanControllerLocationPermissionReqd", "Bluetooth-Genehmigung erforderlich. Bitte genehmigen Sie Bluetooth-Verbindungen von diesem Gerät aus."},
{"ScanControllerMinSpeedAlertTitle", "Benutzen Sie einen externen Timer oder ein Chlorgasgerät mit Ihrer Pumpe?"},
{"ScanControllerMinSpeedAlertMessage", "Wir stellen eine Mindestpumpgeschwindigkeit ein, damit Ihre Pumpe niemals trocken läuft. Dies kann später im Einstellungsmenü geändert werden."},
{"AlertButtonPositive", "Ja"},
{"AlertButtonNegative", "Nein"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Abbrechen"},
{"AlertErrorInitialisingPump", "Fehler bei der Initialisierung der Pumpe, bitte starten Sie die Pumpe und die App neu und versuchen Sie es noch einmal."},
{"AlertAuthFailedTitle", "Ihr Gerät konnte nicht authentifiziert werden"},
{"AlertAuthFailedMessage", "Versuchen Sie für eine erneute Verbindung, die Pumpe aus- und wieder einzuschalten"},
{"ScanPumpNotFound", "Keine Pumpe gefunden"},
{"ScanPumpNotFoundInfo", "Bitte vergewissern Sie sich, dass Ihre Pumpe eingeschaltet und in Reichweite ist. Den Einstellknopf erst auf ‚Off‘ und dann wieder auf ‚Bluetooth' stellen und es erneut versuchen."},
{"ScanPumpNotFoundExtraHelp", "HILFE, MEINE PUMPE KWIRD NICHT GEFUNDEN"},
{"CouldNotConnectTitle", "Die Verbindung konnte nicht hergestellt werden"},
{"CouldNotConnectHelp", "Die Verbindung konnte nicht hergestellt werden"},
{"BluetoothOffTitle", "Bluetooth aus"},
{"BluetoothPermissionsRequired", "Bluetooth-Genehmigungen erforderlich"},
{"BluetoothPermissionsHelp", "Bitte genehmigen Sie Bluetooth-Verbindungen für diese App."},
{"UnknownErrorTitle", "Etwas ist schiefgegangen"},
{"UnknownErrorMessage", "Ein unerwarteter Fehler ist aufgetreten"},
{"UnknownErrorHelp", "Bitte schalten Sie die Pumpe aus und wieder ein und starten Sie die App neu"},
{"ScheduleModeNameDaily", "Tageszyklus"},
{"ScheduleModeNameWeekly", "Wochenzyklus"},
{"ScheduleModeNameError", "Der Modus wurde nicht gefunden"},
{"ModeSwitchButtonLabelSchedule", "IN DEN PROGRAMM-MODUS WECHSELN"},
{"ModeSwitchButtonLabelManual", "IN DEN MANUELLEN MODUS WECHSELN"},
{"ModeExceedMaxSpeedTitle", "Geschwindigkeit kann nicht über dem Höchstwert eingestellt werden."},
{"ModeExceedMaxSpeedMessage", "Wenn Sie Ihre Pumpe schneller laufen lassen möchten, ändern Sie das Limit in den Einstellungen. Bitte stellen Sie sicher, dass Ihr Pool-Setup diese Geschwindigkeit erreicht."},
{"ModePumpFaultTitle", "Pumpenfehler"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sitzen amet, ne duo wisi nonumi, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pumpe nicht zurückgesetzt"},
{"ModePumpFaultNotResetHelp", "Sie haben versucht, die Werkseinstellungen für Ihre Pumpe wiederherzustellen, sie wurde jedoch nicht zurückgesetzt./n/nBitte versuchen Sie es erneut./nStellen Sie sicher, dass Ihre Pumpe im Pairing-Modus ist, bevor Sie sie zurücksetzen"},
{"ManualModeTitleLabel", "MANUELLER MODUS"},
{"ManualModeUpdatingSending", "Wird gesendet"},
{"ManualModeUpdateFailed", "Update fehlgeschlagen"},
{"ModeFaultContinue", "FORTFAHREN"},
{"ModeFaultBluetoothTurnedOffTitle", "Bluetooth ist ausgeschaltet"},
{"ModeFaultBluetoothTurnedOffMessage", "Bitte aktivieren Sie Bluetooth erneut und verbinden Sie es erneut."},
{"ModeFaultConnectionLostTitle", "Bluetooth-Verbindung verloren"},
{"ModeFaultDisconnectedTitle", "Bluetooth-Verbindung unterbrochen"},
{"ModeFaultMessage", "Versuchen Sie, die Verbindung erneut herzustellen."},
{"ModePumpInfoConnectedLabel", "VERBUNDEN"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "PROGRAMM-MODUS"},
{"ScheduleModeCycleLabelDaily", "TAGESZYKLUS"},
{"ScheduleModeCycleLabelWeekly", "WOCHENZYKLUS"},
{"ScheduleModeSpeedLabel", "AKTUELLE GESCHWINDIGKEIT"},
{"ScheduleModeSettingsControllerTitle", "Zeitplan-Modus"},
{"ScheduleModeSettingsCancelButtonLabel", "Abbrechen"},
{"ScheduleModeSettingsSaveButtonLabel", "Speichern"},
{"ScheduleModeSettingsSaving", "Speichern auf Pumpe"},
{"ScheduleModeInitialisingAndSaving", "Pumpe wird initialisiert und Programm gespeichert"},
{"ScheduleModeValuesAboveMaxTitle", "Eine oder mehrere Zeitplangeschwindigkeiten wurden über dem Systemmaximum gefunden."},
{"ScheduleModeValuesAboveMaxMessage", "Bitte passen Sie diese Geschwindigkeiten an oder ändern Sie die maximale Geschwindigkeit."},
{"SettingsControllerTitle", "Einstellungen"},
{"FlowRateUnitsLabel", "DURCHFLUSSEINHEITEN"},
{"SettingsBackWashSpeedLabel", "RÜCKSPÜLGESCHWINDIGKEIT"},
{"SettingsUpdatingBackwashSpeeds", "Rückspülgeschwindigkeiten werden upgedated"},
{"SettingsUpdatingBackwashFailed", "Update fehlgeschlagen"},
{"SettingsGettingBackwashSpeeds", "Rückspülgeschwindigkeiten werden von der Pumpe abgerufen"},
{"SettingsBackwashTryAgain", "Versuchen Sie es erneut"},
{"SettingsMoreInformationLabel", "MEHR INFORMATIONEN"},
{"SettingsBackWashHelp", "Benutzen Sie den manuellen Einstellknopf an der Pumpe, um die Pumpe in den Rückspülmodus zu stellen."},
{"SettingControllerExternalTimerLabel", "EXTERNER TIMER VORHANDEN"},
{"SettingControllerExternalTimerHelp", "Falls Sie einen externen Timer oder ein Chlorgasgerät haben, stellen Sie ihn/es an. Dies stellt eine Mindestgeschwindigkeit für die Pumpe ein, um sicherzugehen, dass sie niemals trocken läuft."},
{"SettingsDisconnectLabel", "VERBINDUNG TRENNEN"},
{"SettingsDisconnectButton", "VERBINDUNG MIT DER PUMPE TRENNEN"},
{"SettingsDisconnectHelp", "Sie können die Verbindung mit der Pumpe jederzeit wiederherstellen"},
{"SettingsFactoryResetLabel", "WIEDERHERSTELLUNG DER WERKSEINSTELLUNGEN"},
{"SettingsFactoryResetButton", "PUMPE ZURÜCKSETZEN"},
{"SettingsFactoryResetHelp", "Dies löscht alle Einstellungen der Pumpe. Die Verbindung wird getrennt"},
{"SettingsFactoryResetUsePairingMode", "Um die Pumpe zurückzusetzen, müssen Sie Zugriff auf deren Einstellknopf haben"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Haben Sie Ihre Pumpe auf Bluetooth eingestellt?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Stellen Sie Ihre Pumpe durch Drehen des Einstellknopfes auf ‚Off‘ und wieder zurück auf \"Bluetooth“ auf Verbinden"},
{"SettingsMoreInformationHelp", "Mehr Informationen über Ihre Bluetooth-Pumpensteuerung, diese App oder andere Priralin-Produkte finden Sie auf unserer Webseite."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "Möchten Sie die Werkseinstellungen Ihrer Pumpe wirklich wiederherstellen?"},
{"ResetAlertMessage", "Bitte drehen Sie den Pumpen-Einstellknopf auf ‚Off‘ und zurück auf ‚Bluetooth', um die Reset-Funktion zu aktivieren"},
{"ExtTimerAlertTitle", "Sind Sie sicher?"},
{"ExtTimerAlertMessage", "Mit einem Druck auf Ok bestätigen Sie, dass kein externer Timer oder Chlorgasgerät vorhanden ist."},
{"AppVersion", "App Version"},
{"BuildVersion", "Aufbau"},
{"PumpFirmwareVersion", "Firmware-Version der Pumpe"},
{"PumpPCBVersion", "PCB-Version der Pumpe"},
{"SettingsPrimeSpeedLabel", "ANSAUGGESCHWINDIGKEIT/MAX GESCHWINDIGKEIT"},
{"SettingsPrimeSpeedHelp", "Das ist die Geschwindigkeit, mit der Ihre Pumpe beim Starten arbeitet."},
{"SettingsPrimeSpeedUpdating", "Ansauggeschwindigkeit wird upgedated"},
{"SettingsPrimeSpeedCheck", "Vergewissern Sie sich, dass die Einstellung der Ansauggeschwindigkeit für das korrekte Ansaugen des Systems geeignet ist. Diese Einstellung wird zur maximalen Geschwindigkeit und erlaubt dem Benutzer nicht, diese Geschwindigkeit manuell zu überschreiten. Die Rückspülgeschwindigkeit ist nun auf die Vorspülgeschwindigkeit begrenzt."},
{"SettingsControllerGettingPumpSettings", "Pumpeneinstellungen abrufen"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Pumpenfehler/nÜberstrom"},
{"FaultNameOvervoltage", "Pumpenfehler/nÜberspannung"},
{"FaultNameEarthFault", "Pumpenfehler/nErdschluss"},
{"FaultNameSystemFault", "Pumpenfehler/nSystemfehler"},
{"FaultNameUnderVoltage", "Pumpenfehler/nUnterspannung"},
{"FaultNameOutputPhaseFault", "Pumpenfehler/nAusgangsphasenfehler"},
{"FaultNameUnderTemperature", "Pumpenfehler/nUntertemperatur"},
{"FaultNameOverTemperature", "Pumpenfehler/nÜbertemperatur"},
{"FaultNameMotorStalled", "Pumpenfehler/nMotor blockiert"},
{"FaultNameMotorOverTemperature", "Pumpenfehler/nMotorübertemperatur"},
{"FaultNameMotorUnderload_LossOfPrime", "Pumpenfehler/nUnterbelastet / Saugkraftverlust"},
{"FaultNamePowerOverload", "Pumpenfehler/nSpannungsüberlastung"},
{"FaultNameEEPROMChecksumError", "Pumpenfehler/nEEPROM Prüfsumme"},
{"FaultNameWatchdogError", "Pumpenfehler/nWatchdog-Fehler"},
{"FaultNameBackEMFProtection", "Pumpenfehler/nGegen-EMK-Schutz"},
{"FaultNameThermistorFault", "Pumpenfehler/nThermistorfehler"},
{"FaultNameSafeTorqueOffFault", "Pumpenfehler/nSafe Torque Off"},
{"FaultNameInternalBusCommunication", "Pumpenfehler/nInterne Buskommunikation"},
{"FaultNameApplicationError", "Pumpenfehler/nAnwendungsfehler"},
{"FaultNameIGBTTemperatureTooHigh", "Pumpenfehler/nIGBT-Temperatur hoch"},
{"FaultName_4mAAnalogueInputFault", "Pumpenfehler/n4 mA Analogeingangsfehler"},
{"FaultNameExternalFault", "Pumpenfehler/nExterner Fehler"},
{"FaultNameKeypadCommunicationFault", "Pumpenfehler/nTastatur-Kommunikationsfehler"},
{"FaultNameFieldbusCommunicationFault", "Pumpenfehler/nFeldbus-Kommunikationsfehler"},
{"FaultNameFieldbusInterfaceError", "Pumpenfehler/nFeldbus-Schnittstellenfehler"},
{"FaultNameDefault", "Pumpenfehler"},
{"FaultDescriptionOvercurrent", "Prüfen Sie, dass sich der Motor frei drehen kann./nTrennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionOvervoltage", "Problem mit der Versorgungsspannung. Wenn die Leistung wieder normal ist, trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen."},
{"FaultDescriptionEarthFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionSystemFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen."},
{"FaultDescriptionUnderVoltage", "Problem mit der Versorgungsspannung./nWenn die Leistung wieder normal ist, trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen."},
{"FaultDescriptionOutputPhaseFault", "Wenn die Leistung wieder normal ist, trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionUnderTemperature", "Pumpe ist zu kalt (Temperatur von unter -10°C)"},
{"FaultDescriptionOverTemperature", "Die Pumpe ist zu heiß. Prüfen Sie die Umgebungstemperatur. Stellen Sie die geringstmögliche Geschwindigkeit ein, falls die Umgebungstemperatur zu hoch ist."},
{"FaultDescriptionMotorStalled", "Prüfen Sie, dass sich der Motor frei drehen kann./nTrennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen."},
{"FaultDescriptionMotorOverTemperature", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Verringern Sie die Geschwindigkeit der Pumpe.Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Prüfen Sie, dass genug Wasser in der Pumpe ist./nTrennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionPowerOverload", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionEEPROMChecksumError", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionWatchdogError", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionBackEMFProtection", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionThermistorFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionSafeTorqueOffFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionInternalBusCommunication", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionApplicationError", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescription_4mAAnalogueInputFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionExternalFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionKeypadCommunicationFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionFieldbusCommunicationFault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionFieldbusInterfaceError", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."},
{"FaultDescriptionDefault", "Trennen Sie die Pumpe 1 Minute lang vom Stromnetz und schließen Sie sie dann wieder an, um sie zurückzusetzen. Wenn das Problem weiter besteht, kontaktieren Sie den nächstgelegenen Händler."}
      }},
	  {"es", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "Aceptar"},
{"AlertRetryButtonLabel", "Reintentar"},
{"ErrorAlertTitle", "¡Uups!"},
{"UnexpectedErrorMessage", "Se ha producido un error inesperado."},
{"AppName", "Controlador de bomba por bluetooth"},
{"Version", "Versión"},
{"PumpModelNameUnknown", "Modelo no encontrado"},
{"FlowUnitsLongNameMetric", "Litros/min"},
{"FlowUnitsLongNameUSCustomary", "Galones/min"},
{"FlowUnitsLongNameCubicMetres", "m³/Hora"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/HORA"},
{"FlowUnitsLongNameError", "Error de unidades"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/H"},
{"FlowUnitsNameError", "Err. unidad"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/H"},
{"FlowUnitsShortestNameError", "Err"},
{"FlowUnitsLongFormNameMetric", "LITROS POR MINUTO"},
{"FlowUnitsLongFormNameUSCustomary", "GALONES POR MINUTO"},
{"FlowUnitsLongFormNameCubicMetres", "METROS CÚBICOS POR HORA"},
{"FlowUnitsLongFormNameError", "ERROR DE UNIDADES"},
{"ScanButtonLabelScan", "ESCANEAR"},
{"ScanButtonLabelScanAgain", "VOLVER A ESCANEAR"},
{"ScanButtonLabelScanning", "ESCANEANDO..."},
{"ScanButtonLabelConnecting", "CONECTANDO..."},
{"ScanWelcomeToPriralinApp", "Bienvenido a la app Controlador de Bomba por Bluetooth de Priralin."},
{"ScanHelp", "Para conectar su bomba, simplemente colóquese cerca de ella, compruebe que la opción «Bluetooth» esté activada y pulse el botón «Escanear»."},
{"ScanPumpFound", "Bomba encontrada"},
{"ScanNowConnecting", "Estamos conectando con su bomba."},
{"SpeedLabel", "VELOCIDAD"},
{"GettingScheduleData", "Obteniendo datos de programación"},
{"ScanControllerBluetoothOffAlert", "El bluetooth está desactivado. \nActive el bluetooth e inténtelo de nuevo."},
{"ScanControllerLocationPermissionReqd", "Permiso bluetooth necesario. Permita la conexión bluetooth de este dispositivo."},
{"ScanControllerMinSpeedAlertTitle", "¿Está utilizando un temporizador o dosificador de cloro externo con su bomba?"},
{"ScanControllerMinSpeedAlertMessage", "Estableceremos una velocidad mínima para que su bomba nunca funcione seca. Podrá modificar esta configuración más tarde en el menú «Ajustes»."},
{"AlertButtonPositive", "Sí"},
{"AlertButtonNegative", "No"},
{"AlertButtonOK", "Aceptar"},
{"AlertButtonCancel", "Cancelar"},
{"AlertErrorInitialisingPump", "Error al iniciar la bomba. Reinicie la aplicación y la bomba y vuelva a intentarlo."},
{"AlertAuthFailedTitle", "No se pudo autenticar su dispositivo"},
{"AlertAuthFailedMessage", "Pruebe a desconectar y conectar la bomba para sincronizarla de nuevo"},
{"ScanPumpNotFound", "Bomba no encontrada"},
{"ScanPumpNotFoundInfo", "Compruebe que la bomba esté encendida y dentro del alcance. Ahora presione «Off», después vuelva a «Bluetooth» e inténtelo de nuevo."},
{"ScanPumpNotFoundExtraHelp", "AYUDA, NO SE ENCUENTRA MI BOMBA"},
{"CouldNotConnectTitle", "No se pudo conectar"},
{"CouldNotConnectHelp", "No se pudo conectar"},
{"BluetoothOffTitle", "Bluetooth apagado"},
{"BluetoothPermissionsRequired", "Permiso bluetooth necesario"},
{"BluetoothPermissionsHelp", "Permita la conexión bluetooth de esta app."},
{"UnknownErrorTitle", "Se ha producido un error"},
{"UnknownErrorMessage", "Se ha producido un error inesperado"},
{"UnknownErrorHelp", "Apague la bomba, luego enciéndala y reinicie la app"},
{"ScheduleModeNameDaily", "Ciclo diario"},
{"ScheduleModeNameWeekly", "Ciclo semanal"},
{"ScheduleModeNameError", "Modo no encontrado"},
{"ModeSwitchButtonLabelSchedule", "CAMBIAR A MODO PROGRAMACIÓN"},
{"ModeSwitchButtonLabelManual", "CAMBIAR A MODO MANUAL"},
{"ModeExceedMaxSpeedTitle", "No se puede establecer la velocidad por encima del límite máximo."},
{"ModeExceedMaxSpeedMessage", "Si desea ejecutar su bomba más rápido, cambie el límite en la configuración. Por favor, asegúrese de que la configuración de su piscina sea capaz de esa velocidad."},
{"ModePumpFaultTitle", "Fallo de la bomba"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Bomba no reiniciada"},
{"ModePumpFaultNotResetHelp", "Ha intentado restablecer los valores de fábrica de la bomba pero no se ha restablecido./n/nVuelva a intentarlo./nCompruebe que la bomba esté en modo sincronización antes de restablecerla"},
{"ManualModeTitleLabel", "MODO MANUAL"},
{"ManualModeUpdatingSending", "Enviando"},
{"ManualModeUpdateFailed", "Fallo de actualización"},
{"ModeFaultContinue", "CONTINUAR"},
{"ModeFaultBluetoothTurnedOffTitle", "bluetooth ha sido apagado"},
{"ModeFaultBluetoothTurnedOffMessage", "Por favor, vuelva a habilitar bluetooth y vuelva a conectarse."},
{"ModeFaultConnectionLostTitle", "Conexión bluetooth interrumpida"},
{"ModeFaultDisconnectedTitle", "Bluetooth desconectado"},
{"ModeFaultMessage", "Vuelva a intentarlo."},
{"ModePumpInfoConnectedLabel", "CONECTADO"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "MODO PROGRAMACIÓN"},
{"ScheduleModeCycleLabelDaily", "CICLO DIARIO"},
{"ScheduleModeCycleLabelWeekly", "CICLO SEMANAL"},
{"ScheduleModeSpeedLabel", "VELOCIDAD ACTUAL"},
{"ScheduleModeSettingsControllerTitle", "Modo programación"},
{"ScheduleModeSettingsCancelButtonLabel", "Cancelar"},
{"ScheduleModeSettingsSaveButtonLabel", "Guardar"},
{"ScheduleModeSettingsSaving", "Guardando en la bomba"},
{"ScheduleModeInitialisingAndSaving", "Iniciando bomba y guardando programación"},
{"ScheduleModeValuesAboveMaxTitle", "Se encontraron una o más velocidades de programación por encima del máximo del sistema."},
{"ScheduleModeValuesAboveMaxMessage", "Ajuste estas velocidades o cambie la configuración de velocidad máxima."},
{"SettingsControllerTitle", "Ajustes"},
{"FlowRateUnitsLabel", "UNIDADES DE CAUDAL"},
{"SettingsBackWashSpeedLabel", "VELOCIDAD DE RETROLAVADO"},
{"SettingsUpdatingBackwashSpeeds", "Actualizando velocidades de retrolavado"},
{"SettingsUpdatingBackwashFailed", "Fallo de actualización"},
{"SettingsGettingBackwashSpeeds", "Obteniendo velocidades de retrolavado de la bomba"},
{"SettingsBackwashTryAgain", "Volver a intentarlo"},
{"SettingsMoreInformationLabel", "MÁS INFORMACIÓN"},
{"SettingsBackWashHelp", "Para poner la bomba en modo retrolavado, use el control manual de la bomba."},
{"SettingControllerExternalTimerLabel", "TEMPORIZADOR EXTERNO PRESENTE"},
{"SettingControllerExternalTimerHelp", "Si tiene un temporizador o un dosificador de cloro externo, active esta opción. Esto fijará una velocidad mínima para la bomba garantizando que no funcione nunca seca."},
{"SettingsDisconnectLabel", "DESCONECTAR"},
{"SettingsDisconnectButton", "DESCONECTAR DE LA BOMBA"},
{"SettingsDisconnectHelp", "Puede volver a sincronizarla en cualquier momento"},
{"SettingsFactoryResetLabel", "RESTABLECIMIENTO DE FÁBRICA"},
{"SettingsFactoryResetButton", "RESTABLECER BOMBA"},
{"SettingsFactoryResetHelp", "Esto borrará toda la configuración de la bomba. Se desconectará."},
{"SettingsFactoryResetUsePairingMode", "Deberá acceder al menú de la bomba para restablecer"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "¿Has configurado la bomba para Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Configure la bomba para sincronizar cambiando a OFF y, a continuación, a Bluetooth"},
{"SettingsMoreInformationHelp", "Para más información sobre el controlador de bomba por bluetooth, esta app u otros productos Priralin, visite nuestra web."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.COM.EXAMPLE"},
{"ResetAlertTitle", "¿Está seguro de que quiere restablecer los valores de fábrica de la bomba?"},
{"ResetAlertMessage", "Pulse el botón «Off» de la bomba, luego vuelva a «Bluetooth» para habilitar la función de restablecimiento."},
{"ExtTimerAlertTitle", "¿Está seguro?"},
{"ExtTimerAlertMessage", "Al pulsar «Aceptar», confirma que no hay presente ningún temporizador o dosificador de cloro externo."},
{"AppVersion", "Versión de la app"},
{"BuildVersion", "construir"},
{"PumpFirmwareVersion", "Versión del firmware de la bomba"},
{"PumpPCBVersion", "Versión del PCB de la bomba"},
{"SettingsPrimeSpeedLabel", "VELOCIDAD DE CEBADO/MÁX VELOCIDAD"},
{"SettingsPrimeSpeedHelp", "Esta es la velocidad a la que su bomba funcionará cuando se inicie."},
{"SettingsPrimeSpeedUpdating", "Actualizando velocidad de cebado"},
{"SettingsPrimeSpeedCheck", "Compruebe que la configuración de la velocidad de cebado sea adecuada para cebar correctamente el sistema. Esta configuración se convierte en la velocidad máxima y no permitirá que el usuario exceda manualmente esta configuración de velocidad. La velocidad de retrolavado ahora estará limitada a la velocidad de cebado."},
{"SettingsControllerGettingPumpSettings", "Obtener la configuración de la bomba"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Fallo de la bomba/nSobrecorriente"},
{"FaultNameOvervoltage", "Fallo de la bomba/nSobretensión"},
{"FaultNameEarthFault", "Fallo de la bomba/nFuga a tierra"},
{"FaultNameSystemFault", "Fallo de la bomba/nFallo del sistema"},
{"FaultNameUnderVoltage", "Fallo de la bomba/nSubtensión"},
{"FaultNameOutputPhaseFault", "Fallo de la bomba/nFallo de fase de salida"},
{"FaultNameUnderTemperature", "Fallo de la bomba/nBaja temperatura"},
{"FaultNameOverTemperature", "Fallo de la bomba/nSobrecalentamiento"},
{"FaultNameMotorStalled", "Fallo de la bomba/nMotor detenido"},
{"FaultNameMotorOverTemperature", "Fallo de la bomba/nSobrecalentamiento del motor"},
{"FaultNameMotorUnderload_LossOfPrime", "Fallo de la bomba/nBaja carga / Pérdida de cebado"},
{"FaultNamePowerOverload", "Fallo de la bomba/nSobrecarga de corriente"},
{"FaultNameEEPROMChecksumError", "Fallo de la bomba/nSuma de control EEPROM"},
{"FaultNameWatchdogError", "Fallo de la bomba/nError función vigilancia"},
{"FaultNameBackEMFProtection", "Fallo de la bomba/nProtección EMF trasera"},
{"FaultNameThermistorFault", "Fallo de la bomba/nFallo del termistor"},
{"FaultNameSafeTorqueOffFault", "Fallo de la bomba/nDesconexión segura de par"},
{"FaultNameInternalBusCommunication", "Fallo de la bomba/nComunicación del bus interno"},
{"FaultNameApplicationError", "Fallo de la bomba/nError de aplicación"},
{"FaultNameIGBTTemperatureTooHigh", "Fallo de la bomba/nTemperatura alta IGBT"},
{"FaultName_4mAAnalogueInputFault", "Fallo de la bomba/nFallo de entrada analógica 4mA"},
{"FaultNameExternalFault", "Fallo de la bomba/nFallo externo"},
{"FaultNameKeypadCommunicationFault", "Fallo de la bomba/nError de comunicación de teclado"},
{"FaultNameFieldbusCommunicationFault", "Fallo de la bomba/nError de comunicación de bus de campo"},
{"FaultNameFieldbusInterfaceError", "Fallo de la bomba/nError de interfaz del bus de campo"},
{"FaultNameDefault", "Fallo de bomba"},
{"FaultDescriptionOvercurrent", "Compruebe que el motor gire libremente./nDesconecte durante 1 minuto y vuelva a conectar para reiniciar. Si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionOvervoltage", "Problema de tensión de la alimentación. Cuando vuelva la corriente, desconecte durante un minuto y vuelva a conectar para reiniciar."},
{"FaultDescriptionEarthFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionSystemFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar."},
{"FaultDescriptionUnderVoltage", "Problema de tensión de la alimentación./nCuando vuelva la corriente, desconecte durante 1 minuto y vuelva a conectar para reiniciar."},
{"FaultDescriptionOutputPhaseFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionUnderTemperature", "La bomba está demasiado fría (temperatura inferior a -10ºC)."},
{"FaultDescriptionOverTemperature", "La bomba está demasiado caliente. Compruebe la temperatura ambiente. Seleccione la velocidad más baja posible si la temperatura es demasiado alta."},
{"FaultDescriptionMotorStalled", "Compruebe que el motor gire libremente./nDesconecte durante 1 minuto y vuelva a conectar para reiniciar."},
{"FaultDescriptionMotorOverTemperature", "Desconecte durante 1 minuto, vuelva a conectar y reduzca la velocidad de la bomba, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Compruebe que el motor gire libremente./nDesconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionPowerOverload", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionEEPROMChecksumError", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionWatchdogError", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionBackEMFProtection", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionThermistorFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionSafeTorqueOffFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionInternalBusCommunication", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionApplicationError", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescription_4mAAnalogueInputFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionExternalFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionKeypadCommunicationFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionFieldbusCommunicationFault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionFieldbusInterfaceError", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."},
{"FaultDescriptionDefault", "Desconecte durante 1 minuto y vuelva a conectar para reiniciar, si el problema persiste, contacte con su distribuidor más cercano."}
      }},
	  {"fr", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Réessayer"},
{"ErrorAlertTitle", "Oups!"},
{"UnexpectedErrorMessage", "Une erreur inattendue s'est produite."},
{"AppName", "Contrôleur pompe Bluetooth"},
{"Version", "Version"},
{"PumpModelNameUnknown", "Modèle non reconnu"},
{"FlowUnitsLongNameMetric", "Litres/Min"},
{"FlowUnitsLongNameUSCustomary", "Gallon/Min"},
{"FlowUnitsLongNameCubicMetres", "m³/heure"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/HEURE"},
{"FlowUnitsLongNameError", "Erreur d'unité"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/HR"},
{"FlowUnitsNameError", "Err unité"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/H"},
{"FlowUnitsShortestNameError", "Err"},
{"FlowUnitsLongFormNameMetric", "LITRES PAR MINUTE"},
{"FlowUnitsLongFormNameUSCustomary", "GALLONS PAR MINUTE"},
{"FlowUnitsLongFormNameCubicMetres", "METRES CUBES PAR HEURE"},
{"FlowUnitsLongFormNameError", "ERREUR D'UNITES"},
{"ScanButtonLabelScan", "SCANNER"},
{"ScanButtonLabelScanAgain", "SCANNER A NOUVEAU"},
{"ScanButtonLabelScanning", "EN TRAIN DE SCANNER..."},
{"ScanButtonLabelConnecting", "EN TRAIN DE SE CONNECTER..."},
{"ScanWelcomeToPriralinApp", "Bienvenue dans l'application de contrôle de la pompe Priralin Silensor Bluetooth"},
{"ScanHelp", "Pour connecter votre pompe, tenez-vous à proximité, assurez vous d'être réglé sur \"Bluetooth\" et appuyer sur le bouton \"Scanner\""},
{"ScanPumpFound", "Pompe reconnue"},
{"ScanNowConnecting", "Nous nous connectons à votre pompe."},
{"SpeedLabel", "VITESSE"},
{"GettingScheduleData", "Obtenir des données de programmation"},
{"ScanControllerBluetoothOffAlert", "Le Bluetooth est éteint. \nVeuillez activer le Bluetooth et recommencer."},
{"ScanControllerLocationPermissionReqd", "Permission Bluetooth requise. Veuillez autoriser les connections Bluetooth depuis cet appareil."},
{"ScanControllerMinSpeedAlertTitle", "Utilisez-vous une horloge externe ou un électrolyseur avec votre pompe?"},
{"ScanControllerMinSpeedAlertMessage", "Nous allons régler une vitesse minimale de la pompe pour qu'elle ne fonctionne jamais à sec. Cela peut être modifié plus tard dans le menu des paramètres."},
{"AlertButtonPositive", "Oui"},
{"AlertButtonNegative", "Non"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Annuler"},
{"AlertErrorInitialisingPump", "Erreur d'initialisation de la pompe, veuillez redémarrer la pompe et l'application puis réessayer."},
{"AlertAuthFailedTitle", "Impossible d'authentifier votre appareil"},
{"AlertAuthFailedMessage", "Essayez d'éteindre la pompe et de l'appairer à nouveau"},
{"ScanPumpNotFound", "Pompe non reconnue"},
{"ScanPumpNotFoundInfo", "Veuillez vous assurer que votre pompe est sous tension et que vous êtes à portée. Maintenant, mettez la molette sur \"Off\", puis revenez sur \"Bluetooth\" et réessayez."},
{"ScanPumpNotFoundExtraHelp", "A l'aide! Je ne trouve pas ma pompe"},
{"CouldNotConnectTitle", "Impossible de se connecter"},
{"CouldNotConnectHelp", "Impossible de se connecter"},
{"BluetoothOffTitle", "Bluetooth éteint"},
{"BluetoothPermissionsRequired", "Permissions Bluetooth Requises"},
{"BluetoothPermissionsHelp", "Veuillez autoriser le Bluetooth pour cette application."},
{"UnknownErrorTitle", "Quelque chose s'est mal déroulé"},
{"UnknownErrorMessage", "Une erreur inattendue est apparue"},
{"UnknownErrorHelp", "Veuillez éteindre puis rallumer la pompe et redémarrer l'application"},
{"ScheduleModeNameDaily", "Cycle journalier"},
{"ScheduleModeNameWeekly", "Cycle hebdomadaire"},
{"ScheduleModeNameError", "Mode non reconnu"},
{"ModeSwitchButtonLabelSchedule", "PASSER EN MODE PROGRAMMATION"},
{"ModeSwitchButtonLabelManual", "PASSER EN MODE MANUEL"},
{"ModeExceedMaxSpeedTitle", "Impossible de définir la vitesse au-dessus de la limite maximale."},
{"ModeExceedMaxSpeedMessage", "Si vous souhaitez faire fonctionner votre pompe plus rapidement, modifiez la limite dans les paramètres. Veuillez vous assurer que l'équipement de votre bassin est compatible avec cette vitesse."},
{"ModePumpFaultTitle", "Erreur pompe"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pompe non réinitialisée"},
{"ModePumpFaultNotResetHelp", "Vous avez tenté de réinitialiser les paramètres usine de votre pompe mais celle-ci n'a pas été réinitialisée. Veuillez réessayer. Assurez-vous que votre pompe est en mode Appairage avant la réinitialisation"},
{"ManualModeTitleLabel", "MODE MANUEL"},
{"ManualModeUpdatingSending", "Envoi"},
{"ManualModeUpdateFailed", "Echec de la mise à jour"},
{"ModeFaultContinue", "CONTINUER"},
{"ModeFaultBluetoothTurnedOffTitle", "Votre bluetooth a été éteint"},
{"ModeFaultBluetoothTurnedOffMessage", "Veuillez réactiver le bluetooth et vous reconnecter."},
{"ModeFaultConnectionLostTitle", "Connection Bluetooth perdue"},
{"ModeFaultDisconnectedTitle", "Bluetooth déconnecté"},
{"ModeFaultMessage", "Veuillez essayer de vous reconnecter."},
{"ModePumpInfoConnectedLabel", "CONNECTE"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "MODE PROGRAMMATION"},
{"ScheduleModeCycleLabelDaily", "CYCLE JOURNALIER"},
{"ScheduleModeCycleLabelWeekly", "CYCLE HEBDOMADAIRE"},
{"ScheduleModeSpeedLabel", "VITESSE ACTUELLE"},
{"ScheduleModeSettingsControllerTitle", "Mode Programmation"},
{"ScheduleModeSettingsCancelButtonLabel", "Annuler"},
{"ScheduleModeSettingsSaveButtonLabel", "Sauvegarder"},
{"ScheduleModeSettingsSaving", "Sauvegarder sur la pompe"},
{"ScheduleModeInitialisingAndSaving", "Initialisation de la pompe et sauvegarde de la programmation"},
{"ScheduleModeValuesAboveMaxTitle", "Une ou plusieurs vitesses programmées sont supérieures au maximum du système."},
{"ScheduleModeValuesAboveMaxMessage", "Veuillez ajuster ces vitesses, ou modifier la vitesse maximum dans les paramètres."},
{"SettingsControllerTitle", "Paramètres"},
{"FlowRateUnitsLabel", "UNITES DE DEBIT"},
{"SettingsBackWashSpeedLabel", "VITESSE DU CONTRE-LAVAGE"},
{"SettingsUpdatingBackwashSpeeds", "Mise à jour des vitesses de contre-lavage"},
{"SettingsUpdatingBackwashFailed", "La mise a jour a échoué"},
{"SettingsGettingBackwashSpeeds", "Obtenir les vitesses de contre-lavage de la pompe"},
{"SettingsBackwashTryAgain", "Réessayez"},
{"SettingsMoreInformationLabel", "PLUS D'INFORMATION"},
{"SettingsBackWashHelp", "Pour mettre la pompe en mode contre-lavage, utilisez la molette manuelle de la pompe"},
{"SettingControllerExternalTimerLabel", "HORLOGE EXTERNE PRESENTE"},
{"SettingControllerExternalTimerHelp", "Si vous avez une horloge externe ou un électrolyseur, réglez ceci sur \"on\". Cela définira une vitesse minimum afin de s'assurer que la pompe ne fonctionnera jamais à sec."},
{"SettingsDisconnectLabel", "DECONNECTER"},
{"SettingsDisconnectButton", "DECONNECTER DE LA POMPE"},
{"SettingsDisconnectHelp", "Vous pouvez ré-appairer à n'importe quel moment"},
{"SettingsFactoryResetLabel", "REINITIALISATION DES PARAMETRES D'USINE"},
{"SettingsFactoryResetButton", "REINITIALISATION  DE LA POMPE"},
{"SettingsFactoryResetHelp", "Cela supprimera tous les paramétrages de la pompe. Vous serez déconnecté."},
{"SettingsFactoryResetUsePairingMode", "Vous aurez besoin d'accéder à la molette de la pompe pour réinitialiser"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Avez-vous réglé votre pompe sur Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Mettez votre pompe en mode appairage en tournant la molette sur Off, puis revenez sur Bluetooth."},
{"SettingsMoreInformationHelp", "Consulter notre site, pour plus d'informations sur votre pompe Bluetooth, sur l'application ou sur les autres produits Priralin."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "Etes-vous certain de vouloir rétablir les paramètres usine de votre pompe?"},
{"ResetAlertMessage", "Veuillez tourner la molette sur \"Off\" puis revenir sur \"Bluetooth\" pour activer la fonction de réinitialisation."},
{"ExtTimerAlertTitle", "Etes-vous sûr?"},
{"ExtTimerAlertMessage", "En sélectionnant OK, vous confirmez qu'il n'y a pas d'horloge externe or d'électrolyseur présent."},
{"AppVersion", "Version de l'application"},
{"BuildVersion", "Construction"},
{"PumpFirmwareVersion", "Version du logiciel de la pompe"},
{"PumpPCBVersion", "Version de la carte électronique de la pompe"},
{"SettingsPrimeSpeedLabel", "VITESSE D'AMORCAGE/VITESSE MAX"},
{"SettingsPrimeSpeedHelp", "Ceci est la vitesse à laquelle votre pompe fonctionnera à son démarrage."},
{"SettingsPrimeSpeedUpdating", "Mise à jour de la vitesse d'amorçage"},
{"SettingsPrimeSpeedCheck", "Assurez-vous que le réglage de la vitesse d'amorçage est suffisante pour amorcer correctement le système. Ce paramètre devient la vitesse maximale et ne permet pas à l'utilisateur de dépasser manuellement ce paramètre de vitesse. La vitesse de lavage à contre-courant sera maintenant limitée à la vitesse d'amorçage."},
{"SettingsControllerGettingPumpSettings", "Obtenir les paramètres de la pompe"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Défaut pompe/nSurintensité"},
{"FaultNameOvervoltage", "Défaut pompe/nSurtension"},
{"FaultNameEarthFault", "Défaut pompe/nDéfaut terre"},
{"FaultNameSystemFault", "Défaut pompe/nErreur Système"},
{"FaultNameUnderVoltage", "Défaut pompe/nSous tension"},
{"FaultNameOutputPhaseFault", "Défaut pompe/nErreur phase de sortie"},
{"FaultNameUnderTemperature", "Défaut pompe/nSous-chauffe"},
{"FaultNameOverTemperature", "Défaut pompe/nSurchauffe"},
{"FaultNameMotorStalled", "Défaut pompe/nMoteur bloqué"},
{"FaultNameMotorOverTemperature", "Défaut pompe/nSurchauffe moteur"},
{"FaultNameMotorUnderload_LossOfPrime", "Défaut pompe/nSous charge / Perte amorçage"},
{"FaultNamePowerOverload", "Défaut pompe/nSurcharge d'alimentation électronique"},
{"FaultNameEEPROMChecksumError", "Défaut pompe/nEEPROM Checksum"},
{"FaultNameWatchdogError", "Défaut pompe/nWatchdog Error"},
{"FaultNameBackEMFProtection", "Défaut pompe/nBack EMF Protection"},
{"FaultNameThermistorFault", "Défaut pompe/nErreur thermistance"},
{"FaultNameSafeTorqueOffFault", "Défaut pompe/nSafe Torque Off"},
{"FaultNameInternalBusCommunication", "Défaut pompe/nCommunication bus interne"},
{"FaultNameApplicationError", "Défaut pompe/nErreur application"},
{"FaultNameIGBTTemperatureTooHigh", "Défaut pompe/nSurchauffe transistor bipolaire à grille isolée"},
{"FaultName_4mAAnalogueInputFault", "Défaut pompe/nErreur entrée analogique 4 mA"},
{"FaultNameExternalFault", "Défaut pompe/nErreur externe"},
{"FaultNameKeypadCommunicationFault", "Défaut pompe/nErreur communication clavier"},
{"FaultNameFieldbusCommunicationFault", "Défaut pompe/nErreur communication Fieldbus"},
{"FaultNameFieldbusInterfaceError", "Défaut pompe/nErreur interface Fieldbus"},
{"FaultNameDefault", "Défaut pompe"},
{"FaultDescriptionOvercurrent", "Vérifiez que le moteur est capable de tourner librement./nDébranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionOvervoltage", "Problème de tension d'alimentation. Lorsque l'alimentation est revenue à la normale, débranchez pendant 1 minute et rebranchez pour réinitialiser."},
{"FaultDescriptionEarthFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionSystemFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser."},
{"FaultDescriptionUnderVoltage", "Problème de tension d'alimentation. Lorsque l'alimentation est revenue à la normale, débranchez pendant 1 minute et rebranchez pour réinitialiser."},
{"FaultDescriptionOutputPhaseFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionUnderTemperature", "Pompe trop froide (température en dessous de -10°C)."},
{"FaultDescriptionOverTemperature", "Surchauffe de la pompe. Vérifiez la température ambiante. Réglez la vitesse la plus basse possible si la température ambiante est trop élevée."},
{"FaultDescriptionMotorStalled", "Vérifiez que le moteur est capable de tourner librement./nDébranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionMotorOverTemperature", "Débranchez pendant 1 minute, rebranchez pour réinitialiser et diminuer la vitesse de la pompe. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Vérifiez s'il y a suffisamment d'eau dans la pompe./nDébranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionPowerOverload", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionEEPROMChecksumError", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionWatchdogError", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionBackEMFProtection", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionThermistorFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionSafeTorqueOffFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionInternalBusCommunication", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionApplicationError", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescription_4mAAnalogueInputFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionExternalFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionKeypadCommunicationFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionFieldbusCommunicationFault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionFieldbusInterfaceError", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."},
{"FaultDescriptionDefault", "Débranchez pendant 1 minute et rebranchez pour réinitialiser. Si le problème persiste, contactez votre revendeur."}
      }},
	  {"it", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Riprova"},
{"ErrorAlertTitle", "Oops!"},
{"UnexpectedErrorMessage", "Si è verificato un errore imprevisto."},
{"AppName", "Controller pompa bluetooth"},
{"Version", "Versione"},
{"PumpModelNameUnknown", "Modello non trovato"},
{"FlowUnitsLongNameMetric", "Litri/Min"},
{"FlowUnitsLongNameUSCustomary", "Galloni/Min"},
{"FlowUnitsLongNameCubicMetres", "m³/h"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/H"},
{"FlowUnitsLongNameError", "Errore unità"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/HR"},
{"FlowUnitsNameError", "Err. Un."},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/H"},
{"FlowUnitsShortestNameError", "Err"},
{"FlowUnitsLongFormNameMetric", "LITRI AL MINUTO"},
{"FlowUnitsLongFormNameUSCustomary", "GALLONI AL MINUTO"},
{"FlowUnitsLongFormNameCubicMetres", "METRI CUBICI ALL’ORA"},
{"FlowUnitsLongFormNameError", "ERRORE UNITA’"},
{"ScanButtonLabelScan", "SCANSIONE"},
{"ScanButtonLabelScanAgain", "NUOVA SCANSIONE"},
{"ScanButtonLabelScanning", "SCANSIONE IN CORSO..."},
{"ScanButtonLabelConnecting", "CONNESSIONE IN CORSO..."},
{"ScanWelcomeToPriralinApp", "Benvenuto nell’App Bluetooth Pump Controller di Priralin."},
{"ScanHelp", "Per collegare la pompa, occorre semplicemente posizionarsi vicino alla pompa, assicurarsi che sia impostata su “Bluetooth” e premere il pulsante di scansione"},
{"ScanPumpFound", "Pompa trovata"},
{"ScanNowConnecting", "Stiamo collegando la pompa."},
{"SpeedLabel", "VELOCITA’"},
{"GettingScheduleData", "Ottenere i dati di pianificazione"},
{"ScanControllerBluetoothOffAlert", "Il Bluetooth è spento.\nSi prega di abilitare il bluetooth, quindi riprovare"},
{"ScanControllerLocationPermissionReqd", "Autorizzazione bluetooth richiesta. Si prega di autorizzare le connessioni bluetooth da questo dispositivo."},
{"ScanControllerMinSpeedAlertTitle", "Si utilizza un temporizzatore esterno o un cloratore con la pompa?"},
{"ScanControllerMinSpeedAlertMessage", "mposteremo una velocità minima per la pompa in modo che non si funzioni mai a vuoto. Questo può essere modificato successivamente dal menù impostazioni."},
{"AlertButtonPositive", "Sì"},
{"AlertButtonNegative", "No"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Cancella"},
{"AlertErrorInitialisingPump", "Errore di inizializzazione della pompa, si prega di riavviare la pompa e l’applicazione e riprovare."},
{"AlertAuthFailedTitle", "Non è stato possibile autenticare il suo dispositivo"},
{"AlertAuthFailedMessage", "Provare a spegnere la pompa e ad accenderla per associarli di nuovo"},
{"ScanPumpNotFound", "Nessuna pompa trovata"},
{"ScanPumpNotFoundInfo", "Si prega di assicurarsi che la pompa si accesa e che si rientri nella gamma indicata. Ora posizionare il selettore su “Off”, quindi di nuovo su “Bluetooth” e riprovare."},
{"ScanPumpNotFoundExtraHelp", "HO BISOGNO DI ASSISTENZA, LA MIA POMPA NON VIENE RICONOSCIUTA"},
{"CouldNotConnectTitle", "Impossibile connettersi"},
{"CouldNotConnectHelp", "Impossibile connettersi"},
{"BluetoothOffTitle", "Bluetooth spento"},
{"BluetoothPermissionsRequired", "Autorizzazioni bluetooth richieste"},
{"BluetoothPermissionsHelp", "Si prega concedere le autorizzazioni bluetooth per questa app."},
{"UnknownErrorTitle", "Qualcosa non ha funzionato"},
{"UnknownErrorMessage", "Si è verificato un errore imprevisto"},
{"UnknownErrorHelp", "Si prega di spegnere la pompa, quindi riavviarla e riavviare l'applicazione"},
{"ScheduleModeNameDaily", "Ciclo giornaliero"},
{"ScheduleModeNameWeekly", "Ciclo settimanale"},
{"ScheduleModeNameError", "Modalità non trovata"},
{"ModeSwitchButtonLabelSchedule", "PASSARE ALLA MODALITA’ PIANIFICAZIONE"},
{"ModeSwitchButtonLabelManual", "PASSARE ALLA MODALITA’ MANUALE"},
{"ModeExceedMaxSpeedTitle", "Impossibile impostare la velocità oltre il limite massimo."},
{"ModeExceedMaxSpeedMessage", "Se si desidera eseguire la pompa più rapidamente, modificare il limite nelle impostazioni. Assicurati che la configurazione della tua piscina sia capace di quella velocità."},
{"ModePumpFaultTitle", "Guasto della pompa"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pompa non ripristinata"},
{"ModePumpFaultNotResetHelp", "Si è provato a riportare la pompa alle impostazioni di fabbrica, ma non ha effettuato il ripristino./n/nSi prega di riprovare./n/nAssicurarsi di aver impostato la pompa sulla modalità di associazione prima di effettuare il ripristino"},
{"ManualModeTitleLabel", "MODALITA’ MANUALE"},
{"ManualModeUpdatingSending", "Invio"},
{"ManualModeUpdateFailed", "Aggiornamento non riuscito"},
{"ModeFaultContinue", "CONTINUA"},
{"ModeFaultBluetoothTurnedOffTitle", "Bluetooth è stato spento"},
{"ModeFaultBluetoothTurnedOffMessage", "Riattiva il bluetooth e riconnettiti."},
{"ModeFaultConnectionLostTitle", "Connessione bluetooth perduta"},
{"ModeFaultDisconnectedTitle", "Bluetooth disconnesso"},
{"ModeFaultMessage", "Si prega di provare a riconnettersi."},
{"ModePumpInfoConnectedLabel", "CONNESSO"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "MODALITA’ PIANIFICAZIONE"},
{"ScheduleModeCycleLabelDaily", "CICLO GIORNALIERO"},
{"ScheduleModeCycleLabelWeekly", "CICLO SETTIMANALE"},
{"ScheduleModeSpeedLabel", "VELOCITA’ CORRENTE"},
{"ScheduleModeSettingsControllerTitle", "Modalità di pianificazione"},
{"ScheduleModeSettingsCancelButtonLabel", "Cancella"},
{"ScheduleModeSettingsSaveButtonLabel", "Salva"},
{"ScheduleModeSettingsSaving", "Salvataggio sulla pompa"},
{"ScheduleModeInitialisingAndSaving", "Avvio della pompa e salvataggio pianificazione"},
{"ScheduleModeValuesAboveMaxTitle", "Una o più velocità di pianificazione sono state trovate sopra il massimo del sistema."},
{"ScheduleModeValuesAboveMaxMessage", "Si prega di regolare queste velocità, o modificare l'impostazione della velocità massima."},
{"SettingsControllerTitle", "Impostazioni"},
{"FlowRateUnitsLabel", "REGIME DEL MOTORE UNITA’"},
{"SettingsBackWashSpeedLabel", "VELOCITA’ DI CONTROLAVAGGIO"},
{"SettingsUpdatingBackwashSpeeds", "Aggiornamento della velocità di controlavaggio"},
{"SettingsUpdatingBackwashFailed", "Aggiornamento non riuscito"},
{"SettingsGettingBackwashSpeeds", "Rilevamento delle velocità di controlavaggio dalla pompa"},
{"SettingsBackwashTryAgain", "Riprovare"},
{"SettingsMoreInformationLabel", "MAGGIORI INFORMAZIONI"},
{"SettingsBackWashHelp", "Per mettere la pompa in modalità di controlavaggio, usare il selettore manuale sulla pompa."},
{"SettingControllerExternalTimerLabel", "TEMPORIZZATORE ESTERNO PRESENTE"},
{"SettingControllerExternalTimerHelp", "Se si dispone di un temporizzatore esterno o di un cloratore, impostarli su “on” (acceso). Così facendo si imposterà una velocità minima per la pompa, garantendo che non funzioni mai a vuoto."},
{"SettingsDisconnectLabel", "DISCONNESSIONE"},
{"SettingsDisconnectButton", "DISCONNETTERSI DALLA POMPA"},
{"SettingsDisconnectHelp", "E’ possibile riassociare i dispositivi in qualsiasi momento"},
{"SettingsFactoryResetLabel", "RIPRISTINO ALLE CONDIZIONI DI FABBRICA"},
{"SettingsFactoryResetButton", "RIPRISTINO DELLA POMPA"},
{"SettingsFactoryResetHelp", "Questo cancellerà tutte le impostazioni sulla pompa. Il suo dispositivo sarà disconnesso"},
{"SettingsFactoryResetUsePairingMode", "Sarà necessario accedere al selettore della pompa per il ripristino"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Ha impostato la pompa su Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Impostare la pompa per l’associazione ruotando il selettore su off (spento), quindi di nuovo su Bluetooth"},
{"SettingsMoreInformationHelp", "Per maggiori informazioni sul suo controller bluetooth per la pompa, questa applicazione o su altri prodotti Priralin, si prega di visitare il nostro sito internet."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "E’ sicuro di voler ripristinare la pompa alle condizioni di fabbrica?"},
{"ResetAlertMessage", "Ruotare il selettore della pompa su “Off” (Spento), quindi di nuovo su “Bluetooth” per abilitare la funzione di ripristino."},
{"ExtTimerAlertTitle", "E’ proprio sicuro?"},
{"ExtTimerAlertMessage", "Selezionando OK si verifica che non ci siano temporizzatori esterni o cloratori presenti."},
{"AppVersion", "Versione App"},
{"BuildVersion", "Struttura"},
{"PumpFirmwareVersion", "Versione firmware della pompa"},
{"PumpPCBVersion", "Versione PCB della pompa"},
{"SettingsPrimeSpeedLabel", "VELOCITA’ INIZIALE/MASSIMA VELOCITÀ"},
{"SettingsPrimeSpeedHelp", "E’ la velocità a cui la pompa funzionerà all’avvio."},
{"SettingsPrimeSpeedUpdating", "Aggiornamento della velocità iniziale"},
{"SettingsPrimeSpeedCheck", "Assicurarsi che le impostazioni della velocità iniziale siano adeguate ad avviare il sistema in modo corretto. Questa impostazione diventa la velocità massima e non consente all'utente di superare manualmente questa impostazione di velocità. La velocità di controlavaggio sarà ora limitata alla velocità di innesco."},
{"SettingsControllerGettingPumpSettings", "Ottenere le impostazioni della pompa"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Guasto della pompa/nSovracorrente"},
{"FaultNameOvervoltage", "Guasto della pompa/nSovratensione"},
{"FaultNameEarthFault", "Guasto della pompa/nGuasto di terra"},
{"FaultNameSystemFault", "Guasto della pompa/nGuasto di sistema"},
{"FaultNameUnderVoltage", "Guasto della pompa/nSottotensione"},
{"FaultNameOutputPhaseFault", "Guasto della pompa/nGuasto di fase in uscita"},
{"FaultNameUnderTemperature", "Guasto della pompa/nTemperatura troppo bassa"},
{"FaultNameOverTemperature", "Guasto della pompa/nSovratemperatura"},
{"FaultNameMotorStalled", "Guasto della pompa/nMotore in stallo"},
{"FaultNameMotorOverTemperature", "Guasto della pompa/nSovratemperatura motore"},
{"FaultNameMotorUnderload_LossOfPrime", "Guasto della pompa/nSottocarico/Mancato adescamento"},
{"FaultNamePowerOverload", "Guasto della pompa/nSovraccarico"},
{"FaultNameEEPROMChecksumError", "Guasto della pompa/nVerifica EEPROM"},
{"FaultNameWatchdogError", "Guasto della pompa/nErrore di watchdog"},
{"FaultNameBackEMFProtection", "Guasto della pompa/nProtezione EME posteriore"},
{"FaultNameThermistorFault", "Guasto della pompa/nGuasto termistore"},
{"FaultNameSafeTorqueOffFault", "Guasto della pompa/nCoppia di sicurezza spenta"},
{"FaultNameInternalBusCommunication", "Guasto della pompa/nComunicazione bus interna"},
{"FaultNameApplicationError", "Guasto della pompa/nErrore applicazione"},
{"FaultNameIGBTTemperatureTooHigh", "Guasto della pompa/nTemperatura IGBT elevata"},
{"FaultName_4mAAnalogueInputFault", "Guasto della pompa/nGuasto Ingresso analogico 4 mA"},
{"FaultNameExternalFault", "Guasto della pompa/nGuasto esterno"},
{"FaultNameKeypadCommunicationFault", "Guasto della pompa/nErrore di comunicazione tastiera"},
{"FaultNameFieldbusCommunicationFault", "Guasto della pompa/nErrore di comunicazione Fieldbus"},
{"FaultNameFieldbusInterfaceError", "Guasto della pompa/nErrore interfaccia fieldbus"},
{"FaultNameDefault", "Guasto della pompa"},
{"FaultDescriptionOvercurrent", "Verificare che il motore sia in grado di ruotare liberamente./nScollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionOvervoltage", "Problema di alimentazione. Quando la corrente è di nuovo normale, scollegare per 1 minuto e ricollegare per eseguire il ripristino."},
{"FaultDescriptionEarthFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionSystemFault", "Scollegare per 1 minuto e ricollegare per eseguire il ripristino."},
{"FaultDescriptionUnderVoltage", "Poblema di alimentazione./nQuando la corrente è di nuovo normale, scollegare per 1 minuto e ricollegare per eseguire il ripristino."},
{"FaultDescriptionOutputPhaseFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionUnderTemperature", "La pompa è troppo fredda (temperatura inferiore a -10°C)."},
{"FaultDescriptionOverTemperature", "La pompa è troppo calda. Verificare la temperatura ambientale. Impostare la velocità inferiore possibile se la temperatura ambientale è troppo alta."},
{"FaultDescriptionMotorStalled", "Verificare che il motore sia in grado di ruotare liberamente./nScollegare per 1 minuto e inserire di nuovo la spina per ripristinare."},
{"FaultDescriptionMotorOverTemperature", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare e ridurre la velocità della pompa, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Verificare che ci sia abbastanza acqua nella pompa./nScollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionPowerOverload", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionEEPROMChecksumError", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionWatchdogError", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionBackEMFProtection", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionThermistorFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionSafeTorqueOffFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionInternalBusCommunication", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionApplicationError", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescription_4mAAnalogueInputFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionExternalFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionKeypadCommunicationFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionFieldbusCommunicationFault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionFieldbusInterfaceError", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."},
{"FaultDescriptionDefault", "Scollegare per 1 minuto e inserire di nuovo la spina per ripristinare, se il problema persiste contattare il rivenditore più vicino."}
      }},
	  {"nl", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Probeer het opnieuw"},
{"ErrorAlertTitle", "Oeps"},
{"UnexpectedErrorMessage", "Er is een onverwachte fout opgetreden"},
{"AppName", "Bluetooth pompregelaar"},
{"Version", "Versie"},
{"PumpModelNameUnknown", "Model niet gevonden"},
{"FlowUnitsLongNameMetric", "Liter/mn"},
{"FlowUnitsLongNameUSCustomary", "Gallons/Mn"},
{"FlowUnitsLongNameCubicMetres", "m³/Uur"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/UUR"},
{"FlowUnitsLongNameError", "Eenheids fout"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/UUR"},
{"FlowUnitsNameError", "Unit fout"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/U"},
{"FlowUnitsShortestNameError", "Fout"},
{"FlowUnitsLongFormNameMetric", "LITER PER MINUUT"},
{"FlowUnitsLongFormNameUSCustomary", "GALLONS PER MINUUT"},
{"FlowUnitsLongFormNameCubicMetres", "KUBIEKE METER PER UUR"},
{"FlowUnitsLongFormNameError", "UNIT FOUT"},
{"ScanButtonLabelScan", "SCANNEN"},
{"ScanButtonLabelScanAgain", "NOGMAALS SCANNEN"},
{"ScanButtonLabelScanning", "SCANNEN…"},
{"ScanButtonLabelConnecting", "AANSLUITING…"},
{"ScanWelcomeToPriralinApp", "Welkom bij de Priralin Bluetooth pompregelaar App."},
{"ScanHelp", "Voor het aansluiten van uw pomp, blijf in de buurt van de pomp en zorg ervoor dat deze is ingesteld op \"Bluetooth\" en tik op de scannen knop"},
{"ScanPumpFound", "Pomp gevonden"},
{"ScanNowConnecting", "We zijn bezig met het verbinding met uw pomp."},
{"SpeedLabel", "SNELHEID"},
{"GettingScheduleData", "Verkrijg planning data"},
{"ScanControllerBluetoothOffAlert", "Bluetooth is uitgeschakeld.\nActiveer Bluetooth en probeer opnieuw"},
{"ScanControllerLocationPermissionReqd", "Bluetooth autorisatie vereist. Autoriseer de Bluetooth aansluitingen van dit apparaat."},
{"ScanControllerMinSpeedAlertTitle", "Gebruikt u een externe klok of een elektrolyse apparaat met uw pomp?"},
{"ScanControllerMinSpeedAlertMessage", "Wij stellen een minimale pomp snelheid in zodat de pomp noit droog draait. Dit kan later gewijzigd worden in het menu van de instellingen."},
{"AlertButtonPositive", "Ja"},
{"AlertButtonNegative", "Nee"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Annuleren"},
{"AlertErrorInitialisingPump", "Fout bij initialisering van de pomp, start de pomp opnieuw op en probeer de app opnieuw."},
{"AlertAuthFailedTitle", "Kon uw apparaat niet verifiëren"},
{"AlertAuthFailedMessage", "Probeer de pomp uit te schakelen en koppel opnieuw"},
{"ScanPumpNotFound", "Geen pomp gevonden"},
{"ScanPumpNotFoundInfo", "Zorg ervoor dat uw pomp elektrisch is aangesloten en u zich binnen het bereik bevindt. Zet nu de knop op 'Uit', dan weer op 'Bluetooth' en probeer het opnieuw."},
{"ScanPumpNotFoundExtraHelp", "HELP, MIJN POMP WERD NIET GEVONDEN"},
{"CouldNotConnectTitle", "Er kon geen verbinding gemaakt worden"},
{"CouldNotConnectHelp", "Er kon geen verbinding gemaakt worden"},
{"BluetoothOffTitle", "Bluetooth uitschakelen"},
{"BluetoothPermissionsRequired", "Bluetooth-machtigingen vereist"},
{"BluetoothPermissionsHelp", "Sta bluetooth machtigingen toe voor dit"},
{"UnknownErrorTitle", "Er ging iets mis"},
{"UnknownErrorMessage", "Er is een onverwachte fout opgetreden"},
{"UnknownErrorHelp", "Schakel de pomp uit en vervolgens weer aan en start de app opnieuw"},
{"ScheduleModeNameDaily", "Dagelijkse cyclus"},
{"ScheduleModeNameWeekly", "Wekelijkse cyclus"},
{"ScheduleModeNameError", "Modus Niet gevonden"},
{"ModeSwitchButtonLabelSchedule", "OVERSCHAKELEN NAAR DE PLAN MODUS"},
{"ModeSwitchButtonLabelManual", "OVERSCHAKELEN NAAR DE HANDMATIGE MODUS"},
{"ModeExceedMaxSpeedTitle", "Kan de snelheid niet boven de maximumlimiet zetten."},
{"ModeExceedMaxSpeedMessage", "Als u uw pomp sneller wilt laten werken, wijzigt u de limiet in de instellingen. Zorg ervoor dat uw zwembadopstelling in staat is om die snelheid te bereiken."},
{"ModePumpFaultTitle", "Storing pomp"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pomp niet gereset"},
{"ModePumpFaultNotResetHelp", "U heeft geprobeerd de fabrieksinstellingen van uw pomp te wijzigen, maar hij is niet gereset./n/nProbeer het opnieuw./nZorg ervoor dat u uw pomp in de koppelstand staat voordat u reset"},
{"ManualModeTitleLabel", "HANDMATIGE MODUS"},
{"ManualModeUpdatingSending", "Verstuur"},
{"ManualModeUpdateFailed", "Bijwerken mislukt"},
{"ModeFaultContinue", "GA DOOR"},
{"ModeFaultBluetoothTurnedOffTitle", "Bluetooth is uitgeschakeld"},
{"ModeFaultBluetoothTurnedOffMessage", "Schakel bluetooth opnieuw in en maak opnieuw verbinding."},
{"ModeFaultConnectionLostTitle", "Bluetooth verbinding verbroken"},
{"ModeFaultDisconnectedTitle", "Bluetooth verbroken"},
{"ModeFaultMessage", "Probeer opnieuw verbinding te maken."},
{"ModePumpInfoConnectedLabel", "VERBONDEN"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "SCHEMA-MODUS"},
{"ScheduleModeCycleLabelDaily", "DAGELIJKSE CYCLUS"},
{"ScheduleModeCycleLabelWeekly", "WEKELIJKSE CYCLUS"},
{"ScheduleModeSpeedLabel", "HUIDIGE SNELHEID"},
{"ScheduleModeSettingsControllerTitle", "Schema-modus"},
{"ScheduleModeSettingsCancelButtonLabel", "Annuleren"},
{"ScheduleModeSettingsSaveButtonLabel", "Opslaan"},
{"ScheduleModeSettingsSaving", "Opslaan naar pomp"},
{"ScheduleModeInitialisingAndSaving", "Initialiseren van pomp en energiebesparingsschema"},
{"ScheduleModeValuesAboveMaxTitle", "Een of meer schema snelheden werden gevonden boven het maximale systeem."},
{"ScheduleModeValuesAboveMaxMessage", "Pas deze snelheden aan of wijzig de instelling voor de maximumsnelheid."},
{"SettingsControllerTitle", "Instellingen"},
{"FlowRateUnitsLabel", "DEBIET EENHEDEN"},
{"SettingsBackWashSpeedLabel", "TERUGSPOEL SNELHEID"},
{"SettingsUpdatingBackwashSpeeds", "Update terugspoelingssnelheden"},
{"SettingsUpdatingBackwashFailed", "Update mislukt"},
{"SettingsGettingBackwashSpeeds", "Getting spat snelheden vanaf pomp"},
{"SettingsBackwashTryAgain", "Opnieuw proberen"},
{"SettingsMoreInformationLabel", "MEER INFORMATIE"},
{"SettingsBackWashHelp", "Om de pomp in terugspoel modus te zetten gebruikt u de handmatige schakelaar op de pomp."},
{"SettingControllerExternalTimerLabel", "EXTERNE TIMER AANWEZIG"},
{"SettingControllerExternalTimerHelp", "Als u een externe timer of chlorinator heeft, zet deze aan. Hierdoor ontstaat een minimale snelheid voor de pomp zodat deze nooit droogloopt."},
{"SettingsDisconnectLabel", "AFSLUITEN"},
{"SettingsDisconnectButton", "ONTKOPPEL VAN DE POMP"},
{"SettingsDisconnectHelp", "U kunt opnieuw en op elk gewenst moment weer aanzetten"},
{"SettingsFactoryResetLabel", "RESTE FABRIEKSINSTELLINGEN"},
{"SettingsFactoryResetButton", "RESET POMP"},
{"SettingsFactoryResetHelp", "Dit wist alle instellingen van de pomp. U wordt losgekoppeld"},
{"SettingsFactoryResetUsePairingMode", "U heeft toegang tot de pompeenheid nodig om te resetten"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Hebt u de pomp ingesteld op Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Stel uw te koppelen pomp op Uit en dan weer naar Bluetooth"},
{"SettingsMoreInformationHelp", "Voor meer informatie over de Bluetooth controller pomp, deze app of andere Priralin producten zie onze website."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "Weet u zeker dat u uw pomp naar de fabrieksinstellingen wilt resetten?"},
{"ResetAlertMessage", "Schakel de pomp naar 'Uit' en weer naar 'Bluetooth' om de reset-functie mogelijk te maken."},
{"ExtTimerAlertTitle", "Weet u het zeker?"},
{"ExtTimerAlertMessage", "Door te klikken op OK controleert u of er geen externe timer of chlorinator aanwezig."},
{"AppVersion", "App versie"},
{"BuildVersion", "bouwen"},
{"PumpFirmwareVersion", "Pomp firmware versie"},
{"PumpPCBVersion", "PCB versie pomp"},
{"SettingsPrimeSpeedLabel", "PRIMING SNELHEID/MAX SNELHEID"},
{"SettingsPrimeSpeedHelp", "Dit is de snelheid waarmee uw pomp loopt bij het starten."},
{"SettingsPrimeSpeedUpdating", "Update priming snelheid"},
{"SettingsPrimeSpeedCheck", "Zorg ervoor dat de priming snelheidsinstelling geschikt is om het systeem voldoende te primen. Deze instelling wordt de maximumsnelheid en biedt de gebruiker niet de mogelijkheid om deze snelheidsinstelling handmatig te overschrijden. De spoelsnelheid zal nu worden beperkt tot de primersnelheid."},
{"SettingsControllerGettingPumpSettings", "Pompinstellingen verkrijgen"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Storing pomp/nOverstroom"},
{"FaultNameOvervoltage", "Storing pomp/nOverspanning"},
{"FaultNameEarthFault", "Storing pomp/nProbleem met de massa"},
{"FaultNameSystemFault", "Storing pomp/nSysteemfout"},
{"FaultNameUnderVoltage", "Storing pomp/nOnderspanning"},
{"FaultNameOutputPhaseFault", "Storing pomp/nUitvoerfase storing"},
{"FaultNameUnderTemperature", "Storing pomp/nTe lage temperatuur"},
{"FaultNameOverTemperature", "Storing pomp/nTe hoge temperatuur"},
{"FaultNameMotorStalled", "Storing pomp/nMotor afgeslagen"},
{"FaultNameMotorOverTemperature", "Storing pomp/nMotor oververhit"},
{"FaultNameMotorUnderload_LossOfPrime", "Storing pomp/nOntlast / Loss of Prime"},
{"FaultNamePowerOverload", "Storing pomp/nOverbelasting Stroom"},
{"FaultNameEEPROMChecksumError", "Storing pomp/nEEPROM controlesom"},
{"FaultNameWatchdogError", "Storing pomp/nWatchdog fout"},
{"FaultNameBackEMFProtection", "Storing pomp/nEMF achter beveiliging"},
{"FaultNameThermistorFault", "Storing pomp/nThermistor storing"},
{"FaultNameSafeTorqueOffFault", "Storing pomp/nVeilig koppel uit"},
{"FaultNameInternalBusCommunication", "Storing pomp/nInterne buscommunicatie"},
{"FaultNameApplicationError", "Storing pomp/nApp fout"},
{"FaultNameIGBTTemperatureTooHigh", "Storing pomp/nIGBT-temperatuur hoog"},
{"FaultName_4mAAnalogueInputFault", "Storing pomp/n4 mA Analoge ingang storing"},
{"FaultNameExternalFault", "Storing pomp/nExterne fout"},
{"FaultNameKeypadCommunicationFault", "Storing pomp/nToetsenblok communicatiefout"},
{"FaultNameFieldbusCommunicationFault", "Storing pomp/nTerreinbus communicatiefout"},
{"FaultNameFieldbusInterfaceError", "Storing pomp/nTerreinbus interfacefout"},
{"FaultNameDefault", "Storing pomp"},
{"FaultDescriptionOvercurrent", "Controleer of de motor vrij kan draaien./nOntkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionOvervoltage", "Voedingsspanning probleem. Als de spanning weer normaal is, ontkoppel voor 1 minuut en steek de stekker weer in om te resetten"},
{"FaultDescriptionEarthFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionSystemFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten"},
{"FaultDescriptionUnderVoltage", "Voedingsspanning probleem./nAls de spanning weer normaal is, ontkopper voor 1 minuut en steek de stekker weer in om te resetten."},
{"FaultDescriptionOutputPhaseFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionUnderTemperature", "Pomp is te koud (temperatuur lager dan -10°C)."},
{"FaultDescriptionOverTemperature", "Pomp is te heet. Controleer de omgevingstemperatuur. Stel het laagst mogelijke toerental in indien de omgevingstemperatuur te hoog is."},
{"FaultDescriptionMotorStalled", "Controleer of de motor vrij kan draaien./nOntkoppel gedurende 1 minuut  en sluit hem dan weer aan om te resetten."},
{"FaultDescriptionMotorOverTemperature", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten en verlaag de pompsnelheid, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Controleer of er voldoende water in pomp./nOntkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionPowerOverload", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionEEPROMChecksumError", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionWatchdogError", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionBackEMFProtection", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionThermistorFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionSafeTorqueOffFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionInternalBusCommunication", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionApplicationError", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescription_4mAAnalogueInputFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionExternalFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionKeypadCommunicationFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionFieldbusCommunicationFault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionFieldbusInterfaceError", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."},
{"FaultDescriptionDefault", "Ontkoppel gedurende 1 minuut en steek de stekker weer in om te resetten, als het probleem blijft neem dan contact op met uw dichtstbijzijnde dealer."}
      }},
	  {"pt-PT", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Repetir"},
{"ErrorAlertTitle", "Ups!"},
{"UnexpectedErrorMessage", "Ocorreu um erro inesperado."},
{"AppName", "Controlador da Bomba via Bluetooth"},
{"Version", "Versão"},
{"PumpModelNameUnknown", "Modelo Não Encontrado"},
{"FlowUnitsLongNameMetric", "Litros/Min"},
{"FlowUnitsLongNameUSCustomary", "Galões/Min"},
{"FlowUnitsLongNameCubicMetres", "m³/Hora"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/HORA"},
{"FlowUnitsLongNameError", "Erro de Unidades"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/HR"},
{"FlowUnitsNameError", "Err Unid"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/H"},
{"FlowUnitsShortestNameError", "Err"},
{"FlowUnitsLongFormNameMetric", "LITROS POR MINUTO"},
{"FlowUnitsLongFormNameUSCustomary", "GALÕES POR MINUTO"},
{"FlowUnitsLongFormNameCubicMetres", "METROS CÚBICOS POR HORA"},
{"FlowUnitsLongFormNameError", "ERRO DE UNIDADES"},
{"ScanButtonLabelScan", "DIGITALIZAÇÃO"},
{"ScanButtonLabelScanAgain", "DIGITALIZAR DE NOVO"},
{"ScanButtonLabelScanning", "A DIGITALIZAR..."},
{"ScanButtonLabelConnecting", "A LIGAR..."},
{"ScanWelcomeToPriralinApp", "Bem-vindo à App Controlador da Bomba via Bluetooth Priralin."},
{"ScanHelp", "Para ligar a sua bomba, basta ficar perto dela, assegurar que tem a definição \"Bluetooth\" ativada e tocar no botão de digitalização."},
{"ScanPumpFound", "Bomba Encontrada"},
{"ScanNowConnecting", "Estamos agora a ligar-nos à sua bomba."},
{"SpeedLabel", "VELOCIDADE"},
{"GettingScheduleData", "A obter dados de programação"},
{"ScanControllerBluetoothOffAlert", "O Bluetooth está desligado.\nAtive o bluetooth e tente de novo"},
{"ScanControllerLocationPermissionReqd", "Permissão para Bluetooth necessária. Permita ligações via bluetooth a partir deste dispositivo."},
{"ScanControllerMinSpeedAlertTitle", "Está a utilizar um temporizador ou clorador externo com a sua bomba?"},
{"ScanControllerMinSpeedAlertMessage", "Definiremos uma velocidade mínima da bomba para que a sua bomba nunca fique seca. Esta velocidade pode ser alterada posteriormente no menu de definições."},
{"AlertButtonPositive", "Sim"},
{"AlertButtonNegative", "Não"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Cancelar"},
{"AlertErrorInitialisingPump", "Erro ao iniciar a bomba, por favor, reinicie a bomba e a app e tente de novo."},
{"AlertAuthFailedTitle", "Não foi possível autenticar o seu dispositivo"},
{"AlertAuthFailedMessage", "Tente desligar e ligar de novo a bomba para a emparelhar novamente"},
{"ScanPumpNotFound", "Nenhuma bomba encontrada"},
{"ScanPumpNotFoundInfo", "Por favor, certifique-se de que a sua bomba está ligada à corrente e que se encontra dentro do alcance. Agora, mude o marcador para 'Desligado' e, em seguida de novo para 'Bluetooth' e tente de novo."},
{"ScanPumpNotFoundExtraHelp", "AJUDA, NÃO É POSSÍVEL ENCONTRAR A MINHA BOMBA"},
{"CouldNotConnectTitle", "Não foi possível estabelecer ligação"},
{"CouldNotConnectHelp", "Não foi possível estabelecer ligação"},
{"BluetoothOffTitle", "Bluetooth desligado"},
{"BluetoothPermissionsRequired", "Permissões de Bluetooth Necessárias"},
{"BluetoothPermissionsHelp", "Por favor, permitir permissões de bluetooth para esta app."},
{"UnknownErrorTitle", "Algo correu mal"},
{"UnknownErrorMessage", "Ocorreu um erro inesperado"},
{"UnknownErrorHelp", "Por favor, desligue a bomba e, em seguida, ligue-a de novo e reinicie a app"},
{"ScheduleModeNameDaily", "Ciclo Diário"},
{"ScheduleModeNameWeekly", "Ciclo Semanal"},
{"ScheduleModeNameError", "Modo Não Encontrado"},
{"ModeSwitchButtonLabelSchedule", "MUDAR PARA O MODO DE PROGRAMAÇÃO"},
{"ModeSwitchButtonLabelManual", "MUDAR PARA O MODO MANUAL"},
{"ModeExceedMaxSpeedTitle", "Não é possível definir a velocidade acima do limite máximo."},
{"ModeExceedMaxSpeedMessage", "Se você gostaria de executar sua bomba mais rapidamente, altere o limite nas configurações. Por favor, certifique-se de que sua configuração de pool é capaz dessa velocidade."},
{"ModePumpFaultTitle", "Falha da Bomba"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Bomba Não Reiniciada"},
{"ModePumpFaultNotResetHelp", "Tentou repor as predefinições de fábrica na sua bomba, mas ela não foi reiniciada./n/nPor favor, tente de novo./nCertifique-se de que mudou a bomba para o modo de emparelhamento antes de a reiniciar"},
{"ManualModeTitleLabel", "MODO MANUAL"},
{"ManualModeUpdatingSending", "A enviar"},
{"ManualModeUpdateFailed", "A Atualização Falhou"},
{"ModeFaultContinue", "CONTINUAR"},
{"ModeFaultBluetoothTurnedOffTitle", "o bluetooth foi desativado"},
{"ModeFaultBluetoothTurnedOffMessage", "Or favor, reative o bluetooth e conecte-o novamente."},
{"ModeFaultConnectionLostTitle", "A Ligação via Bluetooth Perdeu-se"},
{"ModeFaultDisconnectedTitle", "Bluetooth Desligado"},
{"ModeFaultMessage", "Por favor, tente ligar de novo."},
{"ModePumpInfoConnectedLabel", "LIGADA"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "MODO DE PROGRAMAÇÃO"},
{"ScheduleModeCycleLabelDaily", "CICLO DIÁRIO"},
{"ScheduleModeCycleLabelWeekly", "CICLO SEMANAL"},
{"ScheduleModeSpeedLabel", "VELOCIDADE ATUAL"},
{"ScheduleModeSettingsControllerTitle", "Modo de Programação"},
{"ScheduleModeSettingsCancelButtonLabel", "Cancelar"},
{"ScheduleModeSettingsSaveButtonLabel", "Guardar"},
{"ScheduleModeSettingsSaving", "Guardar na bomba"},
{"ScheduleModeInitialisingAndSaving", "A Iniciar a Bomba e a guardar a programação"},
{"ScheduleModeValuesAboveMaxTitle", "Uma ou mais velocidades de programação foram encontradas acima do sistema máximo."},
{"ScheduleModeValuesAboveMaxMessage", "Ajuste estas velocidades ou altere a definição de velocidade máxima."},
{"SettingsControllerTitle", "Definições"},
{"FlowRateUnitsLabel", "UNIDADES DE CAUDAL"},
{"SettingsBackWashSpeedLabel", "VELOCIDADE DO RETORNO DO FLUXO"},
{"SettingsUpdatingBackwashSpeeds", "A atualizar as velocidades de retorno do fluxo"},
{"SettingsUpdatingBackwashFailed", "A atualização falhou"},
{"SettingsGettingBackwashSpeeds", "A obter velocidades de retorno do fluxo da bomba"},
{"SettingsBackwashTryAgain", "Tente de novo"},
{"SettingsMoreInformationLabel", "MAIS INFORMAÇÕES"},
{"SettingsBackWashHelp", "Para colocar a bomba em modo de retorno de fluxo, utilize o marcador manual da bomba."},
{"SettingControllerExternalTimerLabel", "TEMPORIZADOR EXTERNO PRESENTE"},
{"SettingControllerExternalTimerHelp", "Se tiver um temporizador ou clorador externo, defina-o como ligado. Esta definição configurará uma velocidade mínima para a bomba, assegurando que nunca fica seca."},
{"SettingsDisconnectLabel", "DESLIGAR"},
{"SettingsDisconnectButton", "DESLIGAR DA BOMBA"},
{"SettingsDisconnectHelp", "Pode reemparelhá-la de novo em qualquer momento"},
{"SettingsFactoryResetLabel", "PREDEFINIÇÃO DE FÁBRICA"},
{"SettingsFactoryResetButton", "REINICIAR BOMBA"},
{"SettingsFactoryResetHelp", "sta definição eliminará todas as definições da bomba. Será desligado"},
{"SettingsFactoryResetUsePairingMode", "Necessita de acesso ao marcador da bomba para a reiniciar"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Você configurou a bomba para Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Defina a bomba para emparelhamento, definindo o marcador como desligado e, em  seguida, de novo para Bluetooth"},
{"SettingsMoreInformationHelp", "Para obter mais informações sobre a sua bomba com controlador Bluetooth, esta app, ou outros produtos Priralin, visite o nosso website."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "Tem a certeza de que pretende repor as predefinições de fábrica na bomba?"},
{"ResetAlertMessage", "Rode o marcador da bomba para 'Desligado' e, em seguida, de novo para 'Bluetooth' para ativar a função de reposição."},
{"ExtTimerAlertTitle", "Tem a certeza?"},
{"ExtTimerAlertMessage", "Ao tocar em OK, verificará que não existe temporizador ou clorador externo presente."},
{"AppVersion", "Versão da App"},
{"BuildVersion", "construir"},
{"PumpFirmwareVersion", "Versão de firmware da bomba"},
{"PumpPCBVersion", "Versão de PCB da bomba"},
{"SettingsPrimeSpeedLabel", "VELOCIDADE DE PREPARAÇÃO/VELOCIDADE MAX"},
{"SettingsPrimeSpeedHelp", "Esta é a velocidade a que a bomba funcionará quando for iniciada."},
{"SettingsPrimeSpeedUpdating", "A atualizar velocidade de preparação"},
{"SettingsPrimeSpeedCheck", "Certifique-se de que a definição de velocidade de preparação é adequada para efetuar adequadamente a preparação do sistema. Essa configuração se torna a velocidade máxima e não permitirá que o usuário exceda manualmente essa configuração de velocidade. A velocidade de retrolavagem será agora limitada à velocidade de preparação."},
{"SettingsControllerGettingPumpSettings", "Obtendo configurações da bomba"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Falha da Bomba/nSobrecorrente"},
{"FaultNameOvervoltage", "Falha da Bomba/nSobretensão"},
{"FaultNameEarthFault", "Falha da Bomba/nFalha da Ligação à Terra"},
{"FaultNameSystemFault", "Falha da Bomba/nFalha do Sistema"},
{"FaultNameUnderVoltage", "Falha da Bomba/nSubtensão"},
{"FaultNameOutputPhaseFault", "Falha da Bomba/nFalha da Fase de Saída"},
{"FaultNameUnderTemperature", "Falha da Bomba/nTemperatura Demasiado Baixa"},
{"FaultNameOverTemperature", "Falha da Bomba/nTemperatura Demasiado Alta"},
{"FaultNameMotorStalled", "Falha da Bomba/nMotor Parado"},
{"FaultNameMotorOverTemperature", "Falha da Bomba/nExcesso de Temperatura no Motor"},
{"FaultNameMotorUnderload_LossOfPrime", "Falha da Bomba/nSubcarregada / Perda da Preparação"},
{"FaultNamePowerOverload", "Falha da Bomba/nSobrecarga de Alimentação"},
{"FaultNameEEPROMChecksumError", "Falha da Bomba/nSoma de Controlo de EEPROM"},
{"FaultNameWatchdogError", "Falha da Bomba/nErro do Alarme"},
{"FaultNameBackEMFProtection", "Falha da Bomba/nProteção EMF Posterior"},
{"FaultNameThermistorFault", "Falha da Bomba/nFalha do Termístor"},
{"FaultNameSafeTorqueOffFault", "Falha da Bomba t/nBinário Seguro Desligado"},
{"FaultNameInternalBusCommunication", "Falha da Bomba/nComunicação do Bus Interno"},
{"FaultNameApplicationError", "Falha da Bomba/nErro da Aplicação"},
{"FaultNameIGBTTemperatureTooHigh", "Falha da Bomba/nExcesso de Temperatura do IGBT"},
{"FaultName_4mAAnalogueInputFault", "Falha da Bomba/nFalha da Entrada Analógica 4 mA"},
{"FaultNameExternalFault", "Falha da Bomba/nFalha Externa"},
{"FaultNameKeypadCommunicationFault", "Falha da Bomba/nErro de Comunicação do Teclado"},
{"FaultNameFieldbusCommunicationFault", "Falha da Bomba/nErro de Comunicação do Fieldbus"},
{"FaultNameFieldbusInterfaceError", "Falha da Bomba/nErro de Interface do Fieldbus"},
{"FaultNameDefault", "Falha da Bomba"},
{"FaultDescriptionOvercurrent", "Verifique se o motor é capaz de rodar livremente./nDesligue-o por 1 minuto e volte a ligá-lo para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionOvervoltage", "Problema da tensão de alimentação. Quando a alimentação for reposta no valor normal, desligue-o por 1 minuto e volte a ligá-lo para reiniciar."},
{"FaultDescriptionEarthFault", "Desligue-o por 1 minuto e volte a ligá-lo para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionSystemFault", "Desligue-o por 1 minuto e volte a ligá-lo para reiniciar."},
{"FaultDescriptionUnderVoltage", "Problema da tensão de alimentação./nQuando a alimentação regressar ao valor normal, desligue-o por 1 minuto e volte a ligá-lo para reiniciar."},
{"FaultDescriptionOutputPhaseFault", "Desligue-o por 1 minuto e volte a ligá-lo para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionUnderTemperature", "A bomba está fria demais (temperatura abaixo de -10°C)."},
{"FaultDescriptionOverTemperature", "A bomba está quente demais. Verifique a temperatura ambiente. Defina a velocidade mais baixa possível se a temperatura ambiente for demasiado elevada."},
{"FaultDescriptionMotorStalled", "Verifique se o motor é capaz de rodar livremente./nDesligue-o por 1 minuto e volte a ligá-lo para reiniciar."},
{"FaultDescriptionMotorOverTemperature", "Desligue-o por 1 minuto e volte a ligá-lo para reiniciar e desligue a velocidade da bomba. Se o problema persistir, contate o seu representante."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Verifique se existe água suficiente dentro da bomba./nDesligue-a por 1 minuto e volte a ligá-la para a reiniciar, se o problema persistir, contate o seu representante."},
{"FaultDescriptionPowerOverload", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionEEPROMChecksumError", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionWatchdogError", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionBackEMFProtection", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionThermistorFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionSafeTorqueOffFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionInternalBusCommunication", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionApplicationError", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescription_4mAAnalogueInputFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionExternalFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionKeypadCommunicationFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionFieldbusCommunicationFault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionFieldbusInterfaceError", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."},
{"FaultDescriptionDefault", "Desligue por 1 minuto e volte a ligar para reiniciar; se o problema persistir, contate o seu representante."}
      }},
	  {"default", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Retry"},
{"ErrorAlertTitle", "Whoops!"},
{"UnexpectedErrorMessage", "An unexpected error occurred."},
{"AppName", "Bluetooth Pump Controller"},
{"Version", "Version"},
{"PumpModelNameAU200", "ProMaster VSD200"},
{"PumpModelNameAU400", "ProMaster Premium VSD400"},
{"PumpModelNameInternational200", "Silensor Pro SP200SV"},
{"PumpModelNameInternational400", "SilensorPro Premium"},
{"PumpModelNameUnknown", "Model Not Found"},
{"FlowUnitsLongNameMetric", "Litres/Min"},
{"FlowUnitsLongNameUSCustomary", "Gallons/Min"},
{"FlowUnitsLongNameCubicMetres", "m³/Hour"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/HOUR"},
{"FlowUnitsLongNameError", "Units Error"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/HR"},
{"FlowUnitsNameError", "Unit Err"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/H"},
{"FlowUnitsShortestNameError", "Err"},
{"FlowUnitsLongFormNameMetric", "LITRES PER MINUTE"},
{"FlowUnitsLongFormNameUSCustomary", "GALLONS PER MINUTE"},
{"FlowUnitsLongFormNameCubicMetres", "CUBIC METRES PER HOUR"},
{"FlowUnitsLongFormNameError", "UNITS ERROR"},
{"ScanButtonLabelScan", "SCAN"},
{"ScanButtonLabelScanAgain", "SCAN AGAIN"},
{"ScanButtonLabelScanning", "SCANNING..."},
{"ScanButtonLabelConnecting", "CONNECTING..."},
{"ScanWelcomeToPriralinApp", "Welcome to the Priralin Bluetooth Pump Controller App."},
{"ScanHelp", "To connect your pump, simply stand near the pump, ensure it is set to \"Bluetooth\" and tap the scan button."},
{"ScanPumpFound", "Pump Found"},
{"ScanNowConnecting", "We are now connecting to your pump."},
{"SpeedLabel", "SPEED"},
{"GettingScheduleData", "Getting schedule data"},
{"ScanControllerBluetoothOffAlert", "Bluetooth is turned off. \n\t\tPlease enable bluetooth and try again"},
{"ScanControllerLocationPermissionReqd", "Bluetooth Permission required. Please allow bluetooth connections from this device."},
{"ScanControllerMinSpeedAlertTitle", "Are you using an external timer or chlorinator with your pump?"},
{"ScanControllerMinSpeedAlertMessage", "We will set a minimum pump speed so that your pump never runs dry. This can be changed later in the settings menu."},
{"AlertButtonPositive", "Yes"},
{"AlertButtonNegative", "No"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Cancel"},
{"AlertErrorInitialisingPump", "Error initialising pump, please restart the pump and app and try again."},
{"AlertAuthFailedTitle", "Could not authenticate your device"},
{"AlertAuthFailedMessage", "Try switching the pump off and on to pair again"},
{"ScanPumpNotFound", "No pump found"},
{"ScanPumpNotFoundInfo", "Please ensure that your pump is powered and you are within range. Now switch dial to 'Off', then back to 'Bluetooth' and try again."},
{"ScanPumpNotFoundExtraHelp", "HELP, MY PUMP CANNOT BE FOUND"},
{"CouldNotConnectTitle", "Could not connect"},
{"CouldNotConnectHelp", "Could not connect"},
{"BluetoothOffTitle", "Bluetooth Off"},
{"BluetoothPermissionsRequired", "Bluetooth Permissions Required"},
{"BluetoothPermissionsHelp", "Please allow bluetooth permissions for this app."},
{"UnknownErrorTitle", "Something went wrong"},
{"UnknownErrorMessage", "An unexpected error has occured"},
{"UnknownErrorHelp", "Please turn the pump off and then on and restart the app"},
{"ScheduleModeNameDaily", "Daily Cycle"},
{"ScheduleModeNameWeekly", "Weekly Cycle"},
{"ScheduleModeNameError", "Mode Not Found"},
{"ScheduleModeSpeedAxisLabel", ""},
{"ModeSwitchButtonLabelSchedule", "SWITCH TO SCHEDULE MODE"},
{"ModeSwitchButtonLabelManual", "SWITCH TO MANUAL MODE"},
{"ModeExceedMaxSpeedTitle", "Cannot set speed above maximum limit."},
{"ModeExceedMaxSpeedMessage", "If you would like to run your pump faster, change the limit in settings. Please make sure your pool setup is capable of that speed."},
{"ModePumpFaultTitle", "Pump Fault"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pump Not Reset"},
{"ModePumpFaultNotResetHelp", "You attempted to factory reset your pump but it has not reset./n/nPlease try again./nMake sure you switch your pump to pairing mode before you reset"},
{"ManualModeTitleLabel", "MANUAL MODE"},
{"ManualModeUpdatingSending", "Sending"},
{"ManualModeUpdateFailed", "Update Failed"},
{"ModeFaultContinue", "CONTINUE"},
{"ModeFaultBluetoothTurnedOffTitle", "Your bluetooth has been turned off"},
{"ModeFaultBluetoothTurnedOffMessage", "Please re-enable bluetooth and connect again."},
{"ModeFaultConnectionLostTitle", "Bluetooth Connection Lost"},
{"ModeFaultDisconnectedTitle", "Bluetooth Disconnected"},
{"ModeFaultMessage", "Please try reconnecting."},
{"ModePumpInfoConnectedLabel", "CONNECTED"},
{"ModePumpInfoModelVSD200", "ProMaster VSD200 ECO"},
{"ScheduleModeTitleLabel", "SCHEDULE MODE"},
{"ScheduleModeCycleLabelDaily", "DAILY CYCLE"},
{"ScheduleModeCycleLabelWeekly", "WEEKLY CYCLE"},
{"ScheduleModeSpeedLabel", "CURRENT SPEED"},
{"ScheduleModeSettingsControllerTitle", "Schedule Mode"},
{"ScheduleModeSettingsCancelButtonLabel", "Cancel"},
{"ScheduleModeSettingsSaveButtonLabel", "Save"},
{"ScheduleModeSettingsSaving", "Saving to pump"},
{"ScheduleModeInitialisingAndSaving", "Initialising Pump and saving schedule"},
{"ScheduleModeValuesAboveMaxTitle", "One or more schedule speeds were found above the system maximum."},
{"ScheduleModeValuesAboveMaxMessage", "Please adjust these speeds, or change the maximum speed setting."},
{"VerticalScaleZeroText", "0"},
{"SettingsControllerTitle", "Settings"},
{"FlowRateUnitsLabel", "FLOW RATE UNITS"},
{"SettingsBackWashSpeedLabel", "BACKWASH SPEED"},
{"SettingsUpdatingBackwashSpeeds", "Updating backwash speeds"},
{"SettingsUpdatingBackwashFailed", "Update failed"},
{"SettingsGettingBackwashSpeeds", "Getting backwash speeds from pump"},
{"SettingsBackwashTryAgain", "Try again"},
{"SettingsMoreInformationLabel", "MORE INFORMATION"},
{"SettingsBackWashHelp", "To put the pump into backwash mode, use the manual dial on the pump."},
{"SettingControllerExternalTimerLabel", "EXTERNAL TIMER PRESENT"},
{"SettingControllerExternalTimerHelp", "If you have an external timer or chlorinator, set this to on. This will set a minimum speed for the pump, ensuring it never runs dry."},
{"SettingsDisconnectLabel", "DISCONNECT"},
{"SettingsDisconnectButton", "DISCONNECT FROM PUMP"},
{"SettingsDisconnectHelp", "You can re-pair again at any time"},
{"SettingsFactoryResetLabel", "FACTORY RESET"},
{"SettingsFactoryResetButton", "RESET PUMP"},
{"SettingsFactoryResetHelp", "This will delete all settings on the pump. You will be disconnected"},
{"SettingsFactoryResetUsePairingMode", "You will need access to the pump dial to reset"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Did you set your pump to Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Set your pump to pair by turning the dial to off, then back to Bluetooth"},
{"SettingsMoreInformationHelp", "For more information about your Bluetooth controller pump, this app, or other Priralin products, please visit our website."},
{"SettingsMoreInformationButton", "WWW.PRIRALIN.EXAMPLE"},
{"ResetAlertTitle", "Are you sure you want to factory reset your pump?"},
{"ResetAlertMessage", "Please turn the pump dial to 'Off' then back to 'Bluetooth' to enable the reset function."},
{"ExtTimerAlertTitle", "Are you sure?"},
{"ExtTimerAlertMessage", "By tapping OK, you verify that there is no external timer or chlorinator present."},
{"AppVersion", "App version"},
{"BuildVersion", "build"},
{"PumpFirmwareVersion", "Pump firmware version"},
{"PumpPCBVersion", "Pump PCB Version"},
{"SettingsPrimeSpeedLabel", "PRIMING SPEED/MAX SPEED"},
{"SettingsPrimeSpeedHelp", "This is the speed that your pump will run at when starting."},
{"SettingsPrimeSpeedUpdating", "Updating priming speed"},
{"SettingsPrimeSpeedCheck", "Ensure priming speed setting is adequate to prime the system properly.  This setting becomes the max speed and will not allow the user to manually exceed this speed setting. Backwash speed will now be limited to the priming speed."},
{"SettingsControllerGettingPumpSettings", "Getting pump settings"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Pump Fault/nOvercurrent"},
{"FaultNameOvervoltage", "Pump Fault/nOver Voltage"},
{"FaultNameEarthFault", "Pump Fault/nEarth Fault"},
{"FaultNameSystemFault", "Pump Fault/nSystem Fault"},
{"FaultNameUnderVoltage", "Pump Fault/nUnder Voltage"},
{"FaultNameOutputPhaseFault", "Pump Fault/nOutput Phase Fault"},
{"FaultNameUnderTemperature", "Pump Fault/nUnder Tempertature"},
{"FaultNameOverTemperature", "Pump Fault/nOver Temperature"},
{"FaultNameMotorStalled", "Pump Fault/nMotor Stalled"},
{"FaultNameMotorOverTemperature", "Pump Fault/nMotor Over Temperature"},
{"FaultNameMotorUnderload_LossOfPrime", "Pump Fault/nUnderloaded / Loss of Prime"},
{"FaultNamePowerOverload", "Pump Fault/nPower Overload"},
{"FaultNameEEPROMChecksumError", "Pump Fault/nEEPROM Checksum"},
{"FaultNameWatchdogError", "Pump Fault/nWatchdog Error"},
{"FaultNameBackEMFProtection", "Pump Fault/nBack EMF Protection"},
{"FaultNameThermistorFault", "Pump Fault/nThermistor Fault"},
{"FaultNameSafeTorqueOffFault", "Pump Fault/nSafe Torque Off"},
{"FaultNameInternalBusCommunication", "Pump Fault/nInternal Bus Communication"},
{"FaultNameApplicationError", "Pump Fault/nApplication Error"},
{"FaultNameIGBTTemperatureTooHigh", "Pump Fault/nIGBT Temperature High"},
{"FaultName_4mAAnalogueInputFault", "Pump Fault/n4 mA Analogue Input Fault"},
{"FaultNameExternalFault", "Pump Fault/nExternal Fault"},
{"FaultNameKeypadCommunicationFault", "Pump Fault/nKeypad Communication Error"},
{"FaultNameFieldbusCommunicationFault", "Pump Fault/nFieldbus Communication Error"},
{"FaultNameFieldbusInterfaceError", "Pump Fault/nFieldbus Interface Error"},
{"FaultNameDefault", "Pump Fault"},
{"FaultDescriptionOvercurrent", "Check that the motor is able to rotate freely./nUnplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionOvervoltage", "Supply voltage issue. When power is back to normal, Unplug for 1 minute and plug back in to reset."},
{"FaultDescriptionEarthFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionSystemFault", "Unplug for 1 minute and plug back in to reset."},
{"FaultDescriptionUnderVoltage", "Supply voltage issue./nWhen power is back to normal, Unplug for 1 minute and plug back in to reset."},
{"FaultDescriptionOutputPhaseFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionUnderTemperature", "Pump is too cold (temperature below -10°C)."},
{"FaultDescriptionOverTemperature", "Pump is too hot. Check the ambient temperature. Set lowest speed possible if ambient temperature is too high."},
{"FaultDescriptionMotorStalled", "Check that the motor is able to rotate freely./nUnplug for 1 minute and plug back in to reset."},
{"FaultDescriptionMotorOverTemperature", "Unplug for 1 minute and plug back in to reset and turn down pump speed, if problem persits, contact your neareast dealer."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Check if there is enough water inside pump./nUnplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionPowerOverload", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionEEPROMChecksumError", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionWatchdogError", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionBackEMFProtection", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionThermistorFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionSafeTorqueOffFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionInternalBusCommunication", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionApplicationError", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescription_4mAAnalogueInputFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionExternalFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionKeypadCommunicationFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionFieldbusCommunicationFault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionFieldbusInterfaceError", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FaultDescriptionDefault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer."},
{"FakePumpEnableMessage", "Tap Enable Demo Mode to use the app without connecting to a Bluetooth pump."},
{"FakePumpEnableButton", "Enable Demo Mode"},
{"FakePumpAlertTitle", "Demo Mode"},
{"FakePumpDisableMessage", "The App is currently in Demo Mode. To disable this so you can connect to a Bluetooth pump, tap Disable Demo Mode."},
{"FakePumpDisableButton", "Disable Demo Mode"},
{"FakePumpButton", "Long press for \ndemo mode"}
      }},
	  {"sv", new Dictionary<string, string>   {
{"AlertOKButtonLabel", "OK"},
{"AlertRetryButtonLabel", "Försök igen"},
{"ErrorAlertTitle", "Hoppsan!"},
{"UnexpectedErrorMessage", "Ett oväntat fel uppstod."},
{"AppName", "Bluetooth Pump Controller"},
{"Version", "Version"},
{"PumpModelNameUnknown", "Modellen hittades inte"},
{"FlowUnitsLongNameMetric", "Liter/min"},
{"FlowUnitsLongNameUSCustomary", "Gallons/min"},
{"FlowUnitsLongNameCubicMetres", "m³/h"},
{"FlowUnitsLongNameCubicMetresCaps", "m³/h"},
{"FlowUnitsLongNameError", "Enhetsfel"},
{"FlowUnitsNameMetric", "L/MIN"},
{"FlowUnitsNameUSCustomary", "G/MIN"},
{"FlowUnitsNameCubicMetres", "m³/h"},
{"FlowUnitsNameError", "Enhetsfel"},
{"FlowUnitsShortestNameMetric", "L/M"},
{"FlowUnitsShortestNameUSCustomary", "G/M"},
{"FlowUnitsShortestNameCubicMetres", "m³/h"},
{"FlowUnitsShortestNameError", "Fel"},
{"FlowUnitsLongFormNameMetric", "LITER PER MINUT"},
{"FlowUnitsLongFormNameUSCustomary", "GALLON PER MINUT"},
{"FlowUnitsLongFormNameCubicMetres", "KUBIKMETER PER TIMME"},
{"FlowUnitsLongFormNameError", "ENHETSFEL"},
{"ScanButtonLabelScan", "SKANNA"},
{"ScanButtonLabelScanAgain", "SKANNA IGEN"},
{"ScanButtonLabelScanning", "SKANNAR..."},
{"ScanButtonLabelConnecting", "ANSLUTER..."},
{"ScanWelcomeToPriralinApp", "Välkommen till Priralin Bluetooth Pump Controller App."},
{"ScanHelp", "För att ansluta din pump, stå nära pumpen, se till att den är inställd på \"Bluetooth\" och tryck på skanningsknappen."},
{"ScanPumpFound", "Pumpen hittades"},
{"ScanNowConnecting", "Vi ansluter nu till din pump."},
{"SpeedLabel", "HASTIGHET"},
{"GettingScheduleData", "Hämtar schemainformation"},
{"ScanControllerBluetoothOffAlert", "Bluetooth är avstängd.\nAktivera Bluetooth och försök igen"},
{"ScanControllerLocationPermissionReqd", "Bluetooth-behörighet krävs. Vänligen tillåt Bluetooth-anslutningar från den här enheten."},
{"ScanControllerMinSpeedAlertTitle", "Använder du en extern timer eller kloreringsenhet till din pump?"},
{"ScanControllerMinSpeedAlertMessage", "Vi ställer in en minsta pumphastighet så att pumpen aldrig körs torr. Detta kan ändras senare i inställningsmenyn."},
{"AlertButtonPositive", "Ja"},
{"AlertButtonNegative", "Nej"},
{"AlertButtonOK", "OK"},
{"AlertButtonCancel", "Avbryt"},
{"AlertErrorInitialisingPump", "Fel vid initialisering av pumpen, starta om pumpen och appen och försök igen."},
{"AlertAuthFailedTitle", "Det gick inte att autentisera enheten"},
{"AlertAuthFailedMessage", "Försök med att stänga av pumpen och starta den igen för att para om den"},
{"ScanPumpNotFound", "Ingen pump hittades"},
{"ScanPumpNotFoundInfo", "Se till att strömmen till pumpen är påslagen och att du är inom räckhåll. Växla nu till \"Av\", sedan tillbaka till \"Bluetooth\" och försök igen."},
{"ScanPumpNotFoundExtraHelp", "HJÄLP, MIN PUMP HITTAS INTE"},
{"CouldNotConnectTitle", "Kunde inte ansluta"},
{"CouldNotConnectHelp", "Kunde inte ansluta"},
{"BluetoothOffTitle", "Bluetooth avstängd"},
{"BluetoothPermissionsRequired", "Bluetooth-behörigheter krävs"},
{"BluetoothPermissionsHelp", "Vänligen tillåt Bluetooth-behörigheter för den här appen."},
{"UnknownErrorTitle", "Något gick fel"},
{"UnknownErrorMessage", "Ett oväntat fel har uppstått"},
{"UnknownErrorHelp", "Vänligen stäng av och starta om pumpen och starta om appen"},
{"ScheduleModeNameDaily", "Daglig cykel"},
{"ScheduleModeNameWeekly", "Veckovis cykel"},
{"ScheduleModeNameError", "Läget hittades inte"},
{"ModeSwitchButtonLabelSchedule", "ÄNDRA TILL SCHEMALÄGE"},
{"ModeSwitchButtonLabelManual", "ÄNDRA TILL MANUELLT LÄGE"},
{"ModeExceedMaxSpeedTitle", "Kan inte ställa in hastighet över gränsen."},
{"ModeExceedMaxSpeedMessage", "Om du vill köra pumpen snabbare, ändra gränsen i inställningarna. Se till att din poolinställning kan klara av den hastigheten."},
{"ModePumpFaultTitle", "Pumpfel"},
{"ModePumpFaultHelp", "Lorem ipsum dolor sit amet, ne duo wisi nonumy, nemore officiis signiferumque vim et. Duo soluta iisque detracto ea."},
{"ModePumpFaultNotReset", "Pumpen inte återställd"},
{"ModePumpFaultNotResetHelp", "Du försökte återställa pumpen till fabriksinställningen, men den har inte återställts./n/n Försök igen./nKontrollera att du ställer in pumpen till parningsläge innan du återställer den"},
{"ManualModeTitleLabel", "MANUELLT LÄGE"},
{"ManualModeUpdatingSending", "Skickar"},
{"ManualModeUpdateFailed", "Uppdateringen misslyckades"},
{"ModeFaultContinue", "FORTSÄTT"},
{"ModeFaultBluetoothTurnedOffTitle", "Bluetooth har stängts av"},
{"ModeFaultBluetoothTurnedOffMessage", "Vänligen aktivera Bluetooth och anslut igen."},
{"ModeFaultConnectionLostTitle", "Bluetooth-anslutningen har tappats"},
{"ModeFaultDisconnectedTitle", "Bluetooth frånkopplad"},
{"ModeFaultMessage", "Försök ansluta igen."},
{"ModePumpInfoConnectedLabel", "ANSLUTEN"},
{"ModePumpInfoModelVSD200", "Silensor Pro VSD200 ECO"},
{"ScheduleModeTitleLabel", "SCHEMALÄGE"},
{"ScheduleModeCycleLabelDaily", "DAGLIG CYKEL"},
{"ScheduleModeCycleLabelWeekly", "VECKOVIS CYKEL"},
{"ScheduleModeSpeedLabel", "NUVARANDE HASTIGHET"},
{"ScheduleModeSettingsControllerTitle", "Schemaläge"},
{"ScheduleModeSettingsCancelButtonLabel", "Avbryt"},
{"ScheduleModeSettingsSaveButtonLabel", "Spara"},
{"ScheduleModeSettingsSaving", "Sparar till pumpen"},
{"ScheduleModeInitialisingAndSaving", "Initialiserar pumpen och sparar schemat"},
{"ScheduleModeValuesAboveMaxTitle", "En eller flera schemanhastigheter hittades ovanför det maximala systemet."},
{"ScheduleModeValuesAboveMaxMessage", "Justera dessa hastigheter, eller ändra inställningen för maximal hastighet."},
{"SettingsControllerTitle", "Inställningar"},
{"FlowRateUnitsLabel", "FLÖDESENHETER"},
{"SettingsBackWashSpeedLabel", "BAKÅTFLÖDESHASTIGHET"},
{"SettingsUpdatingBackwashSpeeds", "Uppdaterar bakåtflödeshastigheter"},
{"SettingsUpdatingBackwashFailed", "Uppdateringen misslyckades"},
{"SettingsGettingBackwashSpeeds", "Hämtar bakåtflödeshastigheter från pumpen"},
{"SettingsBackwashTryAgain", "Försök igen"},
{"SettingsMoreInformationLabel", "MER INFORMATION"},
{"SettingsBackWashHelp", "För att sätta pumpen i bakåtflödesläge, använd den manuella ratten på pumpen."},
{"SettingControllerExternalTimerLabel", "EXTERN TIMER FINNS"},
{"SettingControllerExternalTimerHelp", "Om du har en extern timer eller kloreringsenhet, starta den här. Detta ställer in en minsta hastighet för pumpen, så att den aldrig körs torr."},
{"SettingsDisconnectLabel", "KOPPLA BORT"},
{"SettingsDisconnectButton", "KOPPLA BORT FRÅN PUMP"},
{"SettingsDisconnectHelp", "Du kan para den igen när som helst"},
{"SettingsFactoryResetLabel", "FABRIKSÅTERSTÄLLNING"},
{"SettingsFactoryResetButton", "ÅTERSTÄLL PUMP"},
{"SettingsFactoryResetHelp", "Detta tar bort alla inställningar på pumpen. Du kommer kopplas bort"},
{"SettingsFactoryResetUsePairingMode", "Du behöver ha tillgång till ratten på pumpratten för att återställa"},
{"SettingsFactoryResetAndroidDoubleCheckTitle", "Har du satt pumpen till Bluetooth?"},
{"SettingsFactoryResetAndroidDoubleCheckMessage", "Ställ in pumpen på parning genom att vrida ratten till ”Av” och sedan tillbaka till ”Bluetooth”."},
{"SettingsMoreInformationHelp", "För mer information om din Bluetooth-kontrollpump, denna app eller andra Priralin-produkter, besök vår hemsida."},
{"SettingsMoreInformationButton", "WWW.DAVEYEUROPE.EXAMPLE"},
{"ResetAlertTitle", "Är du säker på att du vill återställa din pump till fabriksinställningarna?"},
{"ResetAlertMessage", "Vänligen vrid pumpratten till \"Av\" och sedan tillbaka till \"Bluetooth\" för att aktivera återställningsfunktionen."},
{"ExtTimerAlertTitle", "Är du säker?"},
{"ExtTimerAlertMessage", "Genom att trycka på OK verifierar du att det inte finns någon extern timer eller kloreringsenhet närvarande."},
{"AppVersion", "App-version"},
{"BuildVersion", "Bygga"},
{"PumpFirmwareVersion", "Pump, hårdvaruversion"},
{"PumpPCBVersion", "Pump, PCB-version"},
{"SettingsPrimeSpeedLabel", "HÖGSTA HASTIGHET"},
{"SettingsPrimeSpeedHelp", "Det här är den hastighet som din pump kommer köras med när den startar."},
{"SettingsPrimeSpeedUpdating", "Uppdatering av starthastigheten"},
{"SettingsPrimeSpeedCheck", "Kontrollera att inställningen för starthastigheten är tillräcklig för att driva systemet ordentligt. Denna inställning blir maxhastigheten och tillåter inte att användaren manuellt överstiger denna hastighetsinställning. Backwashhastigheten kommer nu att begränsas till priminghastigheten."},
{"SettingsControllerGettingPumpSettings", "Få pumpinställningar"},
{"SettingsPumpID", "VSD ID"},
{"FaultNameOvercurrent", "Pumpfel/nÖverström"},
{"FaultNameOvervoltage", "Pumpfel/nÖverspänning"},
{"FaultNameEarthFault", "Pumpfel/nJordningsfel"},
{"FaultNameSystemFault", "Pumpfel/nSystemfel"},
{"FaultNameUnderVoltage", "Pumpfel/nUnderspänning"},
{"FaultNameOutputPhaseFault", "Pumpfel/nUtgångsfasfel"},
{"FaultNameUnderTemperature", "Pumpfel/nLåg temperatur"},
{"FaultNameOverTemperature", "Pumpfel/nHög temperatur"},
{"FaultNameMotorStalled", "Pumpfel/nMotorn stannat"},
{"FaultNameMotorOverTemperature", "Pumpfel/nMotor, övertemperatur"},
{"FaultNameMotorUnderload_LossOfPrime", "Pumpfel/nEj belastad/Förlust av startinställning"},
{"FaultNamePowerOverload", "Pumpfel/nSpänningsöverbelastning"},
{"FaultNameEEPROMChecksumError", "Pumpfel/nEEPROM kontrollsumma"},
{"FaultNameWatchdogError", "Pumpfel/nÖvervakningsfel"},
{"FaultNameBackEMFProtection", "Pumpfel/nBakre EMF-skydd"},
{"FaultNameThermistorFault", "Pumpfel/nTermistorfel"},
{"FaultNameSafeTorqueOffFault", "Pumpfel/nSäkert moment, avstängning"},
{"FaultNameInternalBusCommunication", "Pumpfel/nIntern busskommunikation"},
{"FaultNameApplicationError", "Pumpfel/nApplikationsfel"},
{"FaultNameIGBTTemperatureTooHigh", "Pumpfel/nIGBT hög temperatur"},
{"FaultName_4mAAnalogueInputFault", "Pumpfel/n4 mA Analogt ingångsfel"},
{"FaultNameExternalFault", "Pumpfel/nExternt fel"},
{"FaultNameKeypadCommunicationFault", "Pumpfel/nTangentbord, kommunikationsfel"},
{"FaultNameFieldbusCommunicationFault", "Pumpfel/nFältbuss, kommunikationsfel"},
{"FaultNameFieldbusInterfaceError", "Pumpfel/nFältbuss, gränssnittsfel"},
{"FaultNameDefault", "Pumpfel"},
{"FaultDescriptionOvercurrent", "Kontrollera att motorn kan rotera fritt./nKoppla ur i 1 minut och koppla in igen för att återställa. Om problemet kvarstår, kontakta din närmaste återförsäljare."},
{"FaultDescriptionOvervoltage", "Matningsspänningsproblem. När strömmen blir normal, koppla ur i 1 minut och koppla in den igen för att återställa."},
{"FaultDescriptionEarthFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionSystemFault", "Koppla ur i 1 minut och koppla in igen för att återställa."},
{"FaultDescriptionUnderVoltage", "Nätspänningsproblem./n När strömmen återgår till den normala, koppla ur i 1 minut och koppla in den igen för att återställa."},
{"FaultDescriptionOutputPhaseFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionUnderTemperature", "Pumpen är för kall (temperatur under -10 °C)."},
{"FaultDescriptionOverTemperature", "Pumpen är för varm. Kontrollera omgivningstemperaturen. Ställ in lägsta möjliga hastighet om den omgivande temperaturen är för hög."},
{"FaultDescriptionMotorStalled", "Kontrollera att motorn kan rotera fritt./nKoppla ur i 1 minut och koppla in igen för att återställa."},
{"FaultDescriptionMotorOverTemperature", "Koppla ur i1 minut och koppla in igen för att återställa och vrid ner pumpens varvtal. Om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionMotorUnderload_LossOfPrime", "Kontrollera om det finns tillräckligt med vatten inuti pumpen./nKoppla ur i 1 minut och koppla in igen för att återställa. Om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionPowerOverload", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionEEPROMChecksumError", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionWatchdogError", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionBackEMFProtection", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionThermistorFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionSafeTorqueOffFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionInternalBusCommunication", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionApplicationError", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionIGBTTemperatureTooHigh", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescription_4mAAnalogueInputFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionExternalFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionKeypadCommunicationFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionFieldbusCommunicationFault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionFieldbusInterfaceError", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."},
{"FaultDescriptionDefault", "Koppla ur i 1 minut och koppla in igen för att återställa, om problemet kvarstår kontaktar du din närmaste återförsäljare."}
      }}
      };
    }
 }
