// Stand-in for the WebView2 core types (a renderer: not rebuilt); see WebView2.cs. Nothing here
// renders, runs script or fetches: the core only remembers its source and the environment only
// creates its user data folder.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public string Source { get; internal set; } = "about:blank";
        /// <summary>With nothing fetched, the title is the address, as for a page without one.</summary>
        public string DocumentTitle => Source;
        public CoreWebView2Profile Profile { get; } = new CoreWebView2Profile();

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs>? WebMessageReceived;

        public void SetVirtualHostNameToFolderMapping(string hostName, string folderPath, CoreWebView2HostResourceAccessKind accessKind)
        {
        }
    }

    public class CoreWebView2Profile
    {
        /// <summary>
        /// Completes at once and clears nothing.
        /// </summary>
        public Task ClearBrowsingDataAsync(CoreWebView2BrowsingDataKinds dataKinds)
        {
            return Task.CompletedTask;
        }
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string? browserExecutableFolder = null, string? userDataFolder = null, CoreWebView2EnvironmentOptions? options = null)
        {
            if (!string.IsNullOrEmpty(userDataFolder)) Directory.CreateDirectory(userDataFolder);
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions(string? additionalBrowserArguments = null, string? language = null, string? targetCompatibleBrowserVersion = null, bool allowSingleSignOnUsingOSPrimaryAccount = false, object? customSchemeRegistrations = null)
        {
        }
    }

    public class CoreWebView2CreationProperties
    {
    }

    public class CoreWebView2Deferral
    {
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// This is always true here, while in WebView2 initialization can fail.
        /// </summary>
        public bool IsSuccess => true;
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        internal CoreWebView2NavigationStartingEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2SourceChangedEventArgs : EventArgs
    {
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// This is always true here, while WebView2 reports false when a navigation fails.
        /// </summary>
        public bool IsSuccess => true;
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
    }

    public enum CoreWebView2HostResourceAccessKind
    {
        Deny,
        Allow,
        DenyCors
    }

    public enum CoreWebView2BrowsingDataKinds
    {
        DiskCache = 1
    }
}
