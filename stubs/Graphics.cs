// Stand-in for Android's graphics (Android.Graphics, Java.Nio.ByteBuffer), doing the real work with SkiaSharp.
using System.IO;
using SkiaSharp;

namespace Java.Nio
{
	public class ByteBuffer : Java.Lang.Object
	{
		internal byte[] Array;
		internal int Position;

		public static ByteBuffer Wrap(byte[] array) => new ByteBuffer { Array = array };

		public ByteBuffer Rewind()
		{
			Position = 0;
			return this;
		}
	}
}

namespace Android.Graphics
{
	public class Rect
	{
		public int Left, Top, Right, Bottom;

		public Rect(int left, int top, int right, int bottom) => (Left, Top, Right, Bottom) = (left, top, right, bottom);
	}

	public class BitmapFactory
	{
		public class Options { }
	}

	public class Bitmap : Java.Lang.Object
	{
		internal readonly SKBitmap Image;

		internal Bitmap(SKBitmap image) => Image = image;

		public int Width => Image.Width;
		public int Height => Image.Height;

		// Packed ARGB, not premultiplied, as Android gives it.
		public int GetPixel(int x, int y) => (int)(uint)Image.GetPixel(x, y);

		public static Bitmap CreateBitmap(int width, int height, Config config) =>
			new Bitmap(new SKBitmap(new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul)));

		// The buffer's bytes become the pixels unchanged: R, G, B, A for each pixel, rows top to bottom.
		public void CopyPixelsFromBuffer(Java.Nio.ByteBuffer src)
		{
			System.Runtime.InteropServices.Marshal.Copy(src.Array, src.Position, Image.GetPixels(), Image.ByteCount);
			src.Position += Image.ByteCount;
		}

		public bool Compress(CompressFormat format, int quality, Stream stream) => Image.Encode(stream, (SKEncodedImageFormat)format, quality);

		public class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config();
		}

		public enum CompressFormat
		{
			Jpeg = SKEncodedImageFormat.Jpeg,
			Png = SKEncodedImageFormat.Png,
			Webp = SKEncodedImageFormat.Webp,
		}
	}

	public class BitmapRegionDecoder : Java.Lang.Object
	{
		SKBitmap image;

		// Null where the data is no image it can decode, as Android documents.
		public static BitmapRegionDecoder NewInstance(Stream stream, bool isShareable)
		{
			var image = SKBitmap.Decode(stream);
			return image == null ? null : new BitmapRegionDecoder { image = image };
		}

		public int Width => image.Width;
		public int Height => image.Height;

		public Bitmap DecodeRegion(Rect rect, BitmapFactory.Options options)
		{
			var region = new SKBitmap();
			return image.ExtractSubset(region, new SKRectI(rect.Left, rect.Top, rect.Right, rect.Bottom)) ? new Bitmap(region.Copy()) : null;
		}

		public void Recycle() => image.Dispose();
	}
}
