/*
 * Carries an optional nested FishTarget message and an optional integer for protobuf-net.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishRefreshtarget")]
    public class SCFishRefreshtarget : global::ProtoBuf.IExtensible
    {
        private FishTarget _target;
        /// <summary>
        /// Sent as a length-prefixed nested message when non-null and skipped entirely when null,
        /// so a null on the read side means it was absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FishTarget target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _status;
        /// <summary>
        /// A plain int with no range check; values are stored as received.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
