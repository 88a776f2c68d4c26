/*
 * Carries name records as protobuf-net messages. CNameInfo ties a required name identifier to an
 * optional name string, owning account and entity identifiers, a name type, a server identifier
 * and a modification time string. CNameInfoList carries many of these in one repeated field.
 * CNameInfo_EntityID is a lighter pair of name and entity identifier with no required member, so
 * an instance left at its defaults serializes to zero bytes.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CNameInfo")]
  public class CNameInfo : global::ProtoBuf.IExtensible {
    public CNameInfo() {}
    
    /// <summary>
    /// Required, so this identifier is written even when it is 0. The optional identifiers that
    /// follow are left out when 0, so a reader cannot tell an explicit 0 from an unset value.
    /// </summary>
    private ulong _NameID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong NameID {
      get { return _NameID; }
      set { _NameID = value; }
    }
    private string _Name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    private ulong _AccountID = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"AccountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong AccountID {
      get { return _AccountID; }
      set { _AccountID = value; }
    }
    private ulong _EntityID = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong EntityID {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    /// <summary>
    /// The name type is a plain unsigned varint: any value up to 127 costs one data byte after the
    /// one-byte tag, and 0 is not sent.
    /// </summary>
    private uint _NameType = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"NameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint NameType {
      get { return _NameType; }
      set { _NameType = value; }
    }
    private uint _ServerID = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ServerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ServerID {
      get { return _ServerID; }
      set { _ServerID = value; }
    }
    /// <summary>
    /// Kept as a string; this class neither parses nor validates it, and an empty value is omitted.
    /// </summary>
    private string _ModifyTime = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ModifyTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ModifyTime {
      get { return _ModifyTime; }
      set { _ModifyTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CNameInfo_EntityID")]
  public class CNameInfo_EntityID : global::ProtoBuf.IExtensible {
    public CNameInfo_EntityID() {}
    
    /// <summary>
    /// Field 1 here is a string, while in CNameInfo it is the ulong NameID. The two messages are
    /// therefore not interchangeable on the wire, even though both carry a Name and an EntityID.
    /// </summary>
    private string _Name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    private ulong _EntityID = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong EntityID {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CNameInfoList")]
  public class CNameInfoList : global::ProtoBuf.IExtensible {
    public CNameInfoList() {}
    
    /// <summary>
    /// Filled by appending during deserialization, so clear it first when reusing an instance for a
    /// second message. Each entry is a separate length-prefixed sub-message under field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CNameInfo> _Objects = new global::System.Collections.Generic.List<CNameInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CNameInfo> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
