/*
 * Signals to Android's autofill framework that the current autofill context should be committed.
 * On versions before 8.0 (API 26) the call does nothing.
 */
using Android.App;
using Android.OS;
using Android.Views.Autofill;
using DocScanner.Utils;
using Java.Lang;

[assembly: Xamarin.Forms.Dependency(typeof(Lanlatix.Droid.AndroidAutofillManagerImp))]

namespace Lanlatix.Droid
{
    public class AndroidAutofillManagerImp : ICrossAutofillManager
    {
        public void Commit()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // Looks up the system AutofillManager service through the application context, so
                // no activity reference is needed.
                var autofillManager = (AutofillManager)(Application.Context.GetSystemService(Class.FromType(typeof(AutofillManager))));
                autofillManager.Commit();
            }
        }
    }
}
