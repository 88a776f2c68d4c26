/*
 * Frames TCP messages with a 4-byte little-endian header built by CPacketSign and receives them
 * without blocking. Connect or the socket constructor sets m_socket; SendAsync and the pong reply
 * both go through _Send, which writes header and body in one Send under m_sendLock. RecvAsync
 * collects bytes in m_recvBuff and returns one complete body per call. Extension packets are
 * handled inside by _OnExtPacket, which answers a PING with a PONG and does not pass the packet
 * up. Only sending is locked; m_recvBuff and m_recvSize are shared by RecvAsync and _Consume with
 * no lock.
 */
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using TalriTia.Utility;

namespace TalriTia.Network
{
    /// <summary>
    /// TCP连接: 每个消息包前有4字节包头(CPacketSign, 小端序: 有效标志 + 包体长度),
    /// 扩展包(EXT)的包体为 CConnExtHead, 收到 PING 时自动回复 PONG, 不交给上层
    /// </summary>
    internal class CTcpConnection : CNetConnection
    {
        /// <summary>
        /// The header is a single UInt32, read and written little-endian.
        /// </summary>
        private const Int32 HEAD_SIZE = 4;

        private Socket m_socket = null;
        /// <summary>
        /// Held around each Send so that packets from two threads cannot interleave their bytes on
        /// the stream.
        /// </summary>
        private Object m_sendLock = new Object();
        /// <summary>
        /// Starts at 8192 bytes and is grown by RecvAsync until one whole packet fits; it never
        /// shrinks.
        /// </summary>
        private byte[] m_recvBuff = new byte[8192];
        /// <summary>
        /// Number of buffered bytes not yet consumed, always stored from index 0.
        /// </summary>
        private Int32 m_recvSize = 0;

        public CTcpConnection()
        {
        }

        /// <summary>
        /// Wraps an existing socket; the receive buffer starts empty through the field
        /// initializers.
        /// </summary>
        public CTcpConnection(Socket socket)
        {
            m_socket = socket;
        }

        internal Socket Socket
        {
            get { return m_socket; }
        }

        public override Boolean IsValid()
        {
            Socket socket = m_socket;
            // Connected reflects the state after the socket's last operation, so a dropped peer
            // may show only after a failed read or write.
            return socket != null && socket.Connected;
        }

        public override Boolean Connect(String ip, Int32 port)
        {
            // Drops any previous socket before the new attempt, so on failure m_socket stays null.
            Close();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // The host name goes through CIPAddress.Hostname2IP and the result is parsed; the
                // socket is IPv4 only. On any exception the new socket is closed and false is
                // returned.
                socket.Connect(IPAddress.Parse(CIPAddress.Hostname2IP(ip)), port);
            }
            catch (Exception)
            {
                socket.Close();
                return false;
            }

            // Discards leftover bytes from an earlier connection so the first header is read from
            // the new stream.
            m_recvSize = 0;
            m_socket = socket;
            return true;
        }

        public override void Close()
        {
            Socket socket = m_socket;
            // The field is cleared before shutdown so other callers see null at once instead of a
            // closing socket.
            m_socket = null;
            if (socket == null)
            { return; }

            // Shutdown can throw on a socket that is not connected; that is ignored so that Close
            // still runs.
            try { socket.Shutdown(SocketShutdown.Both); }
            catch (Exception) { }
            socket.Close();
        }

        public override Int32 SendAsync(CStream msgStream)
        {
            if (msgStream == null)
            { return -1; }

            // ToArray returns exactly Length bytes, so the size passed matches the array.
            return SendAsync(msgStream.ToArray(), msgStream.Length);
        }

        public override Int32 SendAsync(byte[] msgBuff, Int32 msgSize)
        {
            // A default sign; _Send fills in the body length.
            CPacketSign sign = new CPacketSign();
            return _Send(sign, msgBuff, msgSize);
        }

        /// <summary>
        /// Returns the body size (&gt; 0) copied into recvBuff, 0 when no complete packet and no
        /// new data are available, and -1 on a closed peer, socket error, invalid header or a body
        /// larger than buffSize.
        /// </summary>
        public override Int32 RecvAsync(byte[] recvBuff, Int32 buffSize)
        {
            while (true)
            {
                // 缓冲区中已有完整的包
                if (m_recvSize >= HEAD_SIZE)
                {
                    // For example, bytes 06 00 00 00 read little-endian give 0x00000006 before
                    // CPacketSign decodes it.
                    CPacketSign sign = new CPacketSign(BinaryPrimitives.ReadUInt32LittleEndian(m_recvBuff));
                    if (!sign.isValidPacket())
                    { return -1; }

                    Int32 bodySize = (Int32)sign.getTcpPacketLen();
                    // For example, with m_recvSize 10 and bodySize 6, 4 + 6 = 10, so the packet is
                    // complete.
                    if (m_recvSize >= HEAD_SIZE + bodySize)
                    {
                        Int32 ret = 0;
                        if (sign.isExt())
                        { ret = _OnExtPacket(sign, bodySize); }
                        else if (bodySize > buffSize)
                        { ret = -1; }
                        else
                        {
                            Array.Copy(m_recvBuff, HEAD_SIZE, recvBuff, 0, bodySize);
                            ret = bodySize;
                        }

                        // Consumed only after handling, because _OnExtPacket and the copy read the
                        // body in place at HEAD_SIZE.
                        _Consume(HEAD_SIZE + bodySize);
                        if (ret != 0)
                        { return ret; }
                        // An extension packet that returned 0 produces nothing for the caller, so
                        // the loop looks for the next packet.
                        continue;
                    }

                    // Array.Resize keeps the buffered bytes and makes room for the whole packet,
                    // so Receive below can complete it.
                    if (m_recvBuff.Length < HEAD_SIZE + bodySize)
                    { Array.Resize(ref m_recvBuff, HEAD_SIZE + bodySize); }
                }

                // 从socket读取已到达的数据(不阻塞)
                Socket socket = m_socket;
                if (socket == null)
                { return -1; }

                try
                {
                    // With nothing available, Poll reporting readable means the peer closed (-1);
                    // otherwise nothing has arrived yet (0).
                    if (socket.Available <= 0)
                    {
                        // 可读但没有数据表示对方已关闭
                        return socket.Poll(0, SelectMode.SelectRead) ? -1 : 0;
                    }

                    // Available > 0, so Receive returns at once; it fills at most the free space
                    // after m_recvSize.
                    Int32 size = socket.Receive(m_recvBuff, m_recvSize, m_recvBuff.Length - m_recvSize, SocketFlags.None);
                    // A zero-byte read means the peer closed the connection.
                    if (size <= 0)
                    { return -1; }
                    m_recvSize += size;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public override IPEndPoint LocalIPEndPoint
        {
            // null when there is no socket; the cast expects an IP endpoint.
            get { return m_socket == null ? null : (IPEndPoint)m_socket.LocalEndPoint; }
        }

        public override IPEndPoint PeerIPEndPoint
        {
            get { return m_socket == null ? null : (IPEndPoint)m_socket.RemoteEndPoint; }
        }

        /// <summary>
        /// 处理扩展包: PING 回复 PONG; 返回 0 继续接收, 小于0 出错
        /// </summary>
        private Int32 _OnExtPacket(CPacketSign sign, Int32 bodySize)
        {
            // CStream copies the body, so parsing does not depend on later changes to m_recvBuff.
            CStream stream = new CStream(m_recvBuff, HEAD_SIZE, bodySize);
            // The type given here is only a starting value; Deserialize overwrites m_extType.
            CConnExtHead ext = new CConnExtHead(EConnExtType.CONN_EXT_TYPE_NULL);
            if (!ext.Deserialize(stream))
            { return -1; }

            // Only PING gets an answer; any other extension type is dropped and 0 is returned.
            if (ext.m_extType == (byte)EConnExtType.CONN_X2X_PING)
            {
                // The pong copies the connect bit from the received header and is itself passed to
                // _Send as the header sign.
                CConnX2XPong pong = new CConnX2XPong(sign.isSetConnectBit());
                CStream pongStream = new CStream();
                pong.Serialize(pongStream);
                if (_Send(pong, pongStream.ToArray(), pongStream.Length) <= 0)
                { return -1; }
            }
            return 0;
        }

        private Int32 _Send(CPacketSign sign, byte[] msgBuff, Int32 msgSize)
        {
            Socket socket = m_socket;
            // Returns -1 without sending when there is no socket, the size does not fit msgBuff,
            // or setTcpPacketLen refuses the length.
            if (socket == null || msgBuff == null || msgSize < 0 || msgSize > msgBuff.Length
                || !sign.setTcpPacketLen((UInt32)msgSize))
            { return -1; }

            // Header and body go in one buffer, so one Send under the lock carries the whole
            // packet.
            byte[] packet = new byte[HEAD_SIZE + msgSize];
            BinaryPrimitives.WriteUInt32LittleEndian(packet, sign.getPacketSign());
            Array.Copy(msgBuff, 0, packet, HEAD_SIZE, msgSize);
            try
            {
                lock (m_sendLock)
                { socket.Send(packet); }
            }
            catch (Exception)
            {
                return -1;
            }
            // The result counts body bytes only, not the 4 header bytes.
            return msgSize;
        }

        /// <summary>
        /// Moves the remaining bytes to the front. For example, with m_recvSize 14 and size 10, the
        /// 4 bytes at index 10 move to index 0 and m_recvSize becomes 4.
        /// </summary>
        private void _Consume(Int32 size)
        {
            m_recvSize -= size;
            Array.Copy(m_recvBuff, size, m_recvBuff, 0, m_recvSize);
        }
    }
}
