/*
 * Protobuf-net message for one mail: a required 64-bit entity id in field 1 and five optional
 * strings in fields 2 to 6 (sender name, sender time, title, content, attachment). The strings
 * start empty, and empty is also their declared default, so any field left unset or set to empty
 * is not written and reads back as empty. Nothing here parses the time or the attachment; both
 * travel as plain text.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// One mail of the entity named by EntityID. SenderTime reads like "2014-02-16 12:38:59".
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityMail")]
    [global::System.Serializable]
    public class CEntityMail : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Required, so it is written on every serialization, including the value 0.
        /// </summary>
        private ulong _EntityID;
        /// <summary>
        /// Starting at string.Empty rather than null keeps a freshly built mail equal to its
        /// defaults, so an untouched field costs no bytes.
        /// </summary>
        private string _SenderName = string.Empty;
        private string _SenderTime = string.Empty;
        private string _Title = string.Empty;
        private string _Content = string.Empty;
        private string _Attachment = string.Empty;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "SenderName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SenderName {
            get {
                return _SenderName;
            }
            set {
                _SenderName = value;
            }
        }

        /// <summary>
        /// Free text; no format is checked when it is set or read.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "SenderTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SenderTime {
            get {
                return _SenderTime;
            }
            set {
                _SenderTime = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = "Title", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Title {
            get {
                return _Title;
            }
            set {
                _Title = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = "Content", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content {
            get {
                return _Content;
            }
            set {
                _Content = value;
            }
        }

        /// <summary>
        /// Carried as one opaque string; any structure inside it is up to whoever reads it.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = "Attachment", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Attachment {
            get {
                return _Attachment;
            }
            set {
                _Attachment = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores fields with unknown numbers from the wire, so a read-then-write round trip keeps
        /// them.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
