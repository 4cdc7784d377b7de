/*
 * Wraps a single nested NoticeClient message under tag 1. When that tag is missing, info stays
 * null.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNoticeClient")]
    public class SCNoticeClient : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written with a length prefix when it is non-null. Callers must check for null after
        /// reading.
        /// </summary>
        private NoticeClient _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NoticeClient info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
