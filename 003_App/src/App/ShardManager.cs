using System;

namespace App
{
    /// <summary>
    /// The chip panel of a bundle: its save, menu and edit handlers.
    /// </summary>
    public class ShardManager
    {
        public EventHandler ShardSave {get;set;}
        public EventHandler ChipMenu {get;set;}
        public EventHandler ChipEdit {get;set;}
    }
}
