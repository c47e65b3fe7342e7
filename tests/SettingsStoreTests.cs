/*
 * Checks the rules of the settings store over shared preferences. NewStore gives each test its own
 * data folder and store; values are then written and read back through the typed setters and
 * getters. Setting null for any type removes the key, and a string array comes back exactly as
 * written.
 */
using System;
using System.IO;
using Android.Content;
using AndroidStandIn;
using WelbeBex.Xplat.Services;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The rules of WelbeBex's settings store over shared preferences, as Settings relies on them.</summary>
    public class SettingsStoreTests
    {
        static ISettingsStore NewStore()
        {
            // Device.DataFolder is set to a new folder before the preferences are opened, so no
            // two stores share a preferences file.
            Device.DataFolder = Path.Combine(Path.GetTempPath(), "welbebex-store-" + Guid.NewGuid().ToString("N"));
            return new SharedPreferencesSettingsStore(new ContextWrapper().GetSharedPreferences("settings", FileCreationMode.Private));
        }

        [Fact]
        public void SettingNullRemovesTheKeySoReadsReturnTheDefault()
        {
            var store = NewStore();
            store.SetString("s", "x");
            store.SetStringArray("a", new[] { "x" });
            // Zero and false are kept as real values: reads with other defaults still return them.
            store.SetInt("i", 0);
            store.SetBool("b", false);
            store.SetLong("l", 0);
            Assert.Equal("x", store.GetString("s", "d"));
            Assert.Equal(0, store.GetInt("i", 7));
            Assert.False(store.GetBool("b", true));
            Assert.Equal(0L, store.GetLong("l", 7));

            // Null removes each key, so every getter falls back to its default ("d", true, 7) and
            // nullable reads return null.
            store.SetString("s", null);
            store.SetStringArray("a", null);
            store.SetInt("i", null);
            store.SetBool("b", null);
            store.SetLong("l", null);
            Assert.Equal("d", store.GetString("s", "d"));
            Assert.Null(store.GetStringArray("a", null));
            Assert.Null(store.GetInt("i", null));
            Assert.True(store.GetBool("b", true));
            Assert.Equal(7L, store.GetLong("l", 7));
        }

        [Fact]
        public void StringArraysKeepTheirOrderAndDuplicates()
        {
            var store = NewStore();
            // The repeated first pair checks that duplicates are kept rather than merged and that
            // every position is unchanged.
            var pairs = new[] { "b3c1", "4", "a9f2", "2", "b3c1", "4" };
            store.SetStringArray("PumpsAndMinSpeeds", pairs);
            Assert.Equal(pairs, store.GetStringArray("PumpsAndMinSpeeds", null));
        }
    }
}
