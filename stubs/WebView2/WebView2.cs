// Stand-in for the Edge WebView2 WinForms control (a renderer: not rebuilt). It renders nothing,
// runs no script and fetches nothing. Navigating raises NavigationStarting (cancellable), sets
// Source, then raises SourceChanged and NavigationCompleted; EnsureCoreWebView2Async creates the
// CoreWebView2 and raises CoreWebView2InitializationCompleted once the caller's message loop runs.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri? pendingSource;

        public CoreWebView2CreationProperties? CreationProperties { get; set; }
        public double ZoomFactor { get; set; } = 1.0;
        public CoreWebView2? CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs>? CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs>? NavigationStarting;
        public event EventHandler<CoreWebView2SourceChangedEventArgs>? SourceChanged;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs>? NavigationCompleted;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Setting the source before the core exists keeps it until EnsureCoreWebView2Async runs.
        /// </summary>
        public Uri? Source
        {
            get => CoreWebView2 == null ? pendingSource : new Uri(CoreWebView2.Source);
            set
            {
                if (CoreWebView2 == null) pendingSource = value;
                else if (value != null) Navigate(value.AbsoluteUri);
            }
        }

        /// <summary>
        /// As with the real control, the core is ready only later, on the caller's synchronisation
        /// context (the window's message loop), after the constructors that asked for it return.
        /// </summary>
        public async Task EnsureCoreWebView2Async(CoreWebView2Environment? environment = null)
        {
            if (CoreWebView2 == null)
            {
                await Task.Yield();
                CoreWebView2 = new CoreWebView2();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
                if (pendingSource != null) Navigate(pendingSource.AbsoluteUri);
            }
        }

        public void NavigateToString(string htmlContent)
        {
            Navigate("about:blank");
        }

        public void Reload()
        {
            if (CoreWebView2 != null) Navigate(CoreWebView2.Source);
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult("null");
        }

        private void Navigate(string uri)
        {
            var starting = new CoreWebView2NavigationStartingEventArgs(uri);
            NavigationStarting?.Invoke(this, starting);
            if (starting.Cancel) return;
            CoreWebView2!.Source = uri;
            SourceChanged?.Invoke(this, new CoreWebView2SourceChangedEventArgs());
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }
    }
}
