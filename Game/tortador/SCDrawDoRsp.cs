/*
 * Carries a single optional integer field, tag 1, for the protobuf-net serializer, plus a store
 * for unknown fields.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDrawDoRsp")]
    public class SCDrawDoRsp : global::ProtoBuf.IExtensible
    {
        private int _diamondTimes;
        /// <summary>
        /// With IsRequired false and no default given, protobuf-net skips writing 0, so a reader
        /// cannot tell zero from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondTimes
        {
            get { return _diamondTimes; }
            set { _diamondTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
