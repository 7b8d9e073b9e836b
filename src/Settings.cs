/*
 * Persists one string, the domain, through the cross-platform settings store, so it survives app
 * restarts; a domain that was never saved reads back as an empty string, which callers treat as
 * not yet set.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Refractored.Xam.Settings;
using Refractored.Xam.Settings.Abstractions;


namespace CybeFen
{
    public static class Settings
    {
        private const string DomainKey = "domain";
        private static readonly string DomainDefault = string.Empty;

        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static string DomainSetting
        {
            get
            {
                // Because of the empty-string default, a first run returns "" rather than null.
                return AppSettings.GetValueOrDefault<string>(DomainKey, DomainDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(DomainKey, value);
            }
        }

    }
}
