using System.IO;
using Imaging.Library.Entities;

namespace DocScanner.Utils
{
	// The services that the shared code gets from the platform through DependencyService.
	public interface ISaveDocs
	{
		string GetMimeType(string file);
		PixelMap GetPixelMapFromStream(Stream stream);
		Stream GetStreamFromPixelMap(PixelMap pixelMap);
	}

	public interface ICookieService
	{
		void ClearCookies();
	}

	public interface IEnvironment
	{
		bool IsRunningInRealWorld();
	}

	public interface ICrossAutofillManager
	{
		void Commit();
	}
}
