namespace PTBuf {
    /// <summary>
    /// Kind of a scene object. UNKNOWN is 0, the default CSceneObject.ObjType leaves off the wire;
    /// the scene file writes 1 for a creature.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ESceneObjType")]
    public enum ESceneObjType {
        [global::ProtoBuf.ProtoEnum(Name=@"E_SCENEOBJ_TYPE_UNKNOWN")]
        E_SCENEOBJ_TYPE_UNKNOWN = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"E_SCENEOBJ_TYPE_CREATURE")]
        E_SCENEOBJ_TYPE_CREATURE = 1,
    }
}
