/*
 * Tests the media viewer's helpers directly: extension lookup, metadata reading, text decoding,
 * layout metrics, the private download helper and path normalisation. Files are written to a
 * per-instance temporary folder, which Dispose deletes recursively. The download test borrows
 * IconServer from the browser tests, which answers unknown paths with 404.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Localization;
using Xunit;

namespace Games.Tests
{
    public class MediaViewerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));

        public MediaViewerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Theory]
        [InlineData(".png", FileTypeInfo.PreviewMode.Image)]
        [InlineData(".PNG", FileTypeInfo.PreviewMode.Image)]
        [InlineData(".md", FileTypeInfo.PreviewMode.Text)]
        [InlineData(".pdf", FileTypeInfo.PreviewMode.Document)]
        [InlineData(".zzz", FileTypeInfo.PreviewMode.None)]
        [InlineData("", FileTypeInfo.PreviewMode.None)]
        [InlineData(null, FileTypeInfo.PreviewMode.None)]
        public void FromExtension_finds_the_type_or_falls_back_to_entry_0(string extension, FileTypeInfo.PreviewMode mode)
        {
            // Lookup ignores case. Every extension without a match, including empty and null, must
            // return the very same fallback entry as the empty string, so Assert.Same compares
            // instances.
            FileTypeInfo info = FileTypeInfo.FromExtension(extension);

            Assert.Equal(mode, info.Type);
            if (mode == FileTypeInfo.PreviewMode.None)
                Assert.Same(FileTypeInfo.FromExtension(string.Empty), info);
            else
                Assert.Equal(extension.Substring(1).ToLower(), info.Extension);
        }

        [Fact]
        public void FileMetadata_reads_the_directories_of_an_image_and_describes_them()
        {
            string path = Path.Combine(folder, "small.png");
            using (var bitmap = new Bitmap(4, 3))
                bitmap.Save(path, ImageFormat.Png);

            var metadata = new FileMetadata(path);

            Assert.Null(metadata.ErrorMessage);
            Assert.Equal("small.png", metadata.FileName);
            // A 4 by 3 PNG must yield a PNG-IHDR directory. Describe starts with the file name and
            // lists each tag as "[directory] tag: value".
            Assert.Contains(metadata.Directories, directory => directory.Name == "PNG-IHDR");
            string text = metadata.Describe();
            Assert.StartsWith("small.png", text);
            Assert.Contains("[PNG-IHDR] Image Width: 4", text);
            Assert.Contains("[PNG-IHDR] Image Height: 3", text);
        }

        [Fact]
        public void FileMetadata_reports_a_missing_image_but_does_not_read_other_types()
        {
            var image = new FileMetadata(Path.Combine(folder, "missing.png"));
            var text = new FileMetadata(Path.Combine(folder, "missing.txt"));

            // A missing file with an image extension sets ErrorMessage, Describe repeats it, and
            // HasSize is false.
            Assert.NotNull(image.ErrorMessage);
            Assert.Contains(image.ErrorMessage, image.Describe());
            Assert.False(image.HasSize());
            // A missing text file is not read at all: there is no error, Directories is null, and
            // Dimensions has a width of -1.
            Assert.Null(text.ErrorMessage);
            Assert.Null(text.Directories);
            Assert.Equal(-1, text.Dimensions.Width);
        }

        [Theory]
        [InlineData("utf-8-bom")]
        [InlineData("utf-8")]
        [InlineData("utf-16")]
        public void ReadText_takes_the_encoding_from_the_byte_order_mark_or_else_utf8(string kind)
        {
            const string content = "h\u00e9llo \u65e5\u672c\r\n# title";
            // Covers UTF-8 with a BOM, UTF-8 without one, and little-endian UTF-16 with a BOM.
            // Without a BOM, GetPreamble is empty, so the file must be read as UTF-8.
            Encoding encoding = kind == "utf-16" ? (Encoding)new UnicodeEncoding(false, true) : new UTF8Encoding(kind == "utf-8-bom");
            string path = Path.Combine(folder, "text.txt");
            File.WriteAllBytes(path, encoding.GetPreamble().Concat(encoding.GetBytes(content)).ToArray());

            var file = new BinaryFile(path);

            // The content mixes non-ASCII characters and a CRLF, and both values of the flag must
            // give it back unchanged.
            Assert.Equal(content, file.ReadText(false));
            Assert.Equal(content, file.ReadText(true));
        }

        [Theory]
        [InlineData(null, 0)]
        [InlineData(0, 0)]
        [InlineData(1, 0)]
        [InlineData(3, 2)]
        public void LayoutMetrics_stores_the_monitor_number_zero_based_and_clamped(int? monitorNumber, int index)
        {
            // The monitor number is one-based. Null and 0 both give index 0, and 3 gives 2.
            var metrics = new LayoutMetrics(new PreviewBase(null), null, monitorNumber: monitorNumber);

            Assert.Equal(index, metrics.MonitorIndex);
        }

        [Theory]
        [InlineData(null, LayoutMetrics.ScreenMonitor)]
        [InlineData(0, LayoutMetrics.ScreenMonitor)]
        [InlineData(1, LayoutMetrics.ScreenMonitor)]
        [InlineData(2, LayoutMetrics.ScreenTelevision)]
        [InlineData(7, LayoutMetrics.ScreenMonitor)]
        public void LayoutMetrics_maps_the_screen_target(int? screenTarget, int screenKind)
        {
            // Only target 2 selects ScreenTelevision. Null, 0, 1 and an unknown 7 all give
            // ScreenMonitor.
            var metrics = new LayoutMetrics(new PreviewBase(null), null, screenTarget: screenTarget);

            Assert.Equal(screenKind, metrics.ScreenKind);
        }

        [Fact]
        public void UpdateScale_applies_dpi_and_zoom_and_fits_large_content_within_the_margins()
        {
            var preview = new PreviewBase(null) { ZoomFactor = 2.0 };
            preview.SetContentSize(new Size(40, 30));
            var metrics = new LayoutMetrics(preview, null, marginSize: 10, marginMode: LayoutMetrics.MarginAll);

            // A DPI scale of 1.5 times a zoom of 2.0 gives a ratio of 3.0, so 40 by 30 content
            // becomes a 120 by 90 view.
            metrics.UpdateScale(1.5f, true);
            Assert.Equal(3.0f, metrics.ZoomRatio);
            Assert.Equal(new Size(120, 90), metrics.ViewSize);

            preview.SetContentSize(new Size(100000, 50000));
            // With the second argument false, huge content keeps the plain ratio of 1 times 2.
            // With it true, the ratio drops below 1, so the view fits inside the screen less 10
            // pixels of margin on each side.
            metrics.UpdateScale(1f, false);
            Assert.Equal(2.0f, metrics.ZoomRatio);
            metrics.UpdateScale(1f, true);
            Assert.True(metrics.ZoomRatio < 1f);
            Assert.True(metrics.ViewSize.Width <= metrics.ScreenSize.Width - 20);
            Assert.True(metrics.ViewSize.Height <= metrics.ScreenSize.Height - 20);
        }

        [Fact]
        public void DownloadFileAsync_fails_on_an_error_status_and_writes_no_file()
        {
            string path = Path.Combine(folder, "missing.txt");
            // The method is private and static, so it is invoked by reflection, and the returned
            // Task is awaited synchronously.
            MethodInfo download = typeof(PreviewServices).GetMethod("DownloadFileAsync", BindingFlags.NonPublic | BindingFlags.Static);

            using (var server = new Browser.IconServer())
            {
                var task = (Task)download.Invoke(null, new object[] { server.Address + "missing.txt", path });
                // The server answers 404 for this path, which must surface as
                // HttpRequestException. The file check runs after the server is disposed.
                Assert.Throws<HttpRequestException>(() => task.GetAwaiter().GetResult());
            }
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void PreviewDefaults_normalizes_paths_and_keeps_web_addresses()
        {
            string file = Path.Combine(folder, "a b.txt");

            // Null stays null. Surrounding spaces and quotes are stripped, web addresses are kept
            // as they are, and relative paths become full paths against the current directory.
            // ResolvePath turns a file URI back into the local path, including its space.
            Assert.Null(PreviewDefaults.NormalizePath(null));
            Assert.Equal(file, PreviewDefaults.NormalizePath("  \"" + file + "\" "));
            Assert.Equal("https://example.org/a.png", PreviewDefaults.NormalizePath("https://example.org/a.png"));
            Assert.Equal(Path.GetFullPath("a.txt"), PreviewDefaults.NormalizePath("a.txt"));
            Assert.Equal(file, PreviewDefaults.ResolvePath(new Uri(file).AbsoluteUri));
        }
    }
}
