/*
 * Holds only a repeated list of destiny ids in field 1. The list is created with the object and
 * has no setter, so an empty request writes no bytes, and a deserialized one appends each incoming
 * id in wire order.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSdestinyComposesReq")]
    public class CSdestinyComposesReq : global::ProtoBuf.IExtensible
    {
        private readonly List<int> _destiny_ids = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"destiny_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> destiny_ids
        {
            get { return _destiny_ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
