using System.IO;

namespace App
{
    public partial class ShardFileMonitor
    {
        private ShardManager chip_panel;

        /// <summary>
        /// Takes the bundle file's current write time as seen, so only a later write counts.
        /// </summary>
        public void SetLastLinkDateTime ()
        {
            LastLinkDateTime = File.GetLastWriteTime (Filename.FullName);
        }

        /// <summary>
        /// Calls the update action when the bundle file, not another file in its folder, was
        /// written after the time last seen; nothing while ModifyStop is set.
        /// </summary>
        private void on_changed (object sender, FileSystemEventArgs FileSystemEventArgs)
        {
            if (ModifyStop || !string.Equals (FileSystemEventArgs.Name, Filename.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            var last_write_time = File.GetLastWriteTime (Filename.FullName);
            if (last_write_time <= LastLinkDateTime)
            {
                return;
            }
            LastLinkDateTime = last_write_time;
            UpdateAppStatus ();
        }
    }
}
