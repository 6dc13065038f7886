/*
 * Checks that an AutofillEffect added to a rendered Entry sets autofill hints and importance on
 * the EditText. Removing the effect must reverse both. Below API 26 the field must stay untouched.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using DocScanner.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Lanlatix.Droid.Tests
{
	public class AutofillEffectTests
	{
		// An Entry rendered by the platform, with the effect added as a page adds it.
		static (EditText, Entry, AutofillEffect) Show(AutofillContentType type, BuildVersionCodes sdk)
		{
			// SdkInt is process-wide and is not restored, so it stays at this level after the
			// call.
			Build.VERSION.SdkInt = sdk;
			var entry = new Entry();
			// The EntryRenderer's OnElementChanged creates the EditText, and SetElement makes the
			// renderer the entry's effect provider, so the effect added next is attached to this
			// field at once.
			var field = (EditText)((EntryRenderer)Platform.CreateRendererWithContext(entry, Host.Activity)).Control;
			var effect = new AutofillEffect { Type = type };
			entry.Effects.Add(effect);
			return (field, entry, effect);
		}

		[Fact]
		public void EffectMarksTheFieldForAutofillAndDetachingReversesIt()
		{
			var (field, entry, effect) = Show(AutofillContentType.Username, BuildVersionCodes.O);
			Assert.Equal(new[] { "username" }, field.GetAutofillHints());
			Assert.Equal(ImportantForAutofill.Yes, field.ImportantForAutofill);
			entry.Effects.Remove(effect);
			Assert.Equal(ImportantForAutofill.No, field.ImportantForAutofill);
			Assert.Null(field.GetAutofillHints());

			Assert.Equal(new[] { "password" }, Show(AutofillContentType.Password, BuildVersionCodes.O).Item1.GetAutofillHints());
			Assert.Null(Show(AutofillContentType.None, BuildVersionCodes.O).Item1.GetAutofillHints());

			// Below API 26 the field is left as it was.
			field = Show(AutofillContentType.Password, BuildVersionCodes.NMr1).Item1;
			// Auto and null are a View's defaults, so this shows the effect set nothing.
			Assert.Equal((ImportantForAutofill.Auto, null), (field.ImportantForAutofill, field.GetAutofillHints()));
		}
	}
}
