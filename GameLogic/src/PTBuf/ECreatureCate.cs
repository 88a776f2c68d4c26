namespace PTBuf {
    /// <summary>
    /// Creature category. The numbers are CEntityEnum.ECreatureCate's, since the same
    /// CCreatureTmpl.Category byte is cast to both.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ECreatureCate")]
    public enum ECreatureCate {
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_PLANT")]
        E_CREATURE_CATE_PLANT = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_CROP")]
        E_CREATURE_CATE_CROP = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_ANIMAL")]
        E_CREATURE_CATE_ANIMAL = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_PET")]
        E_CREATURE_CATE_PET = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_LS_STONE")]
        E_CREATURE_CATE_LS_STONE = 5,
        [global::ProtoBuf.ProtoEnum(Name=@"E_CREATURE_CATE_LS_TREE")]
        E_CREATURE_CATE_LS_TREE = 6,
    }
}
