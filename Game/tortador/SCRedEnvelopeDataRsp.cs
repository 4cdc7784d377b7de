/*
 * Carries three varint integers as a protobuf-net contract: status, times and remainingTime, under
 * tags 1 to 3.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRedEnvelopeDataRsp")]
    public class SCRedEnvelopeDataRsp : global::ProtoBuf.IExtensible
    {
        private int _status;
        /// <summary>
        /// Absent fields leave their properties at 0, so an empty message reads as 0 for all three.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private int _remainingTime;
        /// <summary>
        /// A value of 3600 is sent as key byte 0x18 followed by the varint bytes 0x90 0x1C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainingTime
        {
            get { return _remainingTime; }
            set { _remainingTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
