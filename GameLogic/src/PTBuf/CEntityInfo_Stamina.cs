/*
 * A protobuf-net message carrying a required EntityID in field 1 and an optional Stamina in field
 * 2, both varints; unknown fields are held in the extension store.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Carries a stamina change for the entity named by EntityID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_Stamina")]
    [global::System.Serializable]
    public class CEntityInfo_Stamina : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _Stamina;

        /// <summary>
        /// Written even when 0 because it is required.
        /// </summary>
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
        /// A Stamina of 0 equals the DefaultValue and is left out on write, and reading without it
        /// gives 0; Stamina 1 encodes as tag byte 0x10 followed by 0x01.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Stamina", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Stamina {
            get {
                return _Stamina;
            }
            set {
                _Stamina = value;
            }
        }

        /// <summary>
        /// Null until an extension object is created on request.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
