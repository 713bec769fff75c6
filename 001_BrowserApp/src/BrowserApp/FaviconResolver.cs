/*
 * Works out where a page's icon lives and fetches it. It tries the page's icon link, then the
 * icons listed in its web manifest, then the site's /favicon.ico. GetIconKeys only computes
 * addresses, with no network access. DownloadIcon downloads each candidate in turn and returns the
 * first one that decodes as an image. Both rely on Resolve to turn relative links into absolute
 * ones, and on Download, which turns every failure into null so the search simply moves on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace BrowserApp
{
    #region アイコン取得
    /// <summary>
    /// Finds a page's icon: its icon link, else the first icon of its manifest, else /favicon.ico
    /// of its site. Addresses are resolved against the page (the manifest's icons against the
    /// manifest).
    /// </summary>
    public static class FaviconResolver
    {
        /// <summary>
        /// The address the icon is looked for first, and the site's /favicon.ico fallback.
        /// </summary>
        public static string?[] GetIconKeys(string? pageUrl, string? iconHref, string? manifestHref)
        {
            string? favicon = Resolve(pageUrl, "/favicon.ico");
            // The first key falls back to the manifest's own address, not an icon inside it, and
            // ends at the favicon when both links are missing or unresolvable, in which case both
            // keys are equal.
            return new[] { Resolve(pageUrl, iconHref) ?? Resolve(pageUrl, manifestHref) ?? favicon, favicon };
        }

        /// <summary>The first candidate that downloads as an image, or null.</summary>
        public static Bitmap? DownloadIcon(string? pageUrl, string? iconHref, string? manifestHref)
        {
            // May be null. Null candidates are skipped below, which keeps the list order equal to
            // the search order.
            var candidates = new List<string?> { Resolve(pageUrl, iconHref) };
            string? manifest = Resolve(pageUrl, manifestHref);
            byte[]? manifestData = manifest == null ? null : Download(manifest);
            if (manifestData != null)
            {
                try
                {
                    // A missing icons key gives an empty loop. If the data isn't a JSON object, or
                    // an entry's src isn't text, the exception ends the loop, and icons added
                    // before it stay.
                    foreach (var icon in JObject.Parse(System.Text.Encoding.UTF8.GetString(manifestData))["icons"] ?? new JArray())
                    {
                        // Manifest icons resolve against the manifest's address, so a relative src
                        // follows the manifest's folder rather than the page's.
                        candidates.Add(Resolve(manifest, (string?)icon["src"]));
                    }
                }
                catch (Exception)
                {
                }
            }
            candidates.Add(Resolve(pageUrl, "/favicon.ico"));
            foreach (var candidate in candidates)
            {
                byte[]? data = candidate == null ? null : Download(candidate);
                if (data == null) continue;
                try
                {
                    // The image is copied into a new Bitmap before the stream is disposed, since
                    // an image from Image.FromStream needs its stream kept open.
                    using (var stream = new MemoryStream(data))
                    using (var image = Image.FromStream(stream))
                    {
                        return new Bitmap(image);
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        private static string? Resolve(string? baseUrl, string? href)
        {
            if (string.IsNullOrEmpty(href)) return null;
            Uri.TryCreate(baseUrl, UriKind.Absolute, out Uri? page);
            // Only http, https and file pages serve as a base; with any other scheme, only an
            // absolute href resolves.
            if (page != null && page.Scheme != Uri.UriSchemeHttp && page.Scheme != Uri.UriSchemeHttps && page.Scheme != Uri.UriSchemeFile) page = null;
            // For a page at /docs/a.html, href icon.png gives /docs/icon.png, and /favicon.ico
            // gives the icon at the site root.
            return (page != null ? Uri.TryCreate(page, href, out Uri? address) : Uri.TryCreate(href, UriKind.Absolute, out address)) ? address.AbsoluteUri : null;
        }

        private static byte[]? Download(string address)
        {
            try
            {
                var request = WebRequest.Create(address);
                // The 10-second limit applies to each request, so a search through several failing
                // candidates can take several times that.
                request.Timeout = 10000;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
            catch (Exception)
            {
                // Bad addresses, timeouts and HTTP error statuses all end up here as null.
                return null;
            }
        }
    }
    #endregion
}
