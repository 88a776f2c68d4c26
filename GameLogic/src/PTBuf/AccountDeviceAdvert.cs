/*
 * Defines the protobuf-net message contracts that client and server exchange for account
 * verification, device state and booth listings. Each full message has per-field update messages,
 * which pair a key (AccountName or EntityID) at tag 1 with one changed value at tag 2. Each full
 * message also has a list wrapper that carries many records in one payload. Tag numbers and
 * DataFormat settings decide the bytes on the wire, so both peers must declare them the same way.
 * Every type keeps unknown tags in an extension object so they survive a read and a later write.
 */
namespace PTBuf {
  /// <summary>
  /// Full verification record: tag 1 is always written, and tags 2 to 9 are left out whenever they
  /// equal their declared defaults, so a message with only AccountID set encodes to just that one
  /// field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify")]
  public class CAccountVerify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No initializer, so a new instance starts at 0, and that 0 is still written because the
    /// member is required.
    /// </summary>
    private ulong _AccountID;
    /// <summary>
    /// The string.Empty initializers match the DefaultValue("") attributes, so a field left out by
    /// the sender reads back as the same empty string the sender had.
    /// </summary>
    private string _PlatformName = string.Empty;
    private string _ChannelName = string.Empty;
    private string _AccountName = string.Empty;
    private string _AccountPwd = string.Empty;
    private string _AccountKey = string.Empty;
    private string _AccountVal = string.Empty;
    /// <summary>
    /// Starts at 0 like its DefaultValue, so a zero IsAdult is never put on the wire and the reader
    /// keeps its own 0.
    /// </summary>
    private int _IsAdult = default(int);
    private string _DeviceID = string.Empty;
		/// <summary>
		/// Stays null until protobuf-net asks for it with createIfMissing true, so messages with no
		/// unknown fields carry no extra storage.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CAccountVerify() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AccountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong AccountID
    {
      // Required tag 1, written as a plain unsigned varint even when 0; for example 300 takes two
      // bytes, while values near the 64-bit limit take up to ten.
      get { return _AccountID; }
      set { _AccountID = value; }
    }
    /// <summary>
    /// Tag 2; because of DefaultValue(""), an empty platform name is omitted from the output rather
    /// than written as a zero-length string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"PlatformName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlatformName
    {
      get { return _PlatformName; }
      set { _PlatformName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ChannelName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ChannelName
    {
      get { return _ChannelName; }
      set { _ChannelName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    /// <summary>
    /// Tag 5 in this full record, while the same value uses tag 2 in CAccountVerify_AccountPwd, so
    /// the two encodings are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AccountPwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountPwd
    {
      get { return _AccountPwd; }
      set { _AccountPwd = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AccountKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountKey
    {
      get { return _AccountKey; }
      set { _AccountKey = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AccountVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountVal
    {
      get { return _AccountVal; }
      set { _AccountVal = value; }
    }
    /// <summary>
    /// ZigZag maps signed values to small varints: 1 is sent as 2, -1 as 1 and 0 is omitted. The
    /// peer must declare this field as signed zigzag too, or it reads a different number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IsAdult", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int IsAdult
    {
      get { return _IsAdult; }
      set { _IsAdult = value; }
    }
    /// <summary>
    /// A string here, while CDeviceInfo.DeviceID is a required uint, so the two are separate fields
    /// with different wire types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"DeviceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceID
    {
      get { return _DeviceID; }
      set { _DeviceID = value; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			// Hands protobuf-net the storage for tags this class does not declare, creating it
			// only when createIfMissing is true; fields from a peer with a wider schema are kept
			// and written back out on the next serialization.
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }

  /// <summary>
  /// Update for one field: AccountName is tag 1 here but tag 4 in CAccountVerify, where tag 1 is
  /// the required AccountID. Bytes from either type must be read with that same type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_PlatformName")]
  public class CAccountVerify_PlatformName : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional key with an empty default, so an update whose AccountName is empty carries no key
    /// at all on the wire.
    /// </summary>
    private string _AccountName = string.Empty;
    private string _PlatformName = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"PlatformName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlatformName
    {
      // Tag 2, the same number as in the full record, yet the key at tag 1 differs, so the
      // payloads still do not match.
      get { return _PlatformName; }
      set { _PlatformName = value; }
    }
    /// <summary>
    /// Same lazy extension storage as the full record, kept per instance.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs AccountName at tag 1 with ChannelName at tag 2; an empty ChannelName is not written, so
  /// the reader sees an empty string either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_ChannelName")]
  public class CAccountVerify_ChannelName : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private string _ChannelName = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ChannelName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ChannelName
    {
      get { return _ChannelName; }
      set { _ChannelName = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries a password change keyed by AccountName; the value moves from tag 5 in the full record
  /// to tag 2 here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_AccountPwd")]
  public class CAccountVerify_AccountPwd : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private string _AccountPwd = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AccountPwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountPwd
    {
      get { return _AccountPwd; }
      set { _AccountPwd = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs AccountName with AccountKey at tag 2; both strings are omitted when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_AccountKey")]
  public class CAccountVerify_AccountKey : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private string _AccountKey = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AccountKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountKey
    {
      get { return _AccountKey; }
      set { _AccountKey = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs AccountName with AccountVal at tag 2, with the same empty-string omission as the other
  /// string updates.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_AccountVal")]
  public class CAccountVerify_AccountVal : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private string _AccountVal = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AccountVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountVal
    {
      get { return _AccountVal; }
      set { _AccountVal = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs AccountName with IsAdult at tag 2, using the same zigzag encoding as the full record.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_IsAdult")]
  public class CAccountVerify_IsAdult : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private int _IsAdult = default(int);
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    /// <summary>
    /// A value of 0 is not written, so a receiver that finds no tag 2 keeps its initializer value
    /// of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsAdult", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int IsAdult
    {
      get { return _IsAdult; }
      set { _IsAdult = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs AccountName with the string DeviceID at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerify_DeviceID")]
  public class CAccountVerify_DeviceID : global::ProtoBuf.IExtensible
  {
    private string _AccountName = string.Empty;
    private string _DeviceID = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName
    {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DeviceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceID
    {
      get { return _DeviceID; }
      set { _DeviceID = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Batch wrapper: each element is written as its own length-prefixed CAccountVerify under tag 1,
  /// in list order, and an empty list writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CAccountVerifyList")]
  public class CAccountVerifyList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created up front, so Objects is never null; protobuf-net fills this same
    /// instance when reading, appending to whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CAccountVerify> _Objects = new global::System.Collections.Generic.List<CAccountVerify>();
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CAccountVerifyList() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CAccountVerify> Objects
    {
      // Getter only: callers add or clear items but cannot replace the list.
      get { return _Objects; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }

  /// <summary>
  /// Device record: required DeviceID, two string time fields, and two counts that each sit beside
  /// a repeated uint list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CDeviceInfo")]
  public class CDeviceInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required tag 1, written as a varint even when 0.
    /// </summary>
    private uint _DeviceID;
    /// <summary>
    /// Carried as plain text; nothing in this class parses or checks its format.
    /// </summary>
    private string _StartTime = string.Empty;
    private uint _TotalTime;
    /// <summary>
    /// A separate field from ProductList; nothing here keeps it equal to ProductList.Count, so
    /// senders must set both.
    /// </summary>
    private uint _ProductNum;
    /// <summary>
    /// Readonly list that is filled in place when a message is read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _ProductList = new global::System.Collections.Generic.List<uint>();
    private uint _OutputNum;
    private readonly global::System.Collections.Generic.List<uint> _OutputList = new global::System.Collections.Generic.List<uint>();
    private string _UnlockTime = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CDeviceInfo() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DeviceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint DeviceID
    {
      get { return _DeviceID; }
      set { _DeviceID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StartTime
    {
      get { return _StartTime; }
      set { _StartTime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TotalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TotalTime
    {
      get { return _TotalTime; }
      set { _TotalTime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ProductNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ProductNum
    {
      get { return _ProductNum; }
      set { _ProductNum = value; }
    }
    /// <summary>
    /// Repeated and not packed, so each element gets its own key. For [3, 5] the output is 28 03 28
    /// 05, since the key for tag 5 as a varint is (5 &lt;&lt; 3) | 0 = 0x28. An empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"ProductList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> ProductList
    {
      get { return _ProductList; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"OutputNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OutputNum
    {
      get { return _OutputNum; }
      set { _OutputNum = value; }
    }
    /// <summary>
    /// Same unpacked layout as ProductList, with key 0x38 for tag 7; two outputs [1, 2] give 38 01
    /// 38 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"OutputList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> OutputList
    {
      get { return _OutputList; }
    }
    /// <summary>
    /// Text like StartTime, omitted when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"UnlockTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnlockTime
    {
      get { return _UnlockTime; }
      set { _UnlockTime = value; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }

  /// <summary>
  /// Wraps many CDeviceInfo records under tag 1, one length-prefixed entry per device in list
  /// order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CDeviceInfoList")]
  public class CDeviceInfoList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<CDeviceInfo> _Objects = new global::System.Collections.Generic.List<CDeviceInfo>();
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CDeviceInfoList() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CDeviceInfo> Objects
    {
      get { return _Objects; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }

  /// <summary>
  /// Booth listing: required EntityID plus optional seller, booth, advert and item fields, each
  /// omitted when zero or empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert")]
  public class CEntityAdvert : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required tag 1 and the key that every CEntityAdvert_* update repeats at the same tag.
    /// </summary>
    private ulong _EntityID;
    private string _EntityName = string.Empty;
    private uint _EntityLv;
    private uint _BoothNum;
    private ulong _AdvertID;
    private string _AdvertTime = string.Empty;
    private uint _ItemID;
    private uint _ItemNum;
    /// <summary>
    /// Unsigned 32-bit, so the range is 0 to 4294967295 and negative prices cannot be stored; on
    /// the wire it takes one to five varint bytes.
    /// </summary>
    private uint _TotalPrice;
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CEntityAdvert() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EntityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EntityName
    {
      get { return _EntityName; }
      set { _EntityName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EntityLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint EntityLv
    {
      get { return _EntityLv; }
      set { _EntityLv = value; }
    }
    /// <summary>
    /// Tag 4; a BoothNum of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"BoothNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint BoothNum
    {
      get { return _BoothNum; }
      set { _BoothNum = value; }
    }
    /// <summary>
    /// 64-bit like EntityID but optional, so an AdvertID of 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AdvertID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong AdvertID
    {
      get { return _AdvertID; }
      set { _AdvertID = value; }
    }
    /// <summary>
    /// Plain text like the device times; no format is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AdvertTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AdvertTime
    {
      get { return _AdvertTime; }
      set { _AdvertTime = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum
    {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }
    /// <summary>
    /// Tag 9; 0 is omitted, for example 150 is sent as the two bytes 96 01 after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"TotalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TotalPrice
    {
      get { return _TotalPrice; }
      set { _TotalPrice = value; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }

  /// <summary>
  /// Update pairing EntityID with EntityName; here tag 1 is the same EntityID as in the full
  /// listing, unlike the account updates.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_EntityName")]
  public class CEntityAdvert_EntityName : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private string _EntityName = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Required, so the key is sent even when the id is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    /// <summary>
    /// Tag 2 here and also in the full listing, so this value has the same tag in both layouts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EntityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EntityName
    {
      get { return _EntityName; }
      set { _EntityName = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with EntityLv at tag 2; a level of 0 is omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_EntityLv")]
  public class CEntityAdvert_EntityLv : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private uint _EntityLv;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EntityLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint EntityLv
    {
      get { return _EntityLv; }
      set { _EntityLv = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with BoothNum, which is tag 4 in the full listing but tag 2 here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_BoothNum")]
  public class CEntityAdvert_BoothNum : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private uint _BoothNum;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"BoothNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint BoothNum
    {
      get { return _BoothNum; }
      set { _BoothNum = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with AdvertTime as text at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_AdvertTime")]
  public class CEntityAdvert_AdvertTime : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private string _AdvertTime = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AdvertTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AdvertTime
    {
      get { return _AdvertTime; }
      set { _AdvertTime = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with ItemID at tag 2; ItemID is tag 7 in the full listing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_ItemID")]
  public class CEntityAdvert_ItemID : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private uint _ItemID;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with ItemNum at tag 2; a quantity of 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_ItemNum")]
  public class CEntityAdvert_ItemNum : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private uint _ItemNum;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum
    {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs EntityID with TotalPrice at tag 2, with the same unsigned 32-bit range as the full
  /// listing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvert_TotalPrice")]
  public class CEntityAdvert_TotalPrice : global::ProtoBuf.IExtensible
  {
    private ulong _EntityID;
    private uint _TotalPrice;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID
    {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TotalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TotalPrice
    {
      get { return _TotalPrice; }
      set { _TotalPrice = value; }
    }
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Wraps many CEntityAdvert records under tag 1, each one length-prefixed, and an empty list
  /// encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityAdvertList")]
  public class CEntityAdvertList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and non-null; reading into an instance that already holds items appends to them
    /// instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CEntityAdvert> _Objects = new global::System.Collections.Generic.List<CEntityAdvert>();
		private global::ProtoBuf.IExtension extensionObject;

		//PROTOGEN_CSHARP_END
		//信息结束

    public CEntityAdvertList() {}
		//构造函数结束

		//属性开始
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CEntityAdvert> Objects
    {
      get { return _Objects; }
    }
	//属性结束

		//方法开始
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			// Shares the same lazy extension storage pattern as every other contract here, so
			// unknown tags from a peer pass through a read and write unchanged.
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	//方法结束
  }
}
