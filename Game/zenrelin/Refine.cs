/*
 * Defines ResRefine, a record with an ID, a name and eight further int values, and ResRefineList,
 * which carries any number of them as a repeated field for protobuf-net. Every int goes through
 * the m_value of an EvalueInit wrapper, and the list class is the object that reading starts from.
 * No member checks ranges or the relation between values, so each one is stored exactly as it was
 * set or read.
 */
namespace zenrelin
{
    //装备强化相关信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRefine")]
    public partial class ResRefine : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 holds the record's ID. The list is not keyed by it, so the same ID can appear more
        /// than once, and a lookup by ID means a scan.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Plain string with no wrapper, so it is null until set or read.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private EvalueInit _color = new EvalueInit();
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get { return _color.m_value; }
            set { _color.m_value = value; }
        }
        /// <summary>
        /// failluck and maxluck are stored independently of each other, and nothing here keeps
        /// failluck at or below maxluck.
        /// </summary>
        private EvalueInit _failluck = new EvalueInit();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"failluck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int failluck
        {
            get { return _failluck.m_value; }
            set { _failluck.m_value = value; }
        }
        private EvalueInit _maxluck = new EvalueInit();
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"maxluck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxluck
        {
            get { return _maxluck.m_value; }
            set { _maxluck.m_value = value; }
        }
        private EvalueInit _itemId = new EvalueInit();
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId.m_value; }
            set { _itemId.m_value = value; }
        }
        private EvalueInit _cost = new EvalueInit();
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost.m_value; }
            set { _cost.m_value = value; }
        }
        /// <summary>
        /// ratio is a whole number stored as given, with no scaling or bounds applied in this
        /// class.
        /// </summary>
        private EvalueInit _ratio = new EvalueInit();
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ratio
        {
            get { return _ratio.m_value; }
            set { _ratio.m_value = value; }
        }
        /// <summary>
        /// decomposeid and decomposenum are read and written as two separate tags, 9 and 10, so
        /// either one can be set without the other.
        /// </summary>
        private EvalueInit _decomposeid = new EvalueInit();
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"decomposeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int decomposeid
        {
            get { return _decomposeid.m_value; }
            set { _decomposeid.m_value = value; }
        }
        private EvalueInit _decomposenum = new EvalueInit();
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"decomposenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int decomposenum
        {
            get { return _decomposenum.m_value; }
            set { _decomposenum.m_value = value; }
        }
        /// <summary>
        /// Holds any tags in the data that this contract does not declare, so they survive a read
        /// followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRefineList")]
    public partial class ResRefineList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and readonly, so protobuf-net adds each ResRefine to this instance. An empty
        /// list writes no bytes for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResRefine> _list = new global::System.Collections.Generic.List<ResRefine>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResRefine> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
