/*
 * Deletes every WebView cookie and then flushes, so the removal is persisted.
 */
using Android.Webkit;
using DocScanner.Utils;

[assembly: Xamarin.Forms.Dependency(typeof(Lanlatix.Droid.CookieService))]

namespace Lanlatix.Droid
{
    public class CookieService : ICookieService
    {
        public void ClearCookies()
        {
            var cookieManager = CookieManager.Instance;
            // Passing null means no callback is told when removal finishes.
            cookieManager.RemoveAllCookies(null);
            cookieManager.Flush();
        }
    }
}
