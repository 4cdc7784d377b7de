/*
 * Protobuf-net push message with one int, why, under tag 1, plus the extension store.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomLeavePush")]
    public class SCTWorldRoomLeavePush : global::ProtoBuf.IExtensible
    {
        private int _why;
        /// <summary>
        /// Plain int, not an enum, so any value decodes unchanged; an absent field reads as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"why", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int why
        {
            get { return _why; }
            set { _why = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
