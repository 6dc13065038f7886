using Xamarin.Forms;

namespace DocScanner
{
	/// <summary>
	/// The shared Forms app; its own pages are not part of this project.
	/// </summary>
	public class App : Application
	{
		public App()
		{
			MainPage = new ContentPage();
		}
	}
}
