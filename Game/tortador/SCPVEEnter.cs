/*
 * Carries two ints, gurd_num under tag 1 and stage under tag 2. Zero values are dropped on write
 * and restored as 0 on read.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEEnter")]
    public class SCPVEEnter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A varint. Values up to 127 take one byte.
        /// </summary>
        private int _gurd_num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gurd_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gurd_num
        {
            get { return _gurd_num; }
            set { _gurd_num = value; }
        }
        /// <summary>
        /// Tag 2. It defaults to 0 when absent.
        /// </summary>
        private int _stage;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
