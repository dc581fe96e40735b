// Stand-in for the maker's library Seldabex.Tools (not to be had): the parts import these two
// namespaces; what they held that the parts use is in this project under Seldabex.Tools.
namespace Seldabex.Tools.Extensions
{
    internal static class Namespace
    {
    }
}

namespace Seldabex.Tools.Enumeradores
{
    internal static class Namespace
    {
    }
}
