/*
 * Starts the app once per process, as the example does. The tests check that MainActivity's
 * creation loads App and hands the activity to Essentials and the fingerprint plugin. They also
 * check that activity and permission results are passed on to the plugins.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using DocScanner;
using Lanlatix.Droid;
using Plugin.Fingerprint;
using Xunit;

// The Android device and Forms' registrations are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanlatix.Droid.Tests
{
	// The app started as the example starts it: the host creates MainActivity and runs its creation.
	static class Host
	{
		/// <summary>
		/// The static initialiser runs Start once, when a test first reads Activity, and every test
		/// shares that activity.
		/// </summary>
		public static readonly MainActivity Activity = Start();

		static MainActivity Start()
		{
			var activity = new MainActivity();
			activity.PerformCreate(null);
			return activity;
		}
	}

	public class StartTests
	{
		[Fact]
		public void StartLoadsTheAppAndHandsResultsOn()
		{
			var activity = Host.Activity;
			Assert.IsType<App>(Xamarin.Forms.Application.Current);
			Assert.Same(activity, Xamarin.Essentials.Platform.CurrentActivity);
			Assert.Same(activity, CrossFingerprint.CurrentActivityResolver());

			var picked = new Intent();
			activity.DispatchActivityResult(NativeMedia.Platform.RequestCode, Result.Ok, picked);
			// This request code is not NativeMedia's, so ActivityResult must still hold the first
			// result.
			activity.DispatchActivityResult(NativeMedia.Platform.RequestCode + 1, Result.Canceled, null);
			Assert.Equal((NativeMedia.Platform.RequestCode, Result.Ok, picked), NativeMedia.Platform.ActivityResult);

			// Called directly, in place of the host, because the method is public.
			activity.OnRequestPermissionsResult(7, new[] { "android.permission.CAMERA" }, new[] { Permission.Granted });
			Assert.Equal(7, Xamarin.Essentials.Platform.PermissionsResult?.RequestCode);
			Assert.Equal(new[] { Permission.Granted }, Xamarin.Essentials.Platform.PermissionsResult?.GrantResults);
		}
	}
}
