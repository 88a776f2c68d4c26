/*
 * Checks the TalriTia network layer against a local TCP listener and in memory. It covers a client
 * connect that fails without reaching the listener and a server whose start reports success yet
 * accepts no connection. It also covers packet-sign bit layout and extension headers serialized
 * through CStream.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using TalriTia.Network;
using TalriTia.Utility;
using Xunit;

namespace Tests.TalriTia
{
    public class NetworkTests
    {
        /// <summary>
        /// Reads a non-public instance field declared on CNetClient by reflection, so the test can
        /// see connection state.
        /// </summary>
        static object Field(object obj, string name)
        {
            return typeof(CNetClient).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Fact]
        public void ClientConnectIsRefusedByExpiryCheck()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                CTcpClient client = new CTcpClient();
                Assert.False(client.Connect("127.0.0.1", port));
                Assert.False(client.Reconnect());
                Assert.False(client.IsValid());
                Assert.Equal("", Field(client, "m_serverIP"));
                Assert.Equal(0, Field(client, "m_serverPort"));
                Assert.Null(Field(client, "m_netConnection"));
                // The pause gives any connection attempt time to reach the listener before Pending
                // is checked.
                System.Threading.Thread.Sleep(100);
                Assert.False(listener.Pending());
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void ServerStartOpensNoPort()
        {
            // Borrows a free port from the OS and releases it, so the server is given a port that
            // nothing is listening on.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            CTcpServer server = new CTcpServer();
            try
            {
                Assert.True(server.AddTcpAcceptor("127.0.0.1", port, null));
                Assert.True(server.Start());
                using (TcpClient tcp = new TcpClient())
                { Assert.ThrowsAny<SocketException>(() => tcp.Connect(IPAddress.Loopback, port)); }
            }
            finally { CNetAcceptorsMgr.Singleton().Stop(); }
        }

        [Fact]
        public void PacketSignBitsAsExtHeadSetsThem()
        {
            CConnX2XPing ping = new CConnX2XPing(true);
            // A ping built with true sets the two top bits plus 0x02000000 and 0x01000000. The
            // pong below, built with false, is still ext but lacks the connect bit, so that flag
            // follows the constructor argument.
            Assert.Equal(0xC0000000u | 0x02000000u | 0x01000000u, ping.getPacketSign());
            Assert.True(ping.isValidPacket() && ping.isExt() && ping.isSetConnectBit());
            Assert.False(ping.isCompress() || ping.isEncrypt());

            // The length sits in the low 24 bits, so 0x123456 fits while 0x1000000 needs a 25th
            // bit and is refused. The refused call leaves both the stored length and the flag bits
            // as they were.
            Assert.True(ping.setTcpPacketLen(0x123456));
            Assert.Equal(0x123456u, ping.getTcpPacketLen());
            Assert.False(ping.setTcpPacketLen(0x1000000));
            Assert.Equal(0xC0000000u | 0x03000000u | 0x123456u, ping.getPacketSign());

            CConnX2XPong pong = new CConnX2XPong(false);
            Assert.True(pong.isExt() && !pong.isSetConnectBit());
            // 0x40000000 on its own does not make a valid packet.
            Assert.False(new CPacketSign(0x40000000).isValidPacket());
        }

        [Fact]
        public void ExtHeadRoundTripsThroughStream()
        {
            CStream stream = new CStream();
            Assert.True(new CConnX2XPong(true).Serialize(stream));
            byte[] bytes = stream.ToArray();
            Assert.Equal(new byte[] { (byte)EConnExtType.CONN_X2X_PONG }, bytes);

            CConnExtHead head = new CConnExtHead(EConnExtType.CONN_EXT_TYPE_NULL);
            Assert.True(head.Deserialize(new CStream(bytes, 0, bytes.Length)));
            Assert.Equal((byte)EConnExtType.CONN_X2X_PONG, head.m_extType);

            // the RTT pair carries its time after the type, and reads it back
            stream = new CStream();
            Assert.True(new CConnX2XPingRTT(true, 0x1234).Serialize(stream));
            bytes = stream.ToArray();
            // This is one type byte followed by two bytes carrying 0x1234.
            Assert.Equal(3, bytes.Length);
            CConnX2XPongRTT rtt = new CConnX2XPongRTT(false, 0);
            Assert.True(rtt.Deserialize(new CStream(bytes, 0, bytes.Length)));
            stream = new CStream();
            rtt.Serialize(stream);
            // Reserializing yields the same bytes even though rtt was built as a pong, so
            // Deserialize takes the type byte from the stream along with the time.
            Assert.Equal(bytes, stream.ToArray());
        }
    }
}
