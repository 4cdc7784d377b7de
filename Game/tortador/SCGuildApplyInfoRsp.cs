/*
 * Protobuf message holding a string notice and an int fight in fields 1 and 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildApplyInfoRsp")]
    public class SCGuildApplyInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as UTF-8 when set. A null value is skipped, and an absent field leaves it null.
        /// </summary>
        private string _notice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        /// <summary>
        /// An int varint, so values above 2147483647 do not fit. fight is also in SCGuildAuditPush,
        /// where it sits at tag 1.
        /// </summary>
        private int _fight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
