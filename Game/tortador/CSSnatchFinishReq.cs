/*
 * Reports two optional ints, status and fight, as fields 1 and 2 of a protobuf-net message named
 * CSSnatchFinishReq.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchFinishReq")]
    public class CSSnatchFinishReq : global::ProtoBuf.IExtensible
    {
        private int _status;
        /// <summary>
        /// Either field at 0 may be dropped from the encoding; the reader then sees 0, so 0 cannot
        /// mean anything distinct from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _fight;
        /// <summary>
        /// fight of 1000 encodes as key 10 followed by varint E8 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
