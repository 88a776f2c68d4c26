using System;
using TalriTia.Utility;

namespace TalriTia.Framework
{
    /// <summary>
    /// 回显消息: 以 回显消息ID/功能ID 为标签, 消息体为 protobuf
    /// </summary>
    [Serializable]
    public class CEchoMessage<T> : CBufMessage<T>
    {
        public CEchoMessage(UInt16 echoMsgID, UInt16 funcID)
            : base(new CMessageLabel(echoMsgID, funcID))
        {
        }
    }
}
