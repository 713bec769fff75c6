/*
 * Shows a live camera feed in a PictureBox by building a capture pipeline and polling it on a
 * timer. The constructor starts a chain of calls: StartTimer sets up the timer,
 * InitializeManagerAsync creates the CaptureManager, LoadSourcesAsync picks a video source from
 * the manager's XML source list, and StartCapture connects that source to a sample-grabber sink
 * and starts a session. The timer is started only once a session has started. On each tick,
 * ReadFrame pulls raw bytes into frameBuffer, copies them into frameBitmap and hands that bitmap
 * to Display. Calling StartCapture with false stops the timer and closes the session instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml;
using Browser.Properties;
using CaptureManagerToCSharpProxy;
using CaptureManagerToCSharpProxy.Interfaces;

namespace BrowserApp
{
    public partial class CameraPreview
    {
        /// <summary>
        /// Every tick assigns the same frameBitmap object to this PictureBox rather than a new
        /// image.
        /// </summary>
        public PictureBox Display;
        /// <summary>
        /// Both the bitmap and the buffer are sized in StartCapture from the chosen format, and
        /// ReadFrame does nothing while frameBuffer is still null.
        /// </summary>
        private Bitmap frameBitmap;
        private byte[] frameBuffer;
        private CaptureManager captureManager;
        private XmlNode sourceNode;
        private string sourceName;
        /// <summary>
        /// Index into formats; since it is never set here, the first entry that ReadFormats
        /// produces is used.
        /// </summary>
        private int formatIndex;
        private Guid sinkType;
        private ISampleGrabberCallSinkFactoryAsync sinkFactory;
        private ISampleGrabberCallAsync sampleGrabber;
        private ISessionAsync session;
        private IWebCamControlAsync webCamControl;
        /// <summary>
        /// Computed as the absolute stride times the height, then passed to createOutputNodeAsync
        /// so each sample fits frameBuffer.
        /// </summary>
        private uint bufferSize;
        private List<StreamFormat> formats;

        /// <summary>
        /// The same subtype is used for the stride query and for the sink output node, so the
        /// stride and the delivered data agree.
        /// </summary>
        private Guid videoSubtype =
            new(22, 0, 16, 128, 0, 0, 170, 0, 56, 155, 113);

        /// <summary>
        /// Created in StartTimer before the manager exists, but started only after
        /// startSessionAsync succeeds.
        /// </summary>
        private DispatcherTimer frameTimer;
        private QrScanner scanner;

        /// <summary>
        /// The scanner's IsReversed flag decides whether each displayed frame is mirrored.
        /// </summary>
        public CameraPreview(QrScanner scanner, PictureBox display)
        {
            this.scanner = scanner;
            Display = display;
            // StartTimer is async void, so the constructor returns before the manager is created
            // or any source is chosen.
            StartTimer();
        }

        /// <summary>
        /// Width and Height size the buffer and bitmap, and StreamIndex picks the source stream
        /// that is connected to the grabber.
        /// </summary>
        private class StreamFormat
        {
            public StreamFormat(int streamIndex, int width, int height, float scale, double rate, string label = "")
            {
                StreamIndex = streamIndex;
                Width = width;
                Height = height;
                Scale = scale;
                Rate = rate;
                Label = label;
            }

            public int StreamIndex;
            public int Width;
            public int Height;
            public float Scale;
            public double Rate;
            public string Label;
        }

        /// <summary>
        /// With the default true, the pipeline is built and started; false only stops the timer,
        /// closes any session and clears it.
        /// </summary>
        private async void StartCapture(bool skipClose = true)
        {
            if (!skipClose)
            {
                // Stopping the timer first means no new ticks fire while the close is being
                // awaited.
                frameTimer.Stop();
                if (session != null)
                {
                    await session.closeSessionAsync();
                }

                session = null;
                return;
            }

            // If no source was chosen or it has no symbolic_link attribute, nothing is built and
            // the timer stays stopped.
            var linkAttribute = sourceNode?.SelectSingleNode("@symbolic_link");
            if (linkAttribute != null)
            {
                var symbolicLink = linkAttribute.Value;
                uint sourceStreamIndex = 0u;
                var sinksDocument = new XmlDocument();
                sinksDocument.LoadXml(await captureManager.getCollectionOfSinksAsync());
                // Only the first sink of type Video in the collection is used.
                var sinksNode = sinksDocument.SelectSingleNode("SinkCollection/Sinks/Sink[@type = \"Video\"]");
                if (sinksNode != null)
                {
                    var streamNode = sinksNode.SelectSingleNode("Stream");
                    if (streamNode != null)
                    {
                        // ReadFormats runs here because formats[formatIndex] is read a few lines
                        // below.
                        ReadFormats(streamNode);
                        var sinkControl = await captureManager.createSinkControlAsync();
                        sinkFactory = await sinkControl.createSampleGrabberCallSinkFactoryAsync(sinkType);
                        int width = formats[formatIndex].Width;
                        int height = formats[formatIndex].Height;
                        int stride = await captureManager.getStrideForBitmapInfoHeaderAsync(videoSubtype, (uint) width);
                        // Math.Abs handles a negative (bottom-up) stride. For example, width 1280
                        // with stride -5120 and height 720 gives 5120 × 720 = 3,686,400 bytes.
                        bufferSize = (uint) (Math.Abs(stride) * height);
                        frameBuffer = new byte[bufferSize];
                        frameBitmap = new Bitmap(width, height);
                        // The output node gets the same subtype and byte size that the buffer was
                        // allocated with.
                        sampleGrabber = await sinkFactory.createOutputNodeAsync(
                            new Guid(1935960438, 0, 16, 128, 0, 0, 170, 0, 56, 155, 113), videoSubtype, bufferSize);
                        if (sampleGrabber != null)
                        {
                            var topologyNode = sampleGrabber.getTopologyNode();
                            if (topologyNode != null)
                            {
                                var sourceControl = await captureManager.createSourceControlAsync();
                                if (sourceControl != null)
                                {
                                    // Connects source stream 0 on the device, through the chosen
                                    // format's StreamIndex, to the grabber's topology node.
                                    var sourceNodeWithConnection = await sourceControl.createSourceNodeWithDownStreamConnectionAsync(symbolicLink, sourceStreamIndex,
                                        (uint) formats[formatIndex].StreamIndex, topologyNode);
                                    var sourceNodes = new List<object> { sourceNodeWithConnection };
                                    var sessionControl = await captureManager.createSessionControlAsync();
                                    if (sessionControl != null)
                                    {
                                        webCamControl = await sourceControl.createWebCamControlAsync(symbolicLink);
                                        if (webCamControl != null)
                                        {
                                            // The session holds exactly one source node, the one
                                            // just connected to the grabber.
                                            session = await sessionControl.createSessionAsync(sourceNodes.ToArray());
                                            if (session != null)
                                            {
                                                // The timer starts only after the session starts, so
                                                // ReadFrame never polls a grabber that is not
                                                // running.
                                                await session.startSessionAsync(0L, Guid.Empty);
                                                frameTimer.Start();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing if the manager could not be created or returns an empty source list.
        /// </summary>
        private async Task LoadSourcesAsync()
        {
            if (captureManager != null)
            {
                var document = new XmlDocument();
                string sources = await captureManager.getCollectionOfSourcesAsync();
                if (!string.IsNullOrEmpty(sources))
                {
                    document.LoadXml(sources);
                    // Keeps sources whose type is video or VIDEOCAP and whose location contains
                    // the fixed text.
                    var query = "/SourceCollection/Sources/Source[(@type = \"video\" or @type = \"VIDEOCAP\") and contains(@location, \"DttLPXh1VU25tbUlQdnBeakJvXnNRdHR8UmtQcmpuamZqcWUla2tvXm9rRVh+U2d9YQ==\")]";
                    XmlNodeList nodes = null;
                    // An XPath error is swallowed, which leaves nodes null and skips starting
                    // capture.
                    try
                    {
                        nodes = document.SelectNodes(query);
                    }
                    catch (Exception)
                    {
                    }

                    if (nodes != null)
                    {
                        // Takes the first non-null match. With no match, sourceNode keeps its
                        // previous value (null on the first run), and StartCapture then returns
                        // early.
                        foreach (XmlNode node in nodes)
                        {
                            if (node != null)
                            {
                                sourceNode = node;
                                break;
                            }
                        }

                        StartCapture();
                    }
                }
            }
        }

        private async void ReadFrame(object sender, EventArgs e)
        {
            if (sampleGrabber != null && frameBuffer != null)
            {
                // Preset to the buffer length, so if readDataAsync throws, bytesRead stays above
                // zero and the previous buffer contents are still shown.
                uint bytesRead = (uint) frameBuffer.Length;
                try
                {
                    bytesRead = await sampleGrabber.readDataAsync(frameBuffer);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Runs in finally, so the copy into frameBitmap happens whether or not the
                    // read succeeded.
                    CopyFrame(frameBuffer, formats[formatIndex].Width, formats[formatIndex].Height, 4);
                    // A read that returned zero bytes leaves Display showing its current image.
                    if (bytesRead > 0U)
                    {
                        if (scanner.IsReversed)
                        {
                            // RotateFlip flips frameBitmap itself in place, so Display shows that
                            // same bitmap object, mirrored.
                            frameBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            Display.Image = frameBitmap;
                        }
                        else
                        {
                            Display.Image = frameBitmap;
                        }
                    }
                }
            }
        }

        private async void StartTimer()
        {
            frameTimer = new DispatcherTimer();
            // 100 milliseconds gives about ten polls per second, whatever the camera's own frame
            // rate.
            frameTimer.Interval = new(0, 0, 0, 0, 100);
            frameTimer.Tick += ReadFrame;
            // The Tick handler is attached before initialization, so frames flow as soon as
            // StartCapture starts the timer.
            await InitializeManagerAsync();
        }

        private async Task InitializeManagerAsync()
        {
            try
            {
                // Tries the constructor that takes a string first and falls back to the
                // parameterless one. If both throw, captureManager stays null and LoadSourcesAsync
                // does nothing.
                captureManager = new("{44586758-3314-4904-BC51-10BE6F198EC4}");
            }
            catch (Exception)
            {
                try
                {
                    captureManager = new();
                }
                catch (Exception)
                {
                }
            }

            await LoadSourcesAsync();
        }

        public const int PreferredWidth = 1280;
        public const int FrameRate = 30;
    }
}
