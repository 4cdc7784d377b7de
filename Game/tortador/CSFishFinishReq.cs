/*
 * Message with two int fields, pretty on tag 1 and perfect on tag 2, serialized by protobuf-net.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFishFinishReq")]
    public class CSFishFinishReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are plain ints with no range set by the class, and 0 reads back the same as
        /// an absent field.
        /// </summary>
        private int _pretty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pretty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pretty
        {
            get { return _pretty; }
            set { _pretty = value; }
        }
        private int _perfect;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"perfect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int perfect
        {
            get { return _perfect; }
            set { _perfect = value; }
        }
        /// <summary>
        /// Fields this class does not declare are kept here, so they survive a read and re-send.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
