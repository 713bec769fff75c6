/*
 * Wraps a full path and splits it into extension, file name and directory using System.IO.Path.
 */
namespace App
{
    public class ShardPath
    {
        /// <summary>
        /// Written in file-dialog filter format, as description and pattern pairs separated by
        /// bars.
        /// </summary>
        private const string Filter = ".shard File (*.shard)|*.shard|All File (*.*)|*.*";

        public string FullName {get;}
        public string Extension {get;}
        public string Name {get;}
        public string DirectoryName {get;}

        public ShardPath ()
        {
        }

        public ShardPath (string FullName)
        {
            this.FullName = FullName;
            // A null path leaves the three parts null. For example, "C:\a\b.shard" gives ".shard",
            // "b.shard" and "C:\a".
            if (this.FullName == null)
            {
                return;
            }
            Extension = System.IO.Path.GetExtension (this.FullName);
            Name = System.IO.Path.GetFileName (this.FullName);
            DirectoryName = System.IO.Path.GetDirectoryName (this.FullName);
        }
    }
}
