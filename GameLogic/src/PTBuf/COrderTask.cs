/*
 * Describes order tasks as protobuf-net messages. COrderTask holds a required index plus a level,
 * time, quality, two range strings, a limit count, a special award string and a probability value.
 * COrderTaskList carries any number of tasks in one repeated field. The range and award values
 * travel as opaque strings that these classes do not parse.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"COrderTask")]
  public class COrderTask : global::ProtoBuf.IExtensible {
    public COrderTask() {}
    
    /// <summary>
    /// Required, so an index of 0 is still written, whereas the optional fields vanish from the
    /// wire when they are 0.
    /// </summary>
    private uint _Index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private uint _Lv = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Lv {
      get { return _Lv; }
      set { _Lv = value; }
    }
    /// <summary>
    /// Time is the only signed field and uses ZigZag, so -1 costs one byte instead of ten, and 60
    /// encodes as 120, still a single byte.
    /// </summary>
    private int _Time = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Time {
      get { return _Time; }
      set { _Time = value; }
    }
    private uint _Qual = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Qual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Qual {
      get { return _Qual; }
      set { _Qual = value; }
    }
    /// <summary>
    /// Both range fields are free text with no format checked here. An empty string equals the
    /// default and is not transmitted.
    /// </summary>
    private string _WeightRange = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"WeightRange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string WeightRange {
      get { return _WeightRange; }
      set { _WeightRange = value; }
    }
    private string _ValueRange = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ValueRange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ValueRange {
      get { return _ValueRange; }
      set { _ValueRange = value; }
    }
    private uint _LimitNum = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"LimitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint LimitNum {
      get { return _LimitNum; }
      set { _LimitNum = value; }
    }
    private string _SpecialAward = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"SpecialAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SpecialAward {
      get { return _SpecialAward; }
      set { _SpecialAward = value; }
    }
    /// <summary>
    /// This is a plain unsigned varint with no range check in this class: 100 takes one byte and
    /// 10000 takes two.
    /// </summary>
    private uint _Probability = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Probability {
      get { return _Probability; }
      set { _Probability = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"COrderTaskList")]
  public class COrderTaskList : global::ProtoBuf.IExtensible {
    public COrderTaskList() {}
    
    /// <summary>
    /// Readonly and filled by appending on read, so a reused instance keeps its earlier tasks
    /// unless it is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<COrderTask> _Objects = new global::System.Collections.Generic.List<COrderTask>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<COrderTask> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
