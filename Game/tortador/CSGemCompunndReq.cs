/*
 * A protobuf-net contract with an integer id and two flags, isAll and isDiamond, on fields 1 to 3,
 * plus storage for fields it does not know.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGemCompunndReq")]
    public class CSGemCompunndReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _isAll;
        /// <summary>
        /// Field 2 is a bool encoded as a varint: true writes 10 01, while false writes nothing and
        /// deserializes as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isAll
        {
            get { return _isAll; }
            set { _isAll = value; }
        }
        private bool _isDiamond;
        /// <summary>
        /// Field 3 has tag byte 18. Fields 1 to 3 must keep their numbers, or existing payloads
        /// will decode into the wrong members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isDiamond
        {
            get { return _isDiamond; }
            set { _isDiamond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
