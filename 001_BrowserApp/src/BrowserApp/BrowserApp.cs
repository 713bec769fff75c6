/*
 * Builds a browser user control around a WebView2 instance, plus the small data holders it relies
 * on: page and screenshot cache records, start-up options, drag-and-drop payloads and QR-scan
 * settings. The BrowserView constructor reads the options, chooses the layout, wires navigation
 * events and creates the adapter and the QR scan form, then navigates when a URL is given.
 * InitializeBrowserAsync starts the WebView2 runtime in a data folder chosen per profile.
 * LoadFaviconAsync looks in PageCache first and downloads an icon only when no entry from the last
 * day exists, then stores the new icon back as PNG bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace BrowserApp
{
    public partial class PageCache {
		/// <summary>
		/// Cached page record holding its URL, the raw content bytes and the time it was stored.
		/// </summary>
		public class PageEntry {
			public string Url;
			public byte[] Content;
			public DateTime StoredAt;

			public PageEntry () {
			}
        }
        /// <summary>
        /// Screenshot record holding the page address and title, the image bytes with their MIME
        /// type, and the capture time.
        /// </summary>
        public class ScreenshotEntry {
			public string Address;
			public string Title;
			public string MimeType;
			public byte[] Image;
			public DateTime CapturedAt;

			public ScreenshotEntry () {
			}
        }

        private string storeName;

        /// <summary>
        /// The store name comes from the BrowserView constructor, which passes a fixed decoded
        /// string.
        /// </summary>
        public PageCache(string name)
        {
            storeName = name;
        }
    }

    public partial class BrowserAdapter
    {
        private BrowserView view;

        public BrowserAdapter(BrowserView owner)
        {
            view = owner;//反映させたいInstanceの参照を保持
        }

    }
    #region ブラウザコントロール本体
    public partial class BrowserView : BrowserControlBase
    {
        public WebView2 WebView;
        public TextBox AddressBox;
        public bool IsInitialized;
        private string startUrl;
        private string lastUrl;
        private string pendingText;
        private const int ToolbarHeight = 32;
        /// <summary>
        /// Vertical offset of the WebView, set once in the constructor from IsLocalMode.
        /// </summary>
        private int viewTop;
        private const int ReservedWidth = 70;
        private const string SearchUrl = "https://www.google.com/search?q=";
        private Button menuButton;
        private Point dragStart;
        /// <summary>
        /// Pixel distance for drag detection, fixed at 20 by the constructor.
        /// </summary>
        private int dragThreshold;
        private PictureBox iconBox;
        private BrowserOptions options;
        public bool IsLocalMode;
        private string startPage;
        private string[] history;
        private int startupMode;
        public bool ShowToolbar;
        private bool hideStatusBar;
        private bool isPopup;
        private string profileName;
        public BrowserAdapter Adapter;
        /// <summary>
        /// Icon keys from the last favicon lookup, compared in LoadFaviconAsync to skip repeat work
        /// for the same page.
        /// </summary>
        private string[] lastIconKeys;
        public CoreWebView2Deferral PendingDeferral;
        public CoreWebView2NewWindowRequestedEventArgs PendingWindowRequest;
        public PageCache CacheStore;

        /// <summary>
        /// Options, when given, decide local mode, history, start-up mode and toolbar visibility.
        /// Without options every such field keeps its default, so the view is not in local mode and
        /// gets a toolbar.
        /// </summary>
        public BrowserView(Size size, string? url = null, BrowserOptions? browserOptions = null, bool popup = false)
        {
            pendingText = ""; dragStart = Point.Empty; dragThreshold = 20;
            if (browserOptions != null)
            {
                options = browserOptions;
                IsLocalMode = browserOptions.UseCache;
                startPage = browserOptions.StartPage;
                history = browserOptions.History ?? new string[0];
                startupMode = browserOptions.StartupMode ?? 0; ShowToolbar = browserOptions.ShowToolbar;
                hideStatusBar = browserOptions.HideStatusBar; profileName = browserOptions.ProfileName;
                // && binds tighter than ||, so this holds in local mode or when startupMode is 1,
                // 2 or 3. For example, startupMode 2 appends the URL to history, while 0 or 4
                // without local mode leaves history unchanged.
                if (IsLocalMode || startupMode > 0 && startupMode < 4)
                {
                    // Grows the array by one so the new URL goes after any history given in the
                    // options.
                    Array.Resize(ref history, history.Length + 1);
                    // Stores the URL cut at the last occurrence of the separator segment, or the
                    // whole URL when the segment is absent (null when no URL is given).
                    history[history.Length - 1] = url?.Substring(0, url.LastIndexOf(StringTable.DecodeSegment154Len2()) == -1 ? url.Length : url.LastIndexOf(StringTable.DecodeSegment154Len2()));
                    // Tests the option itself, not the local copy that defaulted to 0, so only an
                    // unset mode becomes 4.
                    if (browserOptions.StartupMode == null)
                    {
                        startupMode = 4;
                    }
                }
            }
            else
            {
                options = new BrowserOptions(); 
            }
            startUrl = url; IsInitialized = true; isPopup = popup;
            // In local mode no toolbar is created, so the view starts at the top; otherwise it
            // sits below the toolbar strip.
            viewTop = IsLocalMode ? 0 : ToolbarHeight;

			CacheStore = new PageCache(StringTable.DecodeSegment1018Len24());
			WebView = new WebView2();
           ((System.ComponentModel.ISupportInitialize)(WebView)).BeginInit();
            WebView.CreationProperties = null; WebView.Location = new System.Drawing.Point(0, viewTop);
            WebView.TabIndex = 0;
            WebView.ZoomFactor = 1D;
            WebView.CoreWebView2InitializationCompleted += new System.EventHandler<CoreWebView2InitializationCompletedEventArgs>(OnWebViewInitialized);
            WebView.NavigationStarting += new System.EventHandler<CoreWebView2NavigationStartingEventArgs>(OnNavigationStarting);
            WebView.SourceChanged += new System.EventHandler<CoreWebView2SourceChangedEventArgs>(OnSourceChanged);
            ((System.ComponentModel.ISupportInitialize)(WebView)).EndInit();
            Controls.Add(WebView);

            // The toolbar is created only when not in local mode, which matches viewTop being 0 in
            // local mode.
            if (!IsLocalMode)
            {
                CreateToolbar();
            }

            Adapter = new BrowserAdapter(this);//Argの参照渡す

            // Navigate is given to the QR scan form as its callback, so a scanned result leads
            // into the same navigation path as a typed URL.
            qrScanForm = new QrScanForm(new System.EventHandler(Navigate));
            // Layout and sizing run before the first navigation, so the page loads into a control
            // that is already sized.
            InitializeLayout();
            ApplySize(size);
            if (url != null)
            {
                Navigate(url);
            }
        }
    }
    #endregion
}

namespace Browser
{
    #region 設定ファイル
    public class BrowserWindowSetting
    {
        public int LastWidth, LastHeight;
        public BrowserWindowSetting()
        {
        }
    }
	#endregion
}

namespace BrowserApp
{
	public partial class BrowserView
    {
        /// <summary>
        /// A named profile and the unnamed default map to different keys, so each profile gets its
        /// own user data folder. Any exception from resolving the folder or creating the
        /// environment shows the update page instead.
        /// </summary>
        async void InitializeBrowserAsync()//WebView2初期化
        {
            try
            {
                string profile = profileName != null ? StringTable.DecodeSegment4322Len28() + profileName : StringTable.DecodeSegment554Len30();
                string userDataFolder = ProfileFolder.Resolve(profile, null);
                var environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder, new CoreWebView2EnvironmentOptions(null, null, null, false, null)); await WebView.EnsureCoreWebView2Async(environment);
            }
            catch { ShowUpdatePage(); }
        }
        /// <summary>
        /// When clearCache is set, the local store is cleared and the disk cache clear is awaited
        /// before the reload starts. Nothing happens if WebView is null.
        /// </summary>
        async public void ClearAndReloadAsync(bool clearCache)
        {
            if (WebView != null)
            {
                if (clearCache) { CacheStore.Clear(); await WebView.CoreWebView2.Profile.ClearBrowsingDataAsync(CoreWebView2BrowsingDataKinds.DiskCache); }
                WebView.Reload();
            }
        }
        /// <summary>
        /// Sets the page icon. It tries the cache, then the page's icon and manifest links, then a
        /// download, and stores any downloaded icon for later calls.
        /// </summary>
        async public void LoadFaviconAsync()//アイコン取得
        {
            if (IsLocalMode)
            {
                // In local mode the cache is keyed by the current source together with startUrl,
                // so each page has its own entry.
                Dictionary<string, object> cachedPage = CacheStore.Get(WebView.CoreWebView2.Source, startUrl, StringTable.DecodeSegment1966Len6());
                    if (cachedPage != null)
                    {
                        // Only entries stored within the last 24 hours count as fresh.
                        if ((long)cachedPage[StringTable.DecodeSegment536Len18()] > DateTime.Now.Ticks - TimeSpan.TicksPerDay)
                        {
                            if (Parent != null)
                            {
                                // The window title comes from the cache only when the options do
                                // not fix a title.
                                if (options == null || options.Title == null) { Parent.Text = (string)cachedPage[StringTable.DecodeSegment3582Len10()]; }
                            }
                            SetIcon(ToImage(cachedPage[StringTable.DecodeSegment650Len8()]));
                            return;
                        }
                    }
            }
            // An empty source is treated as no page URL, so the three-way null test below can
            // hold.
            string pageUrl = WebView.CoreWebView2.Source; if (pageUrl == "") pageUrl = null;
            string iconResult = await WebView.ExecuteScriptAsync(StringTable.DecodeSegment2986Len564());
            // ExecuteScriptAsync returns JSON text, so a fixed segment is removed from the result
            // before it is used as a link.
            string iconHref = iconResult.Replace(StringTable.DecodeSegment4238Len2(), "");
            // A fixed sentinel value or an empty result means the page has no icon link.
            if (iconHref == StringTable.DecodeSegment4166Len8() || iconHref == "") iconHref = null;
            string manifestResult = await WebView.ExecuteScriptAsync(StringTable.DecodeSegment3592Len320());
            string manifestHref = manifestResult.Replace(StringTable.DecodeSegment4238Len2(), "");
            if (manifestHref == StringTable.DecodeSegment4166Len8() || manifestHref == "") manifestHref = null;
            // With no page, icon link or manifest link there is nothing to resolve, so the icon is
            // cleared.
            if (pageUrl == null && iconHref == null && manifestHref == null) { SetIcon(null); return; }
            string[] iconKeys = FaviconResolver.GetIconKeys(pageUrl, iconHref, manifestHref);
            // The lookup stops when the first two keys match the previous call. This check runs
            // before the cache, so repeated calls for the same page do nothing.
            if (lastIconKeys != null && lastIconKeys[0] == iconKeys[0] && lastIconKeys[1] == iconKeys[1]) return;
            // The keys are recorded before the download, so a later call with the same keys
            // returns early even if this download gives no icon.
            lastIconKeys = iconKeys;
            // Outside local mode the cache is keyed by the first icon key, so pages that share
            // that key share one cached icon.
            if (!IsLocalMode)
            {
                Dictionary<string, object> cachedIcon = CacheStore.Get(iconKeys[0], StringTable.DecodeSegment650Len8());
                if (cachedIcon != null)
                {
                    if ((long)cachedIcon[StringTable.DecodeSegment536Len18()] > DateTime.Now.Ticks - TimeSpan.TicksPerDay)
                    {
                        SetIcon(ToImage(cachedIcon[StringTable.DecodeSegment650Len8()]));
                        return;
                    }
                }
            }
            // SetIcon runs even when the download returns null, which clears the shown icon.
            Bitmap icon = FaviconResolver.DownloadIcon(pageUrl, iconHref, manifestHref); SetIcon(icon);
            if (icon != null)
            {
                MemoryStream stream = new MemoryStream();
                try
                {
                    icon.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    // Local mode stores the icon with the page URL, startUrl and document title;
                    // otherwise only by icon key, matching the two lookups above.
                    if (IsLocalMode)
                        CacheStore.Set(pageUrl, startUrl, WebView.CoreWebView2.DocumentTitle, stream.GetBuffer());
                    else
                        CacheStore.Set(iconKeys[0], stream.GetBuffer());
                }
                finally
                {
                    // Disposal is in finally, so the stream is released even if Save or Set
                    // throws.
                    stream.Dispose();
                }
            }
        }
    }

    public partial class WindowSettingLoader
    {
        public WindowSettingLoader()
        {
        }
    }

    /// <summary>
    /// Holds dropped content as either a file list or a single bitmap.
    /// </summary>
    public class DropPayload
    {
        public string[] Files;
        public Bitmap Image;

        /// <summary>
        /// Gives a one-slot file array whose single entry is null.
        /// </summary>
        public DropPayload()
        {
            Files = new string[1];
        }

        public DropPayload(string file)
        {
            Files = new string[1];
            Files[0] = file;
        }

        public DropPayload(string[] files)
        {
            Files = new string[files.Length];
            Files = files;
        }

        public DropPayload(Bitmap image)
        {
            Image = image;
        }
        
        /// <summary>
        /// The file list is tried first, and a bitmap is read only when there are no files. If
        /// neither is present, Files and Image both stay null.
        /// </summary>
        public DropPayload(DragEventArgs e)
        {
            string[]? droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (droppedFiles != null)
            {
                Files = new string[droppedFiles.Length];
                Files = droppedFiles;
            }
            else
            {
                var droppedImage = (System.Drawing.Bitmap)e.Data.GetData(DataFormats.Bitmap, true);
                if (droppedImage != null)
                {
                    Image = droppedImage;
                }
            }
        }
    }
    #region UserControlsコントロール
    public class BrowserControlBase : UserControl
    {
        public BrowserControlBase()
        {
        }
    }
    #endregion

    /// <summary>
    /// Start-up options read by the BrowserView constructor, where null History and StartupMode
    /// fall back to an empty array and 0.
    /// </summary>
    public class BrowserOptions
    {
        public bool IsMaximized;
        public Rectangle? WindowBounds;
        public Size? WindowSize;
        public string[]? History;
        public int? StartupMode;
        public int? MaxHistory;
        public string? StartPage;
        public bool ShowToolbar;
        public bool HideStatusBar;
        public string Title;
        public string ProfileName;
        public bool UseCache;
        public string[] Bookmarks;
        public string LastSearch;

        public BrowserOptions()
        {
        }
    }
    #region QRコード管理
    public partial class QrScanner
    {
        public ZXing.QrCode.Internal.ErrorCorrectionLevel Correction;
        public int Width;
        public int Height;
        public int Margin;
        public bool AutoStart;
        public bool Repeat;
        public CameraPreview Preview;
        public bool IsReversed;
        Timer scanTimer;

        /// <summary>
        /// Creates a timer that fires onTick every 300 ms. The timer is not started here, and
        /// AutoStart and Repeat are only stored.
        /// </summary>
        public QrScanner(ZXing.QrCode.Internal.ErrorCorrectionLevel correction, EventHandler onTick, int width = 200, int height = 200, bool autoStart = true, int margin = 4, bool repeat = true)
        {
            Correction = correction; Width = width; Height = height; Margin = margin; AutoStart = autoStart; Repeat = repeat;
            // 判定開始イベント：タイマー
            scanTimer = new Timer();
            scanTimer.Tick += onTick;
            scanTimer.Interval = 300;
        }
    }
    #endregion

    public partial class ScanResult
    {
        public string Text;
        /// <summary>
        /// Pairs the decoded text with the scan form it came from.
        /// </summary>
        public ScanResult(QrScanForm form, string text)
        {
            Source = form;
            Text = text;
        }
    }
}

namespace Browser
{
    #region 設定ファイル
    public partial class ScanCameraSetting
    {
        public bool ScanCameraReverse;
        public ScanCameraSetting()
        {
        }
    }
	#endregion
}

namespace BrowserApp
{
	public partial class ScanCameraSettingLoader
    {
        public ScanCameraSettingLoader()
        {
        }
	}
}
