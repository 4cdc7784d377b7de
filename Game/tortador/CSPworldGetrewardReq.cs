/*
 * Names a chapterID and difficultID pair as protobuf fields 1 and 2, both plain varints. Each
 * reads back as 0 when not sent, so a request with only chapterID set decodes with difficultID 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldGetrewardReq")]
    public class CSPworldGetrewardReq : global::ProtoBuf.IExtensible
    {
        private int _chapterID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapterID
        {
            get { return _chapterID; }
            set { _chapterID = value; }
        }
        private int _difficultID;
        /// <summary>
        /// Renumbering either field breaks decoding by peers, since the number, not the name,
        /// identifies it on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"difficultID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficultID
        {
            get { return _difficultID; }
            set { _difficultID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
