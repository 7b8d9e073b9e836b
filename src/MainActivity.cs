using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;

namespace CybeFen
{
    /// <summary>
    /// Launcher screen; shows the portal for the saved subdomain and sends the user to settings
    /// when none is saved.
    /// </summary>
    [Activity(Label = "ZenveVan App", MainLauncher = true, Icon = "@drawable/icon", Theme = "@android:style/Theme.Holo.Light.NoActionBar")]
    public class MainActivity : Activity
    {
        private Android.Webkit.WebView web_view;
        private ImageButton ibBack;
        private ImageButton ibHome;
        private ImageButton ibSettings;
        private string homeUrl;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);

            web_view = FindViewById<Android.Webkit.WebView>(Resource.Id.webview);
            // Without this client, link taps would open in the external browser instead of this
            // view.
            web_view.SetWebViewClient(new ZenveVanWebviewClient());
            web_view.Settings.JavaScriptEnabled = true;
            web_view.Settings.LoadWithOverviewMode = true;
            web_view.Settings.UseWideViewPort = true;
            // Get a reference to the navigation buttons
            ibBack = FindViewById<ImageButton>(Resource.Id.imageButtonBack);
            ibHome = FindViewById<ImageButton>(Resource.Id.imageButtonHome);
            ibSettings = FindViewById<ImageButton>(Resource.Id.imageButtonSettings);

            ibBack.Click += BackClicked;
            ibHome.Click += HomeClicked;
            ibSettings.Click += SettingsClicked;
        }

        /// <summary>
        /// The URL is rebuilt on every resume, so a subdomain saved in settings takes effect as
        /// soon as the user returns here; it is loaded only when it changed, so any other resume
        /// keeps the page the user is on.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            if (!string.IsNullOrEmpty(Settings.DomainSetting))
            {
                string previousUrl = homeUrl;
                homeUrl = "https://" + Settings.DomainSetting + "-m.webportal.example";
                if (homeUrl != previousUrl)
                {
                    web_view.LoadUrl(homeUrl);
                }
            }
            else
            {
                // With no saved subdomain, homeUrl stays null and nothing is loaded; settings
                // opens on top and this runs again when the user comes back.
                this.StartActivity(typeof(SettingsActivity));
            }
        }

        /// <summary>
        /// Does nothing at the first page of history, and never leaves the activity.
        /// </summary>
        private void BackClicked(object sender, System.EventArgs e)
        {
            if (web_view.CanGoBack())
            {
                web_view.GoBack();
            }
        }

        private void HomeClicked(object sender, System.EventArgs e)
        {
            // Checks the saved setting rather than homeUrl; homeUrl is only set once OnResume has
            // seen a non-empty setting.
            if (!string.IsNullOrEmpty(Settings.DomainSetting))
            {
                web_view.LoadUrl(homeUrl);
            }
        }

        private void SettingsClicked(object sender, System.EventArgs e)
        {
            //Redirect to settings Activity
            this.StartActivity(typeof(SettingsActivity));
        }
    }
}
