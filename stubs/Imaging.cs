// Stand-in for Imaging.Library (a third-party library that is not served): the PixelMap and Pixel that src/ uses.
namespace Imaging.Library.Entities
{
	public struct Pixel
	{
		public byte R, G, B, A;
	}

	public class PixelMap
	{
		readonly Pixel[] pixels;

		public PixelMap(int width, int height, int dpiX, int dpiY, int bytesPerPixel, int bitsPerComponent)
		{
			Width = width;
			Height = height;
			pixels = new Pixel[width * height];
		}

		public int Width { get; }
		public int Height { get; }

		public Pixel this[int x, int y]
		{
			get => pixels[y * Width + x];
			set => pixels[y * Width + x] = value;
		}

		// R, G, B, A for each pixel, rows top to bottom: the byte order of Android's ARGB_8888 buffer.
		public byte[] ToByteArray()
		{
			var bytes = new byte[pixels.Length * 4];
			for (var i = 0; i < pixels.Length; i++)
			{
				bytes[i * 4] = pixels[i].R;
				bytes[i * 4 + 1] = pixels[i].G;
				bytes[i * 4 + 2] = pixels[i].B;
				bytes[i * 4 + 3] = pixels[i].A;
			}
			return bytes;
		}
	}
}
