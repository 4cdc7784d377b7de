/*
 * Carries a 64-bit target, an int mid, and two nested Possition messages, nextPosition and
 * curPosition, under tags 1 to 4. Zero numbers and null positions are not written, and they come
 * back as 0 and null when absent.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEMove")]
    public class SCPVEMove : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long varint. A value of 0 is not sent.
        /// </summary>
        private long _target;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _mid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        /// <summary>
        /// Embedded with a length prefix. When tag 3 is missing it stays null, so check before use.
        /// </summary>
        private Possition _nextPosition;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Possition nextPosition
        {
            get { return _nextPosition; }
            set { _nextPosition = value; }
        }
        /// <summary>
        /// Works like nextPosition, but with tag 4. Both fields are separate instances of the same
        /// type.
        /// </summary>
        private Possition _curPosition;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Possition curPosition
        {
            get { return _curPosition; }
            set { _curPosition = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
