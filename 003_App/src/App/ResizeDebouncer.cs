/*
 * Loads window state from the last-file path at construction, then saves it there one second after
 * the form stops moving or resizing.
 */
using System.Windows.Forms;

namespace App
{
    internal partial class ResizeDebouncer
    {
        public ResizeDebouncer (ShardForm2 ShardForm, string last_file_path)
        {
            form = ShardForm;
            load_to_last_file (last_file_path);
            var Timer = new System.Timers.Timer ();
            Timer.Interval = 1000;
            // With AutoReset off, the timer fires once per start instead of every second.
            Timer.AutoReset = false;
            Timer.Elapsed += ((s, e) =>
            {
                save_to_last_file (last_file_path);
            });
            form.Move += ((s, e) =>
            {
                // Turning the timer off and on restarts the full one-second wait, so a burst of
                // moves leads to a single save.
                Timer.Enabled = false;
                Timer.Enabled = true;
            });
            form.Resize += ((s, e) =>
            {
                Timer.Enabled = false;
                Timer.Enabled = true;
            });
        }
    }
}
