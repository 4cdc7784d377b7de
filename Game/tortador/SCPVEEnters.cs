/*
 * Wraps a repeated list of PVEEnterInfo entries under tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEEnters")]
    public class SCPVEEnters : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly with no setter. The reader appends each entry, so a reused instance accumulates
        /// entries across reads.
        /// </summary>
        private readonly List<PVEEnterInfo> _enters = new List<PVEEnterInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"enters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PVEEnterInfo> enters
        {
            get { return _enters; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
