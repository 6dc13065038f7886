/*
 * Android implementation of ISaveDocs, registered with the Xamarin.Forms dependency service, that
 * looks up MIME types by file extension and converts images between Android bitmaps and PixelMap.
 * GetPixelMapFromStream decodes a stream and copies it pixel by pixel, while GetStreamFromPixelMap
 * goes the other way and returns a rewound in-memory JPEG.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;
using Imaging.Library.Entities;
using System;
using System.IO;
using DocScanner.Utils;
using Java.Nio;
using Stream = System.IO.Stream;

[assembly: Xamarin.Forms.Dependency(typeof(Lanlatix.Droid.AndroidSaveDocsImp))]

namespace Lanlatix.Droid
{
    public class AndroidSaveDocsImp : ISaveDocs
    {
        public string GetMimeType(string file)
        {
            // This wildcard is returned when the file has no extension or the lookup throws.
            string mimeType = "*/*";
            try
            {
                var extension = MimeTypeMap.GetFileExtensionFromUrl(file);
                if (!string.IsNullOrEmpty(extension))
                {
                    mimeType = MimeTypeMap.Singleton?.GetMimeTypeFromExtension(extension.ToLower());
                }
            }
            catch (Exception)
            {
                /* ignore */
            }

            return mimeType;
        }

        public PixelMap GetPixelMapFromStream(Stream stream)
        {
            var decoder = BitmapRegionDecoder.NewInstance(stream, false);
            // The region spans the decoder's full width and height, so the whole image is decoded.
            var bitmap = decoder?.DecodeRegion(new Rect(0, 0, decoder.Width, decoder.Height), null);
            if (bitmap == null)
                return null;

            var width = bitmap.Width;
            var height = bitmap.Height;

            var pixelMap = new PixelMap(width, height, 1, 1, 4, 8);

            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var intPixel = bitmap.GetPixel(x, y);
                    // GetPixel packs ARGB into one int, so 0x80FF2010 gives A=0x80, R=0xFF,
                    // G=0x20, B=0x10; the alpha mask is a long because 0xFF000000 exceeds the int
                    // range.
                    pixelMap[x, y] = new Pixel
                    {
                        B = (byte)((intPixel & 0x000000FF) >> 0),
                        G = (byte)((intPixel & 0x0000FF00) >> 8),
                        R = (byte)((intPixel & 0x00FF0000) >> 16),
                        A = (byte)((intPixel & 0xFF000000L) >> 24),
                        
                    };
                }
            }
            decoder.Recycle();
            return pixelMap;
        }

        public Stream GetStreamFromPixelMap(PixelMap pixelMap)
        {
            var byteBuffer = ByteBuffer.Wrap(pixelMap.ToByteArray());
            // Rewinding makes the copy start at the buffer's first byte.
            byteBuffer.Rewind();
            var conf = Bitmap.Config.Argb8888;
            if (conf != null)
            {
                var bitmap = Bitmap.CreateBitmap(pixelMap.Width, pixelMap.Height, conf);
                if (bitmap != null)
                {
                    bitmap.CopyPixelsFromBuffer(byteBuffer);
                    var stream = new MemoryStream();
                    // JPEG stores no alpha channel, so transparency is lost here.
                    bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                    // Seeking back lets the caller read the JPEG from its start.
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }

            return null;
        }
    }
}
