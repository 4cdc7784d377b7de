/*
 * Holds an int type and a string text as fields 1 and 2 of a protobuf-net message named
 * CSTeamPVEMemberSync.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPVEMemberSync")]
    public class CSTeamPVEMemberSync : global::ProtoBuf.IExtensible
    {
        private int _type;
        /// <summary>
        /// type is a varint under key byte 08; 0 may be omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _text;
        /// <summary>
        /// text is length-prefixed UTF-8 under key byte 12; a null text is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
