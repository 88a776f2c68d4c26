/*
 * Wraps field 1, a repeated list of CEntityInfo messages, plus an extension store where
 * protobuf-net keeps fields this class does not declare.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// The entities of one account, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfoList")]
    [global::System.Serializable]
    public class CEntityInfoList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Readonly and get-only, so reading appends into this list; an empty list writes no bytes.
        /// </summary>
        private readonly List<CEntityInfo> _Objects = new List<CEntityInfo>();

        [ProtoBuf.ProtoMember(1, Name = "Objects", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CEntityInfo> Objects {
            get {
                return _Objects;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the store only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
