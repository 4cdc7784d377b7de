/*
 * Defines three protobuf-net message classes that nest into one tree. ResGuildPVEGroupList holds a
 * repeated list of ResGuildPVEGroup records, and each record holds an ID, a name, a life value and
 * a repeated list of GuildPVEGroupBoss entries, each with an int id and seven floats. Reading a
 * stream into a ResGuildPVEGroupList fills the lists top down in stream order, and writing walks
 * the same tree. Every int and float property reads and writes the m_value of an EvalueInit or
 * EvalueFloat wrapper that is created with the object. Each class also keeps an extension store
 * for fields the contract does not name.
 */
namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildPVEGroupBoss")]
    public partial class GuildPVEGroupBoss : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The wrapper is created at construction, so the getter and setter never meet a null
        /// wrapper, and an unset id reads as whatever value a new EvalueInit holds.
        /// </summary>
        private EvalueInit _id = new EvalueInit();
        /// <summary>
        /// Tag numbers 1 to 8 in this class are the wire identity of its members, so renumbering or
        /// reusing one breaks reading of data already written. IsRequired makes protobuf-net write
        /// the value even when it equals the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        private EvalueFloat _px = new EvalueFloat();
        /// <summary>
        /// FixedSize stores each of the seven floats as four bytes on the wire, so their size does
        /// not vary with the value the way a varint int does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"px", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float px
        {
            get { return _px.m_value; }
            set { _px.m_value = value; }
        }
        private EvalueFloat _py = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"py", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float py
        {
            get { return _py.m_value; }
            set { _py.m_value = value; }
        }
        private EvalueFloat _pz = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float pz
        {
            get { return _pz.m_value; }
            set { _pz.m_value = value; }
        }
        private EvalueFloat _rx = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"rx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rx
        {
            get { return _rx.m_value; }
            set { _rx.m_value = value; }
        }
        private EvalueFloat _ry = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ry", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float ry
        {
            get { return _ry.m_value; }
            set { _ry.m_value = value; }
        }
        private EvalueFloat _rz = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"rz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rz
        {
            get { return _rz.m_value; }
            set { _rz.m_value = value; }
        }
        private EvalueFloat _scale = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float scale
        {
            get { return _scale.m_value; }
            set { _scale.m_value = value; }
        }
        /// <summary>
        /// Keeps fields that arrive in the data with a tag this class does not declare, so reading
        /// and then writing an object carries them along instead of dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this with createIfMissing true when it needs a place to store unknown
        /// fields, and the helper allocates the store on that first call.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildPVEGroup")]
    public partial class ResGuildPVEGroup : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Unlike the numeric members, name is a plain string with no wrapper, so it stays null
        /// until it is assigned or read from data.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private EvalueInit _life = new EvalueInit();
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int life
        {
            get { return _life.m_value; }
            set { _life.m_value = value; }
        }
        /// <summary>
        /// The list is readonly and its property has no setter, so protobuf-net fills tag 4 by
        /// adding each GuildPVEGroupBoss to this same instance in stream order. A group with no
        /// bosses writes nothing for the tag and reads back as an empty list, not null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildPVEGroupBoss> _Boss = new global::System.Collections.Generic.List<GuildPVEGroupBoss>();
        [global::ProtoBuf.ProtoMember(4, Name = @"Boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildPVEGroupBoss> Boss
        {
            get { return _Boss; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildPVEGroupList")]
    public partial class ResGuildPVEGroupList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Entries are kept in stream order, and nothing here checks for duplicate or missing ID
        /// values, so a lookup by ID has to scan this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResGuildPVEGroup> _list = new global::System.Collections.Generic.List<ResGuildPVEGroup>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResGuildPVEGroup> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
