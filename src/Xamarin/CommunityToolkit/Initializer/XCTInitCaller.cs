/*
 * Keeps CallInit from linker removal; it initializes the Community Toolkit.
 */
using Android.Runtime;
using Xamarin.CommunityToolkit.Helpers;

namespace Xamarin.CommunityToolkit.Initializer
{
	[Preserve(AllMembers = true)]
	sealed class XCTInitCaller
	{
		public void CallInit() => XCT.Init();
	}
}
