/*
 * Groups a required entity identifier with a repeated field of CEntityScene messages, so all scene
 * entries of one entity travel as a single protobuf-net message.
 */
namespace PTBuf {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CEntitySceneList")]
  public class CEntitySceneList : global::ProtoBuf.IExtensible {
    public CEntitySceneList() {}
    
    private ulong _EntityID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong EntityID {
      get { return _EntityID; }
      set { _EntityID = value; }
    }
    /// <summary>
    /// Readonly and filled by appending on read. An empty list adds no bytes after the identifier.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CEntityScene> _Objects = new global::System.Collections.Generic.List<CEntityScene>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CEntityScene> Objects {
      get { return _Objects; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
