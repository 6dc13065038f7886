/*
 * Hosts the Xamarin.Forms app as the launcher activity. Creation initializes the media,
 * Essentials, Forms and fingerprint libraries, then loads App. Activity results go to NativeMedia
 * only when it claims them, and permission results go to Essentials. In both cases the base
 * implementation still runs afterwards. Rotation and screen-size changes are handled by the
 * activity rather than restarting it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using DocScanner;
using Plugin.Fingerprint;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Lanlatix.Droid
{
    [Activity(
        Label = "Lanlatix",
        Icon = "@mipmap/icon",
        Theme = "@style/MainTheme",
        MainLauncher = true,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustResize,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)
    ]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity

    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The tab bar and toolbar layouts are assigned before base.OnCreate, which builds the
            // activity's layout.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(savedInstanceState);
            NativeMedia.Platform.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // The resolver is a lambda, so the fingerprint plugin reads Essentials' current
            // activity at the moment it needs one, not at startup.
            CrossFingerprint.SetCurrentActivityResolver(() => Xamarin.Essentials.Platform.CurrentActivity);
            LoadApplication(new App());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

            if (NativeMedia.Platform.CheckCanProcessResult(requestCode, resultCode, data))
            {

                NativeMedia.Platform.OnActivityResult(requestCode, resultCode, data);
            }
            // Runs for every result, including those NativeMedia has already processed.
            base.OnActivityResult(requestCode, resultCode, data);
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
