using System;
using Lanlatix.Droid;
using Xamarin.Forms;

// The Android host's part, and no more: create the launcher activity and run its creation as Android would.
var activity = new MainActivity();
activity.PerformCreate(null);
Console.WriteLine($"Started {Application.Current.GetType().FullName}, main page {Application.Current.MainPage.GetType().Name}");
