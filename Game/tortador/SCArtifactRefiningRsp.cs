/*
 * Carries a protobuf message with five int fields. id, lev and cur_exp sit under tags 1 to 3,
 * while SCArtifactInfoRsp carries the same names under tags 2 to 4. two_crit and five_crit sit
 * under tags 4 and 5. Because tag numbers differ between the two messages, code that moves values
 * from one to the other must map them by property, not by tag.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArtifactRefiningRsp")]
    public class SCArtifactRefiningRsp : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _lev;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        private int _cur_exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_exp
        {
            get { return _cur_exp; }
            set { _cur_exp = value; }
        }
        /// <summary>
        /// two_crit and five_crit are plain ints with no range enforced here. Each reads as 0 when
        /// its tag is missing.
        /// </summary>
        private int _two_crit;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"two_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int two_crit
        {
            get { return _two_crit; }
            set { _two_crit = value; }
        }
        private int _five_crit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"five_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int five_crit
        {
            get { return _five_crit; }
            set { _five_crit = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
