/*
 * Holds a single optional integer field, tag 1, for protobuf-net, with unknown fields kept aside.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishFinishRsp")]
    public class SCFishFinishRsp : global::ProtoBuf.IExtensible
    {
        private int _fishID;
        /// <summary>
        /// A negative value would be encoded as a ten-byte varint, because TwosComplement does no
        /// zigzag mapping.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fishID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fishID
        {
            get { return _fishID; }
            set { _fishID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
