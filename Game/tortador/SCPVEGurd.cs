/*
 * Wraps a repeated list of PVEGurd entries under tag 1, the only declared field.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEGurd")]
    public class SCPVEGurd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Deserializing adds to this list instead of replacing it.
        /// </summary>
        private readonly List<PVEGurd> _gurd = new List<PVEGurd>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gurd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PVEGurd> gurd
        {
            get { return _gurd; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
