/*
 * A protobuf-net message pairing a required EntityID in field 1 with an optional GuideProcess
 * string in field 2, written length-prefixed as UTF-8; undeclared fields go to the extension
 * store.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Carries the guide progress string of the entity named by EntityID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_GuideProcess")]
    [global::System.Serializable]
    public class CEntityInfo_GuideProcess : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _GuideProcess = string.Empty;

        /// <summary>
        /// Required, so EntityID is written even when 0.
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
        /// An empty string equals the DefaultValue and is skipped on write; a missing field leaves
        /// the initial empty string, so an absent value reads as empty rather than null.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "GuideProcess", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GuideProcess {
            get {
                return _GuideProcess;
            }
            set {
                _GuideProcess = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
