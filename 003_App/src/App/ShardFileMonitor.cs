/*
 * Watches the directory of a shard file for changes and sends each Changed event to on_changed.
 * The constructor records the last link time before watching starts. ModifyStop starts false, and
 * UpdateAppStatus is the callback passed in by the creator.
 */
using TmBase.Utility;
using System.IO;

namespace App
{
    public partial class ShardFileMonitor
    {
        private System.DateTime LastLinkDateTime; 

        private ShardPath Filename;

        private readonly System.Action UpdateAppStatus;

        private System.IO.FileSystemWatcher FileSystemWatcher;

        private bool ModifyStop = false;

        public ShardFileMonitor (ShardPath Filename, ShardManager ChipPanel, System.Action Update)
        {
            this.UpdateAppStatus = Update;
            this.Filename = Filename;
            SetLastLinkDateTime ();
            chip_panel = ChipPanel;
            // DirectoryName must not be null: a ShardPath built from a null name leaves it null,
            // and the watcher constructor then throws.
            FileSystemWatcher = new System.IO.FileSystemWatcher (Filename.DirectoryName);
            FileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite;
            // An empty filter matches every file in the directory, not just the shard file.
            FileSystemWatcher.Filter = "";
            FileSystemWatcher.Changed += on_changed;
            // Events are enabled last, after the filters and handler are in place, so no change is
            // raised to a half-configured watcher.
            FileSystemWatcher.EnableRaisingEvents = true;
        }
    }
}
