using System;
using Microsoft.Web.WebView2.Core;
using Color = System.Drawing.Color;
namespace Localization
{
    public partial class WebPreview
    {
        private void OnNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            isLoaded = false;
        }
        /// <summary>
        /// A new page has none of the colours yet, so they are applied again.
        /// </summary>
        private void OnNavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            isLoaded = true;
            ApplyTheme();
        }
        /// <summary>
        /// The page's script posts a message once it runs; the colours are then
        /// applied to what it built.
        /// </summary>
        private void OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            if (isLoaded)
            {
                ApplyTheme();
            }
        }
        /// <summary>
        /// Sets the control's colours and the theme colour the page takes.
        /// </summary>
        public void SetColors(Color backColor, Color foreColor, Color themeColor)
        {
            BackColor = backColor;
            ForeColor = foreColor;
            this.themeColor = themeColor;
            ApplyTheme();
        }
        /// <summary>
        /// The colour as "#RRGGBB".
        /// </summary>
        private static string ToColorCode(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
        private static string FormatWithColor(string format, Color color)
        {
            return string.Format(format, ToColorCode(color));
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            WebView.Size = Size;
        }
    }
}
