/*
 * Sends an int id and a bool isonekey. Both are varints, and both are omitted when 0 or false.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArtifactRefiningReq")]
    public class CSArtifactRefiningReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The bool is encoded as a varint, with true written as 0x10 0x01 and false not written at
        /// all, which matches how DataFormat.Default would encode it.
        /// </summary>
        private bool _isonekey;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isonekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isonekey
        {
            get { return _isonekey; }
            set { _isonekey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
