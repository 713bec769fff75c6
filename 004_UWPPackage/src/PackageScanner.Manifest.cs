using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace PackageScanning
{
    public partial class PackageScanner
    {
        /// <summary>
        /// One record per Application element of the manifest, in manifest order.
        /// </summary>
        public IReadOnlyList<UWPPackage.UWPPackageData> Packages => packageDataList;

        /// <summary>
        /// The Application elements under Package/Applications, or null when the manifest has none.
        /// </summary>
        private static XElement[]? GetApplicationElements(ManifestReader reader)
        {
            return reader.Root?.Element("Applications")?.Elements("Application").ToArray();
        }

        /// <summary>
        /// The display name, else the default tile's short name.
        /// </summary>
        private static string? GetFallbackShortName(XElement? visualElements)
        {
            return visualElements?.Attribute("DisplayName")?.Value ?? visualElements?.Element("DefaultTile")?.Attribute("ShortName")?.Value;
        }

        private static string? GetLogoFilename(XElement? visualElements)
        {
            return visualElements?.Attribute("Square44x44Logo")?.Value;
        }

        private static string? GetFallbackLogoFilename(XElement? visualElements)
        {
            return visualElements?.Attribute("Square150x150Logo")?.Value;
        }

        private static string? GetAppId(XElement application)
        {
            return application.Attribute("Id")?.Value;
        }

        /// <summary>
        /// The logo's full path in the package folder. A logo stored only with a scale or
        /// target-size qualifier (Logo.scale-200.png for Logo.png) resolves to that file; null when
        /// nothing is there.
        /// </summary>
        private string? ResolveIconPath(string dir, string? logo)
        {
            if (string.IsNullOrEmpty(logo)) return null;
            string path = Path.Combine(dir, logo);
            if (File.Exists(path)) return path;
            string folder = Path.GetDirectoryName(path);
            if (!Directory.Exists(folder)) return null;
            string pattern = Path.GetFileNameWithoutExtension(path) + ".*" + Path.GetExtension(path);
            return Directory.GetFiles(folder, pattern)
                .Where(file => Path.GetFileName(file).Contains(".scale-") || Path.GetFileName(file).Contains(".targetsize-"))
                .OrderBy(file => file, StringComparer.Ordinal)
                .FirstOrDefault();
        }

        /// <summary>
        /// Resolves an ms-resource reference against the package; any other value comes back as it is.
        /// </summary>
        private string? ResolveIndirectString(string fullName, string? value)
        {
            if (value == null || !value.StartsWith("ms-resource:", StringComparison.OrdinalIgnoreCase)) return value;
            var buffer = new StringBuilder(1024);
            LoadResult result = ShellStringLoader.LoadIndirectString("@{" + fullName + "? " + value + "}", buffer, (uint)buffer.Capacity, IntPtr.Zero);
            return result == LoadResult.Ok || result == LoadResult.Partial ? buffer.ToString() : null;
        }
    }
}
