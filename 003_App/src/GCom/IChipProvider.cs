using System.Collections.Generic;
using Sheet.Shards;

namespace GCom
{
    /// <summary>
    /// Gives the top-level chips that a bundle takes.
    /// </summary>
    public interface IChipProvider
    {
        List<ShardChip> GetChips ();
    }
}
