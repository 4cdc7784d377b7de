/*
 * Wraps one optional string, tag 1, for protobuf-net serialization.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDynamicSheet")]
    public class SCDynamicSheet : global::ProtoBuf.IExtensible
    {
        private string _content;
        /// <summary>
        /// DataFormat.Default writes the string length-prefixed as UTF-8. An unset field leaves
        /// _content null rather than empty, so check for null before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
