namespace Localization
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SliderController
    {
        public Size MediaSize;
        public Size FormSize;
        private const int HideAfterTicks = 10;

        /// <summary>
        /// Counts the timer's ticks and, after HideAfterTicks of them, hides both thumbs and stops.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            TickCount++;
            if (TickCount < HideAfterTicks)
            {
                return;
            }
            RectThumb.VisibleSet(false);
            RoundThumb.VisibleSet(false);
            Timer.Stop();
            IsRunning = false;
        }
    }

    public partial class Thumb
    {
        /// <summary>
        /// visibleExtent is the part of Extent the form shows; Ratio is that share, at most 1.
        /// </summary>
        public void SetOptions(int visibleExtent)
        {
            Progress = visibleExtent;
            Ratio = Extent > 0 ? Math.Min(1.0, (double)visibleExtent / Extent) : 1.0;
        }

        /// <summary>
        /// A size in 96-DPI units converted to the screen's pixels.
        /// </summary>
        public Size SizeToPixels(Size size)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new Size((int)(size.Width * graphics.DpiX / 96f), (int)(size.Height * graphics.DpiY / 96f));
            }
        }

        /// <summary>
        /// Scrolls the content by offset; the thumb moves by the same share of its track.
        /// </summary>
        public void SubtractOptions(int offset)
        {
            Offset = offset;
            Position = (int)(offset * Ratio);
        }

        /// <summary>
        /// A thumb is only shown while the content is larger than the form.
        /// </summary>
        public void VisibleSet(bool visible)
        {
            IsActive = visible && Ratio < 1.0;
            if (LabelView != null)
            {
                LabelView.Visible = IsActive;
            }
            if (BorderView != null)
            {
                BorderView.Visibility = IsActive ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }
    }
}
