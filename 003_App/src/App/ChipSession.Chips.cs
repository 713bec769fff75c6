/*
 * Exposes the session's shard data and preference, and hands back ShardData.ChipList itself rather
 * than building a new list.
 */
using System.Collections.Generic;
using Sheet.Shards;
using Tm;

namespace App
{
    public partial class ChipSession
    {
        public ShardFileData ShardData {get;}
        public Preference Preference {get;}

        /// <summary>
        /// The bundle's own top-level chips.
        /// </summary>
        public List<ShardChip> GetChips ()
        {
            return ShardData.ChipList;
        }
    }
}
