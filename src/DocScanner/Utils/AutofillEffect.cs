using Xamarin.Forms;

namespace DocScanner.Utils
{
	public enum AutofillContentType
	{
		None,
		Username,
		Password,
	}

	/// <summary>
	/// Routed to the platform's effect exported as "DocScanner.AutofillEffect".
	/// </summary>
	public class AutofillEffect : RoutingEffect
	{
		public AutofillEffect() : base("DocScanner.AutofillEffect") { }

		public AutofillContentType Type { get; set; }
	}
}
