#pragma warning disable 1591

namespace Lanlatix.Droid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Layout
		{
			
			// aapt resource value: 0x7f0b0000
			public const int Tabbar = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int Toolbar = 2131427329;
		}
		
		public partial class Style
		{
			
			static Style()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}

		
		public partial class Styleable
		{
			
			/// <summary>
			/// Private constructor keeps this holder of styleable ids from being instantiated.
			/// </summary>
			private Styleable()
			{
			}
		}
		
		/// <summary>
		/// Ids of the XML resources; each equals its hex comment, e.g. 0x7f120004 is 2131886084.
		/// </summary>
		public class Xml
		{
			
			// aapt resource value: 0x7f120000
			public const int chart_palettes_dark_selected = 2131886080;
			
			// aapt resource value: 0x7f120001
			public const int chart_palettes_default_dark = 2131886081;
			
			// aapt resource value: 0x7f120002
			public const int chart_palettes_default_light = 2131886082;
			
			// aapt resource value: 0x7f120003
			public const int chart_palettes_light_selected = 2131886083;
			
			// aapt resource value: 0x7f120004
			public const int file_paths = 2131886084;
			
			// aapt resource value: 0x7f120005
			public const int file_provider_paths = 2131886085;
			
			// aapt resource value: 0x7f120006
			public const int image_share_filepaths = 2131886086;
			
			// aapt resource value: 0x7f120007
			public const int standalone_badge = 2131886087;
			
			// aapt resource value: 0x7f120008
			public const int standalone_badge_gravity_bottom_end = 2131886088;
			
			// aapt resource value: 0x7f120009
			public const int standalone_badge_gravity_bottom_start = 2131886089;
			
			// aapt resource value: 0x7f12000a
			public const int standalone_badge_gravity_top_start = 2131886090;
			
			// aapt resource value: 0x7f12000b
			public const int standalone_badge_offset = 2131886091;
			
			// aapt resource value: 0x7f12000c
			public const int xamarin_essentials_fileprovider_file_paths = 2131886092;
			
			/// <summary>
			/// Runs before any constant here is read, so the runtime can replace these build-time
			/// ids with the values assigned when library resources were merged.
			/// </summary>
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Private constructor: the class only groups constants and is never instantiated.
			/// </summary>
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
