/*
 * SCGuildMineDataRsp message with two optional int32 fields, used_times at tag 1 and colorfulStone
 * at tag 2. Each reads back as 0 when left off the wire, and unknown tags are kept in the
 * extension object.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMineDataRsp")]
    public class SCGuildMineDataRsp : global::ProtoBuf.IExtensible
    {
        private int _used_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int used_times
        {
            get { return _used_times; }
            set { _used_times = value; }
        }
        /// <summary>
        /// Tag 2 here, while SCGuildMineColorfulstonePushRsp carries colorfulStone at tag 1.
        /// </summary>
        private int _colorfulStone;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"colorfulStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int colorfulStone
        {
            get { return _colorfulStone; }
            set { _colorfulStone = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
