// Stand-in for the ToBitmap extension of Magick.NET.SystemDrawing, which is not served here. It
// converts through Magick.NET itself: the image is written as PNG (keeping alpha) and read back by
// System.Drawing into a bitmap that owns its pixels.
using System;
using System.Drawing;
using System.IO;

namespace ImageMagick
{
    public static class MagickImageDrawingExtensions
    {
        public static Bitmap ToBitmap<TQuantumType>(this IMagickImage<TQuantumType> self)
            where TQuantumType : struct, IConvertible
        {
            using (var stream = new MemoryStream(self.ToByteArray(MagickFormat.Png)))
            using (var decoded = new Bitmap(stream))
            {
                return new Bitmap(decoded);
            }
        }
    }
}
