/*
 * Holds one optional string, notice, for protobuf-net under field 1, written as length-prefixed
 * UTF-8; any fields this type does not declare are kept in extensionObject and written back out on
 * the next serialize.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildSetNoticeReq")]
    public class CSGuildSetNoticeReq : global::ProtoBuf.IExtensible
    {
        private string _notice;
        /// <summary>
        /// A null notice is left off the wire entirely and comes back null on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
