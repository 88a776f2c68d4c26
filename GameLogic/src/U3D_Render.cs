/*
 * The files import U3D_Render but call nothing in it. A namespace with no type does not exist for the
 * compiler, so it holds this one empty internal class.
 */
namespace U3D_Render
{
	internal static class CNamespaceMarker
	{
	}
}
