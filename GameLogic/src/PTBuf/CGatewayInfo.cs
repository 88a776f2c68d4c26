/*
 * Describes gateway entries and per-entity area strings as protobuf-net messages. CGatewayInfo
 * pairs a required account identifier with optional account strings, an adult flag held as an int,
 * and a gateway address and port. CGatewayInfoList wraps any number of these in one repeated
 * field, so a whole set travels as one message. CEntityScene_AreaList19 and
 * CEntityScene_AreaList20 each tie a required entity identifier to one string, and because their
 * field numbers and wire types match, bytes written from one read correctly as the other.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CGatewayInfo")]
  public class CGatewayInfo : global::ProtoBuf.IExtensible {
    public CGatewayInfo() {}
    
    /// <summary>
    /// Required, so an account identifier of 0 is still sent. The optional members that follow
    /// vanish from the wire whenever they equal their defaults.
    /// </summary>
    private ulong _AccountID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AccountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong AccountID {
      get { return _AccountID; }
      set { _AccountID = value; }
    }
    private string _AccountName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountName {
      get { return _AccountName; }
      set { _AccountName = value; }
    }
    private string _AccountPwd = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"AccountPwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountPwd {
      get { return _AccountPwd; }
      set { _AccountPwd = value; }
    }
    private string _AccountKey = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AccountKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AccountKey {
      get { return _AccountKey; }
      set { _AccountKey = value; }
    }
    /// <summary>
    /// ZigZag maps signed values to unsigned ones before varint coding, so -1 becomes 1 and 1
    /// becomes 2, each a single byte. A plain varint would spend ten bytes on any negative int.
    /// </summary>
    private int _IsAdult = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"IsAdult", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int IsAdult {
      get { return _IsAdult; }
      set { _IsAdult = value; }
    }
    /// <summary>
    /// The address is carried as a plain string and is not parsed or checked here. An empty value
    /// is not sent, so the receiver sees the empty default.
    /// </summary>
    private string _GatewayIP = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"GatewayIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GatewayIP {
      get { return _GatewayIP; }
      set { _GatewayIP = value; }
    }
    /// <summary>
    /// This field also uses ZigZag: a port of 8080 maps to 16160, which is a two-byte varint. The
    /// int type admits values outside 0 to 65535, and nothing in this class narrows it.
    /// </summary>
    private int _GatewayPort = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"GatewayPort", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GatewayPort {
      get { return _GatewayPort; }
      set { _GatewayPort = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CGatewayInfoList")]
  public class CGatewayInfoList : global::ProtoBuf.IExtensible {
    public CGatewayInfoList() {}
    
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills it by adding to the existing
    /// instance. Deserializing into an object that already holds entries appends to them rather
    /// than replacing them, and an empty list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CGatewayInfo> _Objects = new global::System.Collections.Generic.List<CGatewayInfo>();
    /// <summary>
    /// Each element is written as its own length-prefixed sub-message under field 1, so list order
    /// is wire order and duplicate entries are kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CGatewayInfo> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only the declared names differ from the next class: both use field 1 as a required ulong and
  /// field 2 as an optional string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList19")]
  public class CEntityScene_AreaList19 : global::ProtoBuf.IExtensible {
    public CEntityScene_AreaList19() {}
    
    private ulong _EntityID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    /// <summary>
    /// The area list travels as one opaque string that this class does not split or validate. An
    /// empty string equals the default and is not sent.
    /// </summary>
    private string _AreaList19 = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList19", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AreaList19 {
      get { return _AreaList19; }
      set { _AreaList19 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntityScene_AreaList20")]
  public class CEntityScene_AreaList20 : global::ProtoBuf.IExtensible {
    public CEntityScene_AreaList20() {}
    
    /// <summary>
    /// This is the same required identifier as in the class above, so an entity identifier of 0 is
    /// written rather than skipped.
    /// </summary>
    private ulong _EntityID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    private string _AreaList20 = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AreaList20", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AreaList20 {
      get { return _AreaList20; }
      set { _AreaList20 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
