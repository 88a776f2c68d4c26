/*
 * Protobuf-net message contracts for an entity's scene record. CEntityScene carries a required
 * 64-bit entity id, two optional unsigned integers, twenty optional area strings and a modify-time
 * string. Each smaller class pairs the same entity id at tag 1 with exactly one of those values at
 * tag 2. The serializer reads the ProtoMember attributes to map each property to its wire tag and
 * encoding, so the tag numbers, not the property or field order, define the binary format. No
 * state is shared between types or instances. Each instance keeps its own lazily created extension
 * store for fields it does not declare.
 */
namespace PTBuf
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene")]
	public partial class CEntityScene : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing value for the required id at tag 1; as a value type it starts at zero until
		/// assigned or read from the wire.
		/// </summary>
		private ulong _EntityID;
		/// <summary>
		/// Area string backing fields start as string.Empty rather than null, so a new instance
		/// already equals the declared default. A field whose tag is absent from the incoming bytes
		/// keeps this initial value after deserialization.
		/// </summary>
		private string _AreaList01 = string.Empty;
		private string _AreaList02 = string.Empty;
		private string _AreaList03 = string.Empty;
		private string _AreaList04 = string.Empty;
		private string _AreaList05 = string.Empty;
		private string _AreaList06 = string.Empty;
		private string _AreaList07 = string.Empty;
		private string _AreaList08 = string.Empty;
		private string _AreaList09 = string.Empty;
		private string _AreaList10 = string.Empty;
		private string _AreaList11 = string.Empty;
		private string _AreaList12 = string.Empty;
		private string _AreaList13 = string.Empty;
		private string _AreaList14 = string.Empty;
		private string _AreaList15 = string.Empty;
		private string _AreaList16 = string.Empty;
		private string _AreaList17 = string.Empty;
		private string _AreaList18 = string.Empty;
		private string _AreaList19 = string.Empty;
		/// <summary>
		/// The last area slot, serialized under tag 23. Its initializer follows the same
		/// empty-string rule as the nineteen fields above it.
		/// </summary>
		private string _AreaList20 = string.Empty;
		/// <summary>
		/// Starts at 0, matching the DefaultValue on SceneID, so an instance that never had it set
		/// writes nothing for tag 2.
		/// </summary>
		private uint _SceneID;
		private uint _HelpIndex;
		/// <summary>
		/// Kept as opaque text; nothing here parses or validates it, and it is serialized under the
		/// highest tag, 24.
		/// </summary>
		private string _ModifyTime = string.Empty;
		/// <summary>
		/// Tag 1, required, so protobuf-net writes it even when the value is 0, unlike the optional
		/// members. TwosComplement here means a plain varint with no zigzag step. For example,
		/// EntityID 300 encodes as key byte 0x08 followed by 0xAC 0x02, three bytes in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			// The setter stores any ulong unchanged; no range or uniqueness rule is enforced in
			// this class.
			set { _EntityID = value; }
		}

		/// <summary>
		/// Optional string with DefaultValue(""): protobuf-net skips writing a member whose value
		/// equals its default, so an empty area costs zero bytes. Non-empty text is written as
		/// length-prefixed UTF-8 under tag 4, whose key is (4&lt;&lt;3)|2 = 0x22. For example,
		/// "abc" becomes 0x22 0x03 followed by the three letters, five bytes in all.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AreaList01", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList01
		{
			get { return _AreaList01; }
			// Assignment is unchecked, so null can replace the empty-string initializer; readers
			// of this property cannot assume a non-null value after a caller has set it.
			set { _AreaList01 = value; }
		}

		/// <summary>
		/// Tag 5, key (5&lt;&lt;3)|2 = 0x2A; the same default-skipping rule as AreaList01 applies
		/// to this and every later area string.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AreaList02", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList02
		{
			get { return _AreaList02; }
			set { _AreaList02 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AreaList03", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList03
		{
			get { return _AreaList03; }
			set { _AreaList03 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AreaList04", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList04
		{
			get { return _AreaList04; }
			set { _AreaList04 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"AreaList05", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList05
		{
			get { return _AreaList05; }
			set { _AreaList05 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"AreaList06", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList06
		{
			get { return _AreaList06; }
			set { _AreaList06 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"AreaList07", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList07
		{
			get { return _AreaList07; }
			set { _AreaList07 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"AreaList08", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList08
		{
			get { return _AreaList08; }
			set { _AreaList08 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"AreaList09", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList09
		{
			get { return _AreaList09; }
			set { _AreaList09 = value; }
		}

		/// <summary>
		/// Tag 13, key (13&lt;&lt;3)|2 = 0x6A. Tags up to 15 still fit the key in a single byte.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"AreaList10", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList10
		{
			get { return _AreaList10; }
			set { _AreaList10 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"AreaList11", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList11
		{
			get { return _AreaList11; }
			set { _AreaList11 = value; }
		}

		/// <summary>
		/// Tag 15 gives key (15&lt;&lt;3)|2 = 122, the last area slot whose key fits in one varint
		/// byte, since values up to 127 need no continuation bit.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"AreaList12", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList12
		{
			get { return _AreaList12; }
			set { _AreaList12 = value; }
		}

		/// <summary>
		/// Tag 16 gives key (16&lt;&lt;3)|2 = 130, which exceeds 127 and so is written as two
		/// bytes, 0x82 0x01. Every area slot from here on costs one extra key byte per non-empty
		/// value.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"AreaList13", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList13
		{
			get { return _AreaList13; }
			set { _AreaList13 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"AreaList14", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList14
		{
			get { return _AreaList14; }
			set { _AreaList14 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"AreaList15", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList15
		{
			get { return _AreaList15; }
			set { _AreaList15 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"AreaList16", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList16
		{
			get { return _AreaList16; }
			set { _AreaList16 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"AreaList17", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList17
		{
			get { return _AreaList17; }
			set { _AreaList17 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"AreaList18", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList18
		{
			get { return _AreaList18; }
			set { _AreaList18 = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"AreaList19", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList19
		{
			get { return _AreaList19; }
			set { _AreaList19 = value; }
		}

		/// <summary>
		/// Tag 23, key (23&lt;&lt;3)|2 = 186, written as 0xBA 0x01. Renumbering any area tag would
		/// make previously stored bytes land in a different property.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"AreaList20", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList20
		{
			get { return _AreaList20; }
			set { _AreaList20 = value; }
		}

		/// <summary>
		/// Declared after the area strings but bound to tag 2, so its wire position comes from the
		/// number, not the declaration order. Key (2&lt;&lt;3)|0 = 0x10. The value 0 is skipped
		/// because it equals the default, so a reader sees 0 either way.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(((uint)0))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint SceneID
		{
			get { return _SceneID; }
			set { _SceneID = value; }
		}

		/// <summary>
		/// Tag 3, key 0x18; HelpIndex 5 encodes as 0x18 0x05. Like SceneID, a value of 0 produces
		/// no bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(((uint)0))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"HelpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint HelpIndex
		{
			get { return _HelpIndex; }
			set { _HelpIndex = value; }
		}

		/// <summary>
		/// Tag 24, key (24&lt;&lt;3)|2 = 194, written as 0xC2 0x01. An empty string is omitted,
		/// just as the area strings are.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"ModifyTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ModifyTime
		{
			get { return _ModifyTime; }
			set { _ModifyTime = value; }
		}
		/// <summary>
		/// Null until protobuf-net or a caller asks for it with createIfMissing true. It then holds
		/// any incoming fields whose tags this class does not declare, so reserializing the
		/// instance writes them back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through an IExtensible reference. With
		/// createIfMissing false it returns whatever the field holds, possibly null. With true it
		/// creates the store and assigns it through the ref, so later calls see the same object.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_HelpIndex")]
	public partial class CEntityScene_HelpIndex : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same entity id layout as CEntityScene, but here tag 2 means HelpIndex, whereas in
		/// CEntityScene tag 2 is SceneID. If bytes from a full CEntityScene are read as this type,
		/// its SceneID lands in HelpIndex, because both are varints. The real HelpIndex at tag 3
		/// and any area strings then go to the extension store.
		/// </summary>
		private ulong _EntityID;
		private uint _HelpIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		/// <summary>
		/// Tag 2 key 0x10. With HelpIndex 0 the message holds only the EntityID bytes, and a reader
		/// gets 0 back through the default.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(((uint)0))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HelpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint HelpIndex
		{
			get { return _HelpIndex; }
			set { _HelpIndex = value; }
		}
		/// <summary>
		/// Separate from the extension store of CEntityScene; unknown tags are kept per instance of
		/// this class only.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList01")]
	public partial class CEntityScene_AreaList01 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Two-field message: entity id at tag 1 plus one area string at tag 2. The string lives at
		/// tag 4 in CEntityScene, so the two byte layouts are not interchangeable.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList01 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		/// <summary>
		/// Tag 2 for a string gives key (2&lt;&lt;3)|2 = 0x12, versus 0x22 for the same value
		/// inside CEntityScene. "abc" here encodes as 0x12 0x03 plus three bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList01", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList01
		{
			get { return _AreaList01; }
			set { _AreaList01 = value; }
		}
		/// <summary>
		/// Collects tags other than 1 and 2 during reading, so bytes meant for another message type
		/// are carried along rather than dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList02")]
	public partial class CEntityScene_AreaList02 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same layout as CEntityScene_AreaList01; the value that sits at tag 5 in CEntityScene is
		/// carried at tag 2 here.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList02 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList02", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList02
		{
			get { return _AreaList02; }
			set { _AreaList02 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList03")]
	public partial class CEntityScene_AreaList03 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; the value here is tag 6 in CEntityScene but tag 2 in this
		/// message.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList03 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList03", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList03
		{
			get { return _AreaList03; }
			set { _AreaList03 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList04")]
	public partial class CEntityScene_AreaList04 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 7 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList04 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList04", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList04
		{
			get { return _AreaList04; }
			set { _AreaList04 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList05")]
	public partial class CEntityScene_AreaList05 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 8 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList05 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList05", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList05
		{
			get { return _AreaList05; }
			set { _AreaList05 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList06")]
	public partial class CEntityScene_AreaList06 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 9 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList06 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList06", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList06
		{
			get { return _AreaList06; }
			set { _AreaList06 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList07")]
	public partial class CEntityScene_AreaList07 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 10 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList07 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList07", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList07
		{
			get { return _AreaList07; }
			set { _AreaList07 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList08")]
	public partial class CEntityScene_AreaList08 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 11 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList08 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList08", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList08
		{
			get { return _AreaList08; }
			set { _AreaList08 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList09")]
	public partial class CEntityScene_AreaList09 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 12 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList09 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList09", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList09
		{
			get { return _AreaList09; }
			set { _AreaList09 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList10")]
	public partial class CEntityScene_AreaList10 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 13 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList10 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList10", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList10
		{
			get { return _AreaList10; }
			set { _AreaList10 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList11")]
	public partial class CEntityScene_AreaList11 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 14 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList11 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList11", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList11
		{
			get { return _AreaList11; }
			set { _AreaList11 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList12")]
	public partial class CEntityScene_AreaList12 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 15 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList12 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList12", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList12
		{
			get { return _AreaList12; }
			set { _AreaList12 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList13")]
	public partial class CEntityScene_AreaList13 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout. The value that needs a two-byte key at tag 16 in CEntityScene
		/// uses the one-byte key 0x12 here.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList13 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList13", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList13
		{
			get { return _AreaList13; }
			set { _AreaList13 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList14")]
	public partial class CEntityScene_AreaList14 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 17 in CEntityScene, two-byte key there, one byte here.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList14 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList14", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList14
		{
			get { return _AreaList14; }
			set { _AreaList14 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList15")]
	public partial class CEntityScene_AreaList15 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 18 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList15 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList15", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList15
		{
			get { return _AreaList15; }
			set { _AreaList15 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList16")]
	public partial class CEntityScene_AreaList16 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 19 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList16 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList16", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList16
		{
			get { return _AreaList16; }
			set { _AreaList16 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList17")]
	public partial class CEntityScene_AreaList17 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 20 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList17 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList17", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList17
		{
			get { return _AreaList17; }
			set { _AreaList17 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList18")]
	public partial class CEntityScene_AreaList18 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two-field layout; tag 21 in CEntityScene is carried here under tag 2.
		/// </summary>
		private ulong _EntityID;
		private string _AreaList18 = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; }
		}

		/// <summary>
		/// An empty string is skipped on write, so a message built with only EntityID and an empty
		/// value serializes to the id bytes alone.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList18", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AreaList18
		{
			get { return _AreaList18; }
			set { _AreaList18 = value; }
		}
		/// <summary>
		/// Created lazily like the other extension stores; each message instance owns its own, and
		/// copying the message's properties does not copy it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
#pragma warning restore 1591, 0591, 0612
