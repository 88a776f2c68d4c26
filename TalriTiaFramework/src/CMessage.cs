/*
 * Base message that writes its label followed by a body that subclasses supply through _Serialize
 * and _Deserialize; the base body is empty and always succeeds.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Framework
{
    /// <summary>
    /// 消息基类: 流中先写标签, 再写消息体(_Serialize)
    /// </summary>
    [Serializable]
    public class CMessage
    {
        private CMessageLabel m_label;

        protected CMessage(CMessageLabel label)
        {
            m_label = label;
        }

        public CMessageLabel Label
        {
            get { return m_label; }
        }

        public Boolean Serialize(CStream stream)
        {
            if (!m_label.Serialize(stream))
            { return false; }

            return _Serialize(stream);
        }

        /// <summary>
        /// 读取标签和消息体; 标签必须与本消息的标签一致
        /// </summary>
        public Boolean Deserialize(CStream stream)
        {
            CMessageLabel label = new CMessageLabel();
            // The label is read into a fresh object so the message's own label stays untouched,
            // and a mismatch stops before any body is read.
            if (!label.Deserialize(stream) || !label.Equals(m_label))
            { return false; }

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
}
