/*
 * Builds launch records for the applications in one installed package. The constructor reads the
 * package identity, loads and parses its manifest from the install directory, and strips XML
 * namespaces so that elements can be found by bare name. For each application element it then
 * works out a display name and a logo, each with a fallback, plus an app id and a launch string.
 * Element names, attribute names and path pieces come from EncodedStrings, which decodes slices of
 * one UTF-16 byte array. ShellStringLoader exposes SHLoadIndirectString, whose HRESULT comes back
 * as a LoadResult.
 */
using Windows.ApplicationModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using System.Text;
namespace UWPPackage
{
    /// <summary>
    /// One record per application element. The package-level fields repeat unchanged across every
    /// record built from the same package.
    /// </summary>
    public class UWPPackageData
    {
        public string? PackageFullName { get; set; }
        public string? PackageFamilyName { get; set; }
        public string? PackageDisplayName { get; set; }
        public string? PackageDescription { get; set; }
        public string? PackageIdName { get; set; }
        public string? PackageDirectory { get; set; }
        public string? IconFilename { get; set; }
        public string? AppId { get; set; }
        public string? ShortName { get; set; }
        public string? IconPath { get; set; }
        public string? ExecutableString { get; set; }
    }
}
namespace PackageScanning
{
    public partial class PackageScanner
    {
        /// <summary>
        /// Filled only by the constructor, with one entry per application element. It stays empty
        /// when GetApplicationElements returns null or an empty array.
        /// </summary>
        private List<UWPPackage.UWPPackageData> packageDataList;
        /// <summary>
        /// All work happens eagerly in the constructor, so File.ReadAllText and XDocument.Parse
        /// exceptions (missing file, malformed XML) propagate out of construction.
        /// </summary>
        public PackageScanner(Package package)
        {
            packageDataList = new List<UWPPackage.UWPPackageData>();
            string FullName = package.Id.FullName;
            string famName = package.Id.FamilyName;
            string displayName = package.DisplayName;
            string Description = package.Description;
            string name = package.Id.Name;
            string PackageDirectory = package.InstalledLocation.Path;
            // The decoded segment is 0x20 bytes at byte offset 0xc4, which is 16 UTF-16
            // characters, appended to the install directory.
            string manifestPath = Path.Combine(PackageDirectory, (string)EncodedStrings.ReadSegment21());

            ManifestReader manifest = new ManifestReader(manifestPath);
            XElement[] applications = GetApplicationElements(manifest);
            if (applications != null)
            {
                foreach (XElement application in applications)
                {
                    // Lookup by bare name works only because ManifestReader has already removed
                    // element namespaces. If the element is absent, visualElements is null and the
                    // ?. chain on the next line yields a null shortName.
                    XElement visualElements = application.Element((string)EncodedStrings.ReadSegment22());
                    string? shortName = visualElements?.Attribute((string)EncodedStrings.ReadSegment23())?.Value;
                    // The fallback branch runs only when resolution yields null. The fallback
                    // value is then passed through the same resolution step.
                    shortName = this.ResolveIndirectString(FullName, shortName);
                    if (shortName == null)
                    {
                        shortName = GetFallbackShortName(visualElements);
                        shortName = this.ResolveIndirectString(FullName, shortName);
                    }
                    string logoFilename = GetLogoFilename(visualElements);
                    // The fallback is taken only when the primary lookup returns null; an empty
                    // string is kept as found.
                    if (logoFilename == null) logoFilename = GetFallbackLogoFilename(visualElements);
                    string iconPath = this.ResolveIconPath(PackageDirectory, logoFilename);
                    string appId = GetAppId(application);
                    // string.Concat treats null parts as empty. A null famName or appId therefore
                    // still gives a string, just without that part.
                    string executableString = string.Concat((string)EncodedStrings.ReadSegment24(), famName, (string)EncodedStrings.ReadSegment25(), appId);
                    UWPPackage.UWPPackageData packageData = new UWPPackage.UWPPackageData()
                    {
                        PackageFullName = FullName,
                        PackageFamilyName = famName,
                        PackageDisplayName = displayName,
                        PackageDescription = Description,
                        PackageIdName = name,
                        PackageDirectory = PackageDirectory,
                        IconFilename = logoFilename,
                        AppId = appId,
                        ShortName = shortName,
                        IconPath = iconPath,
                        ExecutableString = executableString
                    };
                    packageDataList.Add(packageData);
                }
            }
        }
    }
    internal partial class ManifestReader
    {
        /// <summary>
        /// Holds the parsed manifest with every element renamed to its local name.
        /// </summary>
        private XDocument _manifestXml;
        public ManifestReader(string manifestPath)
        {
            string manifestXmlText = File.ReadAllText(manifestPath);
            _manifestXml = XDocument.Parse(manifestXmlText);
            foreach (XElement element in _manifestXml.Descendants())
            {
                // Assigning the string local name gives an XName with no namespace, so later
                // Element calls by bare name match whatever namespace the manifest used. Only
                // elements are renamed; attribute names keep any namespace they had.
                element.Name = element.Name.LocalName;
            }
        }
    }
}
namespace PackageScanning
{
    #pragma warning disable
    /// <summary>
    /// Each ReadSegment method decodes a byte range (offset and count, both in bytes) of hex into a
    /// string. Ranges overlap. For example, ReadSegment04 reads 0x1c bytes from 0 and so begins
    /// with the 0x18-byte text of ReadSegment01, and ReadSegment02 begins with ReadSegment03's 2
    /// bytes.
    /// </summary>
    internal static class EncodedStrings
    {
        static EncodedStrings()
        {
            hex = new byte[]
            {
                109,0,115,0,45,0,114,0,101,
                0,115,0,111,0,117,0,114,0,
                99,0,101,0,58,0,47,0,47,
                0,47,0,114,0,101,0,115,0,
                111,0,117,0,114,0,99,0,101,
                0,115,0,47,0,46,0,83,0,
                109,0,97,0,108,0,108,0,76,
                0,111,0,103,0,111,0,73,0,
                100,0,42,0,116,0,97,0,114,
                0,103,0,101,0,116,0,115,0,
                105,0,122,0,101,0,45,0,50,
                0,53,0,54,0,33,0,115,0,
                104,0,101,0,108,0,108,0,58,
                0,65,0,112,0,112,0,115,0,
                70,0,111,0,108,0,100,0,
                101,0,114,0,92,0,125,0,
                86,0,105,0,115,0,117,0,
                97,0,108,0,69,0,108,0,
                101,0,109,0,101,0,110,0,
                116,0,115,0,68,0,101,0,
                102,0,97,0,117,0,108,0,
                116,0,84,0,105,0,108,0,
                101,0,63,0,32,0,65,0,
                112,0,112,0,120,0,77,0,
                97,0,110,0,105,0,102,0,
                101,0,115,0,116,0,46,0,
                120,0,109,0,108,0,64,0,
                123,0,47,0,80,0,97,0,
                99,0,107,0,97,0,103,0,
                101,0,47,0,65,0,112,0,
                112,0,108,0,105,0,99,0,
                97,0,116,0,105,0,111,0,
                110,0,115,0,47,0,65,0,
                112,0,112,0,108,0,105,0,
                99,0,97,0,116,0,105,0,
                111,0,110,0,83,0,104,0,
                111,0,114,0,116,0,78,0,
                97,0,109,0,101,0,83,0,
                113,0,117,0,97,0,114,0,
                101,0,52,0,52,0,120,0,
                52,0,52,0,76,0,111,0,
                103,0,111,0,68,0,105,0,
                115,0,112,0,108,0,97,0,
                121,0,78,0,97,0,109,0,
                101,0,92,0,100,0,43,0
            };
            // Encoding.Unicode is little-endian UTF-16, so each character takes two bytes, low
            // byte first. Every count passed to GetString is even, so no character is split.
            Uni = Encoding.Unicode;
        }
        /// <summary>
        /// Both fields are typed object and cast on every call; each call decodes a new string.
        /// </summary>
        static readonly object hex;
        static readonly object Uni;
        /// <summary>
        /// 0x18 bytes decode to 12 characters.
        /// </summary>
        internal static object ReadSegment01() => ((Encoding)Uni).GetString((byte[])hex, 0x0, 0x18);
        internal static object ReadSegment02() => ((Encoding)Uni).GetString((byte[])hex, 0x18, 0x4);
        internal static object ReadSegment03() => ((Encoding)Uni).GetString((byte[])hex, 0x18, 0x2);
        internal static object ReadSegment04() => ((Encoding)Uni).GetString((byte[])hex, 0x0, 0x1c);
        internal static object ReadSegment05() => ((Encoding)Uni).GetString((byte[])hex, 0x1e, 0x12);
        internal static object ReadSegment06() => ((Encoding)Uni).GetString((byte[])hex, 0x0, 0x32);
        internal static object ReadSegment07() => ((Encoding)Uni).GetString((byte[])hex, 0x0, 0x1E);
        internal static object ReadSegment08() => ((Encoding)Uni).GetString((byte[])hex, 0xe4, 0x4);
        internal static object ReadSegment09() => ((Encoding)Uni).GetString((byte[])hex, 0xc0, 0x4);
        internal static object ReadSegment10() => ((Encoding)Uni).GetString((byte[])hex, 0x8c, 0x2);
        internal static object ReadSegment11() => ((Encoding)Uni).GetString((byte[])hex, 0xaa, 0x16);
        internal static object ReadSegment12() => ((Encoding)Uni).GetString((byte[])hex, 0x12a, 0x12);
        internal static object ReadSegment13() => ((Encoding)Uni).GetString((byte[])hex, 0x34, 0x12);
        internal static object ReadSegment14() => ((Encoding)Uni).GetString((byte[])hex, 0x13c, 0x1e);
        internal static object ReadSegment15() => ((Encoding)Uni).GetString((byte[])hex, 0xe8, 0x42);
        internal static object ReadSegment16() => ((Encoding)Uni).GetString((byte[])hex, 0x46, 0x4);
        internal static object ReadSegment17() => ((Encoding)Uni).GetString((byte[])hex, 0x32, 0x2);
        internal static object ReadSegment18() => ((Encoding)Uni).GetString((byte[])hex, 0x4c, 0x1c);
        internal static object ReadSegment19() => ((Encoding)Uni).GetString((byte[])hex, 0x170, 0x6);
        internal static object ReadSegment20() => ((Encoding)Uni).GetString((byte[])hex, 0x4a, 0x2);
        internal static object ReadSegment21() => ((Encoding)Uni).GetString((byte[])hex, 0xc4, 0x20);
        internal static object ReadSegment22() => ((Encoding)Uni).GetString((byte[])hex, 0x8e, 0x1C);
        internal static object ReadSegment23() => ((Encoding)Uni).GetString((byte[])hex, 0x15A, 0x16);
        internal static object ReadSegment24() => ((Encoding)Uni).GetString((byte[])hex, 0x6a, 0x22);
        /// <summary>
        /// 0x68 plus 2 bytes ends at 0x6a, so this single character is the one immediately before
        /// ReadSegment24's range.
        /// </summary>
        internal static object ReadSegment25() => ((Encoding)Uni).GetString((byte[])hex, 0x68, 0x2);
    }
    #pragma warning restore
}
namespace PackageScanning
{
    public static class ShellStringLoader
    {
        /// <summary>
        /// CharSet.Unicode binds the wide-character entry point. The StringBuilder is the output
        /// buffer, and cchOutBuf gives its size in characters, so callers should give the builder
        /// at least that capacity.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "SHLoadIndirectString", CharSet = CharSet.Unicode)]
        public static extern LoadResult LoadIndirectString (string pszSource, StringBuilder pszOutBuf, uint cchOutBuf, IntPtr ppvReserved);
    }
    /// <summary>
    /// The values are HRESULTs. The uint base lets codes with the high bit set be written directly
    /// instead of as negative numbers.
    /// </summary>
    public enum LoadResult : uint
    {
        Ok = 0,
        /// <summary>
        /// Ok and Partial both have the high bit clear, so a check for success based on that bit
        /// accepts either one.
        /// </summary>
        Partial = 1,
        NotImplemented = 0x80004001,
        NoInterface = 0x80004002,
        NullPointer = 0x80004003,
        Aborted = 0x80004004,
        Failed = 0x80004005,
        UnknownLastError = 0x8000FFFF,
        /// <summary>
        /// Codes of the form 0x8007xxxx wrap Win32 error numbers in the low 16 bits. For example,
        /// 0x80070005 carries error 5 and 0x80070057 carries error 0x57, which is 87.
        /// </summary>
        AccessDenied = 0x80070005,
        InvalidHandle = 0x80070006,
        OutOfMemory = 0x8007000E,
        InvalidArgument = 0x80070057
    }
}
