/*
 * Wire message pairing a single int id at tag 1 with a repeated list of long values, rid, at tag
 * 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBagSendItemReq")]
    public class CSBagSendItemReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The list is getter-only and readonly, so callers fill it with Add. Each long is written
        /// as its own tagged varint, and decoding into an existing instance appends to it.
        /// </summary>
        private readonly List<long> _rid = new List<long>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> rid
        {
            get { return _rid; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
