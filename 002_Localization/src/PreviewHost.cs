/*
 * Plays a file through a WPF MediaElement inside the hosted element, and for audio also draws a
 * filled line graph from sample bytes into a bitmap shown in a WPF Image. The constructor settles
 * mode and size, wires the media events, attaches the elements, applies zoom and then sets the
 * source. LoadBytes stores the data and calls DrawRoutesAsync, which computes points on a worker
 * thread, renders them, and keeps the last two points so that a later call continuing at a
 * non-zero X joins the earlier line. Each new draw on a shown waveform cancels the computation
 * still running.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Threading;
using Point = System.Drawing.Point;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Path = System.IO.Path;
using HttpUtility = System.Web.HttpUtility;
namespace Localization
{
    public partial class PreviewHost : PreviewHostBase, IDisposable
    {
        private bool isPlaying;
        public System.Windows.Controls.MediaElement Media;
        private byte[] sampleBytes;
        private System.Windows.Controls.Image waveImage;
        private double startOffset;
        private bool hasFixedSize;
        private BitmapConverter bitmapConverter;
        private Bitmap waveBitmap;
        private bool hasWaveform;
        private Point[] lastPoints;
        private CancellationTokenSource drawCancellation;
        public PreviewHost(PreviewServices services, string path, FileTypeInfo.PreviewMode mode, Size size, double offset = 0.0, double zoom = 1.0) : base(services)
        {
            drawCancellation = new CancellationTokenSource();
            // A requested size whose width and height add up to zero, such as 0 by 0, forces audio
            // mode.
            if (size.Width + size.Height == 0)
            {
                mode = FileTypeInfo.PreviewMode.Audio;
            }
            if (mode == FileTypeInfo.PreviewMode.Audio)
            {
                // Audio previews always use a 400 by 80 strip, whatever size was passed.
                size = new Size(400, 80);
            }
            hasFixedSize = false;
            // A -1 in either dimension skips ApplySize and leaves hasFixedSize false.
            if (size.Width != -1 && size.Height != -1)
            {
                ApplySize(size);
                hasFixedSize = true;
            }
            Mode = mode;
            startOffset = offset;
            FilePath = path;
            IsFileBacked = true;
            Media = new MediaElement();
            Media.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            Media.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Media.StretchDirection = StretchDirection.Both;
            Media.MediaOpened += new System.Windows.RoutedEventHandler(OnMediaOpened);
            Media.MediaFailed += OnMediaStopped;
            Media.MediaEnded += OnMediaStopped;
            // With manual loading the media only plays when code starts it, not as soon as the
            // source is set.
            Media.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            Media.Stretch = System.Windows.Media.Stretch.Fill;
            // Scrubbing, which shows frames while seeking, is only turned on for video.
            Media.ScrubbingEnabled = mode == FileTypeInfo.PreviewMode.Video;
            if (mode == FileTypeInfo.PreviewMode.Audio)
            {
                waveImage = new System.Windows.Controls.Image();
                waveImage.StretchDirection = StretchDirection.Both;
                waveImage.Stretch = System.Windows.Media.Stretch.Fill;
                bitmapConverter = new BitmapConverter();
                AttachElements(Media, waveImage, false);
            }
            else
            {
                AttachElements(Media, null, true);
            }
            SetZoom(zoom);
            if (path != null)
            {
                // RelativeOrAbsolute lets both plain file paths and full URIs be used as the
                // source.
                Media.Source = new Uri(path, UriKind.RelativeOrAbsolute);
            }
        }
        public override void Dispose()
        {
            HostElement.Dispose();
        }
        protected override async void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (hasWaveform)
            {
                // Repaints redraw the waveform starting at the origin.
                await DrawRoutesAsync(0, 0);
            }
        }
        private async void LoadBytes(ByteSource source)
        {
            sampleBytes = source.Data;
            await DrawRoutesAsync(source.StartX, source.StartY);
        }
        private async Task DrawRoutesAsync(int startX, int startY)
        {
            int width = HostElement.Width;
            int height = HostElement.Height;
            // Nothing is drawn until sample data exists and the host has a non-zero area.
            if (sampleBytes == null || width == 0 || height == 0)
            {
                return;
            }
            if (hasWaveform)
            {
                // Cancels any computation still running and drops the old bitmap, so a new one of
                // the current size is made below.
                drawCancellation.Cancel();
                drawCancellation = new CancellationTokenSource();
                waveBitmap?.Dispose();
                waveBitmap = null;
            }
            Point[] route = null;
            CancellationToken token = drawCancellation.Token;
            try
            {
                // Point computation runs off the UI thread; any exception, including cancellation,
                // ends this draw without change.
                await Task.Run(() =>
                {
                    route = ComputeRoutePoints(token, width, height, startX, startY);
                });
            }
            catch (Exception)
            {
                return;
            }
            if (route == null)
            {
                return;
            }
            if (waveBitmap == null)
            {
                waveBitmap = new Bitmap(width, height);
            }
            else
            {
                // Keeps the earlier drawing by scaling the old bitmap to the new size before the
                // old one is disposed.
                using (Bitmap previous = waveBitmap) waveBitmap = new Bitmap(previous, new Size(width, height));
            }
            using (Graphics graphics = System.Drawing.Graphics.FromImage(waveBitmap))
            {
                // A route starting at X 0 is a fresh start: the previous point is seeded as the
                // bottom-left corner (0, height) so the first segment rises from the baseline.
                if (route[0].X == 0)
                {
                    lastPoints = new Point[] { new Point(0, height) };
                }
                else
                {
                    // Joins the new route to the previous call's line, using its last two points
                    // as the points before route[0].
                    DrawSegment(graphics, height, lastPoints[1], lastPoints[0], route[0]);
                }
                for (int i = 0; i < route.Length; i++)
                {
                    // A light grey vertical line from each point to the bottom fills the area
                    // under the curve.
                    graphics.DrawLine(Pens.LightGray, route[i], new Point(route[i].X, height));
                    if (i < route.Length - 1)
                    {
                        DrawSegment(graphics, height, (i == 0) ? lastPoints[0] : route[i - 1], route[i], route[i + 1]);
                    }
                }
            }
            // Stores the last two points, newest first, which the join at the start of the next
            // call reads in reverse order.
            lastPoints = new Point[] { route[route.Length - 1], route[route.Length - 2] };
            waveImage.Width = width;
            waveImage.Height = height;
            waveImage.Source = bitmapConverter.ToImageSource(waveBitmap);
        }
    }
}
