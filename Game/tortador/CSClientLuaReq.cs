/*
 * Wire message of two strings, cmd and body, at tags 1 and 2, plus two flags, compress and
 * err_inside, at tags 3 and 4.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientLuaReq")]
    public class CSClientLuaReq : global::ProtoBuf.IExtensible
    {
        private string _cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        /// <summary>
        /// body travels as a length-prefixed UTF-8 string, and null is skipped. The class only
        /// carries the text and does nothing with compress itself.
        /// </summary>
        private string _body;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string body
        {
            get { return _body; }
            set { _body = value; }
        }
        private bool _compress;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool compress
        {
            get { return _compress; }
            set { _compress = value; }
        }
        /// <summary>
        /// As with compress, false is the default and is not written; only true puts tag 4 on the
        /// wire.
        /// </summary>
        private bool _err_inside;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"err_inside", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool err_inside
        {
            get { return _err_inside; }
            set { _err_inside = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
