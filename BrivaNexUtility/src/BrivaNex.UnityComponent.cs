/*
 * The files import BrivaNex.UnityComponent but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.UnityComponent
{
	internal static class CNamespaceMarker
	{
	}
}
