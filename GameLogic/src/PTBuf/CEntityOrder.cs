/*
 * Protobuf-net message for one order: a required 64-bit entity id (field 1), two optional varint
 * counters for index and item count (fields 2 and 3), and two optional strings for creation time
 * and trader name (fields 4 and 5). An optional field whose value equals its declared default, 0
 * or the empty string, is skipped on write and comes back as that default. So a zero index or an
 * unnamed trader looks the same as a field that was never sent.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Order record of the entity named by EntityID: CEntityBooth's index, count, time and trader name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityOrder")]
    [global::System.Serializable]
    public class CEntityOrder : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _OrderIndex;
        private uint _ItemNum;
        private string _CreateTime = string.Empty;
        private string _TraderName = string.Empty;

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
        /// Index 0 is the default, so it is not written; readers see 0 whether it was sent as 0 or
        /// not sent at all.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "OrderIndex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint OrderIndex {
            get {
                return _OrderIndex;
            }
            set {
                _OrderIndex = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "ItemNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemNum {
            get {
                return _ItemNum;
            }
            set {
                _ItemNum = value;
            }
        }

        /// <summary>
        /// Kept as text; nothing here checks or parses its format.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = "CreateTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CreateTime {
            get {
                return _CreateTime;
            }
            set {
                _CreateTime = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = "TraderName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string TraderName {
            get {
                return _TraderName;
            }
            set {
                _TraderName = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields from the wire are held here and written back on the next serialization.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
