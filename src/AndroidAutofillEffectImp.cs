/*
 * Tags a Xamarin.Forms control's native Android text field with an autofill hint chosen by the
 * attached AutofillEffect's Type, and undoes the tagging on detach. Both hooks act only on Android
 * 8.0 (API 26, O) or later and only when the native control is an EditText.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using DocScanner.Utils;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ResolutionGroupName("DocScanner")]
[assembly: ExportEffect(typeof(Lanlatix.Droid.AndroidAutofillEffectImp), "AutofillEffect")]

namespace Lanlatix.Droid
{
    public class AndroidAutofillEffectImp : PlatformEffect
    {
        protected override void OnAttached()
        {
            // Picks the first AutofillEffect attached to the element. If none is attached, nothing
            // is changed.
            var effect = (AutofillEffect)Element.Effects.FirstOrDefault(e => e is AutofillEffect);
            if (effect != null && Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                if (Control is EditText editText)
                {
                    // Username and Password get the matching platform hint. Any other type clears
                    // the hints while the field stays marked for autofill.
                    editText.ImportantForAutofill = ImportantForAutofill.Yes;
                    switch (effect.Type)
                    {
                        case AutofillContentType.Username:
                            editText.SetAutofillHints(Android.Views.View.AutofillHintUsername);
                            break;
                        case AutofillContentType.Password:
                            editText.SetAutofillHints(Android.Views.View.AutofillHintPassword);
                            break;
                        default:
                            editText.SetAutofillHints(null);
                            break;
                    }
                }
            }
        }

        protected override void OnDetached()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                if (Control is EditText editText)
                {
                    // Detaching marks the field as not important for autofill and removes its
                    // hints. This runs whether or not an effect was found on attach.
                    editText.ImportantForAutofill = ImportantForAutofill.No;
                    editText.SetAutofillHints(null);
                }
            }
        }
    }
}
