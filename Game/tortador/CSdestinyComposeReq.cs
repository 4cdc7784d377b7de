/*
 * Bundles four scalar ints and a repeated list of destiny ids into one protobuf-net request. The
 * scalars are fields 1 to 4, and destiny_ids is field 5, written unpacked as one tag-and-varint
 * pair per element. A fresh instance has every scalar at 0 and an empty list. Nothing in the class
 * checks that pos, index and the list agree with each other.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSdestinyComposeReq")]
    public class CSdestinyComposeReq : global::ProtoBuf.IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _compose_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compose_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int compose_id
        {
            get { return _compose_id; }
            set { _compose_id = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// The property has only a getter, so the list is never null; fill it with Add. destiny_ids
        /// {10, 20} encode as 28 0A 28 14, where the tag 0x28 is (5 &lt;&lt; 3) | 0.
        /// </summary>
        private readonly List<int> _destiny_ids = new List<int>();
        [global::ProtoBuf.ProtoMember(5, Name=@"destiny_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> destiny_ids
        {
            get { return _destiny_ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
