namespace Localization
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Ux;
    using Border = System.Windows.Controls.Border;
    using CornerRadius = System.Windows.CornerRadius;
    using Timer = System.Windows.Forms.Timer;

    public partial class Thumb
    {
        /// <summary>
        /// Each thumb creates only one of LabelView and BorderView, chosen by the corners flag, and
        /// the other stays null.
        /// </summary>
        public Label LabelView;
        public Border BorderView;
        public bool IsActive;
        public bool IsSelected;
        /// <summary>
        /// This is the thumb's unconverted field height: the constructor passes it through
        /// SizeToPixels for the shape size but uses the raw value for the border's corner radius.
        /// </summary>
        private const int FieldThickness = 7;
        public SliderController Owner;
        public int Extent;
        public int Position;
        public int Thickness;
        public int Offset;
        public int Anchor;
        public int Progress;
        public bool IsHidden;
        public bool IsDragging;
        public double Ratio;
        public bool IsRound;
        public bool IsEngaged;

        /// <summary>
        /// Extent takes maxEnd, Thickness takes depth, and the horizontal flag is stored in
        /// IsHidden, while lastOption goes only to SetOptions.
        /// </summary>
        public Thumb(SliderController owner, int lastOption, int maxEnd, int depth, bool horizontal = false,
                     bool corners = false)
        {
            Owner = owner;
            Extent = maxEnd;
            Thickness = depth;
            IsHidden = horizontal;
            IsRound = corners;
            SetOptions(lastOption);
            // Only the height is set, and both shapes take their size from it: the label is 0
            // wide, and the round border uses the converted height for both sides.
            Size thickness = SizeToPixels(new Size(0, FieldThickness));

            // When corners is true a WPF Border is built instead of a WinForms Label, so LabelView
            // is left null.
            if (corners)
            {
                BorderView = new Border
                {
                    Width = thickness.Height, Height = thickness.Height,
                    CornerRadius = new CornerRadius(FieldThickness)
                };
            }
            else
            {
                LabelView = new Label
                {
                    Size = thickness, BackColor = Color.DarkSlateGray
                };
            }

            IsEngaged = false;
            SubtractOptions(0);
            VisibleSet(false);
        }
    }

    public partial class SliderController
    {
        public LayoutBase Painter;
        public const int ThumbThickness = 13;
        public Thumb RectThumb;
        public Thumb RoundThumb;
        public Point StartPoint;
        public Point CurrentPoint;
        private Timer Timer;
        public int TickCount;
        public bool IsRunning;
        public SliderController(Control mainForm, Size mediaSize, Size formSize, Point origin, bool round = false)
        {
            // RectThumb is sized from the two heights and RoundThumb from the two widths with
            // horizontal set true; both get the same round flag, so both are Borders or both are
            // Labels.
            RectThumb = new Thumb(
                this, formSize.Height, mediaSize.Height, ThumbThickness, false, round);
            RoundThumb = new Thumb(
                this, formSize.Width, mediaSize.Width, ThumbThickness, true, round);
            MediaSize = mediaSize;
            FormSize = formSize;
            StartPoint = origin;
            // Labels are added only when round is false, because round thumbs have a null
            // LabelView and their WPF Border is not a WinForms control.
            if (!round)
            {
                mainForm.Controls.Add(RoundThumb.LabelView);
                mainForm.Controls.Add(RectThumb.LabelView);
            }

            // The timer is wired to TimerEvent but not started here, so no ticks arrive until
            // something enables it.
            Timer = new Timer();
            Timer.Tick += TimerEvent;
        }
    }

    public partial class BinaryFile
    {
        public byte[] Bytes;
        public string FilePath;
        public BinaryFile(string path)
        {
            FilePath = path;
            // FileShare.ReadWrite lets the file open while other handles still read or write it.
            using (var fsSource = new FileStream(path,
                                                 FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The array is sized from the stream length at open time, so an empty file yields
                // an empty array.
                Bytes = new byte[fsSource.Length];
                fsSource.Read(Bytes, 0, Bytes.Length);
            }
        }
    }

    public class SampleBuffer
    {
        private PopulatorFrames Populator;

        /// <summary>
        /// Only SampleBuffer itself can replace this array, and the empty constructor leaves it
        /// null.
        /// </summary>
        public short[] Data { get; private set; }

        public SampleBuffer()
        {
        }
    }
}
