/*
 * Keeps a list of PlacementEntry name and value pairs under fixed Root and Element names. The
 * private constructor blocks construction from outside the class.
 */
using System.Collections.Generic;
using TmBase.Communication.Shard;
using TmBase.Utility;

namespace App
{
    public partial class WindowPlacementStore
    {
        private const string Root = "Application";
        private const string Element = "ShardWindowPlacement";
        public List<PlacementEntry> Data {get;set;}

        private WindowPlacementStore ()
        {
        }
    }
}
