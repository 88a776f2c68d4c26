/*
 * The files import TalriTia.Utility.Collect but call nothing in it. A namespace with no type does not
 * reach other assemblies, so it holds this one empty internal class.
 */
namespace TalriTia.Utility.Collect
{
    internal static class CNamespaceMarker
    {
    }
}
