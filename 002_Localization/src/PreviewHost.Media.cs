using System;
using System.Drawing;
using System.Threading;
using System.Windows.Controls;
using Point = System.Drawing.Point;
namespace Localization
{
    public partial class PreviewHost
    {
        public override double Position
        {
            get { return Media.Position.TotalMilliseconds; }
            set { Media.Position = TimeSpan.FromMilliseconds(value); }
        }
        public override bool IsPlaying => isPlaying;
        public override void Play()
        {
            Media.Play();
            isPlaying = true;
        }
        public override void Pause()
        {
            Media.Pause();
            isPlaying = false;
        }
        /// <summary>
        /// A video with no given size takes its natural size, the length goes to Duration and the
        /// position to the start offset. Audio draws its waveform from the file's samples.
        /// </summary>
        private void OnMediaOpened(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!hasFixedSize && Media.HasVideo)
            {
                ApplySize(new Size(Media.NaturalVideoWidth, Media.NaturalVideoHeight));
            }
            if (Media.NaturalDuration.HasTimeSpan)
            {
                Duration = Media.NaturalDuration.TimeSpan.TotalMilliseconds;
            }
            Media.Position = TimeSpan.FromMilliseconds(startOffset);
            if (Mode == FileTypeInfo.PreviewMode.Audio)
            {
                hasWaveform = true;
                LoadBytes(new ByteSource(new BinaryFile(FilePath).Bytes));
            }
            RefreshLayout();
        }
        /// <summary>
        /// The end or a failure of the media; a failure shows the read-error message.
        /// </summary>
        private void OnMediaStopped(object sender, System.Windows.RoutedEventArgs e)
        {
            isPlaying = false;
            if (e is System.Windows.ExceptionRoutedEventArgs)
            {
                ShowLoadError();
            }
        }
        /// <summary>
        /// Hosts the media element (and the waveform image over it). Once loaded, the element is
        /// paused: that opens the media, so its size and length are known before it plays.
        /// </summary>
        private void AttachElements(MediaElement media, System.Windows.Controls.Image wave, bool fill)
        {
            SetContent(media, wave, fill);
            media.Loaded += (sender, e) =>
            {
                if (!isPlaying)
                {
                    media.Pause();
                }
            };
        }
        private void SetZoom(double zoom)
        {
            ZoomFactor = zoom;
        }
        private void ApplySize(Size size)
        {
            SetContentSize(size);
            Size = size;
        }
        /// <summary>
        /// One point per column from startX: the loudest 16-bit sample of that column's share of
        /// the bytes, from the bottom (silence) up to startY (full scale). Null when there are
        /// fewer than two columns or no samples.
        /// </summary>
        private Point[] ComputeRoutePoints(CancellationToken token, int width, int height, int startX, int startY)
        {
            int columns = width - startX;
            int samples = sampleBytes.Length / 2;
            if (columns < 2 || samples == 0)
            {
                return null;
            }
            Point[] route = new Point[columns];
            for (int x = 0; x < columns; x++)
            {
                token.ThrowIfCancellationRequested();
                int first = (int)((long)samples * x / columns);
                int last = Math.Max(first + 1, (int)((long)samples * (x + 1) / columns));
                int peak = 0;
                for (int i = first; i < last; i++)
                {
                    peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(sampleBytes, i * 2)));
                }
                route[x] = new Point(startX + x, height - (int)((long)peak * (height - startY) / 32768));
            }
            return route;
        }
        /// <summary>
        /// Fills the area under the segment from current to next and draws it as a curve that
        /// leaves current along the slope from previous to next.
        /// </summary>
        private void DrawSegment(Graphics graphics, int height, Point previous, Point current, Point next)
        {
            Point control = new Point(current.X + (next.X - previous.X) / 4, current.Y + (next.Y - previous.Y) / 4);
            graphics.FillPolygon(Brushes.LightGray, new[] { current, next, new Point(next.X, height), new Point(current.X, height) });
            graphics.DrawBezier(Pens.DimGray, current, control, next, next);
        }
    }
}
