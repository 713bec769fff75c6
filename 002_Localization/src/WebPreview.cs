/*
 * Shows a preview in a WebView2 browser control. Text and code files are read locally and wrapped
 * in an HTML page built from StringTable fragments and shown with NavigateToString; Markdown is
 * converted with Markdig and its output rewritten before wrapping. Any other mode navigates the
 * browser to the given path. RunScript and ApplyTheme send scripts to the loaded page once the
 * browser exists. PreviewOptions is a set of optional preview settings, and ExtensionCatalog keeps
 * two lists of ten extension strings.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using Point = System.Drawing.Point;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Path = System.IO.Path;
using HttpUtility = System.Web.HttpUtility;
using System.Drawing.Imaging;
using Markdig;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Rectangle = System.Drawing.Rectangle;
using Bitmap = System.Drawing.Bitmap;
using Font = System.Drawing.Font;
using ContentAlignment = System.Drawing.ContentAlignment;
namespace Localization
{
    public partial class WebPreview : PreviewBase, IDisposable
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView;
        private Color themeColor;
        private bool isLoaded;
        public WebPreview(PreviewServices services, Size size, FileTypeInfo.PreviewMode mode, string path = null) : base(services)
        {
            Mode = mode;
            FilePath = path;
            // A width below 1 means no size was given: documents get a 760 by 1100 page, every
            // other mode 640 by 480.
            if (size.Width < 1)
            {
                if (mode == FileTypeInfo.PreviewMode.Document)
                {
                    size = new Size(760, 1100);
                }
                else
                {
                    size = new Size(640, 480);
                }
            }
            ContentSize = size;
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)WebView).BeginInit();
            WebView.CreationProperties = null;
            WebView.Size = base.Size;
            WebView.TabIndex = 0;
            WebView.ZoomFactor = 1.0;
            ((System.ComponentModel.ISupportInitialize)WebView).EndInit();
            WebView.NavigationStarting += OnNavigationStarting;
            WebView.NavigationCompleted += OnNavigationCompleted;
            // InitWebView is async void, so it returns at its first await; the control is added
            // before the browser is ready, and errors raised during setup are handled inside it,
            // not here.
            InitWebView(path);
            base.Controls.Add(WebView);
        }
        public override void Dispose()
        {
            WebView.Dispose();
        }
        private async void InitWebView(string url)
        {
            try
            {
                string folderName = StringTable.ReadTextAt942Len38();
                string dataFolder = Toolkit.Storage.Toolkit.GetDataPath(folderName, null);
                // The browser environment stores its user data in a folder under the program's
                // data path, named by a StringTable entry.
                CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, dataFolder, new CoreWebView2EnvironmentOptions(null, null, null, false));
                // CoreWebView2 exists only after this await, which is why the message handler and
                // host mappings are set up afterwards.
                await WebView.EnsureCoreWebView2Async(environment);
                WebView.CoreWebView2.WebMessageReceived += new EventHandler<CoreWebView2WebMessageReceivedEventArgs>(OnWebMessageReceived);
                string webRoot = Toolkit.Storage.Toolkit.GetWebRootPath(StringTable.ReadTextAt66Len6());
                // A failed host-to-folder mapping is ignored so the preview still loads.
                try
                {
                    WebView.CoreWebView2.SetVirtualHostNameToFolderMapping(StringTable.ReadTextAt410Len16(), webRoot, CoreWebView2HostResourceAccessKind.Allow);
                    WebView.CoreWebView2.SetVirtualHostNameToFolderMapping(StringTable.ReadTextAt410Len16(), webRoot, CoreWebView2HostResourceAccessKind.Allow);
                }
                catch (Exception)
                {
                }
                // Text and code are read from disk and rendered as a built page; every other mode
                // is navigated to directly.
                if (Mode == FileTypeInfo.PreviewMode.Text || Mode == FileTypeInfo.PreviewMode.Code)
                {
                    url = PreviewDefaults.ResolvePath(url);
                    BinaryFile file = new BinaryFile(url);
                    string html = "";
                    // The last three characters of the resolved path decide whether the Markdown
                    // branch is taken; a path shorter than three characters throws here and ends
                    // in the outer catch.
                    if (url.Substring(url.Length - 3) == StringTable.ReadTextAt2498Len6())
                    {
                        // Maps a host name to the file's own folder so relative links and images
                        // in the Markdown can load.
                        WebView.CoreWebView2.SetVirtualHostNameToFolderMapping(StringTable.ReadTextAt1124Len20(), Path.GetDirectoryName(url), CoreWebView2HostResourceAccessKind.Allow);
                        try
                        {
                            MarkdownPipeline markdownPipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();
                            // Chained replacements adjust the generated HTML text before the loop
                            // below edits it further.
                            html = Markdown.ToHtml(file.ReadText(false), markdownPipeline).Replace(StringTable.ReadTextAt3660Len10(), StringTable.ReadTextAt1792Len8()).Replace(StringTable.ReadTextAt1792Len16(), StringTable.ReadTextAt1792Len14()).Replace(StringTable.ReadTextAt578Len8(), StringTable.ReadTextAt578Len6())
                                .Replace(StringTable.ReadTextAt3912Len14(), StringTable.ReadTextAt3728Len12());
                            int index = 0;
                            // Each pass finds the next occurrence of a marker string, moves a
                            // fixed offset past it and takes the text up to a terminator string as
                            // a value. A value lacking both allowed prefixes gets a fixed string
                            // inserted before it; a value containing a further marker is cut out
                            // and the search resumes where the cut was made.
                            while (true)
                            {
                                index = html.IndexOf(StringTable.ReadTextAt3244Len18(), index + 1);
                                if (index == -1)
                                {
                                    break;
                                }
                                index += 9;
                                string rest = html.Substring(index);
                                string style = rest.Substring(0, rest.IndexOf(StringTable.ReadTextAt150Len2()));
                                string head = html.Substring(0, index);
                                string tail = html.Substring(index + style.Length);
                                if (!style.StartsWith(StringTable.ReadTextAt1444Len14()) && !style.StartsWith(StringTable.ReadTextAt2782Len16()))
                                {
                                    html = head + StringTable.ReadTextAt3326Len36() + style + tail;
                                    index += 18;
                                }
                                if (style.IndexOf(StringTable.ReadTextAt1198Len4()) != -1)
                                {
                                    html = head + tail;
                                    index = head.Length;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Other text is HTML-encoded so its characters appear literally instead of
                        // being read as markup.
                        html = HttpUtility.HtmlEncode(file.ReadText(true));
                    }
                    StringBuilder stringBuilder = new StringBuilder();
                    // The same name goes into two formatted fragments, tying the page's script
                    // part to a later fragment.
                    string messageName = StringTable.ReadTextAt2624Len64();
                    stringBuilder.Append(StringTable.ReadTextAt2290Len24());
                    stringBuilder.Append(StringTable.ReadTextAt1808Len106());
                    stringBuilder.Append(StringTable.ReadTextAt42Len46());
                    stringBuilder.Append(StringTable.ReadTextAt344Len88());
                    stringBuilder.AppendFormat(StringTable.ReadTextAt2018Len62(), messageName);
                    stringBuilder.Append(StringTable.ReadTextAt3262Len18());
                    stringBuilder.Append(StringTable.ReadTextAt294Len2());
                    stringBuilder.Append(StringTable.ReadTextAt2080Len18());
                    // The page colour comes from the control's current foreground, written as a
                    // colour code.
                    stringBuilder.AppendFormat(StringTable.ReadTextAt2842Len110(), messageName, ToColorCode(base.ForeColor));
                    stringBuilder.AppendFormat(StringTable.ReadTextAt1282Len126(), html);
                    WebView.NavigateToString(stringBuilder.ToString());
                }
                else
                {
                    // new Uri needs an absolute form here; a relative path throws and is handled
                    // by the catch below.
                    WebView.Source = new Uri(url);
                }
                SetColors(base.BackColor, base.ForeColor, base.BackColor);
            }
            catch (Exception ex)
            {
                // The exception message decides between two resolved texts, a specific one for one
                // known message prefix and a general one for every other failure.
                if (ex.Message.StartsWith(StringTable.ReadTextAt3584Len68()))
                {
                    WebView.NavigateToString(Toolkit.Texts.Resolve(StringTable.ReadTextAt2176Len114()));
                    return;
                }
                WebView.NavigateToString(Toolkit.Texts.Resolve(StringTable.ReadTextAt3014Len30()));
            }
        }
        /// <summary>
        /// The caller's script is inserted twice between fixed fragments and run as one script;
        /// async void means the result and any errors are not returned to the caller.
        /// </summary>
        private async void RunScript(string script)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.ReadTextAt2538Len56());
            stringBuilder.Append(script);
            stringBuilder.Append(StringTable.ReadTextAt150Len146());
            stringBuilder.Append(StringTable.ReadTextAt4064Len76());
            stringBuilder.Append(script);
            stringBuilder.Append(StringTable.ReadTextAt2120Len56());
            await WebView.ExecuteScriptAsync(stringBuilder.ToString());
        }
        private async void ApplyTheme()
        {
            // Does nothing until the browser core has been created by InitWebView.
            if (WebView.CoreWebView2 != null)
            {
                string colorCode = ToColorCode(themeColor);
                // ExecuteScriptAsync returns the script result as JSON text, so that text is
                // compared with a stored string to decide whether an extra colour script runs.
                if ((await WebView.ExecuteScriptAsync(StringTable.ReadTextAt3304Len16() + colorCode + StringTable.ReadTextAt426Len4())) == StringTable.ReadTextAt1414Len8())
                {
                    await WebView.ExecuteScriptAsync(FormatWithColor(StringTable.ReadTextAt1298Len8(), themeColor));
                }
                await WebView.ExecuteScriptAsync(FormatWithColor(StringTable.ReadTextAt3094Len44(), themeColor));
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(StringTable.ReadTextAt3816Len80());
                stringBuilder.Append(StringTable.ReadTextAt4302Len146());
                // Two parts of the final script depend on whether the theme colour code equals one
                // stored value.
                stringBuilder.Append(colorCode == StringTable.ReadTextAt3296Len8() ? StringTable.ReadTextAt2504Len12() : StringTable.ReadTextAt652Len12());
                stringBuilder.Append(StringTable.ReadTextAt4486Len84());
                stringBuilder.Append(colorCode == StringTable.ReadTextAt3296Len8() ? StringTable.ReadTextAt866Len12() : StringTable.ReadTextAt1202Len12());
                stringBuilder.Append(StringTable.ReadTextAt1634Len126());
                await WebView.ExecuteScriptAsync(stringBuilder.ToString());
            }
        }
    }
    /// <summary>
    /// Nullable members let a caller leave a setting unset, which is different from giving it a
    /// zero or empty value.
    /// </summary>
    public class PreviewOptions
    {
        public bool IsCentered;
        public Rectangle? CropArea;
        public Size? MaxSize;
        public bool UseDarkTheme;
        public TimeSpan? Interval;
        public bool IsTransparent;
        public bool IsAnimated;
        public int? Page;
        public string[] Extensions;
        public bool IsCaseSensitive;
        public int? Columns;
        public int? Rows;
        public int? MarginLeft;
        public int? MarginTop;
        public float? Quality;
        public int? MinWidth;
        public int? MinHeight;
        public string Format;
    }
    public class ExtensionCatalog
    {
        private PreviewServices services;
        private string[] primaryExtensions;
        private string[] secondaryExtensions;
        public ExtensionCatalog(PreviewServices services)
        {
            // The first and last primary entries are resolved through Toolkit.Texts; the other
            // entries are used as read from StringTable.
            primaryExtensions = new string[10] { Toolkit.Texts.Resolve(StringTable.ReadTextAt2098Len4()), StringTable.ReadTextAt2008Len10(), StringTable.ReadTextAt1920Len10(), StringTable.ReadTextAt1616Len10(), StringTable.ReadTextAt1494Len10(), StringTable.ReadTextAt1260Len10(), StringTable.ReadTextAt1182Len10(), StringTable.ReadTextAt1114Len10(), StringTable.ReadTextAt1040Len10(), Toolkit.Texts.Resolve(StringTable.ReadTextAt916Len8()) };
            secondaryExtensions = new string[10] { StringTable.ReadTextAt836Len8(), StringTable.ReadTextAt778Len8(), StringTable.ReadTextAt690Len8(), StringTable.ReadTextAt640Len8(), StringTable.ReadTextAt562Len8(), StringTable.ReadTextAt490Len8(), StringTable.ReadTextAt444Len8(), StringTable.ReadTextAt296Len8(), StringTable.ReadTextAt92Len8(), StringTable.ReadTextAt144Len6() };
            this.services = services;
        }
    }
}
