/*
 * Wire message of three optional ints, id, eid and index, at tags 1 to 3, each written as a varint
 * only when non-zero.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardWearReq")]
    public class CSCardWearReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _eid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int eid
        {
            get { return _eid; }
            set { _eid = value; }
        }
        /// <summary>
        /// An index of 0 is never written, so the receiver gets it from the field default, which is
        /// also 0; index 0 still arrives as 0.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
