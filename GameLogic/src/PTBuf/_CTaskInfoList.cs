/*
 * Defines protobuf-net message contracts for a list of scene objects, a single quest record and a
 * list of quest records. The numbered ProtoMember tags fix each field's place on the wire, so
 * client and server must use the same numbers for the same fields. List properties have only a
 * getter, so the serializer fills the existing list in place when decoding. Every class keeps an
 * extension object so that fields it does not declare survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PTBuf
{
    /// <summary>
    /// Wraps a repeated field of CSceneObject under tag 1, so a whole set of scene objects travels
    /// as one message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSceneObjectList")]
    public class CSceneObjectList : global::ProtoBuf.IExtensible
    {
        public CSceneObjectList() {}

        /// <summary>
        /// Readonly and created with the object, so Objects is never null; decoding appends to this
        /// same list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PTBuf.CSceneObject> _Objects = new global::System.Collections.Generic.List<PTBuf.CSceneObject>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PTBuf.CSceneObject> Objects
        {
            get { return _Objects; }
        }
        /// <summary>
        /// Stores unknown fields found during decoding; it stays null until protobuf-net asks for
        /// it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member that protobuf-net calls; Extensible.GetExtensionObject creates
        /// the store on demand through the ref field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One quest row: its id, optional prerequisite, type, condition text, fixed experience and
    /// coin rewards, random reward text, cooldown text and a content index.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTaskInfo")]
    public class CTaskInfo : global::ProtoBuf.IExtensible
    {
        public CTaskInfo() {}

        /// <summary>
        /// Tag 1 is marked required, so it is always written, even when the id is 0.
        /// </summary>
        private uint _TaskID;
		/// <summary>
		/// 任务ID
		/// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }
        /// <summary>
        /// The DefaultValue matches the field initialiser, so a value of 0 is left off the wire and
        /// reads back as 0.
        /// </summary>
        private uint _PreTaskID = default(uint);
		/// <summary>
		/// 前置任务ID
		/// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"PreTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PreTaskID
        {
            get { return _PreTaskID; }
            set { _PreTaskID = value; }
        }
        private uint _TaskType = default(uint);
		/// <summary>
		/// 任务类型
		/// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"TaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint TaskType
        {
            get { return _TaskType; }
            set { _TaskType = value; }
        }
        /// <summary>
        /// Condition, Awards and CoolTime travel as plain strings and are passed on unparsed; they
        /// start as empty rather than null, matching their DefaultValue of "".
        /// </summary>
        private string _Condition = string.Empty;
		/// <summary>
		/// 任务条件
		/// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }
        /// <summary>
        /// Exp and Coin use ZigZag encoding because they are signed, so small negative values stay
        /// short on the wire; for example, -1 is sent as 1 instead of a ten-byte varint.
        /// </summary>
        private int _Exp = default(int);
		/// <summary>
		/// 任务完成奖励：经验
		/// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private int _Coin = default(int);
		/// <summary>
		/// 任务完成奖励：金钱
		/// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Coin", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Coin
        {
            get { return _Coin; }
            set { _Coin = value; }
        }
        private string _Awards = string.Empty;
		/// <summary>
		/// 任务随机奖励
		/// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Awards
        {
            get { return _Awards; }
            set { _Awards = value; }
        }
        private string _CoolTime = string.Empty;
		/// <summary>
		/// 任务冷却时间：只有【完成时间】置为空才起作用，否则按【指定时间】
		/// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"CoolTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CoolTime
        {
            get { return _CoolTime; }
            set { _CoolTime = value; }
        }
        private uint _NameIndex = default(uint);
		/// <summary>
		/// 任务内容索引
		/// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"NameIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint NameIndex
        {
            get { return _NameIndex; }
            set { _NameIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as CSceneObjectList, but carries a repeated field of CTaskInfo under tag 1 for a
    /// full quest table.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTaskInfoList")]
    public class CTaskInfoList : global::ProtoBuf.IExtensible
    {
        public CTaskInfoList() {}

        /// <summary>
        /// Never null, and decoding appends to it, so decoding into an instance that already has
        /// rows keeps the old rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PTBuf.CTaskInfo> _Objects = new global::System.Collections.Generic.List<PTBuf.CTaskInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PTBuf.CTaskInfo> Objects
        {
            get { return _Objects; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
