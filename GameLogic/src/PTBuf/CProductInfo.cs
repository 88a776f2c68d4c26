/*
 * Describes craftable products as protobuf-net messages. CProductInfo holds a required product
 * identifier, descriptive fields, up to four ingredient slots each made of an item identifier and
 * a count, and a start time string. CProductInfoList groups products under a required product
 * identifier of its own, together with a repeated field of CProductInfo entries. The slots are
 * fixed fields rather than a list, so a product with fewer ingredients leaves the trailing slots
 * at zero, and those are not written.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CProductInfo")]
  public class CProductInfo : global::ProtoBuf.IExtensible {
    public CProductInfo() {}
    
    private uint _ProductID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ProductID {
      get { return _ProductID; }
      set { _ProductID = value; }
    }
    private string _ProductName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ProductName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ProductName {
      get { return _ProductName; }
      set { _ProductName = value; }
    }
    /// <summary>
    /// Quality and level are unsigned varints with no range check in this class; 0 for either is
    /// indistinguishable from an unset value.
    /// </summary>
    private uint _Quality = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Quality {
      get { return _Quality; }
      set { _Quality = value; }
    }
    private uint _Lv = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Lv {
      get { return _Lv; }
      set { _Lv = value; }
    }
    /// <summary>
    /// The icon identifier is a string rather than a number and is passed through unchanged. An
    /// empty value is not sent.
    /// </summary>
    private string _IconID = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"IconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string IconID {
      get { return _IconID; }
      set { _IconID = value; }
    }
    /// <summary>
    /// Slot n uses fields 4+2n and 5+2n, so slot 1 is 6 and 7 and slot 4 is 12 and 13. An
    /// identifier and its count are encoded independently, so a slot with an identifier but a count
    /// of 0 sends only the identifier.
    /// </summary>
    private uint _ItemID1 = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ItemID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID1 {
      get { return _ItemID1; }
      set { _ItemID1 = value; }
    }
    private uint _ItemNum1 = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum1 {
      get { return _ItemNum1; }
      set { _ItemNum1 = value; }
    }
    private uint _ItemID2 = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ItemID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID2 {
      get { return _ItemID2; }
      set { _ItemID2 = value; }
    }
    private uint _ItemNum2 = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum2 {
      get { return _ItemNum2; }
      set { _ItemNum2 = value; }
    }
    private uint _ItemID3 = default(uint);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ItemID3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID3 {
      get { return _ItemID3; }
      set { _ItemID3 = value; }
    }
    private uint _ItemNum3 = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum3 {
      get { return _ItemNum3; }
      set { _ItemNum3 = value; }
    }
    /// <summary>
    /// A fifth slot would need field numbers from 15 up, because 14 already belongs to StartTime.
    /// Reusing a taken number would make old and new peers misread each other.
    /// </summary>
    private uint _ItemID4 = default(uint);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ItemID4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemID4 {
      get { return _ItemID4; }
      set { _ItemID4 = value; }
    }
    private uint _ItemNum4 = default(uint);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ItemNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ItemNum4 {
      get { return _ItemNum4; }
      set { _ItemNum4 = value; }
    }
    /// <summary>
    /// Unlike the slot values, the start time is text that this class does not interpret. An empty
    /// string is omitted on write.
    /// </summary>
    private string _StartTime = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StartTime {
      get { return _StartTime; }
      set { _StartTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CProductInfoList")]
  public class CProductInfoList : global::ProtoBuf.IExtensible {
    public CProductInfoList() {}
    
    /// <summary>
    /// This outer identifier is separate from the ProductID inside each entry, and nothing here
    /// requires the two to match.
    /// </summary>
    private uint _ProductID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ProductID {
      get { return _ProductID; }
      set { _ProductID = value; }
    }
    /// <summary>
    /// Entries arrive in wire order and are appended to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CProductInfo> _Objects = new global::System.Collections.Generic.List<CProductInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CProductInfo> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
