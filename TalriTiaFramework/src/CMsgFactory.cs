/*
 * Maps labels to registered prototype messages and creates a new message of the prototype's type
 * for an incoming label. Lookups work with freshly built labels because CMessageLabel compares by
 * value.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Framework
{
    /// <summary>
    /// 消息工厂: 按标签登记消息原型, 收到消息时创建同类型的新消息
    /// </summary>
    public class CMsgFactory
    {
        private Dictionary<CMessageLabel, CMessage> m_msgObjects = new Dictionary<CMessageLabel, CMessage>();

        public void AddMsgObject(byte gateID, byte msgID, UInt16 subID, CMessage msg)
        {
            m_msgObjects[new CMessageLabel(gateID, msgID, subID)] = msg;
        }

        public void AddMsgObject(UInt16 echoMsgID, UInt16 funcID, CMessage msg)
        {
            m_msgObjects[new CMessageLabel(echoMsgID, funcID)] = msg;
        }

        /// <summary>
        /// 创建标签对应的新消息, 未登记时返回 null
        /// </summary>
        public CMessage CreateMessage(CMessageLabel label)
        {
            CMessage msg;
            if (!m_msgObjects.TryGetValue(label, out msg) || msg == null)
            { return null; }

            // Only the type is reused: Activator calls a parameterless constructor, public or not,
            // and copies nothing from the prototype.
            return (CMessage)Activator.CreateInstance(msg.GetType(), true);
        }
    }
}
