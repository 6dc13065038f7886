// Stand-ins for the Android parts of Xamarin.Essentials, Xamarin.MediaGallery (NativeMedia), Plugin.Fingerprint and
// Xamarin.CommunityToolkit: Android-only, or not served. Each keeps what it was handed, readable.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static Activity CurrentActivity { get; private set; }
		public static (int RequestCode, string[] Permissions, Permission[] GrantResults)? PermissionsResult { get; private set; }

		public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;

		public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) =>
			PermissionsResult = (requestCode, permissions, grantResults);
	}
}

namespace NativeMedia
{
	public static class Platform
	{
		// The request code of the picker activities that NativeMedia starts.
		public const int RequestCode = 0x4E4D;

		public static (int RequestCode, Result ResultCode, Intent Data)? ActivityResult { get; private set; }

		public static void Init(Activity activity, Bundle bundle) { }

		public static bool CheckCanProcessResult(int requestCode, Result resultCode, Intent data) => requestCode == RequestCode;

		public static void OnActivityResult(int requestCode, Result resultCode, Intent data) => ActivityResult = (requestCode, resultCode, data);
	}
}

namespace Plugin.Fingerprint
{
	public static class CrossFingerprint
	{
		public static Func<Activity> CurrentActivityResolver { get; private set; }

		public static void SetCurrentActivityResolver(Func<Activity> resolver) => CurrentActivityResolver = resolver;
	}
}

namespace Xamarin.CommunityToolkit.Helpers
{
	public static class XCT
	{
		// Referenced so that the linker keeps the toolkit; nothing to set up.
		public static void Init() { }
	}
}
