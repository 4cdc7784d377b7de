/*
 * A protobuf-net message carrying one 64-bit value, harm, with the usual IExtensible store for
 * fields not declared here.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeSync")]
    public class CSGWarSiegeSync : global::ProtoBuf.IExtensible
    {
        private long _harm;
        /// <summary>
        /// A long varint on field 1: harm 300 encodes as 08 AC 02. Values beyond int range still
        /// fit, and 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long harm
        {
            get { return _harm; }
            set { _harm = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
