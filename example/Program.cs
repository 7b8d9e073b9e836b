// Plays the device: launches the MainLauncher activity, then takes one touch a line from standard
// input (tap ID, type ID TEXT, link URL, away) and prints the screen on top after each.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CybeFen;

new Context().StartActivity(typeof(MainActivity).Assembly.GetTypes()
    .First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', 3);
    switch (words[0])
    {
        case "tap":
            Activity.Top.FindViewById<View>(Id(words[1])).PerformClick();
            break;
        case "type":
            Activity.Top.FindViewById<TextView>(Id(words[1])).Text = words.Length > 2 ? words[2] : string.Empty;
            break;
        case "link":
            Activity.Top.FindViewById<WebView>(Resource.Id.webview).TapLink(words[1]);
            break;
        case "away":
            Activity.SwitchAppsAndBack();
            break;
    }
    Show();
}

static int Id(string name) => (int)typeof(Resource.Id).GetField(name).GetValue(null);

static void Show()
{
    Activity top = Activity.Top;
    if (top is MainActivity)
    {
        Console.WriteLine("MainActivity: " + top.FindViewById<WebView>(Resource.Id.webview).Url);
    }
    else
    {
        bool enabled = top.FindViewById<Button>(Resource.Id.btnSave).Enabled;
        Console.WriteLine($"{top.GetType().Name}: etDomain \"{top.FindViewById<EditText>(Resource.Id.etDomain).Text}\", Save {(enabled ? "enabled" : "disabled")}");
    }
}
