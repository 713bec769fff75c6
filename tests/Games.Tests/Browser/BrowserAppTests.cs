/*
 * Drives the browser app's forms, view, favicon lookup, QR scanning and drag and drop against a
 * small HTTP server on the loopback address. IconServer answers a few fixed paths with
 * solid-colour PNGs or a manifest and counts the requests for each path. Tests take a baseline
 * count and check how far it grows, which shows whether an icon came from the network or from the
 * cache. Each test points the static SettingFile.Folder at a fresh temporary folder, and the class
 * is in the "BrowserApp" collection, so xUnit runs these tests one at a time and they don't share
 * that folder. Opened forms are collected and disposed after each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Browser;
using BrowserApp;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Games.Tests.Browser
{
    /// <summary>
    /// Serves icons on 127.0.0.1: /favicon.ico red, /icon.png blue, /manifest.json naming green.png.
    /// </summary>
    public sealed class IconServer : IDisposable
    {
        /// <summary>
        /// The probe TcpListener finds a free loopback port. It is then stopped, and this listener
        /// takes that port through its prefix.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by the absolute request path. The background Serve thread writes it and tests read
        /// it, so every access takes a lock on the dictionary itself.
        /// </summary>
        public readonly Dictionary<string, int> Hits = new Dictionary<string, int>();
        public readonly string Address;

        public IconServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(Address);
            listener.Start();
            // A background thread, so it never keeps the test process alive after the tests
            // finish.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, which ends this loop and its
                // thread.
                try { context = listener.GetContext(); } catch (Exception) { return; }
                string path = context.Request.Url.AbsolutePath;
                lock (Hits) Hits[path] = Hits.TryGetValue(path, out int n) ? n + 1 : 1;
                // Unknown paths get a null body and a 404. The icon lookups rely on that 404 to
                // move on to their next source. The manifest lists green.png as a relative src.
                byte[] body = path == "/favicon.ico" ? Png(Color.Red)
                    : path == "/icon.png" ? Png(Color.Blue)
                    : path == "/green.png" ? Png(Color.Lime)
                    : path == "/manifest.json" ? System.Text.Encoding.UTF8.GetBytes("{\"icons\":[{\"src\":\"green.png\"}]}")
                    : null;
                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public int HitsOf(string path)
        {
            lock (Hits) return Hits.TryGetValue(path, out int n) ? n : 0;
        }

        /// <summary>
        /// Returns a 16 by 16 PNG filled with one colour, so the centre pixel tells which path was
        /// served.
        /// </summary>
        public static byte[] Png(Color color)
        {
            using (var bitmap = new Bitmap(16, 16))
            using (var stream = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// IClassFixture shares one IconServer across every test in the class, so hit counts add up
    /// from test to test. That is why tests compare against a count read at their start.
    /// </summary>
    [Collection("BrowserApp")]
    public class BrowserAppTests : IClassFixture<IconServer>, IDisposable
    {
        private readonly IconServer server;
        private readonly List<Form> forms = new List<Form>();

        public BrowserAppTests(IconServer server)
        {
            this.server = server;
            // Every test gets a unique settings folder, so saved window sizes, profile folders and
            // icon cache files from one test never reach another.
            SettingFile.Folder = Path.Combine(Path.GetTempPath(), "browser-tests-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            if (Directory.Exists(SettingFile.Folder)) Directory.Delete(SettingFile.Folder, true);
        }

        /// <summary>
        /// When show is false, the form is built but not displayed, which is enough for the sizing
        /// checks. DoEvents lets messages queued during construction run before the test inspects
        /// the form.
        /// </summary>
        private BrowserForm Open(string url, BrowserOptions options, bool show = true)
        {
            var form = new BrowserForm(url, options);
            forms.Add(form);
            if (show) form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Returns the first direct child of type T and throws if there is none; nested controls
        /// are not searched.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().First();
        }

        private static Color Center(Image image)
        {
            return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
        }

        /// <summary>
        /// Calls a protected Control handler such as OnKeyDown by reflection. The overload is
        /// picked by the exact runtime type of e, so a KeyEventArgs reaches
        /// OnKeyDown(KeyEventArgs).
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void OpensWindowOnAddressWithToolbarAndProfileFolder()
        {
            var form = Open(server.Address, new BrowserOptions { WindowSize = new Size(500, 300), Title = "Hello", ProfileName = "work" });

            Assert.Equal(new Size(500, 300), form.ClientSize);
            Assert.Equal("Hello", form.Text);
            Assert.Equal(server.Address, form.View.AddressBox.Text);
            Assert.Equal(server.Address, form.View.WebView.CoreWebView2.Source);
            // Exactly one subfolder of the settings folder may end with the profile name.
            Assert.Single(Directory.GetDirectories(SettingFile.Folder), folder => folder.EndsWith("work"));
        }

        /// <summary>
        /// Explicit WindowBounds come first. Without them and without a saved setting, the content
        /// is 800 by 600. Once a BrowserWindowSetting has been saved, its 640 by 360 is used for
        /// both the content area and the view.
        /// </summary>
        [Fact]
        public void SizesWindowFromBoundsElseSizeElseSavedSize()
        {
            var bounds = Open("about:blank", new BrowserOptions { WindowBounds = new Rectangle(30, 40, 420, 260) }, false);
            Assert.Equal(new Rectangle(30, 40, 420, 260), bounds.Bounds);

            var defaults = Open("about:blank", new BrowserOptions(), false);
            // The form's outer Size minus GetFrameExtent gives the content size.
            Assert.Equal(new Size(800, 600), defaults.Size - defaults.GetFrameExtent());

            SettingFile.Save(new BrowserWindowSetting { LastWidth = 640, LastHeight = 360 });
            var saved = Open("about:blank", new BrowserOptions(), false);
            Assert.Equal(new Size(640, 360), saved.Size - saved.GetFrameExtent());
            Assert.Equal(new Size(640, 360), saved.View.Size);
        }

        [Fact]
        public void SavesContentSizeOnCloseOnlyWhenSavedSizeWasUsed()
        {
            var sized = Open("about:blank", new BrowserOptions { WindowSize = new Size(500, 300) });
            sized.Close();
            // The window was given an explicit size, so closing it must not write
            // BrowserWindowSetting.xml.
            Assert.False(File.Exists(Path.Combine(SettingFile.Folder, "BrowserWindowSetting.xml")));

            var form = Open("about:blank", new BrowserOptions());
            // This form used the saved or default size, so on close its client size of 610 by 410
            // is written and read back.
            form.ClientSize = new Size(610, 410);
            form.Close();
            BrowserWindowSetting setting = WindowSettingLoader.LoadWindowSetting();
            Assert.Equal(610, setting.LastWidth);
            Assert.Equal(410, setting.LastHeight);
        }

        [Fact]
        public void EnterInAddressBoxLoadsAddressOrSearchesText()
        {
            var view = Open("about:blank", new BrowserOptions()).View;
            var started = new List<string>();
            // Records every navigation. Navigations to https are cancelled, so the search request
            // never leaves the machine while its address is still recorded.
            view.WebView.NavigationStarting += (s, e) =>
            {
                started.Add(e.Uri);
                e.Cancel = e.Uri.StartsWith("https:");
            };

            view.AddressBox.Text = server.Address + "page";
            Raise(view.AddressBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            // Text that is already an address is loaded as typed, and the box keeps it unchanged.
            Assert.Equal(server.Address + "page", view.AddressBox.Text);
            view.AddressBox.Text = "two words&more";
            // Text with a space is sent as a search. Its space and ampersand are percent-escaped,
            // so the query becomes q=two%20words%26more.
            Raise(view.AddressBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));

            Assert.Equal(new[] { server.Address + "page", "https://www.google.com/search?q=two%20words%26more" }, started);
        }

        [Fact]
        public void ShowsSiteFaviconAndCachesItForADay()
        {
            int hits = server.HitsOf("/favicon.ico");
            var form = Open(server.Address + "a", new BrowserOptions());
            var view = form.View;
            // The red favicon must show both in the view's first PictureBox and as the form icon,
            // after exactly one request.
            Assert.Equal(Color.Red.ToArgb(), Center(Find<PictureBox>(view).Image).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Center(form.Icon.ToBitmap()).ToArgb());
            Assert.Equal(hits + 1, server.HitsOf("/favicon.ico"));

            // A second window on the same site must take the icon from the cache, so the request
            // count does not change.
            Open(server.Address + "a", new BrowserOptions());
            Assert.Equal(hits + 1, server.HitsOf("/favicon.ico"));

            string file = Directory.GetFiles(SettingFile.Folder, "*.json").Single();
            JObject cache = JObject.Parse(File.ReadAllText(file));
            // Every integer in the single cache JSON file is set to the ticks of two days ago.
            // That makes the entry older than a day, so the next open must request the favicon
            // again.
            foreach (var value in cache.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.Integer)) value.Value = DateTime.Now.AddDays(-2).Ticks;
            File.WriteAllText(file, cache.ToString());
            Open(server.Address + "a", new BrowserOptions());
            Assert.Equal(hits + 2, server.HitsOf("/favicon.ico"));
        }

        [Fact]
        public void DownloadsIconFromLinkThenManifestThenFavicon()
        {
            // The link path is tried first and is resolved against the page's origin. A link the
            // server answers with 404 falls back to the manifest's green.png, and with no manifest
            // the lookup falls back to /favicon.ico. With no page address it returns null.
            Assert.Equal(Color.Blue.ToArgb(), Center(FaviconResolver.DownloadIcon(server.Address + "p/q", "/icon.png", "/manifest.json")).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), Center(FaviconResolver.DownloadIcon(server.Address + "p/q", "missing.png", "/manifest.json")).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Center(FaviconResolver.DownloadIcon(server.Address + "p/q", "missing.png", null)).ToArgb());
            Assert.Null(FaviconResolver.DownloadIcon(null, null, null));
        }

        [Fact]
        public void LocalModeRestoresCachedTitleAndIconOnReopening()
        {
            int hits = server.HitsOf("/favicon.ico");
            // With UseCache set and an empty History, the view is built without an address box.
            var first = Open(server.Address + "local", new BrowserOptions { UseCache = true, History = new string[0] });
            Assert.Null(first.View.AddressBox);

            // The reopened window is never shown. It gets its title, which is the address, and the
            // red icon from the cache, so across both opens the favicon is requested only once.
            var again = Open(server.Address + "local", new BrowserOptions { UseCache = true, History = new string[0] }, false);
            Assert.Equal(server.Address + "local", again.Text);
            Assert.Equal(Color.Red.ToArgb(), Center(again.Icon.ToBitmap()).ToArgb());
            Assert.Equal(hits + 1, server.HitsOf("/favicon.ico"));
            // Local mode with no history in the options and no start address still builds the view.
            using (var bare = new BrowserView(new Size(300, 200), null, new BrowserOptions { UseCache = true }))
                Assert.Null(bare.AddressBox);
        }

        [Fact]
        public void MenuReloadsClearsAndOpensScanForm()
        {
            var view = Open(server.Address, new BrowserOptions()).View;
            Find<Button>(view).PerformClick();
            Application.DoEvents();
            // Clicking the view's first direct Button opens MenuForm. Its commands are the buttons
            // of the menu's first child control, used by position.
            Form menu = view.Dialogs.MenuForm;
            Assert.True(menu.Visible);

            Button[] commands = menu.Controls[0].Controls.OfType<Button>().ToArray();
            view.AddressBox.Text = "typed";
            // The first command reloads: the typed text is replaced by the page address, and the
            // menu hides.
            commands[0].PerformClick();
            Assert.Equal(server.Address, view.AddressBox.Text);
            Assert.False(menu.Visible);

            // Opening the page has left cached JSON files behind. The second command, run after
            // reopening the menu, must delete them all.
            Assert.NotEmpty(Directory.GetFiles(SettingFile.Folder, "*.json"));
            view.Adapter.ShowContextMenu();
            commands[1].PerformClick();
            Assert.Empty(Directory.GetFiles(SettingFile.Folder, "*.json"));

            view.Adapter.ShowContextMenu();
            commands[2].PerformClick();
            Assert.True(view.qrScanForm.Visible);
        }

        [Fact]
        public void ScannedQrCodeNavigatesTheView()
        {
            var view = Open("about:blank", new BrowserOptions()).View;
            string target = server.Address + "scanned";
            // Renders the target address as a 200 by 200 QR code and places it in the scan form's
            // first PictureBox, as a camera frame would be.
            var writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = { Width = 200, Height = 200 } };

            view.qrScanForm.Show();
            Find<PictureBox>(view.qrScanForm).Image = writer.Write(target);
            // Polls for up to 50 times 50 ms, 2.5 s in all, pumping messages until the view has
            // navigated to the decoded address.
            for (int i = 0; i < 50 && view.WebView.CoreWebView2.Source != target; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            Assert.Equal(target, view.WebView.CoreWebView2.Source);
        }

        [Fact]
        public void ScanFormMirrorsPerSavedCameraSetting()
        {
            // The setting must be saved before the form is built, because the check reads the
            // private scanner field right after construction.
            SettingFile.Save(new ScanCameraSetting { ScanCameraReverse = true });
            var form = new QrScanForm((s, e) => { });
            forms.Add(form);
            var scanner = (QrScanner)typeof(QrScanForm).GetField("scanner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(scanner.IsReversed);
        }

        [Fact]
        public void DroppedFileOpensInView()
        {
            var form = Open("about:blank", new BrowserOptions());
            // The file is never created; the test checks only how the drop is handled and where
            // the view is sent.
            string file = Path.Combine(Path.GetTempPath(), "dropped page.html");
            var files = new DataObject(DataFormats.FileDrop, new[] { file });
            var enter = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Raise(form, "OnDragEnter", enter);
            // A file drop is accepted as Copy, and plain text is refused with None.
            Assert.Equal(DragDropEffects.Copy, enter.Effect);
            var text = new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Raise(form, "OnDragEnter", text);
            Assert.Equal(DragDropEffects.None, text.Effect);

            Raise(form, "OnDragDrop", new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
            // The view must be sent to the file's URI, in which AbsoluteUri escapes the space as
            // %20.
            Assert.Equal(new Uri(file).AbsoluteUri, form.View.WebView.CoreWebView2.Source);
        }

        [Fact]
        public void ColourChangeRepaintsFormAndView()
        {
            var form = Open("about:blank", new BrowserOptions());
            // Changing the preference must recolour the form and the view at once. Colours are
            // compared with ToArgb because Color equality also compares how a colour was named.
            form.Preference.TitleBackColor = Color.Teal.ToArgb();
            Assert.Equal(Color.Teal.ToArgb(), form.BackColor.ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), form.View.BackColor.ToArgb());
        }
    }
}
