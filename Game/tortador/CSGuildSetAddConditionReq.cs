/*
 * A protobuf-net message with two integers, fight on field 1 and audit on field 2, plus storage
 * for unrecognised fields.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildSetAddConditionReq")]
    public class CSGuildSetAddConditionReq : global::ProtoBuf.IExtensible
    {
        private int _fight;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private int _audit;
        /// <summary>
        /// audit is an int rather than a bool, so any value passes through. fight 1000 and audit 1
        /// encode as 08 E8 07 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"audit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int audit
        {
            get { return _audit; }
            set { _audit = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
