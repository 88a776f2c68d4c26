#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PTBuf {
    /// <summary>
    /// Full stall listing record. The ProtoContract Name fixes the message name used in schemas
    /// whatever the C# class is called. Serializable only opens the type to the runtime's own
    /// serializers and has no effect on the protobuf encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth")]
    [global::System.Serializable]
    public class CEntityBooth : global::ProtoBuf.IExtensible {
        /// <summary>
        /// protobuf-net runs the parameterless constructor before it reads. Any member missing from
        /// the bytes therefore keeps these initial values of 0 or string.Empty.
        /// </summary>
        private ulong _EntityID;
        private uint _BoothIndex;
        private uint _ItemID;
        private uint _ItemNum;
        private uint _TotalPrice;
        /// <summary>
        /// Strings start as string.Empty rather than null, so a reader never gets null for an
        /// absent field. A null assigned later is not written, so it reads back as empty.
        /// </summary>
        private string _CreateTime = string.Empty;
        private string _AdvertTime = string.Empty;
        private string _TraderName = string.Empty;
        private ulong _TraderID;

        /// <summary>
        /// With IsRequired true, tag 1 is written even when EntityID is 0. Every encoded listing
        /// therefore carries the key byte 0x08 (tag 1 shifted left three bits, varint wire type 0)
        /// followed by the id; an id of 300 encodes as 08 AC 02.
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
        /// TwosComplement means a plain base-128 varint, not zigzag. Values below 128 take one
        /// byte, 128 takes two (80 01), and uint.MaxValue takes five. With IsRequired false and
        /// DefaultValue 0, a BoothIndex of 0 is not written at all.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "BoothIndex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint BoothIndex {
            get {
                return _BoothIndex;
            }
            set {
                _BoothIndex = value;
            }
        }

        /// <summary>
        /// protobuf-net compares the value against this DefaultValue to decide whether to write it.
        /// The DefaultValue and the field's initial value must stay equal, or an omitted field
        /// would read back as something other than what was sent.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "ItemID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemID {
            get {
                return _ItemID;
            }
            set {
                _ItemID = value;
            }
        }

        /// <summary>
        /// The tag 4 key byte is 0x20 (4 shifted left three bits, varint wire type), so an ItemNum
        /// of 10 adds the two bytes 20 0A to the listing.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = "ItemNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
        /// Holds a total from 0 to 4294967295 as an unsigned varint under key 0x28. A total of 0 is
        /// omitted like the other optional numbers.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = "TotalPrice", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint TotalPrice {
            get {
                return _TotalPrice;
            }
            set {
                _TotalPrice = value;
            }
        }

        /// <summary>
        /// DataFormat.Default for a string gives a length-delimited UTF-8 field: key byte 0x32 for
        /// tag 6 (6 shifted left three, OR wire type 2), then the byte length, then the bytes. An
        /// empty string equals the DefaultValue and is skipped, so an empty time and an absent time
        /// read back the same.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = "CreateTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CreateTime {
            get {
                return _CreateTime;
            }
            set {
                _CreateTime = value;
            }
        }

        /// <summary>
        /// Key byte 0x3A for tag 7. The length prefix counts UTF-8 bytes, not characters, so text
        /// outside ASCII takes more than one byte per character.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = "AdvertTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AdvertTime {
            get {
                return _AdvertTime;
            }
            set {
                _AdvertTime = value;
            }
        }

        /// <summary>
        /// Key byte 0x42 for tag 8. The setter stores whatever it is given, null included, without
        /// trimming or checking the length.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = "TraderName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string TraderName {
            get {
                return _TraderName;
            }
            set {
                _TraderName = value;
            }
        }

        /// <summary>
        /// The comparison for omission is against 0UL. A ulong varint can need up to ten bytes, as
        /// ulong.MaxValue does, after the key byte 0x48 for tag 9.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = "TraderID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong TraderID {
            get {
                return _TraderID;
            }
            set {
                _TraderID = value;
            }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// first asks with createIfMissing true, so a message carrying only known fields allocates
        /// nothing extra.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The field is passed by ref so the Extensible helper can create it and store it on first
        /// use. protobuf-net keeps unknown fields there on read and writes them back on the next
        /// serialize. Because the interface is implemented explicitly, the method is reachable only
        /// through an IExtensible reference.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one value for the entity named by EntityID. Because an ItemID of 0 is omitted, a
    /// message setting the item to 0 encodes as just 08 plus the id varint, the same bytes as one
    /// whose ItemID was never set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_ItemID")]
    [global::System.Serializable]
    public class CEntityBooth_ItemID : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _ItemID;

        /// <summary>
        /// Tag numbers only need to be unique within one message, which is why every type here
        /// reuses tags 1 and 2. Being required, the id is always present even when it is 0.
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
        /// This is tag 2 here, not 3 as in CEntityBooth. Read as a CEntityBooth, these bytes would
        /// put the item value into BoothIndex.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ItemID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemID {
            get {
                return _ItemID;
            }
            set {
                _ItemID = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// For example, EntityID 7 with ItemNum 3 encodes as the four bytes 08 07 10 03. With ItemNum 0
    /// only 08 07 remains.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_ItemNum")]
    [global::System.Serializable]
    public class CEntityBooth_ItemNum : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _ItemNum;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ItemNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ItemNum {
            get {
                return _ItemNum;
            }
            set {
                _ItemNum = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Once encoded, a price of 0 cannot be told apart from an unset price: both leave tag 2 out
    /// and the reader keeps the initial 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_TotalPrice")]
    [global::System.Serializable]
    public class CEntityBooth_TotalPrice : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _TotalPrice;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "TotalPrice", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint TotalPrice {
            get {
                return _TotalPrice;
            }
            set {
                _TotalPrice = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// String form of the single-value messages: tag 2 uses wire type 2, so the key byte 0x12 is
    /// followed by the length and the UTF-8 bytes. An empty string writes nothing after the id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_CreateTime")]
    [global::System.Serializable]
    public class CEntityBooth_CreateTime : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _CreateTime = string.Empty;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "CreateTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CreateTime {
            get {
                return _CreateTime;
            }
            set {
                _CreateTime = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// These bytes would also parse as CEntityBooth_CreateTime, since both put a string at tag 2.
    /// The bytes hold no type name, so the receiver has to choose the type by means outside the
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_AdvertTime")]
    [global::System.Serializable]
    public class CEntityBooth_AdvertTime : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _AdvertTime = string.Empty;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "AdvertTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AdvertTime {
            get {
                return _AdvertTime;
            }
            set {
                _AdvertTime = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sending an empty string to clear the name puts only the id on the wire. A receiver sees an
    /// empty TraderName whether the name was cleared or never sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_TraderName")]
    [global::System.Serializable]
    public class CEntityBooth_TraderName : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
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

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "TraderName", DataFormat = ProtoBuf.DataFormat.Default)]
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
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// TraderID stays a ulong at tag 2, the same type as in the full record, so values up to
    /// ulong.MaxValue pass through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBooth_TraderID")]
    [global::System.Serializable]
    public class CEntityBooth_TraderID : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private ulong _TraderID;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "TraderID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong TraderID {
            get {
                return _TraderID;
            }
            set {
                _TraderID = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper that pairs a required id with any number of stall listings.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityBoothList")]
    [global::System.Serializable]
    public class CEntityBoothList : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        /// <summary>
        /// The list is created once and is readonly, so callers fill it through Objects rather than
        /// assigning a new list. protobuf-net also adds decoded items to this same instance.
        /// </summary>
        private readonly List<CEntityBooth> _Objects = new List<CEntityBooth>();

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
        /// Each CEntityBooth is written in list order as its own length-delimited entry under tag 2
        /// (key 0x12), and an empty list writes nothing. On read each entry is appended, so merging
        /// into an existing object keeps the items it already had. The property has only a getter;
        /// protobuf-net still fills it because it adds to the returned list instead of setting the
        /// property.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = "Objects", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CEntityBooth> Objects {
            get {
                return _Objects;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Friend entry record: EntityID at tag 1, then the friend's id, state, name, level and
    /// interaction time at tags 2 to 6. All members but EntityID are optional and are skipped while
    /// they hold their defaults.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriend")]
    [global::System.Serializable]
    public class CEntityFriend : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private ulong _FriendID;
        private uint _FriendState;
        private string _FriendName = string.Empty;
        private uint _FriendLv;
        private string _InteractTime = string.Empty;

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
        /// Key byte 0x10. A FriendID of 0 is not written, so a reader cannot tell it from an absent
        /// one.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "FriendID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong FriendID {
            get {
                return _FriendID;
            }
            set {
                _FriendID = value;
            }
        }

        /// <summary>
        /// FriendState is a plain uint with no range check. A state of 0 is never written and reads
        /// back as the initial 0.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "FriendState", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FriendState {
            get {
                return _FriendState;
            }
            set {
                _FriendState = value;
            }
        }

        /// <summary>
        /// Key byte 0x22 for tag 4. A five-letter ASCII name costs seven bytes: the key, the length
        /// 05, and the five characters.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = "FriendName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string FriendName {
            get {
                return _FriendName;
            }
            set {
                _FriendName = value;
            }
        }

        /// <summary>
        /// A level of 1 encodes as 28 01; a level of 0 is omitted.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = "FriendLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FriendLv {
            get {
                return _FriendLv;
            }
            set {
                _FriendLv = value;
            }
        }

        /// <summary>
        /// Key byte 0x32 for tag 6. The string is passed through as is, with no parsing or format
        /// check in this code.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = "InteractTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string InteractTime {
            get {
                return _InteractTime;
            }
            set {
                _InteractTime = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same two-field shape as the booth messages. A FriendState change to 0 reaches the reader
    /// only as the EntityID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriend_FriendState")]
    [global::System.Serializable]
    public class CEntityFriend_FriendState : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _FriendState;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "FriendState", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FriendState {
            get {
                return _FriendState;
            }
            set {
                _FriendState = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a new FriendName under key 0x12. An empty name writes nothing after the id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriend_FriendName")]
    [global::System.Serializable]
    public class CEntityFriend_FriendName : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _FriendName = string.Empty;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "FriendName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string FriendName {
            get {
                return _FriendName;
            }
            set {
                _FriendName = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// A FriendLv of 0 is omitted. Otherwise the level follows key byte 0x10 as a varint, so levels
    /// up to 127 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriend_FriendLv")]
    [global::System.Serializable]
    public class CEntityFriend_FriendLv : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _FriendLv;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "FriendLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FriendLv {
            get {
                return _FriendLv;
            }
            set {
                _FriendLv = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// InteractTime follows the same string rules: it is length-prefixed under tag 2, and an empty
    /// string is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriend_InteractTime")]
    [global::System.Serializable]
    public class CEntityFriend_InteractTime : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _InteractTime = string.Empty;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "InteractTime", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string InteractTime {
            get {
                return _InteractTime;
            }
            set {
                _InteractTime = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper with the same layout as CEntityBoothList: a required id at tag 1 and repeated
    /// CEntityFriend entries at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityFriendList")]
    [global::System.Serializable]
    public class CEntityFriendList : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        /// <summary>
        /// A readonly list created with the object. Decoding appends to it, and callers add to it
        /// through Objects.
        /// </summary>
        private readonly List<CEntityFriend> _Objects = new List<CEntityFriend>();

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
        /// Each friend entry is written as its own length-delimited entry under key 0x12, in list
        /// order. An empty list adds no bytes after the id.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = "Objects", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CEntityFriend> Objects {
            get {
                return _Objects;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Full profile record with fourteen members. The highest tag is 14, so every field key fits in
    /// one byte; a key first needs a second byte at tag 16.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo")]
    [global::System.Serializable]
    public class CEntityInfo : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private string _EntityName = string.Empty;
        private uint _EntityType;
        private ulong _AccountID;
        private ulong _NameID;
        private uint _Lv;
        private uint _Exp;
        private uint _Energy;
        private uint _Stamina;
        private uint _Coin;
        private uint _Diamond;
        private uint _VIPLv;
        private uint _BoothNum;
        private string _GuideProcess = string.Empty;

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
        /// Key byte 0x12. An empty name is skipped and a null name is not written, so both read
        /// back as string.Empty.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "EntityName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string EntityName {
            get {
                return _EntityName;
            }
            set {
                _EntityName = value;
            }
        }

        /// <summary>
        /// EntityType is an unsigned varint with no range check. A type of 0 is not written.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "EntityType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint EntityType {
            get {
                return _EntityType;
            }
            set {
                _EntityType = value;
            }
        }

        /// <summary>
        /// AccountID is a ulong at tag 4 (key 0x20). It is optional, so an account id of 0 is left
        /// out.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = "AccountID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong AccountID {
            get {
                return _AccountID;
            }
            set {
                _AccountID = value;
            }
        }

        /// <summary>
        /// NameID is a ulong at tag 5 (key 0x28), kept separate from the EntityName string at tag
        /// 2.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = "NameID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong NameID {
            get {
                return _NameID;
            }
            set {
                _NameID = value;
            }
        }

        /// <summary>
        /// Key byte 0x30. A level of 0 is omitted and reads back as 0.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = "Lv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Lv {
            get {
                return _Lv;
            }
            set {
                _Lv = value;
            }
        }

        /// <summary>
        /// Exp is a uint, so 1000 experience encodes as 38 E8 07. The low seven bits of 1000 give
        /// E8 with the continuation bit set, and the remaining 7 follows.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = "Exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Exp {
            get {
                return _Exp;
            }
            set {
                _Exp = value;
            }
        }

        /// <summary>
        /// Energy is a uint varint under key 0x40; 0 is omitted.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = "Energy", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Energy {
            get {
                return _Energy;
            }
            set {
                _Energy = value;
            }
        }

        /// <summary>
        /// Stamina is a uint varint under key 0x48, range 0 to 4294967295.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = "Stamina", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
        /// Coin uses tag 10, key byte 0x50. A balance of 0 is not written, so a peer reads 0 either
        /// way.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false, Name = "Coin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Coin {
            get {
                return _Coin;
            }
            set {
                _Coin = value;
            }
        }

        /// <summary>
        /// Diamond follows Coin with the same rules under key 0x58.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired = false, Name = "Diamond", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Diamond {
            get {
                return _Diamond;
            }
            set {
                _Diamond = value;
            }
        }

        /// <summary>
        /// VIPLv is a uint at tag 12 (key 0x60); 0 is omitted.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired = false, Name = "VIPLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint VIPLv {
            get {
                return _VIPLv;
            }
            set {
                _VIPLv = value;
            }
        }

        /// <summary>
        /// BoothNum is a plain count at tag 13 (key 0x68). Nothing here ties it to the number of
        /// entries in a CEntityBoothList.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired = false, Name = "BoothNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint BoothNum {
            get {
                return _BoothNum;
            }
            set {
                _BoothNum = value;
            }
        }

        /// <summary>
        /// GuideProcess is the last member, at tag 14. Its string key is 0x72 (14 shifted left
        /// three, OR 2), still a single byte.
        /// </summary>
        [ProtoBuf.ProtoMember(14, IsRequired = false, Name = "GuideProcess", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GuideProcess {
            get {
                return _GuideProcess;
            }
            set {
                _GuideProcess = value;
            }
        }

        /// <summary>
        /// Null until protobuf-net meets a tag outside 1 to 14 or asks for the extension with
        /// createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a new EntityType for the entity in EntityID. A type of 0 leaves only the id on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_EntityType")]
    [global::System.Serializable]
    public class CEntityInfo_EntityType : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _EntityType;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "EntityType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint EntityType {
            get {
                return _EntityType;
            }
            set {
                _EntityType = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// NameID stays a ulong at tag 2, matching the full profile, so large ids are not cut to 32
    /// bits.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_NameID")]
    [global::System.Serializable]
    public class CEntityInfo_NameID : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private ulong _NameID;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "NameID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong NameID {
            get {
                return _NameID;
            }
            set {
                _NameID = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a level change. An Lv of 0 encodes as the id alone, the same as an unset level.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_Lv")]
    [global::System.Serializable]
    public class CEntityInfo_Lv : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _Lv;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Lv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Lv {
            get {
                return _Lv;
            }
            set {
                _Lv = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Exp at tag 2 uses key 0x10, so 1000 experience adds 10 E8 07 after the id. The encoding
    /// gives no way to tell a new total from a gain; the number is taken as it stands.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CEntityInfo_Exp")]
    [global::System.Serializable]
    public class CEntityInfo_Exp : global::ProtoBuf.IExtensible {
        private ulong _EntityID;
        private uint _Exp;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EntityID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong EntityID {
            get {
                return _EntityID;
            }
            set {
                _EntityID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Exp {
            get {
                return _Exp;
            }
            set {
                _Exp = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

#pragma warning restore 1591, 0612
#endregion
