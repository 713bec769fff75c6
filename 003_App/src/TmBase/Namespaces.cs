// Namespaces that first-commit files import but whose types this part does not use.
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
