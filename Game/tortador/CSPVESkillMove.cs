/*
 * Combines two ints, mid and sindex, with a Possition sub-message pos, as protobuf fields 1 to 3.
 * The ints are plain varints that read back as 0 when missing; pos is length-prefixed and stays
 * null when not present.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVESkillMove")]
    public class CSPVESkillMove : global::ProtoBuf.IExtensible
    {
        private int _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _sindex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sindex
        {
            get { return _sindex; }
            set { _sindex = value; }
        }
        private Possition _pos;
        /// <summary>
        /// Because pos is a reference, a reader must check it for null before use; setting it to
        /// null leaves field 3 off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Possition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
