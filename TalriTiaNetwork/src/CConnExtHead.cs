/*
 * Defines connection-level extension packets: each is a CPacketSign whose sign has the flag and
 * extension bits set, followed on the wire by a one-byte extension type and an optional payload.
 * Serialize and Deserialize handle the type byte first and then call the virtual
 * _Serialize/_Deserialize hooks. The RTT variants override these hooks to carry a 16-bit time,
 * while ping and pong add nothing. Each subclass constructor fixes the type and sets the connect
 * bit.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Network
{
    enum EConnExtType
    {
        /// <summary>
        /// When the constructor casts this to Byte, -1 becomes 255.
        /// </summary>
        CONN_EXT_TYPE_NULL = -1,
	    CONN_X2X_PING = 0,
	    CONN_X2X_PONG = 1,
	    CONN_X2X_PING_RTT = 2,
	    CONN_X2X_PONG_RTT = 3,
	    CONN_S2C_NETTIME_AND_PING_RTT = 4,
    }

    class CConnExtHead
	    : CPacketSign
    {
        public Byte m_extType;
        /// <summary>
        /// base() starts the sign at the valid-packet flag and setExt then adds the extension bit,
        /// so every instance reports isExt.
        /// </summary>
        public CConnExtHead(EConnExtType extType)
	        : base()
        {
            m_extType = (Byte)extType;
            setExt();
        }

        public Boolean Serialize(CStream stream)
        {
            // The type byte always comes before the payload, so Deserialize must read in the same
            // order for the hooks to line up.
            stream.Write(ref m_extType);
            return _Serialize(stream);
        }

        public Boolean Deserialize(CStream stream)
        {
            stream.Read(ref m_extType);
            return _Deserialize(stream);
        }

        protected virtual Boolean _Serialize(CStream stream)
        {
            return true;
        }

        protected virtual Boolean _Deserialize(CStream stream)
        {
            return true;
        }
    }

    class CConnX2XPing
        : CConnExtHead
    {
        public CConnX2XPing(Boolean connBit)
            : base(EConnExtType.CONN_X2X_PING)
        {
            setConnectBit(connBit);
        }
    }

    class CConnX2XPong
        : CConnExtHead
    {
        public CConnX2XPong(Boolean connBit)
            : base(EConnExtType.CONN_X2X_PONG)
        {
            setConnectBit(connBit);
        }
    }

    class CConnX2XPingRTT
        : CConnExtHead
    {
        private UInt16 m_time;
        public CConnX2XPingRTT(Boolean connBit, UInt16 time)
            : base(EConnExtType.CONN_X2X_PING_RTT)
        {
            m_time = time;
            setConnectBit(connBit);
        }

        protected override Boolean _Serialize(CStream stream)
        {
            stream.Write(m_time);
            return true;
        }

        protected override Boolean _Deserialize(CStream stream)
        {
            return stream.Read(ref m_time);
        }
    }

    class CConnX2XPongRTT
        : CConnExtHead
    {
        private UInt16 m_time;
        public CConnX2XPongRTT(Boolean connBit, UInt16 time)
            : base(EConnExtType.CONN_X2X_PONG_RTT)
        {
            m_time = time;
            setConnectBit(connBit);
        }

        protected override Boolean _Serialize(CStream stream)
        {
            stream.Write(m_time);
            return true;
        }

        protected override Boolean _Deserialize(CStream stream)
        {
            return stream.Read(ref m_time);
        }
    }
}
