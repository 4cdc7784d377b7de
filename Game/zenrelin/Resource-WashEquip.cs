/*
 * Declares protobuf-net contracts for three types: ResEquipWashID, ResEquipWash and
 * ResEquipWashList. ResEquipWashID is a composite key of id and index with value-based hashing and
 * equality. ResEquipWash rows pair that key with quality, ratio, an icon string, and optional
 * integer stats and item counts; ResEquipWashList holds all rows under tag 1. Required members are
 * always written, while the optional integers carry DefaultValue(0), so a zero value is left out
 * of the data. Reading fills the list wrapper, then each row, then its nested key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace zenrelin
{
    /**
     * 洗练ID
     */
    [Serializable, ProtoContract(Name = @"ResEquipWashID")]
    public class ResEquipWashID : IExtensible
    {
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private EvalueInit _index = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index.m_value; }
            set { _index.m_value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The empty constructor lets protobuf-net create the key. The two-argument one stores id
        /// and index through their setters.
        /// </summary>
        public ResEquipWashID() { }
        public ResEquipWashID(int Id,int Index) { id = Id; index = Index; }
        /// <summary>
        /// Combines the two parts as id * 1000 + index: for example, id 12 and index 3 give 12003.
        /// An index of 1000 or more spills into the id part, so unequal keys can share a hash, and
        /// Equals separates them.
        /// </summary>
        public override int GetHashCode()
        {
            return id * 1000 + index ;
        }
        /// <summary>
        /// True only when both id and index match; the object overload below calls this after its
        /// null and type checks.
        /// </summary>
        public bool Equals(ResEquipWashID obj)
        {
            return obj.id == id && obj.index == index;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ResEquipWashID ownObj = (obj as ResEquipWashID);
            if (ownObj == null)
            {
                return false;
            }
            return Equals(ownObj);
        }
    }
    /**
     * 洗练
     */
    [Serializable, ProtoContract(Name = @"ResEquipWash")]
    public class ResEquipWash : IExtensible
    {
        /// <summary>
        /// The key is a nested message that starts null and is set only by the serializer or a
        /// caller.
        /// </summary>
        private ResEquipWashID _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
        public ResEquipWashID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private EvalueInit _quality = new EvalueInit();
        /// <summary>
        /// quality is tag 3, while icon, declared further down, is tag 2. protobuf-net handles
        /// members by tag number, so declaration order here has no effect on the data.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        private EvalueInit _maxHP = new EvalueInit();
        /// <summary>
        /// With IsRequired false and DefaultValue(0), protobuf-net skips writing maxHP when it is
        /// 0. When the tag is absent on read, the property keeps whatever value its holder already
        /// had. The same holds for every stat through dodge and for tags 12 to 15.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired = false, Name = @"maxHP", DataFormat = DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        private EvalueInit _attack = new EvalueInit();
        [DefaultValue(0), ProtoMember(5, IsRequired = false, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        private EvalueInit _defense = new EvalueInit();
        [DefaultValue(0), ProtoMember(6, IsRequired = false, Name = @"defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueInit _magicDefense = new EvalueInit();
        [DefaultValue(0), ProtoMember(7, IsRequired = false, Name = @"magicDefense", DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueInit _crit = new EvalueInit();
        [DefaultValue(0), ProtoMember(8, IsRequired = false, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueInit _hit = new EvalueInit();
        [DefaultValue(0), ProtoMember(9, IsRequired = false, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueInit _dodge = new EvalueInit();
        [DefaultValue(0), ProtoMember(10, IsRequired = false, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueInit _ratio = new EvalueInit();
        /// <summary>
        /// ratio is required, so unlike the stats around it, it is written even when it is 0.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"ratio", DataFormat = DataFormat.TwosComplement)]
        public int ratio
        {
            get { return _ratio.m_value; }
            set { _ratio.m_value = value; }
        }
        private string _icon;
        [ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private EvalueInit _washid = new EvalueInit();
        /// <summary>
        /// washid and washnum, like decomposeid and decomposenum below, are independent integers;
        /// nothing in this class checks that a nonzero id comes with a nonzero count.
        /// </summary>
        [DefaultValue(0), ProtoMember(12, IsRequired = false, Name = @"washid", DataFormat = DataFormat.TwosComplement)]
        public int washid
        {
            get { return _washid.m_value; }
            set { _washid.m_value = value; }
        }
        private EvalueInit _washnum = new EvalueInit();
        [DefaultValue(0), ProtoMember(13, IsRequired = false, Name = @"washnum", DataFormat = DataFormat.TwosComplement)]
        public int washnum
        {
            get { return _washnum.m_value; }
            set { _washnum.m_value = value; }
        }



        private EvalueInit _decomposeid = new EvalueInit();
        [DefaultValue(0), ProtoMember(14, IsRequired = false, Name = @"decomposeid", DataFormat = DataFormat.TwosComplement)]
        public int decomposeid
        {
            get { return _decomposeid.m_value; }
            set { _decomposeid.m_value = value; }
        }
        private EvalueInit _decomposenum = new EvalueInit();
        [DefaultValue(0), ProtoMember(15, IsRequired = false, Name = @"decomposenum", DataFormat = DataFormat.TwosComplement)]
        public int decomposenum
        {
            get { return _decomposenum.m_value; }
            set { _decomposenum.m_value = value; }
        }


        /// <summary>
        /// Holds members from the data whose tag matches none above; it is created only when
        /// protobuf-net asks with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /**
     * 洗练列表
     */
    [Serializable, ProtoContract(Name = @"ResEquipWashList")]
    public class ResEquipWashList : IExtensible
    {

        /// <summary>
        /// The readonly list is filled in place during deserialization and keeps rows in the order
        /// they were read; nothing here looks up rows by ResEquipWashID.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResEquipWash> _list = new global::System.Collections.Generic.List<ResEquipWash>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResEquipWash> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
