/*
 * The files import BrivaNex.Ctrl.Animator but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.Ctrl.Animator
{
	internal static class CNamespaceMarker
	{
	}
}
