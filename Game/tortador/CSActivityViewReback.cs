/*
 * Sends a screen number and a 64-bit leader id as varints. Either is left out when 0 and reads
 * back as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivityViewReback")]
    public class CSActivityViewReback : global::ProtoBuf.IExtensible
    {
        private int _screen;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        /// <summary>
        /// The leader is a long, so an id of 2^40 takes six bytes, and a negative id takes ten.
        /// </summary>
        private long _leader;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
