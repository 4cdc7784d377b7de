/*
 * A protobuf-net contract with one integer, layer, and IExtensible storage that keeps unknown
 * fields through a deserialize and reserialize.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildDicegetrewardReq")]
    public class CSGuildDicegetrewardReq : global::ProtoBuf.IExtensible
    {
        private int _layer;
        /// <summary>
        /// Field 1 has tag byte 08, so layer 10 encodes as 08 0A and layer 0 produces an empty
        /// payload.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
