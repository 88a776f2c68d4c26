/*
 * Routing key of a message: either the gate, message and sub IDs of a normal message, or the echo
 * and function IDs of an echo message. The flag set by the constructor decides which fields are
 * written, read, compared and hashed, so the fields of the other kind are ignored.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Framework
{
    /// <summary>
    /// 消息标签(路由键): 普通消息为 网关ID/消息ID/子消息ID, 回显消息为 回显消息ID/功能ID
    /// 流格式: bool 是否回显, 然后是对应的ID
    /// </summary>
    [Serializable]
    public class CMessageLabel
    {
        private Boolean m_isEcho;
        private byte m_gateID;
        private byte m_msgID;
        private UInt16 m_subID;
        private UInt16 m_echoMsgID;
        private UInt16 m_funcID;

        /// <summary>
        /// Produces a normal label with all IDs zero, which Deserialize then overwrites from the
        /// stream.
        /// </summary>
        public CMessageLabel()
        {
        }

        public CMessageLabel(byte gateID, byte msgID, UInt16 subID)
        {
            m_gateID = gateID;
            m_msgID = msgID;
            m_subID = subID;
        }

        public CMessageLabel(UInt16 echoMsgID, UInt16 funcID)
        {
            m_isEcho = true;
            m_echoMsgID = echoMsgID;
            m_funcID = funcID;
        }

        public Boolean IsEcho { get { return m_isEcho; } }
        public byte GateID { get { return m_gateID; } }
        public byte MsgID { get { return m_msgID; } }
        public UInt16 SubID { get { return m_subID; } }
        public UInt16 EchoMsgID { get { return m_echoMsgID; } }
        public UInt16 FuncID { get { return m_funcID; } }

        public Boolean Serialize(CStream stream)
        {
            stream.Write(m_isEcho);
            if (m_isEcho)
            {
                stream.Write(m_echoMsgID);
                stream.Write(m_funcID);
            }
            else
            {
                stream.Write(ref m_gateID);
                stream.Write(ref m_msgID);
                stream.Write(m_subID);
            }
            return true;
        }

        public Boolean Deserialize(CStream stream)
        {
            if (!stream.Read(ref m_isEcho))
            { return false; }

            // An echo label reads only its two IDs and leaves the normal fields as they were.
            if (m_isEcho)
            { return stream.Read(ref m_echoMsgID) && stream.Read(ref m_funcID); }

            return stream.Read(ref m_gateID) && stream.Read(ref m_msgID) && stream.Read(ref m_subID);
        }

        public override Boolean Equals(Object obj)
        {
            CMessageLabel other = obj as CMessageLabel;
            // Labels of different kinds never compare equal, whatever their IDs.
            if (other == null || other.m_isEcho != m_isEcho)
            { return false; }

            if (m_isEcho)
            { return other.m_echoMsgID == m_echoMsgID && other.m_funcID == m_funcID; }

            return other.m_gateID == m_gateID && other.m_msgID == m_msgID && other.m_subID == m_subID;
        }

        public override Int32 GetHashCode()
        {
            // The sign bit marks echo labels. The rest is echoMsgID shifted by 16 and XORed with
            // funcID, since ^ binds tighter than |, so echo ID 2 and function 3 give 0x80020003.
            if (m_isEcho)
            { return (1 << 31) | (m_echoMsgID << 16) ^ m_funcID; }

            // Gate 1, message 2 and sub 3 give 0x01020003.
            return (m_gateID << 24) | (m_msgID << 16) | m_subID;
        }

        public override String ToString()
        {
            return m_isEcho ? String.Format("echo({0},{1})", m_echoMsgID, m_funcID)
                : String.Format("({0},{1},{2})", m_gateID, m_msgID, m_subID);
        }
    }
}
