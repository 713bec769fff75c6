using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    internal partial class ResizeDebouncer
    {
        private ShardForm2 form;

        /// <summary>
        /// Puts the form where the placement file last saw it; a missing file leaves it as it is.
        /// </summary>
        private void load_to_last_file (string last_file_path)
        {
            var values = WindowPlacementStore.Load (last_file_path).Data.ToDictionary (d => d.Name, d => d.Value);
            if (!values.ContainsKey ("Left"))
            {
                return;
            }
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point (int.Parse (values["Left"]), int.Parse (values["Top"]));
            form.Size = new Size (int.Parse (values["Width"]), int.Parse (values["Height"]));
        }

        /// <summary>
        /// Writes the form's location and size; runs on the timer's pool thread, so it reads only
        /// the form's bounds.
        /// </summary>
        private void save_to_last_file (string last_file_path)
        {
            var bounds = form.Bounds;
            var store = WindowPlacementStore.Load (last_file_path);
            store.Data = new List<PlacementEntry>
            {
                new PlacementEntry {Name = "Left", Value = bounds.Left.ToString ()},
                new PlacementEntry {Name = "Top", Value = bounds.Top.ToString ()},
                new PlacementEntry {Name = "Width", Value = bounds.Width.ToString ()},
                new PlacementEntry {Name = "Height", Value = bounds.Height.ToString ()},
            };
            store.Save (last_file_path);
        }
    }
}
