/*
 * Carries two strings, notice and name, under tags 1 and 2, and two ints, fight and id, under tags
 * 3 and 4. Null strings and zero ints are omitted when writing, and they read back as null and 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildRecuritPush")]
    public class SCGuildRecuritPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Strings go on the wire as UTF-8 bytes behind a length prefix. Null is never written.
        /// </summary>
        private string _notice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A varint int. A negative value takes ten bytes once it is sign-extended.
        /// </summary>
        private int _fight;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// Tag 4. Note that the tags follow declaration order rather than name order.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
