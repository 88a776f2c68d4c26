/*
 * Message addressed by gate, message and sub IDs; the protected constructor lets subclasses pass a
 * label they built themselves.
 */
using System;

namespace TalriTia.Framework
{
    /// <summary>
    /// 网络消息: 网关ID, 消息ID, 子消息ID
    /// </summary>
    [Serializable]
    public class CNetMessage : CMessage
    {
        public CNetMessage(byte gateID, byte msgID, UInt16 subID)
            : base(new CMessageLabel(gateID, msgID, subID))
        {
        }

        protected CNetMessage(CMessageLabel label)
            : base(label)
        {
        }
    }
}
