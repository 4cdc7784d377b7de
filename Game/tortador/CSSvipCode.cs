/*
 * Carries two optional strings, qq and phone_number, as fields 1 and 2 of a protobuf-net message
 * named CSSvipCode.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSvipCode")]
    public class CSSvipCode : global::ProtoBuf.IExtensible
    {
        private string _qq;
        /// <summary>
        /// Strings are written as length-prefixed UTF-8 under key byte 0A; a null qq is not written
        /// and stays null after reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string qq
        {
            get { return _qq; }
            set { _qq = value; }
        }
        private string _phone_number;
        /// <summary>
        /// phone_number uses key byte 12 and follows the same null rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"phone_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string phone_number
        {
            get { return _phone_number; }
            set { _phone_number = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
