/*
 * Reads and writes window placement entries as name and value pairs in an XML file. Load and Save
 * use the same Root and Element names, so a file that Save wrote loads back into the same list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace App
{
    public partial class WindowPlacementStore
    {
        /// <summary>
        /// Reads the placement file; a missing file gives an empty list.
        /// </summary>
        public static WindowPlacementStore Load (string last_file_path)
        {
            var store = new WindowPlacementStore ();
            store.Data = new List<PlacementEntry> ();
            // Data is set before the existence check, so a missing file gives an empty list rather
            // than a null Data.
            if (!File.Exists (last_file_path))
            {
                return store;
            }
            var document = XDocument.Load (last_file_path);
            // Only the root's direct children with the Element name are read. A missing Name or
            // Value child becomes null through the string cast instead of throwing.
            store.Data = document.Root.Elements (Element)
                .Select (e => new PlacementEntry {Name = (string) e.Element ("Name"), Value = (string) e.Element ("Value")})
                .ToList ();
            return store;
        }

        public void Save (string last_file_path)
        {
            var root = new XElement (Root, Data.Select (d => new XElement (Element, new XElement ("Name", d.Name), new XElement ("Value", d.Value))));
            // Save replaces any file already at the path.
            new XDocument (root).Save (last_file_path);
        }
    }
}
