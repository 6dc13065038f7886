// Stand-in for Android itself (Mono.Android: Android.*, Java.Lang): no Android device or workload exists here.
// Members that src/ calls only, plus the device state that their results show in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.OS;
using Android.Views.Autofill;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public void Dispose() => Dispose(true);

		protected virtual void Dispose(bool disposing) { }
	}

	public class Class : Object
	{
		public Type Type { get; private set; }

		public static Class FromType(Type type) => new Class { Type = type };
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.All)]
	public class PreserveAttribute : Attribute
	{
		public bool AllMembers;
	}

	public static class ResourceIdManager
	{
		// The app is its only resource package here, so the generated ids are final.
		public static void UpdateIdValues() { }
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object { }

	public enum BuildVersionCodes { NMr1 = 25, O = 26, R = 30 }

	// The device's own build values; settable, as another device would have them.
	public static class Build
	{
		public static string Fingerprint { get; set; } = "google/redfin/redfin:11/RQ3A.211001.001/7641976:user/release-keys";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.R;
		}
	}
}

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		static readonly AutofillManager autofillManager = new AutofillManager();

		/// <summary>
		/// Only the AutofillManager class gives a service, the same instance for every Context; any
		/// other class gives null, unlike Android, which returns its system services for many
		/// classes.
		/// </summary>
		public Java.Lang.Object GetSystemService(Java.Lang.Class serviceClass) =>
			serviceClass.Type == typeof(AutofillManager) ? autofillManager : null;
	}

	public class Intent : Java.Lang.Object { }
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

	public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.App
{
	public enum Result { Ok = -1, Canceled = 0 }

	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label, Icon, Theme;
		public bool MainLauncher;
		public Android.Views.SoftInput WindowSoftInputMode;
		public Android.Content.PM.ConfigChanges ConfigurationChanges;
	}

	public static class Application
	{
		public static Context Context { get; } = new Context();
	}

	public class Activity : Context
	{
		// Entries of the host (Android's ActivityThread), which calls the lifecycle methods.
		public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

		public void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
	}
}

namespace Android.Views
{
	public enum SoftInput { AdjustResize = 0x10 }

	public enum ImportantForAutofill { Auto = 0, Yes = 1, No = 2 }

	public interface IViewParent { }

	public class View : Java.Lang.Object
	{
		public const string AutofillHintUsername = "username";
		public const string AutofillHintPassword = "password";
		string[] autofillHints;

		public View(Context context) => Context = context;

		public Context Context { get; }
		public IViewParent Parent { get; internal set; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public bool IsLayoutRequested { get; private set; } = true;
		public ImportantForAutofill ImportantForAutofill { get; set; }

		public void SetAutofillHints(params string[] autofillHints) => this.autofillHints = autofillHints?.Length > 0 ? autofillHints : null;

		public string[] GetAutofillHints() => autofillHints;

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

		// A spec holds its mode in the top two bits and the size below them.
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(widthMeasureSpec & 0x3FFFFFFF, heightMeasureSpec & 0x3FFFFFFF);

		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}

		public void Layout(int l, int t, int r, int b)
		{
			// Only a size change counts as changed here, whereas Android's layout also counts a
			// moved position.
			var changed = r - l != Width || b - t != Height;
			Width = r - l;
			Height = b - t;
			IsLayoutRequested = false;
			OnLayout(changed, l, t, r, b);
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

		/// <summary>
		/// Marks only this view; Android also passes the request up through its parents.
		/// </summary>
		public void RequestLayout() => IsLayoutRequested = true;
	}

	public class ViewGroup : View, IViewParent
	{
		public ViewGroup(Context context) : base(context) { }

		/// <summary>
		/// Only sets the child's Parent: no list of children is kept, and a child that already has
		/// a parent is not refused, as Android refuses it.
		/// </summary>
		public void AddView(View child) => child.Parent = this;
	}
}

namespace Android.Views.Autofill
{
	public class AutofillManager : Java.Lang.Object
	{
		// Each commit ends the autofill session that was open.
		public int CommittedSessions { get; private set; }

		public void Commit() => CommittedSessions++;
	}
}

namespace Android.Widget
{
	public class EditText : Android.Views.View
	{
		public EditText(Context context) : base(context) { }
	}
}

namespace Android.Webkit
{
	public interface IValueCallback
	{
		void OnReceiveValue(Java.Lang.Object value);
	}

	// Cookies per host, held in memory: the store lives as long as the process.
	public class CookieManager
	{
		readonly Dictionary<string, Dictionary<string, string>> cookies = new Dictionary<string, Dictionary<string, string>>();

		public static CookieManager Instance { get; } = new CookieManager();

		public void SetCookie(string url, string value)
		{
			var pair = value.Split(';')[0].Split('=', 2);
			var host = new Uri(url).Host;
			if (!cookies.ContainsKey(host))
				cookies[host] = new Dictionary<string, string>();
			cookies[host][pair[0].Trim()] = pair.Length > 1 ? pair[1].Trim() : "";
		}

		public string GetCookie(string url) =>
			cookies.TryGetValue(new Uri(url).Host, out var set) && set.Count > 0 ? string.Join("; ", set.Select(c => c.Key + "=" + c.Value)) : null;

		public bool HasCookies() => cookies.Values.Any(set => set.Count > 0);

		public void RemoveAllCookies(IValueCallback callback)
		{
			cookies.Clear();
			// Clears at once and hands the callback null, where Android removes the cookies
			// asynchronously and hands it a Boolean.
			callback?.OnReceiveValue(null);
		}

		/// <summary>
		/// Does nothing here; Android writes the cookies to persistent storage.
		/// </summary>
		public void Flush() { }
	}

	public class MimeTypeMap
	{
		static readonly Dictionary<string, string> types = new Dictionary<string, string>
		{
			["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif",
			["bmp"] = "image/bmp", ["webp"] = "image/webp", ["pdf"] = "application/pdf", ["txt"] = "text/plain",
			["html"] = "text/html", ["htm"] = "text/html", ["zip"] = "application/zip",
		};

		public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

		// Android's rule: fragment and query dropped, the extension of a plainly named file, else "".
		public static string GetFileExtensionFromUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return "";
			url = url.Split('#')[0].Split('?')[0];
			var name = url.Substring(url.LastIndexOf('/') + 1);
			var dot = name.LastIndexOf('.');
			return dot >= 0 && Regex.IsMatch(name, @"^[a-zA-Z_0-9.\-()%]+$") ? name.Substring(dot + 1) : "";
		}

		public string GetMimeTypeFromExtension(string extension) => types.TryGetValue(extension, out var type) ? type : null;
	}
}
