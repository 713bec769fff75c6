// Stand-in for the camera library CaptureManagerToCSharpProxy (a device: not rebuilt). It holds one
// video source with one RGB32 stream format, and its sample grabber hands out a test-pattern frame
// (colour bars) on every read. Only the members CameraPreview calls are here.
using System;
using System.Threading.Tasks;
using CaptureManagerToCSharpProxy.Interfaces;

namespace CaptureManagerToCSharpProxy
{
    public class CaptureManager
    {
        public const int FrameWidth = 640;
        public const int FrameHeight = 480;

        public CaptureManager()
        {
        }

        public CaptureManager(string clsid)
        {
        }

        public Task<string> getCollectionOfSourcesAsync()
        {
            return Task.FromResult(
                "<SourceCollection><Sources>" +
                "<Source type=\"video\" location=\"stand-in camera\" symbolic_link=\"camera:0\"/>" +
                "</Sources></SourceCollection>");
        }

        public Task<string> getCollectionOfSinksAsync()
        {
            return Task.FromResult(
                "<SinkCollection><Sinks><Sink type=\"Video\"><Stream>" +
                $"<Format index=\"0\" width=\"{FrameWidth}\" height=\"{FrameHeight}\" scale=\"1\" rate=\"30\" label=\"RGB32\"/>" +
                "</Stream></Sink></Sinks></SinkCollection>");
        }

        /// <summary>The stream is RGB32: four bytes a pixel, rows top-down.</summary>
        public Task<int> getStrideForBitmapInfoHeaderAsync(Guid subtype, uint width)
        {
            // The subtype is ignored and every stride is four bytes a pixel. The real library,
            // like Media Foundation's stride function, works the stride out from the format.
            return Task.FromResult((int)width * 4);
        }

        public Task<ISinkControlAsync> createSinkControlAsync()
        {
            return Task.FromResult<ISinkControlAsync>(new SinkControl());
        }

        public Task<ISourceControlAsync> createSourceControlAsync()
        {
            return Task.FromResult<ISourceControlAsync>(new SourceControl());
        }

        public Task<ISessionControlAsync> createSessionControlAsync()
        {
            return Task.FromResult<ISessionControlAsync>(new SessionControl());
        }

        private class SinkControl : ISinkControlAsync
        {
            public Task<ISampleGrabberCallSinkFactoryAsync> createSampleGrabberCallSinkFactoryAsync(Guid sinkType)
            {
                return Task.FromResult<ISampleGrabberCallSinkFactoryAsync>(new SampleGrabberFactory());
            }
        }

        private class SampleGrabberFactory : ISampleGrabberCallSinkFactoryAsync
        {
            public Task<ISampleGrabberCallAsync> createOutputNodeAsync(Guid majorType, Guid subType, uint sampleByteSize)
            {
                return Task.FromResult<ISampleGrabberCallAsync>(new SampleGrabber());
            }
        }

        private class SampleGrabber : ISampleGrabberCallAsync
        {
            private readonly object node = new object();

            public object getTopologyNode()
            {
                return node;
            }

            /// <summary>Fills the buffer with eight vertical colour bars, opaque RGB32.</summary>
            public Task<uint> readDataAsync(byte[] buffer)
            {
                int stride = FrameWidth * 4;
                for (int i = 0; i + 3 < buffer.Length; i += 4)
                {
                    // Every read gives the same bars instead of a captured frame. Pixel column 100
                    // falls in bar 100 * 8 / 640 = 1. The buffer's length, not the frame size,
                    // decides how many pixels are written.
                    int bar = (i % stride) / 4 * 8 / FrameWidth;
                    buffer[i] = (byte)((bar & 1) != 0 ? 255 : 0);
                    buffer[i + 1] = (byte)((bar & 4) != 0 ? 255 : 0);
                    buffer[i + 2] = (byte)((bar & 2) != 0 ? 255 : 0);
                    buffer[i + 3] = 255;
                }
                return Task.FromResult((uint)buffer.Length);
            }
        }

        private class SourceControl : ISourceControlAsync
        {
            public Task<object> createSourceNodeWithDownStreamConnectionAsync(string symbolicLink, uint streamIndex, uint mediaTypeIndex, object downStreamNode)
            {
                // No real topology node is built: the result is just an array of the link and the
                // downstream node.
                return Task.FromResult<object>(new[] { symbolicLink, downStreamNode });
            }

            public Task<IWebCamControlAsync> createWebCamControlAsync(string symbolicLink)
            {
                return Task.FromResult<IWebCamControlAsync>(new WebCamControl());
            }
        }

        private class WebCamControl : IWebCamControlAsync
        {
        }

        private class SessionControl : ISessionControlAsync
        {
            public Task<ISessionAsync> createSessionAsync(object[] sourceNodes)
            {
                return Task.FromResult<ISessionAsync>(new Session());
            }
        }

        private class Session : ISessionAsync
        {
            public Task<bool> startSessionAsync(long startPosition, Guid timeFormat)
            {
                return Task.FromResult(true);
            }

            public Task<bool> closeSessionAsync()
            {
                return Task.FromResult(true);
            }
        }
    }
}

namespace CaptureManagerToCSharpProxy.Interfaces
{
    public interface ISinkControlAsync
    {
        Task<ISampleGrabberCallSinkFactoryAsync> createSampleGrabberCallSinkFactoryAsync(Guid sinkType);
    }

    public interface ISampleGrabberCallSinkFactoryAsync
    {
        Task<ISampleGrabberCallAsync> createOutputNodeAsync(Guid majorType, Guid subType, uint sampleByteSize);
    }

    public interface ISampleGrabberCallAsync
    {
        object getTopologyNode();
        Task<uint> readDataAsync(byte[] buffer);
    }

    public interface ISourceControlAsync
    {
        Task<object> createSourceNodeWithDownStreamConnectionAsync(string symbolicLink, uint streamIndex, uint mediaTypeIndex, object downStreamNode);
        Task<IWebCamControlAsync> createWebCamControlAsync(string symbolicLink);
    }

    public interface IWebCamControlAsync
    {
    }

    public interface ISessionControlAsync
    {
        Task<ISessionAsync> createSessionAsync(object[] sourceNodes);
    }

    public interface ISessionAsync
    {
        Task<bool> startSessionAsync(long startPosition, Guid timeFormat);
        Task<bool> closeSessionAsync();
    }
}
