/*
 * Sends three optional ints, hp, score and kills, as fields 1 to 3 of a protobuf-net message named
 * CSTWorldSync, with undeclared fields kept in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldSync")]
    public class CSTWorldSync : global::ProtoBuf.IExtensible
    {
        private int _hp;
        /// <summary>
        /// Each field is a TwosComplement varint, so a negative value takes ten bytes and 0 may be
        /// omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _score;
        /// <summary>
        /// score uses key byte 10; a score of 128 encodes as 80 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _kills;
        /// <summary>
        /// kills uses tag 3, key byte 18; reordering the properties would not change the encoding,
        /// but renumbering the tags would.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kills
        {
            get { return _kills; }
            set { _kills = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
