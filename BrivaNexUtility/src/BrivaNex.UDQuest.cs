/*
 * The files import BrivaNex.UDQuest but call nothing in it. A namespace with no type does not reach other
 * assemblies, so it holds this one empty internal class.
 */
namespace BrivaNex.UDQuest
{
	internal static class CNamespaceMarker
	{
	}
}
