/*
 * Opens every link the page follows in the same WebView instead of handing it elsewhere.
 */
using Android.Webkit;

namespace CybeFen
{
    public class ZenveVanWebviewClient : WebViewClient
    {
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            view.LoadUrl(url);
            return true;
        }   
    }
}
