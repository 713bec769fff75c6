// Namespaces that files of this part import but whose types it does not use.
namespace TmBase.Communication.User
{
}

namespace TmBase.Shard.ChipData
{
}

namespace TmBase.Shard.Chip
{
}

namespace TmBase.Chip
{
}
