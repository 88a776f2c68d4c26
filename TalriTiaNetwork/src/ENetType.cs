/*
 * Protocol kinds that index the acceptor array; NETT_MAX sizes the array and is not itself a
 * protocol.
 */
namespace TalriTia.Network
{
    /// <summary>
    /// 网络协议类型
    /// </summary>
    public enum ENetType
    {
        NETT_NULL = 0,
        NETT_TCP = 1,
        NETT_MAX = 2,
    }
}
