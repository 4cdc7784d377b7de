/*
 * Defines protobuf-net records for ResWingSign entries and their list, and for suits keyed by a
 * two-part ResWingSignSuitID, along with their list. Int fields go through EvalueInit wrappers.
 * The repeated int fields relation and card are filled into a plain List during reading, and once
 * that list has entries they are handed out through an EvalueListInt built lazily on first read.
 * ResWingSignSuitID overrides GetHashCode and Equals so that two keys with the same suitType and
 * idx match by value. This lets dictionaries and hash sets find a suit from a freshly built key.
 */
namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWingSign")]
    public partial class ResWingSign : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private EvalueInit _country = new EvalueInit();
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            get { return _country.m_value; }
            set { _country.m_value = value; }
        }
        private EvalueInit _maxHP = new EvalueInit();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        private EvalueInit _attack = new EvalueInit();
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        private EvalueInit _magicDefense = new EvalueInit();
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueInit _crit = new EvalueInit();
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueInit _hit = new EvalueInit();
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueInit _dodge = new EvalueInit();
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueInit _score = new EvalueInit();
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        /// <summary>
        /// Backing list that receives relation values during reading. It is readonly, so the
        /// instance itself is never replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _relation = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Starts as an empty wrapper and is swapped for one built from _relation the first time
        /// relation is read after _relation has entries.
        /// </summary>
        private EvalueListInt _relationEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(11, Name = @"relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> relation
        {
            get 
            {
                // While _relation is empty, the getter returns _relation itself. Because
                // protobuf-net fills a get-only list through its getter, incoming values go
                // straight into the backing list. A sign with no relation values keeps returning
                // this empty list.
                if (_relation.Count == 0)
                {
                    return _relation;
                }
                // Example: after values 4 and 7 are read, a get sees a _relation.Count of 2 and an
                // empty wrapper, so it constructs EvalueListInt(_relation) and returns its
                // m_value. A later get reuses that wrapper as long as its m_value is non-empty,
                // and rebuilds it from _relation whenever it is empty.
                if (_relationEvalue.m_value.Count == 0)
                {
                    _relationEvalue = new EvalueListInt(_relation);
                } 
                return _relationEvalue.m_value;
            }
        }
        private EvalueInit _cardid = new EvalueInit();
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"cardid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardid
        {
            get { return _cardid.m_value; }
            set { _cardid.m_value = value; }
        }
        /// <summary>
        /// Plain string under tag 13, null until set or read, and independent of cardid.
        /// </summary>
        private string _cardname;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"cardname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cardname
        {
            get { return _cardname; }
            set { _cardname = value; }
        }
        /// <summary>
        /// defense is tag 14 even though it is declared last. protobuf-net matches members by tag
        /// number, not by declaration order, so any new member needs an unused number.
        /// </summary>
        private EvalueInit _defense = new EvalueInit();
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWingSignList")]
    public partial class ResWingSignList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResWingSign> _list = new global::System.Collections.Generic.List<ResWingSign>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWingSign> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWingSignSuitID")]
    public partial class ResWingSignSuitID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declaring the two-argument constructor below removes the implicit parameterless one.
        /// This empty constructor is what lets protobuf-net, and a plain new ResWingSignSuitID(),
        /// create an instance, with both fields at the wrappers' initial values.
        /// </summary>
        public ResWingSignSuitID()
        {
        }
        private EvalueInit _suitType = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"suitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int suitType
        {
            get { return _suitType.m_value; }
            set { _suitType.m_value = value; }
        }
        private EvalueInit _idx = new EvalueInit();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int idx
        {
            get { return _idx.m_value; }
            set { _idx.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Assigns through the properties, so both values land in their EvalueInit wrappers like
        /// any other write.
        /// </summary>
        public ResWingSignSuitID(int _suitType, int _idx)
        {
            suitType = _suitType;
            idx = _idx;
        }
        public override int GetHashCode()
        {
            // Example: suitType 2 and idx 5 hash to 20005. The encoding is unique only while idx
            // stays within 0 to 9999; (1, 10000) and (2, 0) both give 20000, which costs only
            // lookup speed because Equals still tells them apart. In the default unchecked
            // context, a suitType above 214748 makes the product wrap. The hash reads mutable
            // properties, so a key must not change after it is put in a hashed collection, or
            // lookups will miss it.
            return suitType * 10000 + idx;
        }
        /// <summary>
        /// Compares both fields and returns false for null. This is separate from ==, which is not
        /// overloaded and so still compares references when used on two ResWingSignSuitID
        /// variables.
        /// </summary>
        public bool Equals(ResWingSignSuitID obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj.suitType == suitType && obj.idx == idx;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The as cast yields null for any other type, so comparing with an object that is not
            // a key returns false instead of throwing.
            ResWingSignSuitID other = obj as ResWingSignSuitID;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWingSignSuit")]
    public partial class ResWingSignSuit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The composite key is written as a nested message under tag 1. It is null until assigned
        /// or read, so hashing or comparing a suit's ID can meet null for a suit whose ID was never
        /// set.
        /// </summary>
        private ResWingSignSuitID _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResWingSignSuitID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The backing list and wrapper for card follow the same two-stage pattern as relation in
        /// ResWingSign.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _card = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _cardEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(3, Name = @"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> card
        {
            get 
            {
                // Returning the backing list while it is empty is what lets protobuf-net add card
                // values into _card during reading.
                if (_card.Count == 0)
                {
                    return _card;
                }
                // The wrapper is built on the first read that finds _card non-empty and the
                // wrapper empty. If its m_value is empty, later reads rebuild it.
                if (_cardEvalue.m_value.Count == 0)
                {
                    _cardEvalue = new EvalueListInt(_card);
                } 
                return _cardEvalue.m_value;
            }
        }
        private EvalueInit _suitQuality = new EvalueInit();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"suitQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int suitQuality
        {
            get { return _suitQuality.m_value; }
            set { _suitQuality.m_value = value; }
        }
        private EvalueInit _property = new EvalueInit();
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"property", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int property
        {
            get { return _property.m_value; }
            set { _property.m_value = value; }
        }
        /// <summary>
        /// suitdescribe is a plain string, null until set or read.
        /// </summary>
        private string _suitdescribe;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"suitdescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string suitdescribe
        {
            get { return _suitdescribe; }
            set { _suitdescribe = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWingSignSuitList")]
    public partial class ResWingSignSuitList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Suits are kept in stream order, and nothing here checks for two suits with equal IDs, so
        /// adding them to a Dictionary by ID with Add would throw on a duplicate key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResWingSignSuit> _list = new global::System.Collections.Generic.List<ResWingSignSuit>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWingSignSuit> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
