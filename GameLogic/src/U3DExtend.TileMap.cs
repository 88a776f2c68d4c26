/*
 * The files import U3DExtend.TileMap but call nothing in it. A namespace with no type does not exist for the
 * compiler, so it holds this one empty internal class.
 */
namespace U3DExtend.TileMap
{
	internal static class CNamespaceMarker
	{
	}
}
