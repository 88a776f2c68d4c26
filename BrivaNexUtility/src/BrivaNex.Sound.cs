/*
 * The files import BrivaNex.Sound but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.Sound
{
	internal static class CNamespaceMarker
	{
	}
}
