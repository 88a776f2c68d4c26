/*
 * Protobuf-net message that pairs a required 64-bit entity id (field 1) with an optional unsigned
 * VIP level (field 2), both varint-encoded. Field 1 is written even when it is 0. A level of 0
 * equals the declared default, so it is left off the wire and a reader cannot tell 0 from absent.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Carries a VIP level change for the entity named by EntityID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_VIPLv")]
    [global::System.Serializable]
    public class CEntityInfo_VIPLv : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _VIPLv;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "VIPLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint VIPLv {
            get {
                return _VIPLv;
            }
            set {
                _VIPLv = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields with unknown numbers met while reading are kept in extensionObject, which is
        /// created on first need, so they are written back out unchanged.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
