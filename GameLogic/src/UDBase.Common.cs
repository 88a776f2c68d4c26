/*
 * The files import UDBase.Common but call nothing in it. A namespace with no type does not exist for the
 * compiler, so it holds this one empty internal class.
 */
namespace UDBase.Common
{
	internal static class CNamespaceMarker
	{
	}
}
