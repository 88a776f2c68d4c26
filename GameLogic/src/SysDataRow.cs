/*
 * The files import SysDataRow but call nothing in it. A namespace with no type does not exist for the
 * compiler, so it holds this one empty internal class.
 */
namespace SysDataRow
{
	internal static class CNamespaceMarker
	{
	}
}
