/*
 * Protobuf-net push message carrying one integer, times, under tag 1, plus the usual extension
 * store.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldAddRewardPush")]
    public class SCTWorldAddRewardPush : global::ProtoBuf.IExtensible
    {
        private int _times;
        /// <summary>
        /// Written as a two's-complement varint; an absent field leaves it at zero, which looks the
        /// same as a sent zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
