/*
 * Builds the view's top strip (icon box, address box and menu button), sizes the web view below it
 * and sends typed or scanned text to the WebView, searching when the text is not an absolute
 * address. Each source change writes the address back into the box and starts loading the favicon,
 * and a failed runtime start hides the view behind a message label. Cached icon data, as raw bytes
 * or base64 text, becomes a bitmap that can also serve as the window icon of a CustomForm parent.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FormFramework;
using Microsoft.Web.WebView2.Core;

namespace BrowserApp
{
    public partial class BrowserView
    {
        #region ツールバー
        public QrScanForm qrScanForm;
        public BrowserDialogs Dialogs;

        /// <summary>The icon box, the address box and the menu button, in the top strip.</summary>
        void CreateToolbar()
        {
            iconBox = new PictureBox { Location = new Point(4, 4), Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom };
            AddressBox = new TextBox { Location = new Point(34, 6) };
            AddressBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Marks Enter as handled so it does not go on to the text box as a key press.
                    e.SuppressKeyPress = true;
                    Navigate(AddressBox.Text);
                }
            };
            menuButton = new Button { Size = new Size(30, 28), Top = 2, Text = "≡" };
            menuButton.Click += (sender, e) => Adapter.ShowContextMenu();
            Controls.AddRange(new Control[] { iconBox, AddressBox, menuButton });
        }

        void InitializeLayout()
        {
            Dialogs = new BrowserDialogs(this);
            InitializeBrowserAsync();
        }

        public void ApplySize(Size size)
        {
            Size = size;
            // The web view fills the space below viewTop; with a height of 20 and a viewTop of 40
            // the height is clamped to 0 rather than -20.
            WebView.Size = new Size(size.Width, Math.Max(0, size.Height - viewTop));
            if (AddressBox != null)
            {
                // AddressBox and menuButton are both created in CreateToolbar, so one null check
                // covers both; a width of 800 puts the button's left edge at 800 - 30 - 2 = 768.
                AddressBox.Width = Math.Max(0, size.Width - ReservedWidth);
                menuButton.Left = size.Width - menuButton.Width - 2;
            }
        }
        #endregion

        #region ナビゲーション
        /// <summary>Goes to an absolute address; any other text is searched for.</summary>
        public void Navigate(string text)
        {
            if (!Uri.TryCreate(text, UriKind.Absolute, out Uri? address))
            {
                address = new Uri(SearchUrl + Uri.EscapeDataString(text));
            }
            WebView.Source = address;
        }

        /// <summary>The scan form's result handler: goes to the scanned text.</summary>
        public void Navigate(object sender, EventArgs e)
        {
            // Expects e to be a ScanResult, as the scan form raises it; any other argument type
            // makes the cast throw.
            Navigate(((ScanResult)e).Text);
        }

        void OnWebViewInitialized(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess) ShowUpdatePage();
        }

        void OnNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            lastUrl = e.Uri;
        }

        void OnSourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            if (AddressBox != null) AddressBox.Text = WebView.CoreWebView2.Source;
            LoadFaviconAsync();
        }

        /// <summary>Shown in place of the page when the WebView runtime can't start.</summary>
        void ShowUpdatePage()
        {
            WebView.Visible = false;
            Controls.Add(new Label { Location = WebView.Location, AutoSize = true, Text = "The WebView2 runtime could not start: install or update it." });
        }
        #endregion

        #region アイコン
        /// <summary>Shows the icon in the icon box and as the window's icon; null clears it.</summary>
        public void SetIcon(Image? image)
        {
            if (iconBox != null) iconBox.Image = image;
            // The window icon is set only when the direct parent is a CustomForm, and it is taken
            // from a fresh copy of the image.
            if (Parent is CustomForm form) form.SetWindowIcon(image == null ? null : ToIcon(new Bitmap(image)));
        }

        /// <summary>A cached image: PNG bytes, or the same as base64 once read back from the cache file.</summary>
        public Image? ToImage(object? value)
        {
            return ToBitmap(value);
        }

        public Bitmap? ToBitmap(object? value)
        {
            try
            {
                // A byte array is used as is; any other value is read as base64 text, so null, a
                // non-string, bad base64 or undecodable data all end in the catch and give null.
                byte[] data = value as byte[] ?? Convert.FromBase64String((string)value!);
                using (var stream = new MemoryStream(data))
                using (var image = Image.FromStream(stream))
                {
                    // The copy holds its own pixels, so it stays usable after the stream and the
                    // decoded image are disposed.
                    return new Bitmap(image);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Icon ToIcon(Bitmap bitmap)
        {
            return Icon.FromHandle(bitmap.GetHicon());
        }
        #endregion
    }
}
