/*
 * Declares three protobuf-net contracts and the container for one of them. ResRandomName pairs an
 * integer ID with a repeated list of strings; ResRandomNameList carries many of those under tag 1;
 * ResRandomNameRule holds an ID, a type and a repeated list of ints. Integers pass through
 * EvalueInit wrappers. The rule's int list moves behind an EvalueListInt once it holds data, while
 * the string list is always handed out as is.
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
    /// The ID is kept in an EvalueInit like the other ints, so the same null-wrapper rule applies:
    /// the field initializer must stay in place for the accessors to work.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRandomName")]
    public class ResRandomName : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResRandomName()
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

        /// <summary>
        /// element is a plain repeated string field with no wrapper. protobuf-net adds each decoded
        /// string to this list in order, and an entry without strings leaves it empty.
        /// </summary>
        private readonly List<string> _element = new List<string>();
            [global::ProtoBuf.ProtoMember(2, Name=@"element", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<string> element
            {
                get { return _element; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// This container holds only ResRandomName entries; ResRandomNameRule records cannot be reached
    /// through it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRandomNameList")]
    public class ResRandomNameList : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResRandomNameList()
        {

        }
        #endregion
        #region properties
        private readonly List<ResRandomName> _list = new List<ResRandomName>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<ResRandomName> list
            {
                get { return _list; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// Rule record whose element list holds ints rather than strings, and so uses the two-stage
    /// list access below instead of a plain getter.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRandomNameRule")]
    public class ResRandomNameRule : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResRandomNameRule()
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

        private EvalueInit _type = new EvalueInit();
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return (int)_type.m_value; }
                set { _type.m_value = value; }
            }

        private readonly List<int> _element = new List<int>();
        private EvalueListInt _elementEvalue = new EvalueListInt();
            [global::ProtoBuf.ProtoMember(3, Name=@"element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public List<int> element
            {
                get 
                { 
                    // While the list is empty, the getter returns the raw list so decoding appends
                    // into it.
                    if (_element.Count == 0) return _element;
                    // On the first access after _element fills, or whenever the wrapper's list
                    // reports zero items, the getter wraps _element in a new EvalueListInt.
                    if (_elementEvalue.m_value.Count == 0) _elementEvalue = new EvalueListInt(_element);
                    // Callers then receive the wrapper's m_value. For example, a rule decoded with
                    // elements 4, 9 and 2 returns the wrapper's list from its first get onward.
                    return _elementEvalue.m_value;
                }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
    #endregion
    
   
}
