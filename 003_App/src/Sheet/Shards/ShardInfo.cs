/*
 * Holds the settings saved with a shard: a name and GUID, autosave and signing flags, and display
 * and window options. AutoSave starts true and Protect starts at 1.
 */
using System;
using Tm;

namespace Sheet.Shards
{
    public partial class ShardInfo
    {
        public string Name {get;set;}
        public bool AutoSave {get;set;} = true;
        public Guid ShardGuid {get;set;}
        public bool Sign {get;set;}
        public bool SignKey {get;set;}
        public int DisplaySizeLevel {get;set;}
        public int TitleBackColor {get;set;}
        public int Protect {get;set;} = 1;
        /// <summary>
        /// Only code in the same assembly can set these two values, for example
        /// ShardFileData.SetPreference.
        /// </summary>
        public int AllocateDesktop {get;internal set;}
        public int CloseApp {get;internal set;}
        public string Desktop {get;set;}
        public string Placement {get;set;}
        public int Light {get;set;}
        /// <summary>
        /// Null here means no limit value was stored, which an int cannot express.
        /// </summary>
        public int? TitleMaxCount {get;set;}
        public int? HelpMaxCount {get;set;}
        public int Top {get;set;}
        public int Icon {get;set;}
        public int Taskbar {get;set;}
    }
}
