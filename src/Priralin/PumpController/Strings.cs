/*
 * Extends the shared string table with pump-controller entries, which the static constructor hands
 * to the inherited MergeDictionaries once per program run.
 */
using System.Collections.Generic;
using Whitelabel;

namespace Priralin.PumpController {
    public class Strings : Whitelabel.Strings {
        static Dictionary<string, Dictionary<string, string>> customDictionaries;

        static Strings() {
            // The only set is keyed "default" and holds no entries yet.
            customDictionaries = new Dictionary<string,Dictionary<string,string>>() {
            	{ "default", new Dictionary<string, string>()
            	}
            };
            MergeDictionaries(customDictionaries);
        }

        public Strings() : base() {}
    }
}
