/*
 * Declares protobuf-net contracts for shop data: a composite key of shop and level, a fixed item
 * of ID and count, the shop record itself, and a container of records. ResShopID serves both as a
 * nested message at tag 1 of ResShop and as a value key. Its Equals and GetHashCode are built from
 * its two numbers, so separate instances with the same shop and level match in hashed collections.
 * ResShop keeps its integers in EvalueInit wrappers, its fixed items in a plain list, and its two
 * int lists behind EvalueListInt once they are filled.
 */
namespace zenrelin
{
	using global::System;
	using global::System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.Xml.Serialization;
    #region Messages
    /// <summary>
    /// Both shop and level are required, so each encoded key carries both numbers, even when a
    /// number is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShopID")]
    public class ResShopID : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResShopID()
        {

        }
        #endregion
        #region properties
        private EvalueInit _shop = new EvalueInit();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int shop
            {
                get { return (int)_shop.m_value; }
                set { _shop.m_value = value; }
            }

        private EvalueInit _level = new EvalueInit();
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int level
            {
                get { return (int)_level.m_value; }
                set { _level.m_value = value; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        /// <summary>
        /// Builds a key in code, for example new ResShopID(3, 7) for a lookup. It assigns through
        /// the properties, so both values go into the wrappers that the field initializers have
        /// already created.
        /// </summary>
        public ResShopID( int id_, int lv_)
        {
            shop = id_;
            level = lv_;
        }
        /// <summary>
        /// Combines the two numbers as shop*1000+level, so shop 3 at level 7 gives 3007. Levels of
        /// 1000 or more overlap other shops: shop 1 at level 1000 and shop 2 at level 0 both give
        /// 2000, which only causes a collision because Equals still compares both fields. Both
        /// numbers are settable, so changing them on a key already stored in a hash-based
        /// collection leaves that key filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return shop * 1000 + level;
        }
        /// <summary>
        /// Typed comparison that the object overload delegates to. It reads obj's members without
        /// checking for null, so callers of this overload must pass an instance.
        /// </summary>
        public bool Equals(ResShopID obj)
        {
            return obj.shop == shop && obj.level == level;
        }
        /// <summary>
        /// Rejects null and any object that is not a ResShopID before delegating, so a mismatched
        /// type compares unequal instead of throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            ResShopID ini = obj as ResShopID;
            if (ini == null) return false;
            return Equals(ini);
        }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShopFixItem")]
    public class ResShopFixItem : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResShopFixItem()
        {

        }
        #endregion
        #region properties
        private EvalueInit _ID = new EvalueInit();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return (int)_ID.m_value; }
                set { _ID.m_value = value; }
            }

        private EvalueInit _num = new EvalueInit();
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return (int)_num.m_value; }
                set { _num.m_value = value; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShop")]
    public class ResShop : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResShop()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// Unlike the wrapped ints, this field starts as null. It stays null until it is set in
        /// code or decoded from tag 1, so code that reads ID from a freshly constructed record must
        /// allow for null.
        /// </summary>
        private ResShopID _ID = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public ResShopID ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

        private EvalueInit _sellnum = new EvalueInit();
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sellnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int sellnum
            {
                get { return (int)_sellnum.m_value; }
                set { _sellnum.m_value = value; }
            }

        /// <summary>
        /// Fixed items are nested messages; protobuf-net creates each one and adds it here in
        /// encoded order.
        /// </summary>
        private readonly List<ResShopFixItem> _fixiterm = new List<ResShopFixItem>();
            [global::ProtoBuf.ProtoMember(3, Name=@"fixiterm", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<ResShopFixItem> fixiterm
            {
                get { return _fixiterm; }
            }

        private EvalueInit _dropid = new EvalueInit();
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dropid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int dropid
            {
                get { return (int)_dropid.m_value; }
                set { _dropid.m_value = value; }
            }

        private string _refreshtime;
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"refreshtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string refreshtime
            {
                get { return _refreshtime; }
                set { _refreshtime = value; }
            }

        private readonly List<int> _coinid = new List<int>();
        private EvalueListInt _coinidEvalue = new EvalueListInt();
            [global::ProtoBuf.ProtoMember(6, Name=@"coinid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public List<int> coinid
            {
                get 
                { 
                    // Empty list: the raw list is returned so that decoding appends into it.
                    if (_coinid.Count == 0) return _coinid;
                    // Once coin ids exist and the wrapper's list reports zero items, _coinid is
                    // wrapped in a new EvalueListInt.
                    if (_coinidEvalue.m_value.Count == 0) _coinidEvalue = new EvalueListInt(_coinid);
                    // From then on the wrapper's m_value is what callers receive.
                    return _coinidEvalue.m_value;
                }
            }

        private readonly List<int> _changecons = new List<int>();
        private EvalueListInt _changeconsEvalue = new EvalueListInt();
            [global::ProtoBuf.ProtoMember(7, Name=@"changecons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public List<int> changecons
            {
                get 
                { 
                    // Follows the same two-stage access as coinid; the raw list is returned while
                    // it is empty.
                    if (_changecons.Count == 0) return _changecons;
                    // Wraps _changecons the first time it is read with entries, and again whenever
                    // the wrapper's list is found empty.
                    if (_changeconsEvalue.m_value.Count == 0) _changeconsEvalue = new EvalueListInt(_changecons);
                    // Returns the wrapper's list once it exists.
                    return _changeconsEvalue.m_value;
                }
            }

        /// <summary>
        /// No code here relates discountitemmin to discountitemmax; each is stored and encoded
        /// independently.
        /// </summary>
        private EvalueInit _discountitemmin = new EvalueInit();
            [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"discountitemmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int discountitemmin
            {
                get { return (int)_discountitemmin.m_value; }
                set { _discountitemmin.m_value = value; }
            }

        private EvalueInit _discountitemmax = new EvalueInit();
            [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"discountitemmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int discountitemmax
            {
                get { return (int)_discountitemmax.m_value; }
                set { _discountitemmax.m_value = value; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// Container that decodes one ResShop per occurrence of repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShopList")]
    public class ResShopList : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResShopList()
        {

        }
        #endregion
        #region properties
        private readonly List<ResShop> _list = new List<ResShop>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<ResShop> list
            {
                get { return _list; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
    #endregion
    
   
}
