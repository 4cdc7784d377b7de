/*
 * Declares the protobuf-net contract for CSLoginVerifyReq, a message carrying two optional
 * strings, username and pwd, and keeping any unknown fields in extensionObject.
 */
namespace login
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginVerifyReq")]
    public class CSLoginVerifyReq : global::ProtoBuf.IExtensible
    {
        private string _username;
        /// <summary>
        /// Field numbers 1 and 2 identify username and pwd on the wire, so they must not change.
        /// Both fields are optional, and a null value is simply not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _pwd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
