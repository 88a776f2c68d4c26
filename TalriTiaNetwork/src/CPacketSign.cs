/*
 * Wraps a 32-bit packet header word and reads or writes its bit fields through masks. From the top
 * come two flag bits, then the compress, encrypt, UDP packet-versus-frame, first-frame, connect
 * and extension bits. The low 24 bits hold either a TCP length or a 12-bit UDP packet ID above a
 * 12-bit frame ID, so the two layouts share the same bits. Setters for ranged fields change only
 * their own field and leave the other bits untouched.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Network
{
    class CPacketSign
    {
        /// <summary>
        /// Both top bits form the flag; isValidPacket needs both of them set, so a word with only
        /// one is invalid.
        /// </summary>
        private static UInt32 GNET_PACKET_FLAG = 0xC0000000;
        private static UInt32 GNET_PACKET_COMPRESS = 0x20000000;
        private static UInt32 GNET_PACKET_ENCRYPT = 0x10000000;
        private static UInt32 GNET_PACKET_PACEKT = 0x08000000;
        private static UInt32 GNET_PACKET_FRAME_1ST = 0x04000000;
        private static UInt32 GNET_PACKET_CONNECT_BIT = 0x02000000;
        private static UInt32 GNET_PACKET_EXT = 0x01000000;
        /// <summary>
        /// Overlaps GNET_PACKET_TCPLEN, so writing a UDP ID changes the TCP length and the reverse.
        /// </summary>
        private static UInt32 GNET_PACKET_UDPPACKET = 0x00FFF000;
        private static UInt32 GNET_PACKET_UDPFRAME = 0x00000FFF;
        private static UInt32 GNET_PACKET_TCPLEN = 0x00FFFFFF;

        private UInt32 m_sign;

        public CPacketSign()
        {
            // A new sign is valid with every other field zero, so it reads as a UDP frame with IDs
            // 0 and a TCP length of 0.
            m_sign = GNET_PACKET_FLAG;
        }

        public CPacketSign(UInt32 sign)
        {
            m_sign = sign; 
        }

        public void setPacketSign(UInt32 sign)     { m_sign = sign; }
        public UInt32 getPacketSign()              { return m_sign; }

	    public void setValidPacket()            { m_sign |= GNET_PACKET_FLAG; }
	    public bool isValidPacket()             { return (m_sign & GNET_PACKET_FLAG) == GNET_PACKET_FLAG; }

	    public void setCompress()               { m_sign |= GNET_PACKET_COMPRESS; }
	    public bool isCompress()
        {
            if ((m_sign & GNET_PACKET_COMPRESS) > 0)
            { return true; }

            return false;
        }

	    public void setEncrypt()                { m_sign |= GNET_PACKET_ENCRYPT; }
	    public bool isEncrypt()
        {
            if ((m_sign & GNET_PACKET_ENCRYPT) > 0)
            { return true; }

            return false;
        }

	    public void setUdpPacket()              { m_sign |= GNET_PACKET_PACEKT; }
	    public bool isUdpPacket()
        {
            if ((m_sign & GNET_PACKET_PACEKT) > 0)
            { return true; }

            return false;
        }
	    /// <summary>
	    /// Clearing the packet bit marks a frame; packet and frame are the two states of one bit.
	    /// </summary>
	    public void setUdpFrame()               { m_sign &= ~GNET_PACKET_PACEKT; }
	    public bool isUdpFrame()                { return !isUdpPacket(); }

	    public void setUdp1stFrame(bool val)
        {
            if (val)
            { m_sign |= GNET_PACKET_FRAME_1ST; }
            else
            { m_sign &= ~GNET_PACKET_FRAME_1ST; }
        }
	    public bool isUdp1stFrame()
        {
            if ((m_sign & GNET_PACKET_FRAME_1ST) > 0)
            { return true; }

            return false;
        }

	    public void setConnectBit(bool bit)
        {
            if (bit)
            { m_sign |= GNET_PACKET_CONNECT_BIT; }
            else
            { m_sign &= ~GNET_PACKET_CONNECT_BIT; }
        }
	    public bool isSetConnectBit()
        {
            if ((m_sign & GNET_PACKET_CONNECT_BIT) > 0)
            { return true; }

            return false;
        }

	    public void setExt()                 { m_sign |= GNET_PACKET_EXT; }
	    public bool isExt()                  { return (m_sign & GNET_PACKET_EXT) == GNET_PACKET_EXT; }

	    public bool setUdpPacketID(UInt32 id)
        {
            // Both ID fields are 12 bits wide, so the frame mask doubles as the limit: 4095 is
            // accepted, while 4096 returns false and leaves the sign unchanged.
            if (id > GNET_PACKET_UDPFRAME)
            { return false; }

            m_sign &= ~GNET_PACKET_UDPPACKET;
            // Example: id 5 shifts to 0x5000, landing in bits 12 to 23 after the old ID has been
            // cleared.
            m_sign |= (((id) << 12) & GNET_PACKET_UDPPACKET);
            return true;
        }
	    public UInt32 getUdpPacketID()
        {
            return ((m_sign) & GNET_PACKET_UDPPACKET) >> 12; 
        }

	    public bool setUdpFrameID(UInt32 id)
        {
            if (id > GNET_PACKET_UDPFRAME)
            { return false; }

            m_sign &= ~GNET_PACKET_UDPFRAME;
            m_sign |= ((id) & GNET_PACKET_UDPFRAME);
            return true;
        }
	    public UInt32 getUdpFrameID()
        {
            return ((m_sign) & GNET_PACKET_UDPFRAME); 
        }

	    public bool setTcpPacketLen(UInt32 len)
        {
            // The largest length is 0xFFFFFF (16777215); a larger one returns false and keeps the
            // old value.
            if (len > GNET_PACKET_TCPLEN)
            { return false; }

            m_sign &= ~GNET_PACKET_TCPLEN;
            m_sign |= ((len) & GNET_PACKET_TCPLEN);
            return true;
        }
	    public UInt32 getTcpPacketLen()
        {
            return ((m_sign) & GNET_PACKET_TCPLEN); 
        }
    }
}
