/*
 * Declares one table row and its list container as protobuf-net contracts. Each integer column
 * sits inside its own EvalueInit and is read or written through m_value, while text columns are
 * plain strings. Tags are fixed per property and do not follow declaration order, so tags rather
 * than position decide the wire layout. The buff column is filled through a getter-only list and,
 * once that list has entries, is served from an EvalueListInt built from it. ResChengHaoList
 * carries many rows under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResChengHao")]
    public class ResChengHao : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every EvalueInit is created together with the row, so the int properties never reach
        /// through a null wrapper, even before any value is set or deserialized.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        private string _name;
        private string _background;
        private string _color;
        private string _effects;
        private EvalueInit _modeId = new EvalueInit();
        private string _modeName;
        private EvalueInit _typeId = new EvalueInit();
        private EvalueInit _time = new EvalueInit();
        private string _timeInformation;
        private EvalueInit _skip = new EvalueInit();
        private string _conditionInformation;
        private EvalueInit _param_1 = new EvalueInit();
        private EvalueInit _param_2 = new EvalueInit();
        /// <summary>
        /// Raw buff entries; the field is readonly and exposed only through the buff getter, so
        /// this list instance itself never changes.
        /// </summary>
        private readonly List<int> _buff = new List<int>();
        /// <summary>
        /// The buff getter replaces this with a wrapper built from _buff the first time buff is
        /// read while _buff has entries.
        /// </summary>
        private EvalueListInt _buffEvalue = new EvalueListInt();
        private EvalueInit _score = new EvalueInit();
        private EvalueInit _maxHP = new EvalueInit();
        private EvalueInit _attack = new EvalueInit();
        private EvalueInit _defense = new EvalueInit();
        private EvalueInit _magicDefense = new EvalueInit();
        private EvalueInit _crit = new EvalueInit();
        private EvalueInit _hit = new EvalueInit();
        private EvalueInit _dodge = new EvalueInit();
        private string _namecolor1;
        private string _namecolor2;
        private EvalueInit _degree = new EvalueInit();
        private EvalueInit _param_3 = new EvalueInit();
        public ResChengHao() { }
        /// <summary>
        /// Tag 1; TwosComplement writes the int as a plain varint, so a negative ID costs ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            // Every read passes through the wrapper; this class keeps no separate copy of the int.
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Tag 2 is skipped here because maxHP, declared further down, owns it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "background", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string background
        {
            get { return _background; }
            set { _background = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effects
        {
            get { return _effects; }
            set { _effects = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "modeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modeId
        {
            get { return _modeId.m_value; }
            set { _modeId.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "modeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string modeName
        {
            get { return _modeName; }
            set { _modeName = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int typeId
        {
            get { return _typeId.m_value; }
            set { _typeId.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time.m_value; }
            set { _time.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "timeInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string timeInformation
        {
            get { return _timeInformation; }
            set { _timeInformation = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "skip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skip
        {
            get { return _skip.m_value; }
            set { _skip.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "conditionInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string conditionInformation
        {
            get { return _conditionInformation; }
            set { _conditionInformation = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = "param_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_1
        {
            get { return _param_1.m_value; }
            set { _param_1.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = "param_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_2
        {
            get { return _param_2.m_value; }
            set { _param_2.m_value = value; }
        }
        /// <summary>
        /// Repeated field without IsRequired: an empty list writes nothing, and each entry is
        /// written as a TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = "buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> buff
        {
            get
            {
                // While there are no entries, the getter returns the raw list itself, so anything
                // appended to the returned list, the deserializer included, goes into _buff.
                if (_buff.Count == 0)
                {
                    return _buff;
                }
                // The wrapper is rebuilt only while its list is empty. After the first read with
                // entries in _buff, later reads reuse the existing wrapper as long as its list has
                // entries.
                if (_buffEvalue.m_value.Count == 0)
                {
                    _buffEvalue = new EvalueListInt(_buff);
                }
                // From here on, callers get the wrapper's list instead of _buff, so later changes
                // made through buff affect _buffEvalue.m_value.
                return _buffEvalue.m_value;
            }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = "score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        /// <summary>
        /// maxHP takes tag 2 even though it is declared after score (tag 17); readers and writers
        /// of this message must keep that pairing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = "attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = "defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = "magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = "crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = "hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = "dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = "namecolor1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string namecolor1
        {
            get { return _namecolor1; }
            set { _namecolor1 = value; }
        }
        /// <summary>
        /// namecolor2 uses tag 26 and degree below uses 25, so these neighbouring properties run in
        /// reverse tag order; renumbering either would misread existing data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = "namecolor2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string namecolor2
        {
            get { return _namecolor2; }
            set { _namecolor2 = value; }
        }
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = "degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int degree
        {
            get { return _degree.m_value; }
            set { _degree.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = "param_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_3
        {
            get { return _param_3.m_value; }
            set { _param_3.m_value = value; }
        }
        /// <summary>
        /// Holds unknown fields kept by protobuf-net; GetExtensionObject creates it on demand only
        /// when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for many rows; the list has only a getter, so protobuf-net appends each tag-1
    /// entry to the existing instance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResChengHaoList")]
    public class ResChengHaoList : global::ProtoBuf.IExtensible
    {
        private readonly List<ResChengHao> _list = new List<ResChengHao>();
        public ResChengHaoList() { }
        /// <summary>
        /// No IsRequired on this repeated field, so an empty table contributes no bytes for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResChengHao> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
