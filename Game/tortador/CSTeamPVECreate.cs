/*
 * Carries one optional int, difficul, as field 1 of a protobuf-net message named CSTeamPVECreate.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPVECreate")]
    public class CSTeamPVECreate : global::ProtoBuf.IExtensible
    {
        private int _difficul;
        /// <summary>
        /// difficul is written as a varint after key byte 08; a value of 0 may be omitted and reads
        /// back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficul
        {
            get { return _difficul; }
            set { _difficul = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
