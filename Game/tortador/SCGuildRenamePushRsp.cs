/*
 * Carries only the string newname under tag 1. A null newname writes an empty message, and reading
 * that back gives null.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildRenamePushRsp")]
    public class SCGuildRenamePushRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Length-prefixed UTF-8 on the wire. Callers must check for null after reading.
        /// </summary>
        private string _newname;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string newname
        {
            get { return _newname; }
            set { _newname = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
