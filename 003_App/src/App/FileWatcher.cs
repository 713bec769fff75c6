/*
 * Keeps the form and a status-update callback, then starts watching the given shard file path
 * while the object is being constructed.
 */
namespace App
{
    public partial class FileWatcher
    {
        private readonly System.Windows.Forms.Form Form;

        private readonly System.Action UpdateAppStatus;

        private System.IO.FileSystemWatcher FileSystemWatcher;

        public FileWatcher (System.Windows.Forms.Form Form, string shard_file_path, System.Action Update)
        {
            this.Form = Form;
            this.UpdateAppStatus = Update;

            // Both fields are assigned before the watch starts, so they are already set by the
            // time watching begins.
            watch_shard_file(shard_file_path);
        }
    }
}
