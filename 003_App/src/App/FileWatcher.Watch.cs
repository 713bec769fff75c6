using System.IO;

namespace App
{
    public partial class FileWatcher
    {
        private System.DateTime LastWriteTime;

        private string shard_file_path;

        /// <summary>
        /// Watches the one file; its events are raised on the form's thread.
        /// </summary>
        private void watch_shard_file (string shard_file_path)
        {
            this.shard_file_path = Path.GetFullPath (shard_file_path);
            LastWriteTime = File.GetLastWriteTime (this.shard_file_path);
            FileSystemWatcher = new FileSystemWatcher (Path.GetDirectoryName (this.shard_file_path), Path.GetFileName (this.shard_file_path));
            FileSystemWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
            FileSystemWatcher.SynchronizingObject = Form;
            FileSystemWatcher.Changed += on_changed;
            FileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Calls the update action when the file was written after the time last seen.
        /// </summary>
        private void on_changed (object sender, FileSystemEventArgs FileSystemEventArgs)
        {
            var last_write_time = File.GetLastWriteTime (shard_file_path);
            if (last_write_time <= LastWriteTime)
            {
                return;
            }
            LastWriteTime = last_write_time;
            UpdateAppStatus ();
        }
    }
}
