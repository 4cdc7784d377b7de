/*
 * One-field message carrying an int pos on tag 1 for protobuf-net.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipAdvanceEquipReq")]
    public class CSEquipAdvanceEquipReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. A pos of 0 reads the same as a pos that was never sent, so the
        /// receiver cannot tell 0 from unset.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
