/*
 * Round-trips a 16x16 PNG of four coloured quadrants through the ISaveDocs service. It is decoded
 * into a PixelMap that must match it pixel for pixel in RGBA. The PixelMap is then encoded to a
 * JPEG stream that decodes at the same size with near colours. Bytes that are no image must give a
 * null PixelMap.
 */
using System;
using System.IO;
using DocScanner.Utils;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace Lanlatix.Droid.Tests
{
	public class DocumentTests
	{
		// Four 8x8 quadrants, the last half-transparent.
		static readonly SKColor[] colours = { new SKColor(200, 30, 40), new SKColor(20, 180, 60), new SKColor(30, 60, 220), new SKColor(255, 255, 255, 128) };

		/// <summary>
		/// Quadrant index is column plus twice row: (12, 4) gives 1 + 0 * 2 = 1, the green.
		/// </summary>
		static SKColor At(int x, int y) => colours[x / 8 + y / 8 * 2];

		[Fact]
		public void ImageBecomesPixelsAndPixelsBecomeAJpeg()
		{
			// Makes sure the app has started before the service is looked up.
			_ = Host.Activity;
			var docs = DependencyService.Get<ISaveDocs>();
			var png = new SKBitmap(16, 16);
			for (var y = 0; y < 16; y++)
				for (var x = 0; x < 16; x++)
					png.SetPixel(x, y, At(x, y));

			var pixelMap = docs.GetPixelMapFromStream(new MemoryStream(png.Encode(SKEncodedImageFormat.Png, 100).ToArray()));
			Assert.Equal((16, 16), (pixelMap.Width, pixelMap.Height));
			for (var y = 0; y < 16; y++)
				for (var x = 0; x < 16; x++)
					Assert.Equal(At(x, y), new SKColor(pixelMap[x, y].R, pixelMap[x, y].G, pixelMap[x, y].B, pixelMap[x, y].A));

			var jpegStream = docs.GetStreamFromPixelMap(pixelMap);
			// The returned stream must be rewound, or decoding would start at its end.
			Assert.Equal(0, jpegStream.Position);
			var jpeg = SKBitmap.Decode(jpegStream);
			Assert.Equal((16, 16), (jpeg.Width, jpeg.Height));
			// JPEG is lossy and blurs colour across the edges: the quadrants' centres keep theirs.
			foreach (var (x, y) in new[] { (4, 4), (12, 4), (4, 12), (12, 12) })
			{
				var (expected, actual) = (At(x, y), jpeg.GetPixel(x, y));
				// Sums the red, green and blue differences, with alpha ignored because JPEG keeps
				// none. The sum must stay under 24.
				Assert.True(Math.Abs(expected.Red - actual.Red) + Math.Abs(expected.Green - actual.Green) + Math.Abs(expected.Blue - actual.Blue) < 24, $"{x},{y}: {actual}");
			}

			Assert.Null(docs.GetPixelMapFromStream(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
		}
	}
}
