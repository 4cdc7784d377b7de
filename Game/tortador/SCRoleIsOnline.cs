/*
 * Returns a list of 64-bit values under tag 1 as a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRoleIsOnline")]
    public class SCRoleIsOnline : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each long is its own varint after key 0x08, stored in wire order; the list is never null
        /// and keeps any duplicates as sent.
        /// </summary>
        private readonly List<long> _onlines = new List<long>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onlines", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> onlines
        {
            get { return _onlines; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
