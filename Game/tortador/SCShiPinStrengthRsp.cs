/*
 * Carries one ShiPinInfo value under tag 1 as a protobuf-net contract.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShiPinStrengthRsp")]
    public class SCShiPinStrengthRsp : global::ProtoBuf.IExtensible
    {
        private ShiPinInfo _infos;
        /// <summary>
        /// A single value, unlike the list in SCShiPinInfoRsp; it stays null when tag 1 is absent,
        /// so readers check before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ShiPinInfo infos
        {
            get { return _infos; }
            set { _infos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
