using System.Xml.Linq;

namespace PackageScanning
{
    internal partial class ManifestReader
    {
        /// <summary>
        /// The manifest's root element (Package), with the XML namespaces already dropped.
        /// </summary>
        public XElement? Root => _manifestXml.Root;
    }
}
