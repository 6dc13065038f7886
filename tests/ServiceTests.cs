/*
 * Tests the platform services from DependencyService against device state that the Android types
 * hold. The environment check reads Build.Fingerprint and XAMARIN_TEST_CLOUD, and ClearCookies
 * must empty CookieManager. Commit reaches the AutofillManager only from API 26, and MIME types
 * come from file names.
 */
using System;
using Android.OS;
using Android.Views.Autofill;
using Android.Webkit;
using DocScanner.Utils;
using Xamarin.Forms;
using Xunit;

namespace Lanlatix.Droid.Tests
{
	public class ServiceTests
	{
		/// <summary>
		/// Every test first makes sure the app has started.
		/// </summary>
		public ServiceTests() => _ = Host.Activity;

		[Fact]
		public void EnvironmentCheckTellsARealDeviceFromEmulatorsAndTestClouds()
		{
			var environment = DependencyService.Get<IEnvironment>();
			var device = Build.Fingerprint;
			try
			{
				Assert.True(environment.IsRunningInRealWorld());
				// A missing fingerprint must count as not a real device, just as the emulator-like
				// ones do.
				foreach (var emulator in new[] { null, "Android/vbox86p:9/test-keys", "generic/sdk_x86:11/dev-keys" })
				{
					Build.Fingerprint = emulator;
					Assert.False(environment.IsRunningInRealWorld());
				}
				// The real fingerprint is put back first, so only the test-cloud variable can make
				// the answer false.
				Build.Fingerprint = device;
				Environment.SetEnvironmentVariable("XAMARIN_TEST_CLOUD", "1");
				Assert.False(environment.IsRunningInRealWorld());
			}
			finally
			{
				// Restores the process-wide state even when an assertion fails, since later tests
				// share it.
				Build.Fingerprint = device;
				Environment.SetEnvironmentVariable("XAMARIN_TEST_CLOUD", null);
			}
		}

		[Fact]
		public void ClearCookiesRemovesEveryCookie()
		{
			CookieManager.Instance.SetCookie("https://scan.example.com/", "session=1; Path=/");
			CookieManager.Instance.SetCookie("https://docs.example.org/", "theme=dark");
			DependencyService.Get<ICookieService>().ClearCookies();
			Assert.False(CookieManager.Instance.HasCookies());
		}

		[Fact]
		public void AutofillCommitEndsTheSessionFromApi26On()
		{
			var manager = (AutofillManager)Android.App.Application.Context.GetSystemService(Java.Lang.Class.FromType(typeof(AutofillManager)));
			// Compared against the starting count because one AutofillManager instance is shared
			// by every test.
			var committed = manager.CommittedSessions;
			Build.VERSION.SdkInt = BuildVersionCodes.NMr1;
			DependencyService.Get<ICrossAutofillManager>().Commit();
			Assert.Equal(committed, manager.CommittedSessions);
			Build.VERSION.SdkInt = BuildVersionCodes.O;
			DependencyService.Get<ICrossAutofillManager>().Commit();
			Assert.Equal(committed + 1, manager.CommittedSessions);
		}

		[Fact]
		public void MimeTypeComesFromTheExtension()
		{
			var docs = DependencyService.Get<ISaveDocs>();
			// The map's keys are lower case, so this expects the extension to be lowered before
			// lookup.
			Assert.Equal("application/pdf", docs.GetMimeType("scan.PDF"));
			// The query and fragment are dropped, leaving the extension jpg.
			Assert.Equal("image/jpeg", docs.GetMimeType("/storage/emulated/0/DCIM/photo_01.jpg?w=640#top"));
			Assert.Null(docs.GetMimeType("notes.xyz1"));
			Assert.Equal("*/*", docs.GetMimeType("README"));
		}
	}
}
