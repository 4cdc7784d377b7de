/*
 * Declares a protobuf-net contract for a record made of an integer ID, one text field and seven
 * further integers, plus a container that carries many such records under repeated tag 1. Every
 * integer is held in its own EvalueInit and read back through an int cast. Every member of the
 * record is marked required, so protobuf-net writes each one even when its value is 0. Fields with
 * undeclared tags go to each class's extension object.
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
    /// The contract name is SystemInformation, without the Res prefix that the container and the
    /// other records in this namespace carry, so lookups by contract name must use it exactly as
    /// written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SystemInformation")]
    public class SystemInformation : global::ProtoBuf.IExtensible
    {
        #region constructor
        public SystemInformation()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// ID and the seven other ints all depend on their wrapper being created here, because both
        /// accessors dereference it.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return (int)_ID.m_value; }
                set { _ID.m_value = value; }
            }

        /// <summary>
        /// The text is a plain string reference; it is null until it is set or decoded.
        /// </summary>
        private string _information;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string information
            {
                get { return _information; }
                set { _information = value; }
            }

        private EvalueInit _cond_1 = new EvalueInit();
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cond_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int cond_1
            {
                get { return (int)_cond_1.m_value; }
                set { _cond_1.m_value = value; }
            }

        private EvalueInit _cond_2 = new EvalueInit();
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cond_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int cond_2
            {
                get { return (int)_cond_2.m_value; }
                set { _cond_2.m_value = value; }
            }

        private EvalueInit _type = new EvalueInit();
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return (int)_type.m_value; }
                set { _type.m_value = value; }
            }

        private EvalueInit _flaunt = new EvalueInit();
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"flaunt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int flaunt
            {
                get { return (int)_flaunt.m_value; }
                set { _flaunt.m_value = value; }
            }

        private EvalueInit _type2 = new EvalueInit();
            [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"type2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type2
            {
                get { return (int)_type2.m_value; }
                set { _type2.m_value = value; }
            }

        private EvalueInit _all = new EvalueInit();
            [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int all
            {
                get { return (int)_all.m_value; }
                set { _all.m_value = value; }
            }

        /// <summary>
        /// Tag 9 is the highest number this record declares; any field with a higher or undeclared
        /// number ends up in the extension object.
        /// </summary>
        private EvalueInit _sort = new EvalueInit();
            [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int sort
            {
            get { return (int)_sort.m_value; }
                set { _sort.m_value = value; }
            }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true, and kept
        /// for reuse afterwards.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// The container exposes only a getter, so protobuf-net adds each decoded SystemInformation to
    /// the existing list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSystemInformationList")]
    public class ResSystemInformationList : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResSystemInformationList()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// Starts empty, and stays empty when the data has no tag 1 entries.
        /// </summary>
        private readonly List<SystemInformation> _list = new List<SystemInformation>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<SystemInformation> list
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
