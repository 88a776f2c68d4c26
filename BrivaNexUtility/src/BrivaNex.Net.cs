/*
 * The files import BrivaNex.Net but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.Net
{
	internal static class CNamespaceMarker
	{
	}
}
