// Stand-in for the Fungus namespace, which backBtn names in a using and takes nothing from.
namespace Fungus
{
    internal static class Empty { }
}
