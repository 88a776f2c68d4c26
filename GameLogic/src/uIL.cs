/*
 * The files import uIL but call nothing in it. A namespace with no type does not exist for the
 * compiler, so it holds this one empty internal class.
 */
namespace uIL
{
	internal static class CNamespaceMarker
	{
	}
}
