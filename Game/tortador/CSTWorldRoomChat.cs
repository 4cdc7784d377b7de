/*
 * Carries one optional string, msg, as field 1 of a protobuf-net message named CSTWorldRoomChat.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomChat")]
    public class CSTWorldRoomChat : global::ProtoBuf.IExtensible
    {
        private string _msg;
        /// <summary>
        /// msg is written as length-prefixed UTF-8 after key byte 0A; a null msg is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
