/*
 * Turns the sink's XML stream description into the formats list and copies raw frame buffers into
 * the shared frameBitmap. ReadFormats replaces the list each time it runs. CopyFrame writes row by
 * row into the locked bitmap and always unlocks it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace BrowserApp
{
    public partial class CameraPreview
    {
        #region フレーム
        /// <summary>Reads the stream formats (the Format children of the sink's stream) into formats.</summary>
        private void ReadFormats(XmlNode streamNode)
        {
            // A fresh list, so reading again replaces earlier formats rather than adding to them.
            formats = new List<StreamFormat>();
            foreach (XmlNode format in streamNode.SelectNodes("Format"))
            {
                // Invariant culture makes a rate such as 29.97 parse the same on every locale. A
                // missing index, width, height, scale or rate attribute throws, while a missing
                // label becomes empty.
                formats.Add(new StreamFormat(
                    int.Parse(format.Attributes["index"].Value, CultureInfo.InvariantCulture),
                    int.Parse(format.Attributes["width"].Value, CultureInfo.InvariantCulture),
                    int.Parse(format.Attributes["height"].Value, CultureInfo.InvariantCulture),
                    float.Parse(format.Attributes["scale"].Value, CultureInfo.InvariantCulture),
                    double.Parse(format.Attributes["rate"].Value, CultureInfo.InvariantCulture),
                    format.Attributes["label"]?.Value ?? ""));
            }
        }

        /// <summary>Copies a top-down frame buffer, bytesPerPixel bytes a pixel, into frameBitmap.</summary>
        private void CopyFrame(byte[] buffer, int width, int height, int bytesPerPixel)
        {
            BitmapData data = frameBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            try
            {
                // Source rows are packed, but the bitmap's Stride may be wider, so each row goes
                // to its own offset: width 640 at 4 bytes a pixel gives 2560 bytes a row, and row
                // 2 starts at buffer offset 5120.
                int rowBytes = width * bytesPerPixel;
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(buffer, y * rowBytes, data.Scan0 + y * data.Stride, rowBytes);
                }
            }
            finally
            {
                // In finally so the bitmap is unlocked even when a short buffer makes Marshal.Copy
                // throw.
                frameBitmap.UnlockBits(data);
            }
        }
        #endregion
    }
}
