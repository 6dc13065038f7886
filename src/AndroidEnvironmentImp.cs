/*
 * Reports a real-world run only when several build and environment checks all pass.
 */
using Android.OS;
using DocScanner.Utils;

[assembly: Xamarin.Forms.Dependency(typeof(Lanlatix.Droid.AndroidEnvironmentImp))]

namespace Lanlatix.Droid
{
    public class AndroidEnvironmentImp : IEnvironment
    {
        public bool IsRunningInRealWorld()
        {
            // False if the fingerprint is missing, contains "vbox" or "generic", or
            // XAMARIN_TEST_CLOUD is set.
            return Build.Fingerprint != null
                    && Build.Fingerprint.Contains("vbox") == false
                    && Build.Fingerprint.Contains("generic") == false
                    && System.Environment.GetEnvironmentVariable("XAMARIN_TEST_CLOUD") == null;
        }
    }
}
