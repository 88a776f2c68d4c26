using System;
using System.Net;
using TalriTia.Utility;

namespace TalriTia.Network
{
    /// <summary>
    /// 网络连接
    /// </summary>
    public abstract class CNetConnection
    {
        /// <summary>
        /// 连接是否正常
        /// </summary>
        public abstract Boolean IsValid();

        /// <summary>
        /// 同步连接服务器(连接断开后可以再次连接)
        /// </summary>
        public abstract Boolean Connect(String ip, Int32 port);

        public abstract void Close();

        /// <summary>
        /// 发送一个消息包, 返回发送的字节数, 小于等于0表示失败
        /// </summary>
        public abstract Int32 SendAsync(CStream msgStream);
        public abstract Int32 SendAsync(byte[] msgBuff, Int32 msgSize);

        /// <summary>
        /// 非阻塞接收一个消息包: 大于0为消息长度, 0为暂无消息, 小于0为出错或连接已关闭
        /// </summary>
        public abstract Int32 RecvAsync(byte[] recvBuff, Int32 buffSize);

        public abstract IPEndPoint LocalIPEndPoint { get; }
        public abstract IPEndPoint PeerIPEndPoint { get; }
    }
}
