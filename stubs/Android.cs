// Stands in for the Android platform (Mono.Android), which cannot be had here: only the members
// that the app, the example and the tests call. A host program plays the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>An app's own ids are final already; nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Context
    {
        public void StartActivity(Type type)
        {
            Activity.Start(type);
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        private static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";
        private static readonly List<Activity> stack = new List<Activity>();
        private List<View> views = new List<View>();

        /// <summary>The activity on top, the screen that the device shows.</summary>
        public static Activity Top => stack.LastOrDefault();

        internal static void Start(Type type)
        {
            Activity activity = (Activity)Activator.CreateInstance(type);
            stack.Add(activity);
            activity.OnCreate(null);
            activity.OnResume();
        }

        /// <summary>For the host: the user switches to another app and back; the screen on top resumes.</summary>
        public static void SwitchAppsAndBack()
        {
            Top.OnResume();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public void Finish()
        {
            stack.Remove(this);
            Top?.OnResume();
        }

        /// <summary>Inflates Resources/layout/NAME.axml, NAME being the Resource.Layout field with this id.</summary>
        public void SetContentView(int layoutResID)
        {
            Assembly app = GetType().Assembly;
            string resource = app.GetCustomAttribute<ResourceDesignerAttribute>().FullName;
            string name = app.GetType(resource + "+Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            XDocument layout = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".axml"));
            Type ids = app.GetType(resource + "+Id");
            views = layout.Root.DescendantsAndSelf().Select(element =>
            {
                Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
                View view = (View)Activator.CreateInstance(type ?? typeof(View));
                string id = (string)element.Attribute(AndroidXml + "id");
                if (id != null)
                {
                    view.Id = (int)ids.GetField(id.Substring("@+id/".Length)).GetValue(null);
                }
                return view;
            }).ToList();
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)views.FirstOrDefault(view => view.Id == id);
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;

        /// <summary>A tap; a disabled view takes none.</summary>
        public void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = string.Empty;

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => text;
            set
            {
                text = value;
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs());
            }
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class ImageButton : View
    {
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }

    /// <summary>Keeps the history of the URLs loaded; fetches and draws nothing.</summary>
    public class WebView : View
    {
        private readonly List<string> history = new List<string>();
        private int current = -1;
        private WebViewClient client;

        public WebSettings Settings { get; } = new WebSettings();
        public string Url => current < 0 ? null : history[current];

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        /// <summary>Loading the URL already shown reloads it and adds no history entry.</summary>
        public void LoadUrl(string url)
        {
            if (url != Url)
            {
                history.RemoveRange(current + 1, history.Count - current - 1);
                history.Add(url);
                current++;
            }
        }

        public bool CanGoBack()
        {
            return current > 0;
        }

        public void GoBack()
        {
            if (CanGoBack())
            {
                current--;
            }
        }

        /// <summary>For the host: a tap on a link in the page. With no client it goes to the browser app.</summary>
        public void TapLink(string url)
        {
            if (client != null && !client.ShouldOverrideUrlLoading(this, url))
            {
                LoadUrl(url);
            }
        }
    }
}
