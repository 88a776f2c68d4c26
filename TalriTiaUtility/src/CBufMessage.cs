/*
 * A network message whose body holds protobuf-net bytes of T. Serialize(ref T) and Deserialize(ref
 * T) convert between an object and m_body. _Serialize and _Deserialize write and read the base
 * label, then the result, the body length and the body on a CStream. After a received message has
 * been read, Deserialize decodes the new body.
 */
using System;
using System.IO;
using TalriTia.Framework;

namespace TalriTia.Utility
{
    /// <summary>
    /// 带 protobuf 消息体的网络消息: 流中依次为 标签, Result(Int32), 消息体长度(Int32), 消息体
    /// </summary>
    [Serializable]
    public class CBufMessage<T> : CNetMessage
    {
        private Int32 m_result = 0;
        /// <summary>
        /// Starts empty, so _Serialize writes length 0 if no object was serialized.
        /// </summary>
        private byte[] m_body = new byte[0];

        public CBufMessage(byte gateID, byte msgID, UInt16 subID)
            : base(gateID, msgID, subID)
        {
        }

        protected CBufMessage(CMessageLabel label)
            : base(label)
        {
        }

        public Int32 Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// 把 obj 编码为消息体
        /// </summary>
        public void Serialize(ref T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(ms, obj);
                m_body = ms.ToArray();
            }
        }

        /// <summary>
        /// 把消息体解码到 obj (obj 为 null 时新建)
        /// </summary>
        public void Deserialize(ref T obj)
        {
            using (MemoryStream ms = new MemoryStream(m_body))
            {
                if (obj == null)
                { obj = ProtoBuf.Serializer.Deserialize<T>(ms); }
                else
                { obj = ProtoBuf.Serializer.Merge(ms, obj); }
            }
        }

        protected override Boolean _Serialize(CStream stream)
        {
            base._Serialize(stream);
            stream.Write(m_result);
            stream.Write(m_body.Length);
            stream.Write(m_body, 0, m_body.Length);
            return true;
        }

        protected override Boolean _Deserialize(CStream stream)
        {
            base._Deserialize(stream);
            Int32 size = 0;
            // A negative length, or a length greater than the whole stream, is rejected before any
            // allocation is made.
            if (!stream.Read(ref m_result) || !stream.Read(ref size) || size < 0 || size > stream.Length)
            { return false; }

            byte[] body = new byte[size];
            if (!stream.Read(body, 0, size))
            { return false; }

            // The body is replaced only after it has been read in full; on failure the old body
            // remains, though m_result may already have changed.
            m_body = body;
            return true;
        }
    }
}
