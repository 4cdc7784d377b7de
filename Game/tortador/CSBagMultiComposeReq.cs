/*
 * Wire message carrying a repeated int list, id, at tag 1. No packing is set, so each element is
 * written as its own tagged varint; three ids mean three tag-value pairs.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBagMultiComposeReq")]
    public class CSBagMultiComposeReq : global::ProtoBuf.IExtensible
    {
        private readonly List<int> _id = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
