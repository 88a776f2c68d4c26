/*
 * Represents item stacks as protobuf-net messages. CItemInfo pairs a required item identifier with
 * an optional count, and CItemInfoList carries any number of them in one repeated field that is
 * appended to the existing list on read.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CItemInfo")]
  public class CItemInfo : global::ProtoBuf.IExtensible {
    public CItemInfo() {}
    
    private uint _ItemID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    /// <summary>
    /// A count of 0 equals the default and is not written, so an empty stack arrives as just its
    /// identifier. A count of 300 costs a two-byte varint.
    /// </summary>
    private uint _ItemNum = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CItemInfoList")]
  public class CItemInfoList : global::ProtoBuf.IExtensible {
    public CItemInfoList() {}
    
    /// <summary>
    /// The list has no setter, so decoded entries are added to the existing list in wire order,
    /// with duplicates kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CItemInfo> _Objects = new global::System.Collections.Generic.List<CItemInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CItemInfo> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
