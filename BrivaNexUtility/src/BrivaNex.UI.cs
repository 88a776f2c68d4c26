/*
 * The files import BrivaNex.UI but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.UI
{
	internal static class CNamespaceMarker
	{
	}
}
