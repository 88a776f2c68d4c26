/*
 * Carries one placed scene object as a protobuf-net message. It holds an instance identifier that
 * is always written, then an optional template, type and area, a position, rotation and scale
 * triple of floats, a harvest count and a start time string. Callers fill the properties and pass
 * the object to the protobuf-net serializer, which writes each non-default field under its number.
 * On reading, the serializer creates the object through the parameterless constructor and sets the
 * properties it finds. Fields the contract does not declare are kept in the extension object, so
 * they survive a read followed by a write.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSceneObject")]
  public class CSceneObject : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create an instance before it assigns
    /// the decoded fields, so it must stay if other constructors are added.
    /// </summary>
    public CSceneObject() {}
    
    /// <summary>
    /// There is no initializer, so the value starts at 0. Because the member is required, 0 is
    /// still written, unlike the optional fields below.
    /// </summary>
    private ulong _InstID;
    /// <summary>
    /// Field numbers, not property names, identify data on the wire, so renumbering breaks exchange
    /// with peers while renaming does not. A ulong varint takes one byte below 128 and up to ten
    /// bytes for the largest values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"InstID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong InstID {
      get { return _InstID; }
      set { _InstID = value; }
    }
    private uint _TmplID = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TmplID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TmplID {
      get { return _TmplID; }
      set { _TmplID = value; }
    }
    /// <summary>
    /// This initializer must match the DefaultValue attribute below. protobuf-net compares against
    /// that attribute to decide whether to skip the field, and a reader that finds the field absent
    /// keeps this initializer, so sender and receiver agree on an unsent value only while the two
    /// stay equal.
    /// </summary>
    private ESceneObjType _ObjType = ESceneObjType.E_SCENEOBJ_TYPE_UNKNOWN;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ObjType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ESceneObjType.E_SCENEOBJ_TYPE_UNKNOWN)]
    public ESceneObjType ObjType {
      get { return _ObjType; }
      set { _ObjType = value; }
    }
    private uint _AreaID = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AreaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AreaID {
      get { return _AreaID; }
      set { _AreaID = value; }
    }
    private float _PositionX = default(float);
    /// <summary>
    /// FixedSize writes each float as four bytes whatever its value, so each of the nine transform
    /// fields costs five bytes with its one-byte tag. A value of 0.0 equals the default and is left
    /// out entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"PositionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float PositionX {
      get { return _PositionX; }
      set { _PositionX = value; }
    }
    private float _PositionY = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PositionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float PositionY {
      get { return _PositionY; }
      set { _PositionY = value; }
    }
    private float _PositionZ = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PositionZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float PositionZ {
      get { return _PositionZ; }
      set { _PositionZ = value; }
    }
    private float _RotationX = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"RotationX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float RotationX {
      get { return _RotationX; }
      set { _RotationX = value; }
    }
    private float _RotationY = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"RotationY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float RotationY {
      get { return _RotationY; }
      set { _RotationY = value; }
    }
    private float _RotationZ = default(float);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"RotationZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float RotationZ {
      get { return _RotationZ; }
      set { _RotationZ = value; }
    }
    /// <summary>
    /// Scale defaults to 0, not 1, so a scale that was never set reads back as zero on the
    /// receiving side.
    /// </summary>
    private float _ScaleX = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ScaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float ScaleX {
      get { return _ScaleX; }
      set { _ScaleX = value; }
    }
    private float _ScaleY = default(float);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ScaleY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float ScaleY {
      get { return _ScaleY; }
      set { _ScaleY = value; }
    }
    private float _ScaleZ = default(float);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ScaleZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float ScaleZ {
      get { return _ScaleZ; }
      set { _ScaleZ = value; }
    }
    /// <summary>
    /// Fields 1 to 15 each fit in a one-byte tag; a new field numbered 16 or higher would need two
    /// tag bytes.
    /// </summary>
    private uint _HarvestCnt = default(uint);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"HarvestCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint HarvestCnt {
      get { return _HarvestCnt; }
      set { _HarvestCnt = value; }
    }
    /// <summary>
    /// The start time is held as text that this class never parses. An empty string equals the
    /// default and is not written, and a null value is not written either.
    /// </summary>
    private string _StartTime = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StartTime {
      get { return _StartTime; }
      set { _StartTime = value; }
    }
    /// <summary>
    /// This is a lazily created store for fields not declared in this contract. GetExtensionObject
    /// with createIfMissing false returns it as it stands, which is null until an unknown field has
    /// been read or a caller has asked for it to be created.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
