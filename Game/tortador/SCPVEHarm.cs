/*
 * Wraps a repeated list of PVEHarm entries under tag 1, and unknown tags are kept.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEHarm")]
    public class SCPVEHarm : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each entry is a separate tag-1 record on the wire, and the reader appends them in that
        /// order.
        /// </summary>
        private readonly List<PVEHarm> _harms = new List<PVEHarm>();
        [global::ProtoBuf.ProtoMember(1, Name=@"harms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PVEHarm> harms
        {
            get { return _harms; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
