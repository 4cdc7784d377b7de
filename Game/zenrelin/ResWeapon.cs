/*
 * Declares protobuf-net message contracts for weapon, weapon-strengthening, composition and
 * hidemonster records. Each of the four Res...List classes holds one repeated field of records, so
 * a whole table is read or written as one message. Records nest further: ResWeapon carries a
 * WeaponId key and WeaponItem entries, ResWeaponStrong carries a ResWeaponStrongId key and
 * WeaponItem entries, ComposeWeapon carries ComposeWeaponCost entries, and hidemonster carries
 * Monster entries. Every int and float property reads and writes the m_value member of a private
 * EvalueInit or EvalueFloat instance created with the object. The two key classes override Equals
 * and GetHashCode so their pairs compare by value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace zenrelin {
    /// <summary>
    /// Two-int composite key. Serializable also allows .NET runtime serialization, while the
    /// ProtoContract and ProtoMember tags drive the protobuf-net wire format.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WeaponId")]
    public class WeaponId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This constructor has to be written out because declaring the two-argument constructor
        /// below removes the implicit parameterless one. protobuf-net uses the parameterless
        /// constructor to create instances when deserializing.
        /// </summary>
        public WeaponId() {}
        
        /// <summary>
        /// Created at field initialization, so the property can dereference the wrapper even on an
        /// instance built by deserialization. The int itself lives in the wrapper's m_value, not in
        /// a plain field here.
        /// </summary>
        private EvalueInit _equip = new EvalueInit();
        /// <summary>
        /// Tag 1 is this member's wire identity; renumbering it breaks reading data already
        /// written. TwosComplement writes a plain varint, so a negative value takes ten bytes.
        /// IsRequired makes protobuf-net write the field even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip
        {
            get { return _equip.m_value; }
            set { _equip.m_value = value; }
        }
        private EvalueInit _level = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        /// <summary>
        /// Keeps fields read from input whose tags match no declared member, so they survive a
        /// read-then-write round trip. It stays null until protobuf-net asks for it with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The first argument goes to equip and the second to level, so new WeaponId(12, 3) has
        /// equip 12 and level 3. Both values pass through the property setters into the wrappers.
        /// </summary>
        public WeaponId(int ID_, int key_)
        {
            equip = ID_;
            level = key_;
        }

        /// <summary>
        /// Combines the pair as equip * 1000 + level, so (12, 3) gives 12003. Equal pairs always
        /// give equal codes, which is all hashing requires. Pairs whose level lies outside 0–999
        /// may share a code, such as (1, 1000) and (2, 0), which both give 2000; Equals then tells
        /// them apart. Both fields are settable, so changing one while the object is a Dictionary
        /// or HashSet key leaves it filed under its old code.
        /// </summary>
        public override int GetHashCode()
        {
            return equip * 1000 + level;
        }
        
        /// <summary>
        /// Compares both fields. obj is dereferenced without a check, so passing null throws
        /// NullReferenceException. The class does not implement IEquatable&lt;WeaponId&gt;, so
        /// Dictionary and HashSet with the default comparer reach this method only through the
        /// object override below.
        /// </summary>
        public bool Equals(WeaponId obj)
        {
            return obj.equip == equip && obj.level == level;
        }

        public override bool Equals(object obj)
        {
            // Null returns false. So does any object that is not a WeaponId or derived from it,
            // because as yields null for it; a ResWeaponStrongId holding the same two numbers is
            // therefore never equal to a WeaponId.
            if (obj == null) { return false; }
            var other = obj as WeaponId;
            if (other == null) { return false; }
            return Equals(other);
        }
    }

    /// <summary>
    /// An id/num pair with no equality override, so two instances holding the same values are still
    /// distinct objects. It is the element type of the item lists in both ResWeapon and
    /// ResWeaponStrong.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WeaponItem")]
    public class WeaponItem : global::ProtoBuf.IExtensible
    {
        public WeaponItem() {}
        
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One weapon record. Its key is the nested WeaponId message at tag 1, the scalar fields take
    /// tags 2 to 29, and the item list is at tag 30.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResWeapon")]
    public class ResWeapon : global::ProtoBuf.IExtensible
    {
        public ResWeapon() {}
        
        /// <summary>
        /// Unlike the wrapped scalars, this starts as null. A ResWeapon built with new has no key
        /// until one is assigned, and reading ID.equip before then throws.
        /// </summary>
        private WeaponId _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WeaponId ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Same wrapper pattern as the key's fields; each int property below has its own EvalueInit
        /// instance, so no two properties share storage.
        /// </summary>
        private EvalueInit _type = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _giveornot = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name=@"giveornot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giveornot
        {
            get { return _giveornot.m_value; }
            set { _giveornot.m_value = value; }
        }
        private EvalueInit _set = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name=@"set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int set
        {
            get { return _set.m_value; }
            set { _set.m_value = value; }
        }
        /// <summary>
        /// String members are plain fields and start as null rather than as empty strings.
        /// </summary>
        private string _icon;
        [ProtoMember(5, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _head;
        [ProtoMember(6, IsRequired = true, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string head
        {
            get { return _head; }
            set { _head = value; }
        }
        private EvalueInit _qualityid = new EvalueInit();
        [ProtoMember(7, IsRequired = true, Name=@"qualityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int qualityid
        {
            get { return _qualityid.m_value; }
            set { _qualityid.m_value = value; }
        }
        private string _describ;
        [ProtoMember(8, IsRequired = true, Name=@"describ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describ
        {
            get { return _describ; }
            set { _describ = value; }
        }
        private EvalueInit _equiplevel = new EvalueInit();
        [ProtoMember(9, IsRequired = true, Name=@"equiplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equiplevel
        {
            get { return _equiplevel.m_value; }
            set { _equiplevel.m_value = value; }
        }
        private string _name;
        [ProtoMember(10, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _weapondescrib;
        [ProtoMember(11, IsRequired = true, Name=@"weapondescrib", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string weapondescrib
        {
            get { return _weapondescrib; }
            set { _weapondescrib = value; }
        }
        private string _effectdescrib;
        [ProtoMember(12, IsRequired = true, Name=@"effectdescrib", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectdescrib
        {
            get { return _effectdescrib; }
            set { _effectdescrib = value; }
        }
        /// <summary>
        /// Float counterpart of the int wrappers; the property reads and writes its m_value.
        /// </summary>
        private EvalueFloat _cost = new EvalueFloat();
        /// <summary>
        /// FixedSize writes the float as four bytes. Floats have no varint form in protobuf, so
        /// every float member here uses this encoding.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float cost
        {
            get { return _cost.m_value; }
            set { _cost.m_value = value; }
        }
        private EvalueFloat _exp = new EvalueFloat();
        [ProtoMember(14, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float exp
        {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }
        private EvalueFloat _hp = new EvalueFloat();
        [ProtoMember(15, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hp
        {
            get { return _hp.m_value; }
            set { _hp.m_value = value; }
        }
        private EvalueFloat _attack = new EvalueFloat();
        [ProtoMember(16, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        private EvalueFloat _defense = new EvalueFloat();
        [ProtoMember(17, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueFloat _magicDefense = new EvalueFloat();
        [ProtoMember(18, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueFloat _hit = new EvalueFloat();
        [ProtoMember(19, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueFloat _dodge = new EvalueFloat();
        [ProtoMember(20, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueFloat _crit = new EvalueFloat();
        [ProtoMember(21, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        /// <summary>
        /// Tag 22 of ResWeapon. It is a separate value from the level inside ID (tag 2 of
        /// WeaponId), and setting one does not change the other.
        /// </summary>
        private EvalueInit _level = new EvalueInit();
        [ProtoMember(22, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private EvalueFloat _score = new EvalueFloat();
        [ProtoMember(23, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        private string _prefabRight;
        [ProtoMember(24, IsRequired = true, Name=@"prefabRight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prefabRight
        {
            get { return _prefabRight; }
            set { _prefabRight = value; }
        }
        private string _prefabLeft;
        [ProtoMember(25, IsRequired = true, Name=@"prefabLeft", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prefabLeft
        {
            get { return _prefabLeft; }
            set { _prefabLeft = value; }
        }
        private EvalueInit _weaponKind = new EvalueInit();
        [ProtoMember(26, IsRequired = true, Name=@"weaponKind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponKind
        {
            get { return _weaponKind.m_value; }
            set { _weaponKind.m_value = value; }
        }
        private EvalueInit _damtype = new EvalueInit();
        [ProtoMember(27, IsRequired = true, Name=@"damtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int damtype
        {
            get { return _damtype.m_value; }
            set { _damtype.m_value = value; }
        }
        private EvalueInit _femaleModelScale = new EvalueInit();
        [ProtoMember(28, IsRequired = true, Name=@"femaleModelScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int femaleModelScale
        {
            get { return _femaleModelScale.m_value; }
            set { _femaleModelScale.m_value = value; }
        }
        private EvalueInit _upgradelevel = new EvalueInit();
        [ProtoMember(29, IsRequired = true, Name=@"upgradelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upgradelevel
        {
            get { return _upgradelevel.m_value; }
            set { _upgradelevel.m_value = value; }
        }
        /// <summary>
        /// Readonly, with a getter-only property, so the list is never null. protobuf-net fills
        /// this existing list during deserialization by adding to it, and callers change its
        /// contents rather than replacing it.
        /// </summary>
        private readonly List<WeaponItem> _item = new List<WeaponItem>();
        /// <summary>
        /// No IsRequired because this is a repeated field: it is written as one entry per element
        /// and omitted entirely when the list is empty.
        /// </summary>
        [ProtoMember(30, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WeaponItem> item { get {return _item;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for a table of ResWeapon records. Records are written and read back in list order.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResWeaponList")]
    public class ResWeaponList : global::ProtoBuf.IExtensible
    {
        public ResWeaponList() {}
        
        /// <summary>
        /// Same readonly, getter-only pattern as the item lists: deserialization appends into this
        /// instance.
        /// </summary>
        private readonly List<ResWeapon> _list = new List<ResWeapon>();
        [ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResWeapon> list { get {return _list;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two-int composite key with the same equality and hashing design as WeaponId, using type and
    /// id as the pair.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResWeaponStrongId")]
    public class ResWeaponStrongId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed for deserialization for the same reason as WeaponId's parameterless constructor,
        /// because the two-argument constructor below suppresses the implicit one.
        /// </summary>
        public ResWeaponStrongId() {}
        
        private EvalueInit _type = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The first argument goes to type and the second to id, so new ResWeaponStrongId(2, 15)
        /// has type 2 and id 15.
        /// </summary>
        public ResWeaponStrongId(int ID_, int key_)
        {
            type = ID_;
            id = key_;
        }

        /// <summary>
        /// (type, id) = (2, 15) gives 2015. The same collision behaviour applies as in
        /// WeaponId.GetHashCode when id lies outside 0–999, and Equals resolves such cases. Don't
        /// change type or id while the instance is a hashed key.
        /// </summary>
        public override int GetHashCode()
        {
            return type * 1000 + id;
        }
        
        /// <summary>
        /// Dereferences obj without a null check, so callers must pass a non-null instance; the
        /// object overload below filters null first.
        /// </summary>
        public bool Equals(ResWeaponStrongId obj)
        {
            return obj.type == type && obj.id == id;
        }

        /// <summary>
        /// Null and objects that are not ResWeaponStrongId are never equal, including a WeaponId
        /// with identical numbers.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            var other = obj as ResWeaponStrongId;
            if (other == null) { return false; }
            return Equals(other);
        }
    }

    /// <summary>
    /// One strengthening record. It is keyed by a nested ResWeaponStrongId and carries float stats,
    /// an item list and equiplevel.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResWeaponStrong")]
    public class ResWeaponStrong : global::ProtoBuf.IExtensible
    {
        public ResWeaponStrong() {}
        
        /// <summary>
        /// Starts as null like ResWeapon.ID, so assign a key before reading ID.type or ID.id.
        /// </summary>
        private ResWeaponStrongId _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResWeaponStrongId ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private EvalueInit _quality = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        private EvalueFloat _hp = new EvalueFloat();
        [ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hp
        {
            get { return _hp.m_value; }
            set { _hp.m_value = value; }
        }
        private EvalueFloat _attack = new EvalueFloat();
        [ProtoMember(4, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        private EvalueFloat _defense = new EvalueFloat();
        [ProtoMember(5, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueFloat _magicDefense = new EvalueFloat();
        [ProtoMember(6, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueFloat _hit = new EvalueFloat();
        [ProtoMember(7, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueFloat _dodge = new EvalueFloat();
        [ProtoMember(8, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueFloat _crit = new EvalueFloat();
        [ProtoMember(9, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueFloat _score = new EvalueFloat();
        [ProtoMember(10, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        private EvalueFloat _cost = new EvalueFloat();
        [ProtoMember(11, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float cost
        {
            get { return _cost.m_value; }
            set { _cost.m_value = value; }
        }
        private EvalueFloat _exp = new EvalueFloat();
        [ProtoMember(12, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float exp
        {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }
        /// <summary>
        /// Tag 13 sits between the scalar tags. protobuf-net orders members on the wire by tag
        /// number, not by where a member is declared, so moving this declaration changes nothing on
        /// the wire.
        /// </summary>
        private readonly List<WeaponItem> _item = new List<WeaponItem>();
        [ProtoMember(13, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WeaponItem> item { get {return _item;} }
        /// <summary>
        /// Tag 14 comes after the item list; a new member must take a tag not already used in this
        /// contract.
        /// </summary>
        private EvalueInit _equiplevel = new EvalueInit();
        [ProtoMember(14, IsRequired = true, Name=@"equiplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equiplevel
        {
            get { return _equiplevel.m_value; }
            set { _equiplevel.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for a table of ResWeaponStrong records, kept in a single repeated field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResWeaponStrongList")]
    public class ResWeaponStrongList : global::ProtoBuf.IExtensible
    {
        public ResWeaponStrongList() {}
        
        private readonly List<ResWeaponStrong> _list = new List<ResWeaponStrong>();
        [ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResWeaponStrong> list { get {return _list;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same id/num shape as WeaponItem but a separate contract type, so the two cannot be put into
    /// each other's lists.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ComposeWeaponCost")]
    public class ComposeWeaponCost : global::ProtoBuf.IExtensible
    {
        public ComposeWeaponCost() {}
        
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Composition record. Its ID is a plain int at tag 1, not a nested key message, followed by a
    /// repeated cost list at tag 2 and condition at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ComposeWeapon")]
    public class ComposeWeapon : global::ProtoBuf.IExtensible
    {
        public ComposeWeapon() {}
        
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Never null. An empty list writes nothing for tag 2, and deserializing appends each cost
        /// entry here in wire order.
        /// </summary>
        private readonly List<ComposeWeaponCost> _cost = new List<ComposeWeaponCost>();
        [ProtoMember(2, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ComposeWeaponCost> cost { get {return _cost;} }
        private EvalueInit _condition = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition.m_value; }
            set { _condition.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for a table of ComposeWeapon records.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResComposeWeaponList")]
    public class ResComposeWeaponList : global::ProtoBuf.IExtensible
    {
        public ResComposeWeaponList() {}
        
        private readonly List<ComposeWeapon> _list = new List<ComposeWeapon>();
        [ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ComposeWeapon> list { get {return _list;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element of hidemonster.monster. All three ints are required and written even when zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Monster")]
    public class Monster : global::ProtoBuf.IExtensible
    {
        public Monster() {}
        
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private EvalueInit _type = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _rate = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record with four required ints and a repeated Monster list at tag 5. The contract name is
    /// written in lowercase to match the class name exactly.
    /// </summary>
    [Serializable, ProtoContract(Name=@"hidemonster")]
    public class hidemonster : global::ProtoBuf.IExtensible
    {
        public hidemonster() {}
        
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _chapter = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name=@"chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapter
        {
            get { return _chapter.m_value; }
            set { _chapter.m_value = value; }
        }
        private EvalueInit _triggerrate = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name=@"triggerrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int triggerrate
        {
            get { return _triggerrate.m_value; }
            set { _triggerrate.m_value = value; }
        }
        private EvalueInit _difficult = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name=@"difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficult
        {
            get { return _difficult.m_value; }
            set { _difficult.m_value = value; }
        }
        /// <summary>
        /// Readonly and never null; deserialization appends Monster entries into this list rather
        /// than replacing it.
        /// </summary>
        private readonly List<Monster> _monster = new List<Monster>();
        [ProtoMember(5, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Monster> monster { get {return _monster;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for a table of hidemonster records, read and written in list order.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResHidemonsterList")]
    public class ResHidemonsterList : global::ProtoBuf.IExtensible
    {
        public ResHidemonsterList() {}
        
        private readonly List<hidemonster> _list = new List<hidemonster>();
        [ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<hidemonster> list { get {return _list;} }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
