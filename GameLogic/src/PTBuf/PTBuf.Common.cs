/*
 * The PTBuf.Common namespace, imported by CSceneSystem. It holds no types of its own.
 */
namespace PTBuf.Common {
}
