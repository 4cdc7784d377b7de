/*
 * Combines three scalar ints with a list of FuwenAscOrderItem messages. pos, index and id are
 * varint fields 1 to 3. fuwens is field 4, and each of its elements is written as its own
 * length-prefixed embedded message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSfuwenAscOrderEquReq")]
    public class CSfuwenAscOrderEquReq : global::ProtoBuf.IExtensible
    {
        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// For a message type, DataFormat.Default means each item is serialized separately and
        /// prefixed with its byte length under tag 0x22. The list has only a getter, so it is never
        /// null and incoming items are appended.
        /// </summary>
        private readonly List<FuwenAscOrderItem> _fuwens = new List<FuwenAscOrderItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FuwenAscOrderItem> fuwens
        {
            get { return _fuwens; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
