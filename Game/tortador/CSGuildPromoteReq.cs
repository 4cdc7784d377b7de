/*
 * A protobuf-net contract with two integers, rid on field 1 and job on field 2, and a store for
 * fields not declared here.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPromoteReq")]
    public class CSGuildPromoteReq : global::ProtoBuf.IExtensible
    {
        private int _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _job;
        /// <summary>
        /// Tag byte 10. rid 9 with job 0 serializes as just 08 09, so a reader cannot tell a zero
        /// job from one that was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
