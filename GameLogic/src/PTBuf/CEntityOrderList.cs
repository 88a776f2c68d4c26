/*
 * Protobuf-net message that groups orders under a required entity id (field 1); each CEntityOrder
 * in Objects becomes one nested message under field 2, and an empty list adds no bytes for that
 * field.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Pairs a required id with the orders of that entity.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityOrderList")]
    [global::System.Serializable]
    public class CEntityOrderList : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private readonly List<CEntityOrder> _Objects = new List<CEntityOrder>();

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        /// <summary>
        /// No setter: deserializing appends to the list that is already there, so reusing an
        /// instance for a second read keeps the orders from the first.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = "Objects", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CEntityOrder> Objects {
            get {
                return _Objects;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
