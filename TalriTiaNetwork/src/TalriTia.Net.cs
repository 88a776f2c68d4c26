/*
 * The files import TalriTia.Net but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace TalriTia.Net
{
    internal static class CNamespaceMarker
    {
    }
}
