/*
 * Holds one integer, miner, as a protobuf-net message, together with storage for any unknown
 * fields met while reading.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildMineStartReq")]
    public class CSGuildMineStartReq : global::ProtoBuf.IExtensible
    {
        private int _miner;
        /// <summary>
        /// Field 1 varint: miner 1 encodes as 08 01, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"miner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miner
        {
            get { return _miner; }
            set { _miner = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
