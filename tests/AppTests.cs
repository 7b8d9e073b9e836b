/*
 * Drives the app through the stub platform as a user would: each test saves a subdomain, starts
 * MainActivity, taps views by resource id and checks the URL the web view shows. Activities pile
 * up on the static stack across tests and are never removed between them, so the helpers always
 * act on whichever activity is on top.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CybeFen;
using Xunit;

// One class: the stack of activities and the saved settings are shared.
public class AppTests
{
    private const string Home = "https://acme-m.webportal.example";

    /// <summary>
    /// Saves the subdomain before starting MainActivity, then returns whatever ends up on top; for
    /// an empty subdomain the first test expects that to be SettingsActivity.
    /// </summary>
    private static Activity Launch(string domain)
    {
        Settings.DomainSetting = domain;
        new Context().StartActivity(typeof(MainActivity));
        return Activity.Top;
    }

    /// <summary>
    /// Goes through PerformClick, so a tap on a disabled view, such as a disabled Save button, does
    /// nothing.
    /// </summary>
    private static void Tap(int id) => Activity.Top.FindViewById<View>(id).PerformClick();

    private static WebView Web(Activity main) => main.FindViewById<WebView>(Resource.Id.webview);

    [Fact]
    public void FirstLaunchOpensSettingsAndSaveLoadsThePortal()
    {
        Activity settings = Assert.IsType<SettingsActivity>(Launch(""));
        Button save = settings.FindViewById<Button>(Resource.Id.btnSave);
        EditText domain = settings.FindViewById<EditText>(Resource.Id.etDomain);
        Assert.False(save.Enabled);
        domain.Text = "acme";
        Assert.True(save.Enabled);
        domain.Text = "";
        Assert.False(save.Enabled);
        domain.Text = "acme";
        Tap(Resource.Id.btnSave);
        Assert.Equal(Home, Web(Assert.IsType<MainActivity>(Activity.Top)).Url);
    }

    [Fact]
    public void SavedSubdomainLoadsAtOnceAndSettingsChangesIt()
    {
        Activity main = Launch("acme");
        Assert.IsType<MainActivity>(main);
        Assert.Equal(Home, Web(main).Url);
        Web(main).TapLink(Home + "/orders");
        Activity.SwitchAppsAndBack();
        Assert.Equal(Home + "/orders", Web(main).Url);
        Tap(Resource.Id.imageButtonSettings);
        EditText domain = Assert.IsType<SettingsActivity>(Activity.Top).FindViewById<EditText>(Resource.Id.etDomain);
        Assert.Equal("acme", domain.Text);
        domain.Text = "beta";
        Tap(Resource.Id.btnSave);
        Assert.Equal("https://beta-m.webportal.example", Web(main).Url);
    }

    [Fact]
    public void BackAndHomeButtons()
    {
        WebView web = Web(Launch("acme"));
        web.TapLink(Home + "/orders");
        Tap(Resource.Id.imageButtonBack);
        Assert.Equal(Home, web.Url);
        // The history now holds Home then Home/orders at index 0, so a second Back finds nothing
        // earlier and Home must stay shown.
        Tap(Resource.Id.imageButtonBack);
        Assert.Equal(Home, web.Url);
        web.TapLink("https://other.example/page");
        Tap(Resource.Id.imageButtonHome);
        Assert.Equal(Home, web.Url);
    }

    [Fact]
    public void TappedLinkLoadsInTheSameView()
    {
        WebView web = Web(Launch("acme"));
        // TapLink loads the URL only when a client is set and declines to override it, so this
        // passes only if MainActivity installs such a client.
        web.TapLink("https://other.example/page");
        Assert.Equal("https://other.example/page", web.Url);
    }
}
